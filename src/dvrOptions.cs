/*
 * Holds every application option as a field, exposes most of them through properties, and reads or
 * writes the whole set under one registry location through the QSRRegistry helper. A constructor
 * fixes that location and touches nothing else. loadREG then fills the fields, rebuilds the
 * preview-window table, creates or reloads the encoder and stream config tables, and migrates
 * older stored versions through fixRegistry. saveREG writes the full set back, while saveOption
 * writes one named option or group so that single changes can persist at once. A backup copy under
 * the base path plus ".BAK" is written by saveRegBackup and folded back into the main location by
 * the next loadREG.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PelnoVo
{
	#region dvrOptions
	/// <summary>
	/// Manages all DVR2 options
	/// </summary>
	public class dvrOptions
	{
		#region constants
		public const int AUDIO_USE_DEFAULT = 0;
		public const int AUDIO_USE_LOCAL = 1;
		public const int AUDIO_USE_ENCODER = 2;
		public const string productVersion = "1.6.82";
		public const string productDate = "22 May 2025";
		public const string productCode = "DVR2";
		public const string productName = productCode + " - DigitalMediRecorder Inspector HD";
		/// <summary>
		/// The capture and record values are bit patterns. CAPTUREMODE_MULTIALL (0x3) contains the
		/// 0x1 bit of CAPTUREMODE_MULTI, and RECORDMODE_TIGHT (0x3) contains the 0x1 bit of
		/// RECORDMODE_STRICT. A mask test against the lower value therefore matches both, while an
		/// equality test tells them apart.
		/// </summary>
		public const int CAPTUREMODE_SINGLE = 0x0;
		public const int CAPTUREMODE_MULTI = 0x1;
		public const int CAPTUREMODE_MULTIALL = 0x3;
		public const int PREVIEWMODE_SELECTED = 0x0;
		public const int PREVIEWMODE_ALL = 0x1;
		/// <summary>
		/// DISPLAYMODE_QUAD and DISPLAYMODE_THUMB use separate bits, 0x2 and 0x4. The stored quad
		/// and multi defaults, gi_displayModeQuadDefault and gi_displayModeMultiDefault, start out
		/// equal to these two values.
		/// </summary>
		public const int DISPLAYMODE_SINGLE = 0x0;
		public const int DISPLAYMODE_QUAD = 0x2;
		public const int DISPLAYMODE_THUMB = 0x4;
		public const int RECORDMODE_LOOSE = 0x0;
		public const int RECORDMODE_STRICT = 0x1;
		public const int RECORDMODE_TIGHT = 0x3;
		#endregion
		#region global variables
		/// <summary>
		/// Each constructor sets both paths once: the executable's startup folder and the process
		/// working directory at that moment. The two differ when the program is started from
		/// another folder. Outside code can read them only, through appBasePath and varBasePath.
		/// </summary>
		private string gs_appBasePath = "";
		private string gs_varBasePath = "";
		/// <summary>
		/// Packed as major*10000 + minor*100 + build, so 1.6.20 gives 10000 + 600 + 20 = 10620.
		/// loadFromRegistry compares the stored number with this one to decide whether fixRegistry
		/// must migrate older settings, and saveToRegistry writes it back. Raising it therefore
		/// runs one migration pass for each stored profile, on its next load.
		/// </summary>
		public int gl_optionsVersion = (1 * 10000) + (6 * 100) + 20;  // version 1.6.20
		/// <summary>
		/// Written to the registry each time the runFlag property is set. A load with the value
		/// missing falls back to 1.
		/// </summary>
		public int gl_runFlag = 1;
		/// <summary>
		/// Stored under the registry name gl_lastRun, with a capital R, and exposed through
		/// lastRun. When the value is missing, loadFromRegistry falls back to a fixed literal
		/// rather than to this initializer.
		/// </summary>
		private int gl_lastrun = 0;
		/// <summary>
		/// Window geometry. The four setters change memory only, so callers persist these through
		/// saveOption("startX") and the matching names, or through a full saveREG.
		/// </summary>
		public int gl_startX = 0;
		public int gl_startY = 0;
		public int gl_startHeight = 0;
		public int gl_startWidth = 0;
		public bool gb_useFullScreen = false;
		public bool gb_enableESCalways = false;
		public bool gb_enableUndock = false;
		public bool gb_enableRightClickUndock = false;
		public bool gb_enableUndockFade = true;
		public bool gb_enableUndockControls = false;
		public bool gb_enableRightClickEncoderSelection = false;
		public bool gb_enablePIP = false;
		public bool gb_stillAutoResize = true;
		public int gi_stillAutoResizeQuality = 85;
		public bool gb_audio_resetOnOpen = false;
		public bool gb_audio_resetOnChange = true;
		public bool gb_audio_showOnSetup = false;
		public int gl_audio_resetVolume = 100;
		public bool gb_audio_silenceDetection = false;
		public string gs_previewWindowConfig = "";
		/// <summary>
		/// Usage counters kept as long. The "smart" option saves all six at once. Each one can also
		/// be saved alone under either its field name or its short name, for example
		/// "gl_powerOnHours" or "powerOnHours".
		/// </summary>
		public long gl_powerOnHours = 0;
		public long gl_powerCycleCount = 0;
		public long gl_encodeHours = 0;
		public long gl_recordHours = 0;
		public long gl_serviceInterval = 1;
		public long gl_lastService = 0;
		public bool gb_vu_show = true;
		public bool gb_vu_analogMain = true;
		public bool gb_vu_analogFS = true;
		public bool gb_vu_peakMeter = true;
		public bool gb_gpio_enable = false;
		public int gl_gpio_controlPort = 0;
		public int gl_gpio_outputPort = 0;
		public int gl_gpio_inputPort = 0;
		public string gs_module_name = "Four264-DM2";
		public string gs_module_version = productVersion;
		public string gs_module_date = productDate;
		/// <summary>
		/// Video codec and both resolutions are written only by saveOption with encoderVcodec,
		/// encoderHDres or encoderSDres, which their set-only properties call, because
		/// saveToRegistry leaves these strings out. They are still read back on every load, with
		/// the current value as fallback.
		/// </summary>
		private string gs_encoderVcodec = "h264_qsv";
		private string gs_encoderAcodec = "aac";
		private string gs_encoderSDres = "1280x720";
		private string gs_encoderHDres = "1920x1080";
		public string gs_licensed_to = "PelnoVo Marine";
		/// <summary>
		/// Outside code can only read this, through four264. It changes only when loadFromRegistry
		/// runs, where a missing value falls back to true.
		/// </summary>
		private bool gb_four264 = true;
		private bool gb_isolatedRemote = false;
		public bool gb_deleteAgentEnable = false;
		public bool gb_bboxAutoRecoverEnable = true;
		public bool gb_bboxAutoRecoverPrompt = false;
		public bool gb_bboxRecordEnable = false;
		public bool gb_bboxTranscodeEnable = false;
		public bool gb_bboxShowOptions = false;
		public string gs_bboxDeSelect = "";
		public string gs_bbox_folder = @"b:\bbox";
		public string gs_bbox_template = "${date}-${time}";
		/// <summary>
		/// The initializer gives 600, but fixRegistry sets 1800 for profiles stored below version
		/// 10620. Per its own note that is 30 minutes, i.e. 30 × 60 seconds.
		/// </summary>
		public int gl_bbox_duration = 600;
		public bool gb_bboxUseRoutineNaming = true;
		public bool gb_overlayDirty = false;
		public bool gb_overlayImageDirty = false;
		public bool gb_overlayEnable = false;
		public bool gb_enableMSTlog = false;
		public string gs_overlayDeSelect = "";
		public bool gb_cameraHDOverlay = false;
		public bool gb_cameraSDOverlay = false;
		public string gs_overlayTextPosition = "top";
		public bool gb_overlayAddTime = false;
		public string gs_overlayTimeFormat = "DD/MM/YYYY hh:mm:ss";
		public bool gb_overlaySyncTime = true;
		public bool gb_overlayShowSetup = false;
		public bool gb_minimiseOnRemote = false;
		public bool gb_overlayAddStaticText = false;
		public string gs_overlayTextStatic = "";
		public string gs_overlayTextDynamic = "";
		public bool gb_overlayAddLogo = false;
		public string gs_overlayLogoName = "--none--";
		public int gi_overlayLogoWidth = 0;
		public int gi_overlayLogoHeight = 0;
		public int gi_overlayLogoX = 0;
		public int gi_overlayLogoY = 0;
		public int gi_overlayLogoTransparency = 0;
		/// <summary>
		/// Gates gb_overlayUseExternal during a load. When this flag loads false, the stored
		/// gb_overlayUseExternal is ignored and the field is forced to false. No property here
		/// exposes this flag.
		/// </summary>
		public bool gb_enableExternalOverlay = false;
		public bool gb_overlayUseExternal = false;
		public string gs_overlayExternalPort = "";
		/// <summary>
		/// Three parallel name tables of 16 slots, each paired with a count. Only slots 0 to 3 are
		/// loaded and saved, and loadFromRegistry sets every count to 4. Until a load runs the
		/// counts are 0, so every lookup returns a generated CHn label, and slots from 4 upward
		/// stay null.
		/// </summary>
		public string[] gs_channelNames = new string[16];
		public int gi_noChannelNames = 0;
		public string[] gs_channelNamesSaved = new string[16];
		public int gi_noChannelNamesSaved = 0;
		public string[] gs_channelNamesPipeline = new string[16];
		public int gi_noChannelNamesPipeline = 0;
		public bool gb_enablePipelineNaming = false;
		public bool gb_enableAdhocEncoding = false;
		public bool gb_transcodeEnable = true;
		public string gs_transcoderPath = "";
		public string gs_transcoderName = "DMRiReMux";
		public bool gb_joinerEnable = true;
		public string gs_joinerPath = "";
		public string gs_joinerName = "DMRiJoiner";
		public bool gb_recordFlashInPause = false;
		public string gs_previewImage = "";
		public string gs_logoImage = "";
		public bool gb_checkFonts = true;
		public bool gb_alwaysOnTop = false;
		public bool gb_enableRemote = true;
		public bool gb_enableLamp = false;
		public bool gb_enableLampDIO = true;
		public bool gb_videoForceBW = false;
		public bool gb_cameraSelectEnable = false;
		public bool gb_cameraAltSelected = false;
		public string gs_cameraSavedSHM = "NMC1SHM";
		public string gs_cameraAltSHM = "NMC2SHM";
		public string gs_fontTypeWriter = "Lucida Sans Typewriter";
		public string gs_fontTypeWriterSource = "LTYPE";
		public string gs_fontTypeWriterStyles = ",B,OBL,BO";
		public bool gb_showTooltips = true;
		public bool gb_showMute = false;
		public bool gb_allowResize = false;
		public bool gb_fadeEnable = true;
		/// <summary>
		/// The fade values go to the registry as text. The doubles are written through ToString,
		/// which follows the current culture's decimal separator. They are read back through
		/// fentaVex.safeStringToDouble, with the present value passed as its second argument.
		/// </summary>
		public double gd_fade_FadeInIncrement = 0.25;
		public int gi_fade_FadeInSleep = 1;
		public double gd_fade_FadeOutDecrement = 0.1;
		public int gi_fade_FadeOutSleep = 15;
		public double gd_fade_controlsMinFade = 0.01;
		public double gd_fade_controlsMaxFade = 0.99;
		public double gd_fade_statusMinFade = 0.5;
		public double gd_fade_statusMaxFade = 0.99;
		/// <summary>
		/// The five format strings are saved only by a full saveREG; no saveOption case writes
		/// them. They are kept as plain text and not checked here.
		/// </summary>
		private string gs_numberFormat = "000";
		private string gs_dateFormat = "ddMMyyyy";
		private string gs_timeFormat = "HHmmssff";
		/// <summary>
		/// The initializer here is "yyyy-MM-dd", but loadFromRegistry falls back to "dd-MM-yyyy"
		/// when the value is missing. Day and year therefore swap ends after loading a profile that
		/// lacks it.
		/// </summary>
		private string gs_fileDateFormat = "yyyy-MM-dd";
		private string gs_fileTimeFormat = "HH-mm-ss";
		private bool gb_trackRecordFileNo = false;
		private string gs_httpBaseUrl = "http://*:8080/";
		/// <summary>
		/// The three authentication flags and the base URL are written by a full saveREG and also
		/// by their own saveOption cases.
		/// </summary>
		private bool gb_httpAuthenticate = true;
		private bool gb_httpAuthenticateViaHeader = false;
		private bool gb_httpAuthenticateLocal = false;
		/// <summary>
		/// User name and password are loaded with their current values as fallbacks. They are saved
		/// only through saveOption("httpUser") and saveOption("httpPasswd"); saveToRegistry does
		/// not write these two.
		/// </summary>
		private string gs_httpUser = "pelnovo";
		private string gs_httpPasswd = "<http-password>";
		/// <summary>
		/// These fields hold the CAPTUREMODE_, DISPLAYMODE_, PREVIEWMODE_ and RECORDMODE_ values as
		/// plain ints. No property setter checks that a value is one of those constants.
		/// </summary>
		private int gi_captureMode = 0x0;
		private int gi_displayMode = 0x0;
		private int gi_displayModeQuadDefault = 0x2;
		private int gi_displayModeMultiDefault = 0x4;
		private int gi_previewMode = 0x0;
		private int gi_recordingMode = 0x0;
		private int gi_audioDelay = 32000;
		public string gs_recordDeSelect = "";
		/// <summary>
		/// Stored and reloaded as opaque strings; this class does not split or parse them.
		/// </summary>
		public string gs_bbda_extensions = "mpg,mp4";
		public string gs_bbda_method = "percent=5.0";
		/// <summary>captureMode: one source, a quad of sources, or every source.</summary>
		public enum Modes { SINGLE = 0, QUAD = 1, MULTIALL = 2 }
		/// <summary>The main window's display mode: one preview, or every connected source.</summary>
		public enum displayModes { SINGLE = 0, MULTICONNECT = 2 }

		/// <summary>
		/// Parsed form of gs_previewWindowConfig. The constructors start it from an empty string,
		/// and loadFromRegistry rebuilds it from the stored string. Every save first copies its
		/// settingString back into gs_previewWindowConfig and then writes that, so while the
		/// program runs the table, not the string, holds the live values.
		/// </summary>
		public tbl_previewWindowConfig gx_previewWindowConfig;	// local previwewConfig
		/// <summary>
		/// Every encoder table stays null until the first loadFromRegistry. saveToRegistry and the
		/// encoder cases of saveOption call into these objects, so a load must come first. The RTSP
		/// and SW entries share tbl_rtspConfig and differ only in the registry subkey they use.
		/// </summary>
		public tbl_encoderConfig gx_encoder_dvcihd = null;
		public tbl_rtspConfig gx_encoder_rtsp1 = null;
		public tbl_rtspConfig gx_encoder_rtsp2 = null;
		public tbl_rtspConfig gx_encoder_rtsp3 = null;
		public tbl_rtspConfig gx_encoder_rtsp4 = null;
		public tbl_rtspConfig gx_encoder_rtsp5 = null;
		public tbl_rtspConfig gx_encoder_rtsp6 = null;
		public tbl_rtspConfig gx_encoder_rtsp7 = null;
		public tbl_rtspConfig gx_encoder_rtsp8 = null;
		public tbl_rtspConfig gx_encoder_rtsp9 = null;
		public tbl_rtspConfig gx_encoder_rtsp10 = null;
		public tbl_rtspConfig gx_encoder_rtsp11 = null;
		public tbl_rtspConfig gx_encoder_rtsp12 = null;
		public tbl_rtspConfig gx_encoder_sw1 = null;
		public tbl_rtspConfig gx_encoder_sw2 = null;
		public tbl_rtspConfig gx_encoder_sw3 = null;
		public tbl_rtspConfig gx_encoder_sw4 = null;
		/// <summary>
		/// A pair of feature switches carried in gx_features. As a struct field both start false,
		/// and nothing in this class loads or saves them.
		/// </summary>
		public struct dvrFeature
		{
			public bool gb_blackboxEnable;
			public bool gb_inspectionEnable;
		}
		/// <summary>
		/// Readonly names that the constructors copy into the private gs_ fields below.
		/// loadREG(key, base) can then point those copies somewhere else while these stay fixed.
		/// The subkey names are handed to each encoder table's load and save calls.
		/// </summary>
		public readonly string CONST_REGISTRY_KEY = "HKCU";
		public readonly string CONST_REGISTRY_BASE = @"Software\PelnoVo\DMRi2";
		public readonly string CONST_REGISTRY_ENCKEY = @"DMRi2";
		public readonly string CONST_REGISTRY_RTSPKEY1 = @"RTSP1";
		public readonly string CONST_REGISTRY_RTSPKEY2 = @"RTSP2";
		public readonly string CONST_REGISTRY_RTSPKEY3 = @"RTSP3";
		public readonly string CONST_REGISTRY_RTSPKEY4 = @"RTSP4";
		public readonly string CONST_REGISTRY_RTSPKEY5 = @"RTSP5";
		public readonly string CONST_REGISTRY_RTSPKEY6 = @"RTSP6";
		public readonly string CONST_REGISTRY_RTSPKEY7 = @"RTSP7";
		public readonly string CONST_REGISTRY_RTSPKEY8 = @"RTSP8";
		public readonly string CONST_REGISTRY_RTSPKEY9 = @"RTSP9";
		public readonly string CONST_REGISTRY_RTSPKEY10 = @"RTSP10";
		public readonly string CONST_REGISTRY_RTSPKEY11 = @"RTSP11";
		public readonly string CONST_REGISTRY_RTSPKEY12 = @"RTSP12";
		public readonly string CONST_REGISTRY_SWKEY1 = @"SW1";
		public readonly string CONST_REGISTRY_SWKEY2 = @"SW2";
		public readonly string CONST_REGISTRY_SWKEY3 = @"SW3";
		public readonly string CONST_REGISTRY_SWKEY4 = @"SW4";
		private string gs_registry_key;
		private string gs_registry_base;
		private string gs_encoder_key;
		private string gs_rtsp_key1;
		private string gs_rtsp_key2;
		private string gs_rtsp_key3;
		private string gs_rtsp_key4;
		private string gs_rtsp_key5;
		private string gs_rtsp_key6;
		private string gs_rtsp_key7;
		private string gs_rtsp_key8;
		private string gs_rtsp_key9;
		private string gs_rtsp_key10;
		private string gs_rtsp_key11;
		private string gs_rtsp_key12;
		private string gs_sw_key1;
		private string gs_sw_key2;
		private string gs_sw_key3;
		private string gs_sw_key4;
		public readonly string CONST_DEFAULT_BUTTON = @"default.btn";
		public readonly string CONST_FILE_BASE = @"";
		/// <summary>
		/// Starts as CONST_FILE_BASE, which is empty. After a load it becomes the stored value, or
		/// D:\video when none is stored.
		/// </summary>
		public string gs_file_base;
		public string gs_file_baseRemote;
		public readonly string CONST_DEFAULT_PROJECT = @"NEW PROJECT";
		public dvrFeature gx_features;
		#endregion
		#region properties
		/// <summary>
		/// Setting runFlag writes it to the registry at once, through saveOption, as a long under
		/// gl_runFlag. Most other properties here change memory only.
		/// </summary>
		public int runFlag
		{
			get
			{
				return gl_runFlag;
			}
			set
			{
				gl_runFlag = value;
				saveOption("runFlag");
			}
		}
		public int startX
		{
			get { return gl_startX; }
			set { gl_startX = value; }
		}
		public int startY
		{
			get { return gl_startY; }
			set { gl_startY = value; }
		}
		public int startHeight
		{
			get { return gl_startHeight; }
			set { gl_startHeight = value; }
		}
		public int startWidth
		{
			get { return gl_startWidth; }
			set { gl_startWidth = value; }
		}
		public bool useFullScreen
		{
			get { return gb_useFullScreen; }
			set { gb_useFullScreen = value; }
		}
		public int lastRun
		{
			get { return gl_lastrun; }
			set { gl_lastrun = value; }
		}
		/// <summary>
		/// Computed fresh on every read and never stored by this class. A run time is persisted
		/// only through lastRun and saveOption("lastRun").
		/// </summary>
		public int thisRun
		{
			get 
            { 
                // ToFileTimeUtc counts 100-nanosecond ticks since 1601 UTC. Dividing by
                // 100,000,000 turns them into 10-second units, since 10^8 × 100 ns = 10 s.
                // Present-day results are about 1.3 billion, which fits in an int, so the cast
                // below keeps the value.
                Int64 l = DateTime.Now.ToFileTimeUtc() / 100000000;
                int i = (int)l;
                return i;
            }
		}
		public bool four264
		{
			get { return gb_four264; }
		}
		public bool enableESCalways
		{
			get { return gb_enableESCalways; }
			set { gb_enableESCalways = value; }
		}
		public bool enableUnDock
		{
			get { return gb_enableUndock; }
			set { gb_enableUndock = value; }
		}
		public bool enableRightClickUnDock
		{
			get { return gb_enableRightClickUndock; }
			set { gb_enableRightClickUndock = value; }
		}
		public bool enableUnDockFade
		{
			get { return gb_enableUndockFade; }
			set { gb_enableUndockFade = value; }
		}
		public bool enableUnDockControls
		{
			get { return gb_enableUndockControls; }
			set { gb_enableUndockControls = value; }
		}
		public bool enableRightClickEncoderSelection
		{ 
			get {return gb_enableRightClickEncoderSelection;}
			set {gb_enableRightClickEncoderSelection = value;}
		}
		public bool enablePipMode
		{
			get { return gb_enablePIP; }
			set { gb_enablePIP = value; }
		}
		/// <summary>
		/// Pure delegation: both the bool result and the out value come from the preview table's
		/// getPreviewWindow for window index i.
		/// </summary>
		public bool getPreviewWindowConfig(int i, out tbl_previewWindowConfig.pwc_Window wConfig)
		{
			return gx_previewWindowConfig.getPreviewWindow(i, out wConfig);
		}
		/// <summary>
		/// The registry is written only when setPreviewWindow returns true, so a false result
		/// causes no save. A success re-serialises the whole table, not just window i.
		/// </summary>
		public bool setPreviewWindowConfig(int i, tbl_previewWindowConfig.pwc_Window wConfig)
		{
			bool b = gx_previewWindowConfig.setPreviewWindow(i, wConfig);
			if (b)
			{
				saveOption("previewWindowConfig");
			}
			return b;
		}
		/// <summary>
		/// Plain accessors. Changes stay in memory until saveOption is called with captureMode,
		/// displayMode, displayModeQuadDefault, displayModeMultiDefault, previewMode or recordMode,
		/// or until a full saveREG. The recordMode option stores the value under gi_recordingMode.
		/// </summary>
		public int captureMode
		{
			get { return gi_captureMode; }
			set { gi_captureMode = value; }
		}
		public int displayMode
		{
			get { return gi_displayMode; }
			set { gi_displayMode = value; }
		}
		public int displayModeQuadDefault
		{
			get { return gi_displayModeQuadDefault; }
			set { gi_displayModeQuadDefault = value; }
		}
		public int displayModeMultiDefault
		{
			get { return gi_displayModeMultiDefault; }
			set { gi_displayModeMultiDefault = value; }
		}
		public int previewMode
		{
			get { return gi_previewMode; }
			set { gi_previewMode = value; }
		}
		public int recordMode
		{
			get { return gi_recordingMode; }
			set { gi_recordingMode = value; }
		}
		public bool stillAutoResize
		{
			get { return gb_stillAutoResize; }
			set { gb_stillAutoResize = value; }
		}
		public int stillAutoResizeQuality
		{
			get { return gi_stillAutoResizeQuality; }
			set { gi_stillAutoResizeQuality = value; }
		}
		public int audioDelay
		{
			get { return gi_audioDelay; }
			set { gi_audioDelay = value; }
		}
		public string recordDeSelectionList
		{
			get { return gs_recordDeSelect; }
			set { gs_recordDeSelect = value; }
		}
		/// <summary>
		/// Codec and resolution are split into get-only and set-only properties. The audio codec
		/// has only this getter, so nothing in this class assigns gs_encoderAcodec except loading.
		/// </summary>
		public string getVideoCodec
		{
			get { return gs_encoderVcodec; }
		}
		public string getAudioCodec
		{
			get { return gs_encoderAcodec; }
		}
        /// <summary>
        /// Write-only: it stores the codec and saves it at once under gs_encoderVcodec. Read it
        /// back through getVideoCodec.
        /// </summary>
        public string setVideoCodec
        {
			set
			{
				gs_encoderVcodec = value;
				saveOption("encoderVcodec");
			}
        }
		public string getVideoHDResolution
		{
			get { return gs_encoderHDres; }
		}
		public string getVideoSDResolution
		{
			get { return gs_encoderSDres; }
		}
        /// <summary>
        /// Each resolution setter saves at once, under gs_encoderHDres or gs_encoderSDres. The
        /// values are kept as width-x-height text such as 1920x1080 and are not parsed here.
        /// </summary>
        public string setVideoHDResolution
        {
			set
			{
				gs_encoderHDres = value;
				saveOption("encoderHDres");
			}
        }
        public string setVideoSDResolution
        {
			set
			{
				gs_encoderSDres = value;
				saveOption("encoderSDres");
			}
        }
        public bool audioResetOnOpen
		{
			get { return gb_audio_resetOnOpen; }
			set { gb_audio_resetOnOpen = value; }
		}
		public bool audioResetOnChange
		{
			get { return gb_audio_resetOnChange; }
			set { gb_audio_resetOnChange = value; }
		}
		public bool audioShowOnSetup
		{
			get { return gb_audio_showOnSetup; }
			set { gb_audio_showOnSetup = value; }
		}
		public bool audioSilenceDetection
		{
			get { return gb_audio_silenceDetection; }
			set { gb_audio_silenceDetection = value; }
		}
		public int audioResetVolume
		{
			get { return gl_audio_resetVolume; }
			set { gl_audio_resetVolume = value; }
		}
		public bool usePipelineNaming
		{
			get { return gb_enablePipelineNaming; }
			set { gb_enablePipelineNaming = value; }
		}
		// if true, ask whether to perform auto recovery if a blackbox is found on startup
		public bool bbAutoRecoverPrompt
		{
			get { return gb_bboxAutoRecoverPrompt; }
			set { gb_bboxAutoRecoverPrompt = value; }
		}
		// if true,  auto recovery is performed if a blackbox is found on startup
		public bool bbAutoRecover
		{
			get { return gb_bboxAutoRecoverEnable; }
			set { gb_bboxAutoRecoverEnable = value; }
		}
		public bool deleteAgentEnable
		{
			get { return gb_deleteAgentEnable; }
			set { gb_deleteAgentEnable = value; }
		}
		public bool showBBoxOptions
		{
			get { return gb_bboxShowOptions; }
			set { gb_bboxShowOptions = value; }
		}
		public bool bbRecordEnable
		{
			get { return gb_bboxRecordEnable; }
			set { gb_bboxRecordEnable = value; }
		}
		public string bbDeSelectionList
		{
			get { return gs_bboxDeSelect; }
			set { gs_bboxDeSelect = value; }
		}
		/// <summary>
		/// Folder, template and duration are only stored and reloaded here. The ${date}-${time}
		/// placeholders in the template are not expanded by this class.
		/// </summary>
		public string bbRecordFolder
		{
			get { return gs_bbox_folder; }
			set { gs_bbox_folder = value; }
		}
		public string bbRecordTemplate
		{
			get { return gs_bbox_template; }
			set { gs_bbox_template = value; }
		}
		public int bbRecordDuration
		{
			get { return gl_bbox_duration; }
			set { gl_bbox_duration = value; }
		}
		public bool bbRecordTranscodeEnable
		{
			get { return gb_bboxTranscodeEnable; }
			set { gb_bboxTranscodeEnable = value; }
		}
		public bool bbRecordUseRoutineNaming
		{
			get { return gb_bboxUseRoutineNaming; }
			set { gb_bboxUseRoutineNaming = value; }
		}
		/// <summary>
		/// The dirty flags are saved and reloaded like any other option, so a flag that is set
		/// before a full save is still set after the next load.
		/// </summary>
		public bool overlayDirty
		{
			get { return gb_overlayDirty; }
			set { gb_overlayDirty = value; }
		}
		public bool overlayImageDirty
		{
			get {return gb_overlayImageDirty;}
			set {gb_overlayImageDirty = value;}
		}
		public bool overlayEnable
		{
			get { return gb_overlayEnable; }
			set { gb_overlayEnable = value; }
		}
		public bool enableMSTlog
		{
			get { return gb_enableMSTlog; }
			set { gb_enableMSTlog = value; }
		}
		public string overlayDeSelectionList
		{
			get { return gs_overlayDeSelect; }
			set { gs_overlayDeSelect = value; }
		}
		public bool cameraHDOverlay
		{
			get { return gb_cameraHDOverlay; }
			set { gb_cameraHDOverlay = value; }
		}
		public bool cameraSDOverlay
		{
			get { return gb_cameraSDOverlay; }
			set { gb_cameraSDOverlay = value; }
		}
		public bool overlayShowSetup
		{
			get { return gb_overlayShowSetup; }
			set { gb_overlayShowSetup = value; }
		}
		public bool minimiseOnRemote
		{
			get { return gb_minimiseOnRemote; }
			set { gb_minimiseOnRemote = value; }
		}
		public string overlayTextPosition
		{
			get { return gs_overlayTextPosition; }
			set { gs_overlayTextPosition = value; }
		}
		public bool overlayAddTime
		{
			get { return gb_overlayAddTime; }
			set { gb_overlayAddTime = value; }
		}
		public string overlayTimeFormat
		{
			get { return gs_overlayTimeFormat; }
			set { gs_overlayTimeFormat = value; }
		}
		public bool overlaySyncTime
		{
			get { return gb_overlaySyncTime; }
			set { gb_overlaySyncTime = value; }
		}
		public bool overlayAddStaticText
		{
			get { return gb_overlayAddStaticText; }
			set { gb_overlayAddStaticText = value; }
		}
		public string overlayTextStatic
		{
			get { return gs_overlayTextStatic; }
			set { gs_overlayTextStatic = value; }
		}
		public string overlayTextDynamic
		{
			get { return gs_overlayTextDynamic; }
			set { gs_overlayTextDynamic = value; }
		}
		public bool overlayAddLogo
		{
			get { return gb_overlayAddLogo; }
			set { gb_overlayAddLogo = value; }
		}
		public string overlayLogoName
		{
			get { return gs_overlayLogoName; }
			set { gs_overlayLogoName = value; }
		}
		public int overlayLogoWidth
		{
			get { return gi_overlayLogoWidth; }
			set { gi_overlayLogoWidth = value; }
		}
		public int overlayLogoHeight
		{
			get { return gi_overlayLogoHeight; }
			set { gi_overlayLogoHeight = value; }
		}
		public int overlayLogoX
		{
			get { return gi_overlayLogoX; }
			set { gi_overlayLogoX = value; }
		}
		public int overlayLogoY
		{
			get { return gi_overlayLogoY; }
			set { gi_overlayLogoY = value; }
		}
		public int overlayLogoTransparency
		{
			get { return gi_overlayLogoTransparency; }
			set { gi_overlayLogoTransparency = value; }
		}
		/// <summary>
		/// Setting this true is lost on the next load unless gb_enableExternalOverlay is also
		/// stored as true. Without that, loadFromRegistry forces this flag back to false.
		/// </summary>
		public bool overlayUseExternal
		{
			get { return gb_overlayUseExternal; }
			set { gb_overlayUseExternal = value; }
		}
		public string overlayExternalPort
		{
			get { return gs_overlayExternalPort; }
			set { gs_overlayExternalPort = value; }
		}
		public bool isolatedRemote
		{
			get { return gb_isolatedRemote; }
			set { gb_isolatedRemote = value; }
		}
		public bool transcodeEnable
		{
			get { return gb_transcodeEnable; }
			set { gb_transcodeEnable = value; }
		}
		public string transcoderPath
		{
			get { return gs_transcoderPath; }
			set { gs_transcoderPath = value; }
		}
		public string transcoderName
		{
			get { return gs_transcoderName; }
			set { gs_transcoderName = value; }
		}
		public bool joinerEnable
		{
			get { return gb_joinerEnable; }
			set { gb_joinerEnable = value; }
		}
		public string joinerPath
		{
			get { return gs_joinerPath; }
			set { gs_joinerPath = value; }
		}
		public string joinerName
		{
			get { return gs_joinerName; }
			set { gs_joinerName = value; }
		}
		public bool recordFlashInPause
		{
			get { return gb_recordFlashInPause; }
			set { gb_recordFlashInPause = value; }
		}
		public string previewImage
		{
			get { return gs_previewImage; }
			set { gs_previewImage = value; }
		}
		public string logoImage
		{
			get { return gs_logoImage; }
			set { gs_logoImage = value; }
		}
		public bool checkFonts
		{
			get { return gb_checkFonts; }
			set { gb_checkFonts = value; }
		}
		public bool alwaysOnTop
		{
			get { return gb_alwaysOnTop; }
			set { gb_alwaysOnTop = value; }
		}
		public bool enableRemote
		{
			get { return gb_enableRemote; }
			set { gb_enableRemote = value; }
		}
		public bool enableLamp
		{
			get { return gb_enableLamp; }
			set { gb_enableLamp = value; }
		}
		public bool enableLampDIO
		{
			get { return gb_enableLampDIO; }
			set { gb_enableLampDIO = value; }
		}
		public string fontTypeWriter
		{
			get { return gs_fontTypeWriter; }
			set { gs_fontTypeWriter = value; }
		}
		public string fontTypeWriterSource
		{
			get { return gs_fontTypeWriterSource; }
			set { gs_fontTypeWriterSource = value; }
		}
		public string fontTypeWriterStyles
		{
			get { return gs_fontTypeWriterStyles; }
			set { gs_fontTypeWriterStyles = value; }
		}
		/// <summary>
		/// The initializer makes this true, but loadFromRegistry falls back to false. A profile
		/// without the value therefore loads with tooltips off.
		/// </summary>
		public bool showTooltips
		{
			get { return gb_showTooltips; }
			set { gb_showTooltips = value; }
		}
		public bool showMute
		{
			get { return gb_showMute; }
			set { gb_showMute = value; }
		}
		public bool allowResize 
		{ 
			get { return gb_allowResize; }
			set { gb_allowResize = value; }
		}
		public bool fade_enable
		{
			get { return gb_fadeEnable; }
			set { gb_fadeEnable = value; }
		}
		public double fade_FadeInIncrement 
		{
			get { return gd_fade_FadeInIncrement; }
			set { gd_fade_FadeInIncrement = value; }
		}
		/// <summary>
		/// The initializers are 1 for the fade-in sleep and 15 for the fade-out sleep.
		/// loadFromRegistry falls back to 0 for both when the values are missing.
		/// </summary>
		public int fade_FadeInSleep
		{
			get { return gi_fade_FadeInSleep; }
			set { gi_fade_FadeInSleep = value; }
		}
		public double fade_FadeOutDecrement
		{
			get { return gd_fade_FadeOutDecrement; }
			set { gd_fade_FadeOutDecrement = value; }
		}
		public int fade_FadeOutSleep
		{
			get { return gi_fade_FadeOutSleep; }
			set { gi_fade_FadeOutSleep = value; }
		}
		/// <summary>
		/// No setter checks ranges, or that a minimum stays below its maximum. The defaults keep
		/// the controls between 0.01 and 0.99 and the status between 0.5 and 0.99.
		/// </summary>
		public double fade_controlsMinFade
        {
			get { return gd_fade_controlsMinFade; }
			set { gd_fade_controlsMinFade = value; }
        }
		public double fade_controlsMaxFade
		{
			get { return gd_fade_controlsMaxFade; }
			set { gd_fade_controlsMaxFade = value; }
		}
		public double fade_statusMinFade
		{
			get { return gd_fade_statusMinFade; }
			set { gd_fade_statusMinFade = value; }
		}
		public double fade_statusMaxFade
		{
			get { return gd_fade_statusMaxFade; }
			set { gd_fade_statusMaxFade = value; }
		}
		public string numberFormat
		{
			get { return gs_numberFormat; }
			set { gs_numberFormat = value; }
		}
		public string dateFormat
		{
			get { return gs_dateFormat; }
			set { gs_dateFormat = value; }
		}
		public string timeFormat
		{
			get { return gs_timeFormat; }
			set { gs_timeFormat = value; }
		}
		public string fileDateFormat
		{
			get { return gs_fileDateFormat; }
			set { gs_fileDateFormat = value; }
		}
		public string fileTimeFormat
		{
			get { return gs_fileTimeFormat; }
			set { gs_fileTimeFormat = value; }
		}
		/// <summary>
		/// Besides a full saveREG, this flag has its own saveOption case, "trackRecordFileNo".
		/// </summary>
		public bool trackRecordFileNo
		{
			get { return gb_trackRecordFileNo; }
			set { gb_trackRecordFileNo = value; }
		}
		// send authentication in a header or as HTTP authentication
		public bool httpAuthenticateViaHeader
		{
			get { return gb_httpAuthenticateViaHeader; }
			set { gb_httpAuthenticateViaHeader = value; }
		}
		// enable or disable authentication request
		public bool httpAuthenticate
		{
			get { return gb_httpAuthenticate; }
			set { gb_httpAuthenticate = value; }
		}
		// allow local send unauthenticated
        public bool httpAuthenticateLocal
		{
			get { return gb_httpAuthenticateLocal; }
			set { gb_httpAuthenticateLocal = value; }
		}
		public string httpUser
		{
			get { return gs_httpUser; }
			set { gs_httpUser = value; }
		}
		public string httpPasswd
		{
			get { return gs_httpPasswd; }
			set { gs_httpPasswd = value; }
		}
		/// <summary>
		/// Saved by a full saveREG or by saveOption("httpUrl"). The option name differs from the
		/// property name.
		/// </summary>
		public string httpBaseUrl
		{
			get { return gs_httpBaseUrl; }
			set { gs_httpBaseUrl = value; }
		}
		public string bbda_extensions
		{
			get { return gs_bbda_extensions; }
			set { gs_bbda_extensions = value; }
		}
		public string bbda_method
		{
			get { return gs_bbda_method; }
			set { gs_bbda_method = value; }
		}
		public string appBasePath
		{
			get { return gs_appBasePath; }
		}
		public string varBasePath
		{
			get { return gs_varBasePath; }
		}
		#endregion
		#region channel naming
		/// <summary>
		/// Updates a channel name and returns the name now in effect. A leading '-' is stripped:
		/// "-PORT" stores "PORT", while "-" alone keeps and returns the current name. An index
		/// above the loaded count stores nothing and returns the generated label, e.g. i = 6 with 4
		/// names loaded returns "CH7". chanName must not be null, since StartsWith is called on it.
		/// Only memory changes; saveOption("channelNames") writes slots 0 to 3.
		/// </summary>
		public string setChannelName(int i, string chanName)
		{
			if (i > gi_noChannelNames)
            {
				return "CH" + (i + 1).ToString();
            }
			if (chanName.StartsWith("-"))
			{
				if (chanName.Length > 1)
				{
					gs_channelNames[i] = chanName.Substring(1);
				}
				// else do not change the current value
			}
			else
			{
				gs_channelNames[i] = chanName;
			}
			return gs_channelNames[i];
		}
		/// <summary>
		/// Returns the loaded name, or CHn numbered from 1 once i reaches the count: with 4 names
		/// loaded, i = 4 gives "CH5". i must not be negative, because a negative value passes the
		/// check and the array index then throws IndexOutOfRangeException.
		/// </summary>
		public string channelName(int i)
		{
			if (i >= gi_noChannelNames)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNames[i];
		}
		/// <summary>
		/// Same fallback as channelName(i), checked against the saved-name table and its own count.
		/// </summary>
		public string channelNameSaved(int i)
		{
			if (i >= gi_noChannelNamesSaved)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNamesSaved[i];
		}
		/// <summary>
		/// Same fallback again, for the pipeline table and its count. The defaults loaded into that
		/// table are words rather than CHn labels.
		/// </summary>
		public string channelNamePipeline(int i)
		{
			if (i >= gi_noChannelNamesPipeline)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNamesPipeline[i];
		}
		/// <summary>
		/// With a non-empty prefix, the prefix replaces the CH stem and is prepended to stored
		/// names. An empty stored name suppresses the label entirely. For example, prefix "Cam-"
		/// gives "Cam-6" for i = 5 with 4 names loaded, "Cam-PORT" when slot 1 holds PORT, and ""
		/// when the slot is empty. With an empty prefix it behaves like channelName(i).
		/// </summary>
		public string channelName(string sPrefix, int i)
		{
			if (sPrefix != "")
			{
				if (i >= gi_noChannelNames)
				{
					return sPrefix + (i + 1).ToString();
				}
				if (gs_channelNames[i] == "")
				{
					return "";
				}
				return sPrefix + gs_channelNames[i];
			}
			if (i >= gi_noChannelNames)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNames[i];
		}
		/// <summary>
		/// Unlike channelName(prefix, i), an empty stored name is not suppressed here: prefix "P-"
		/// with an empty slot yields just "P-".
		/// </summary>
		public string channelNameSaved(string sPrefix, int i)
		{
			if (sPrefix != "")
			{
				if (i >= gi_noChannelNamesSaved)
				{
					return sPrefix + (i + 1).ToString();
				}
				return sPrefix + gs_channelNamesSaved[i];
			}
			if (i >= gi_noChannelNamesSaved)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNamesSaved[i];
		}
		/// <summary>
		/// Same rules as channelNameSaved(prefix, i), applied to the pipeline table and its count.
		/// </summary>
		public string channelNamePipeline(string sPrefix, int i)
		{
			if (sPrefix != "")
			{
				if (i >= gi_noChannelNamesPipeline)
				{
					return sPrefix + (i + 1).ToString();
				}
				return sPrefix + gs_channelNamesPipeline[i];
			}
			if (i >= gi_noChannelNamesPipeline)
			{
				return "CH" + (i + 1).ToString();
			}
			return gs_channelNamesPipeline[i];
		}
		#endregion
		#region construct
		/// <summary>
		/// Points the instance at the base registry path and copies each readonly key name into its
		/// working field. No registry access happens here, so every option keeps its initializer
		/// and the encoder tables stay null until loadREG.
		/// </summary>
		public dvrOptions()
		{
			gs_appBasePath = Application.StartupPath;
			gs_varBasePath = System.IO.Directory.GetCurrentDirectory();

			gs_registry_key = CONST_REGISTRY_KEY;
			gs_registry_base = CONST_REGISTRY_BASE;
			gs_encoder_key = CONST_REGISTRY_ENCKEY;
			gs_rtsp_key1 = CONST_REGISTRY_RTSPKEY1;
			gs_rtsp_key2 = CONST_REGISTRY_RTSPKEY2;
			gs_rtsp_key3 = CONST_REGISTRY_RTSPKEY3;
			gs_rtsp_key4 = CONST_REGISTRY_RTSPKEY4;
			gs_rtsp_key5 = CONST_REGISTRY_RTSPKEY5;
			gs_rtsp_key6 = CONST_REGISTRY_RTSPKEY6;
			gs_rtsp_key7 = CONST_REGISTRY_RTSPKEY7;
			gs_rtsp_key8 = CONST_REGISTRY_RTSPKEY8;
			gs_rtsp_key9 = CONST_REGISTRY_RTSPKEY9;
			gs_rtsp_key10 = CONST_REGISTRY_RTSPKEY10;
			gs_rtsp_key11 = CONST_REGISTRY_RTSPKEY11;
			gs_rtsp_key12 = CONST_REGISTRY_RTSPKEY12;
			gs_sw_key1 = CONST_REGISTRY_SWKEY1;
			gs_sw_key2 = CONST_REGISTRY_SWKEY2;
			gs_sw_key3 = CONST_REGISTRY_SWKEY3;
			gs_sw_key4 = CONST_REGISTRY_SWKEY4;
			gs_file_base = CONST_FILE_BASE;
			gs_file_baseRemote = "";
			gx_previewWindowConfig = new tbl_previewWindowConfig(""); 
		}
		/// <summary>
		/// Same as the default constructor, except that a_subkey is appended to the base path after
		/// a backslash. An argument of "Site2" makes every later load and save use
		/// CONST_REGISTRY_BASE\Site2.
		/// </summary>
		public dvrOptions(string a_subkey)
		{
			gs_appBasePath = Application.StartupPath;
			gs_varBasePath = System.IO.Directory.GetCurrentDirectory();

			gs_registry_key = CONST_REGISTRY_KEY;
			gs_registry_base = CONST_REGISTRY_BASE + @"\" + a_subkey;
			gs_encoder_key = CONST_REGISTRY_ENCKEY;
			gs_rtsp_key1 = CONST_REGISTRY_RTSPKEY1;
			gs_rtsp_key2 = CONST_REGISTRY_RTSPKEY2;
			gs_rtsp_key3 = CONST_REGISTRY_RTSPKEY3;
			gs_rtsp_key4 = CONST_REGISTRY_RTSPKEY4;
			gs_rtsp_key5 = CONST_REGISTRY_RTSPKEY5;
			gs_rtsp_key6 = CONST_REGISTRY_RTSPKEY6;
			gs_rtsp_key7 = CONST_REGISTRY_RTSPKEY7;
			gs_rtsp_key8 = CONST_REGISTRY_RTSPKEY8;
			gs_rtsp_key9 = CONST_REGISTRY_RTSPKEY9;
			gs_rtsp_key10 = CONST_REGISTRY_RTSPKEY10;
			gs_rtsp_key11 = CONST_REGISTRY_RTSPKEY11;
			gs_rtsp_key12 = CONST_REGISTRY_RTSPKEY12;
			gs_sw_key1 = CONST_REGISTRY_SWKEY1;
			gs_sw_key2 = CONST_REGISTRY_SWKEY2;
			gs_sw_key3 = CONST_REGISTRY_SWKEY3;
			gs_sw_key4 = CONST_REGISTRY_SWKEY4;
			gs_file_base = CONST_FILE_BASE;
			gs_file_baseRemote = "";
			gx_previewWindowConfig = new tbl_previewWindowConfig(""); 
		}
		#endregion
		#region loadXML
		public bool loadXML(string fileName)
		{
			return false;
		}
		#endregion
		#region loadREG
		/// <summary>
		/// Loads the main location first. If the backup's bInUse flag is set, loadRegBackup then
		/// overwrites every loaded value and writes the result to the main location. The main load
		/// runs first so that the encoder tables already exist, and the backup read reloads them in
		/// place.
		/// </summary>
		public void loadREG()
		{
			loadFromRegistry(gs_registry_key, gs_registry_base);
			// check for a backup registry, if found use it, save to current location then delete the backup
            if (QSRRegistry.getBool(gs_registry_key, gs_registry_base + ".BAK", "bInUse", false))
            {
				loadRegBackup();
            }
		}
		/// <summary>
		/// Points the instance at another registry location before loading, so later saveREG and
		/// saveOption calls also write there. Unlike the no-argument form, it does not look for a
		/// backup.
		/// </summary>
		public void loadREG(string a_regKey, string a_registryBase)
		{
			gs_registry_key = a_regKey;
			gs_registry_base = a_registryBase;
			loadFromRegistry(a_regKey, a_registryBase);
		}
		/// <summary>
		/// Checks the flag again, so a direct call does nothing when no backup is pending. The
		/// order matters: read from .BAK, write the result to the main location, then hand the
		/// backup key and bInUse name to QSRRegistry.deleteKey. If anything stops before the last
		/// step, the flag stays set and the backup is applied again by the next loadREG.
		/// </summary>
		public void loadRegBackup()
		{
            if (QSRRegistry.getBool(gs_registry_key, gs_registry_base + ".BAK", "bInUse", false))
            {
				loadFromRegistry(gs_registry_key, gs_registry_base + ".BAK");
				saveToRegistry(gs_registry_key, gs_registry_base);
				QSRRegistry.deleteKey(gs_registry_key, gs_registry_base + ".BAK", "bInUse");
			}
		}
		/// <summary>
		/// Migrates values read from a profile older than the current options version, then saves
		/// everything with saveREG. That stores the new version number, so the migration does not
		/// repeat. The steps are cumulative: a profile stored at 10618 gets both blocks, one at
		/// 10619 only the second. The save targets gs_registry_key and gs_registry_base, which can
		/// differ from the location just read.
		/// </summary>
		private void fixRegistry(int regVersion, int gl_optionsVersion)
		{
			if (regVersion < 10619)
			{
				// Below 10619, the record mode and the H264 encoder settings are reset to fixed
				// values, and the still, record and clip counters restart at 0. gx_encoder_dvcihd
				// must already exist here, which is why loadFromRegistry calls this method only
				// after the encoder tables are loaded.
				gi_recordingMode = RECORDMODE_STRICT;
				gx_encoder_dvcihd.encoderTarget = "V h264_qsv 1920x1080 6000000 0 veryfast A disable AAC 192000";
				gx_encoder_dvcihd.shmRingSize = 30;
				gx_encoder_dvcihd.videoSource = "PAL 1280x720p";
				gx_encoder_dvcihd.recordFileNumber = 0;
				gx_encoder_dvcihd.stillFileNumber = 0;
				gx_encoder_dvcihd.clipFileNumber = 0;
			}
			// Below 10620, the blackbox duration and routine naming are overwritten, whatever
			// values were just loaded.
			if (regVersion < 10620)
			{
				gl_bbox_duration = 1800;		// default 30 mins
				// use default blackbox file naming
				gb_bboxUseRoutineNaming = true;
            }
			
			saveREG();
		}
		// loadFromRegistry() must specifically handle load of individual options as these are used in the index file
		// and variable assignment or options file is complicated
		private bool loadFromRegistry(string a_regKey, string a_registryBase)
		{
			// A missing version value falls back to the current version, so a brand-new or empty
			// profile is never migrated. Only a stored number below gl_optionsVersion triggers
			// fixRegistry at the end of this method.
			int regVersion = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_optionsVersion", gl_optionsVersion);
			//
			//index parameters required to be set here
				gl_runFlag = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_runFlag", 1);
				gl_startX = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_startX", 0);
				gl_startY = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_startY", 0);
				gl_startHeight = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_startHeight", 0);
				gl_startWidth = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_startWidth", 0);
				gb_useFullScreen = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_useFullScreen", false);
				gb_enableESCalways = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableESCalways", false);
				gb_enableUndock = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableUndock", false);
				gb_enableRightClickUndock = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableRightClickUndock", false);
				gb_enableUndockFade = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableUndockFade", true);
				gb_enableUndockControls = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableUndockControls", false);
				gb_enableRightClickEncoderSelection = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableRightClickEncoderSelection", gb_enableRightClickEncoderSelection);
				gb_enablePIP = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enablePIP", gb_enablePIP);
				//
				gs_previewWindowConfig = QSRRegistry.getString(a_regKey, a_registryBase, "gs_previewWindowConfig", "");
				// A new table is built from the stored string on every load, replacing the
				// instance the constructor made. getPreviewWindowConfig and setPreviewWindowConfig
				// act on whichever instance is current.
				gx_previewWindowConfig = new tbl_previewWindowConfig(gs_previewWindowConfig);
				//
				gl_lastrun = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_lastRun", 90213);
				//
				gl_powerOnHours = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_powerOnHours", 0);
				gl_powerCycleCount = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_powerCycleCount", 0);
				gl_encodeHours = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_encodeHours", 0);
				gl_recordHours = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_recordHours", 0);
				gl_serviceInterval = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_serviceInterval", 1);
				gl_lastService = QSRRegistry.getLong(a_regKey, a_registryBase, "gl_lastService", 0);
				//
				gs_file_base = QSRRegistry.getString(a_regKey, a_registryBase, "gs_file_base", @"D:\video");
				gs_file_baseRemote = QSRRegistry.getString(a_regKey, a_registryBase, "gs_file_baseRemote", ""); ;
				//
				gs_bbda_extensions = QSRRegistry.getString(a_regKey, a_registryBase, "gs_bbda_extensions", gs_bbda_extensions);  // mpg mp4
				gs_bbda_method = QSRRegistry.getString(a_regKey, a_registryBase, "gs_bbda_method", gs_bbda_method);			// percent
				//
			//index parameters optional
				gi_captureMode = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_captureMode", gi_captureMode);
				gi_displayMode = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_displayMode", gi_displayMode);
				gi_displayModeQuadDefault = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_displayModeQuadDefault", gi_displayModeQuadDefault);
				gi_displayModeMultiDefault = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_displayModeMultiDefault", gi_displayModeMultiDefault);
				gi_previewMode = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_previewMode", gi_previewMode);
				gi_recordingMode = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_recordingMode", gi_recordingMode);
				gs_recordDeSelect = QSRRegistry.getString(a_regKey, a_registryBase, "gs_recordDeSelect", "");
				gb_stillAutoResize = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_stillAutoResize", gb_stillAutoResize);
				gi_stillAutoResizeQuality = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_stillAutoResizeQuality", gi_stillAutoResizeQuality);
				if (gi_stillAutoResizeQuality == 0) // fix registry bug from 6.2
				{
					// A stored 0 becomes 70, not the initializer's 85. Any other stored number is
					// kept as it is, with no range check.
					gi_stillAutoResizeQuality = 70;
				}
				gb_audio_resetOnOpen = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_audio_resetOnOpen", gb_audio_resetOnOpen);
				gb_audio_resetOnChange = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_audio_resetOnChange", gb_audio_resetOnChange);
				gb_audio_showOnSetup = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_audio_showOnSetup", gb_audio_showOnSetup);
				gl_audio_resetVolume = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_audio_resetVolume", gl_audio_resetVolume);
				gb_audio_silenceDetection = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_audio_silenceDetection", gb_audio_silenceDetection);
				gi_audioDelay = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_audioDelay", gi_audioDelay);
				gb_checkFonts = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_checkFonts", true);
				gb_alwaysOnTop = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_alwaysOnTop", false);
				gb_enableRemote = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableRemote", true);
				gb_enableLamp = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableLamp", false);
				gb_enableLampDIO = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableLampDIO", true);
				gb_videoForceBW = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_videoForceBW", false);
				gb_cameraSelectEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_cameraSelectEnable", false);
				gb_cameraAltSelected = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_cameraAltSelected", false);
				// The saved camera name falls back to "", not the initializer. The alternate name
				// keeps its current value when none is stored.
				gs_cameraSavedSHM = QSRRegistry.getString(a_regKey, a_registryBase, "gs_cameraSavedSHM", "");
				gs_cameraAltSHM = QSRRegistry.getString(a_regKey, a_registryBase, "gs_cameraAltSHM", gs_cameraAltSHM);
				//
				gb_vu_show = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_vu_show", true);
				// Falls back to false, although the initializer is true.
				gb_vu_analogMain = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_vu_analogMain", false);
				gb_vu_analogFS = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_vu_analogFS", true);
				gb_vu_peakMeter = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_vu_peakMeter", true);
				//
				gb_gpio_enable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_gpio_enable", false);
				gl_gpio_controlPort = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_gpio_controlPort", 0);
				gl_gpio_outputPort = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_gpio_outputPort", 0);
				gl_gpio_inputPort = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_gpio_inputPort", 0);
				gb_four264 = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_four264", true);
				gb_isolatedRemote = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_isolatedRemote", false);
				gb_enablePipelineNaming = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enablePipelineNaming", false);
				gb_enableAdhocEncoding = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableAdhocEncoding", false);
				//
				gb_deleteAgentEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_deleteAgentEnable", gb_deleteAgentEnable);
				gb_bboxShowOptions = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxShowOptions", gb_bboxShowOptions);
				gb_bboxRecordEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxRecordEnable", gb_bboxRecordEnable);
				gb_bboxUseRoutineNaming = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxUseRoutineNaming", gb_bboxUseRoutineNaming);
				gs_bboxDeSelect = QSRRegistry.getString(a_regKey, a_registryBase, "gs_bboxDeSelect", "");
				gb_bboxAutoRecoverEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxAutoRecoverEnable", true);
				gb_bboxAutoRecoverPrompt = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxAutoRecoverPrompt", false);
				gb_bboxTranscodeEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_bboxTranscodeEnable", false);
				gs_bbox_folder = QSRRegistry.getString(a_regKey, a_registryBase, "gs_bbox_folder", gs_bbox_folder);
				gs_bbox_template = QSRRegistry.getString(a_regKey, a_registryBase, "gs_bbox_template", gs_bbox_template);
				gl_bbox_duration = QSRRegistry.getInt(a_regKey, a_registryBase, "gl_bbox_duration", gl_bbox_duration);
				//
				gb_overlayDirty = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayDirty", false);
				gb_overlayImageDirty = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayImageDirty", false);
				gb_overlayEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayEnable", false);
				gb_enableMSTlog = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableMSTlog", gb_enableMSTlog);
				gs_overlayDeSelect = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayDeSelect", "");
				gb_cameraHDOverlay = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_cameraHDOverlay", false);
				gb_cameraSDOverlay = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_cameraSDOverlay", false);
				gs_overlayTextPosition = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayTextPosition", "top");
				gb_overlayAddTime = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayAddTime", false);
				gs_overlayTimeFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayTimeFormat", "DD/MM/YYYY hh:mm:ss");
				gb_overlaySyncTime = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlaySyncTime", true);
				gb_overlayShowSetup = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayShowSetup", false);
				gb_minimiseOnRemote = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_minimiseOnRemote", false);
				gb_overlayAddStaticText = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayAddStaticText", false);
				gs_overlayTextStatic = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayTextStatic", "");
				gs_overlayTextDynamic = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayTextDynamic", "");
				gb_overlayAddLogo = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayAddLogo", false);
				// Falls back to "", not the initializer "--none--". Code that tests for the none
				// marker sees an empty string after loading a profile that lacks this value.
				gs_overlayLogoName = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayLogoName", "");
				gi_overlayLogoHeight = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_overlayLogoHeight", 0);
				gi_overlayLogoWidth = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_overlayLogoWidth", 0);
				gi_overlayLogoX = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_overlayLogoX", 0);
				gi_overlayLogoY = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_overlayLogoY", 0);
				gi_overlayLogoTransparency = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_overlayLogoTransparency", 0);
				gb_enableExternalOverlay = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_enableExternalOverlay", gb_enableExternalOverlay);
				// Here gb_enableExternalOverlay acts as a gate: the stored gb_overlayUseExternal
				// is read only when the gate is on, and is forced off otherwise.
				if (gb_enableExternalOverlay)
				{
					gb_overlayUseExternal = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_overlayUseExternal", false);
				}
				else
				{
					gb_overlayUseExternal = false;
				}
				// Falls back to "COM8:" when missing, while the initializer is an empty string.
				gs_overlayExternalPort = QSRRegistry.getString(a_regKey, a_registryBase, "gs_overlayExternalPort", "COM8:");
				//
				gs_channelNames[0] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelName0", "CH1");
				gs_channelNames[1] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelName1", "CH2");
				gs_channelNames[2] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelName2", "CH3");
				gs_channelNames[3] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelName3", "CH4");
				gi_noChannelNames = 4;
				gs_channelNamesSaved[0] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNameSaved0", "CH1");
				gs_channelNamesSaved[1] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNameSaved1", "CH2");
				gs_channelNamesSaved[2] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNameSaved2", "CH3");
				gs_channelNamesSaved[3] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNameSaved3", "CH4");
				gi_noChannelNamesSaved = 4;
				gs_channelNamesPipeline[0] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNamePipeline0", "CENTRE");
				gs_channelNamesPipeline[1] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNamePipeline1", "PORT");
				gs_channelNamesPipeline[2] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNamePipeline2", "STBD");
				gs_channelNamesPipeline[3] = QSRRegistry.getString(a_regKey, a_registryBase, "gs_channelNamePipeline3", "AUX");
				gi_noChannelNamesPipeline = 4;
				//
				gb_joinerEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_joinerEnable", gb_joinerEnable);
				gs_joinerPath = QSRRegistry.getString(a_regKey, a_registryBase, "gs_joinerPath", gs_joinerPath);
				gs_joinerName = QSRRegistry.getString(a_regKey, a_registryBase, "gs_joinerName", gs_joinerName);
				gb_transcodeEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_transcodeEnable", gb_transcodeEnable);
				gs_transcoderPath = QSRRegistry.getString(a_regKey, a_registryBase, "gs_transcoderPath", gs_transcoderPath);
				gs_transcoderName = QSRRegistry.getString(a_regKey, a_registryBase, "gs_transcoderName", gs_transcoderName);
				gb_recordFlashInPause = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_recordFlashInPause", gb_recordFlashInPause);
				gs_previewImage = QSRRegistry.getString(a_regKey, a_registryBase, "gs_previewImage", "");
				gs_logoImage = QSRRegistry.getString(a_regKey, a_registryBase, "gs_logoImage", "");
				gs_encoderVcodec = QSRRegistry.getString(a_regKey, a_registryBase, "gs_encoderVcodec", gs_encoderVcodec);
				gs_encoderAcodec = QSRRegistry.getString(a_regKey, a_registryBase, "gs_encoderAcodec", gs_encoderAcodec);
				gs_encoderSDres = QSRRegistry.getString(a_regKey, a_registryBase, "gs_encoderSDres", gs_encoderSDres);
				gs_encoderHDres = QSRRegistry.getString(a_regKey, a_registryBase, "gs_encoderHDres", gs_encoderHDres);
				// The fallbacks for tooltips, mute and resize are literals, so a profile without
				// these values turns all three off.
				gb_showTooltips = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_showTooltips", false);
				gb_showMute = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_showMute", false);
				gb_allowResize = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_allowResize", false);
				gb_fadeEnable = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_fadeEnable",true);
				gi_fade_FadeInSleep = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_fade_FadeInSleep", 0);
				// Each double is written as text and parsed back from text. The current value is
				// both the registry fallback and the second argument to safeStringToDouble, so an
				// absent value leaves the field unchanged.
				gd_fade_FadeInIncrement = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_FadeInIncrement", gd_fade_FadeInIncrement.ToString()), (double)gd_fade_FadeInIncrement);
				gi_fade_FadeOutSleep = QSRRegistry.getInt(a_regKey, a_registryBase, "gi_fade_FadeOutSleep", 0);
				gd_fade_FadeOutDecrement = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_FadeOutDecrement", gd_fade_FadeOutDecrement.ToString()), (double)gd_fade_FadeOutDecrement);
				gd_fade_controlsMinFade = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_controlsMinFade", gd_fade_controlsMinFade.ToString()), (double)gd_fade_controlsMinFade);
				gd_fade_controlsMaxFade = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_controlsMaxFade", gd_fade_controlsMaxFade.ToString()), (double)gd_fade_controlsMaxFade);
				gd_fade_statusMinFade = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_statusMinFade", gd_fade_statusMinFade.ToString()), (double)gd_fade_statusMinFade);
				gd_fade_statusMaxFade = fentaVex.safeStringToDouble(QSRRegistry.getString(a_regKey, a_registryBase, "gd_fade_statusMaxFade", gd_fade_statusMaxFade.ToString()), (double)gd_fade_statusMaxFade);
				gs_numberFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_numberFormat", "000");
				gs_dateFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_dateFormat", "ddMMyyyy");
				gs_timeFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_timeFormat", "HHmmssff");
				// The fallback here is "dd-MM-yyyy", unlike the field initializer.
				gs_fileDateFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_fileDateFormat", "dd-MM-yyyy");
				gs_fileTimeFormat = QSRRegistry.getString(a_regKey, a_registryBase, "gs_fileTimeFormat", "HH-mm-ss");
				gb_trackRecordFileNo = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_trackRecordFileNo", false);
				gb_httpAuthenticateViaHeader = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_httpAuthenticateViaHeader", gb_httpAuthenticateViaHeader);
				gb_httpAuthenticate = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_httpAuthenticate", gb_httpAuthenticate);
				gb_httpAuthenticateLocal = QSRRegistry.getBool(a_regKey, a_registryBase, "gb_httpAuthenticateLocal", gb_httpAuthenticateLocal);
				gs_httpUser = QSRRegistry.getString(a_regKey, a_registryBase, "gs_httpUser", gs_httpUser);
				gs_httpPasswd = QSRRegistry.getString(a_regKey, a_registryBase, "gs_httpPasswd", gs_httpPasswd);
				gs_httpBaseUrl = QSRRegistry.getString(a_regKey, a_registryBase, "gs_httpBaseUrl", gs_httpBaseUrl);

			//encoder parameters
				// H264
				if (gx_encoder_dvcihd == null)
				{
					// The first load creates each table with the registry names; later loads call
					// load on the existing object. References to these tables held elsewhere
					// therefore keep seeing the reloaded values. The H264 table gets two extra
					// constructor arguments only when it is created.
					gx_encoder_dvcihd = new tbl_encoderConfig(a_regKey, a_registryBase, gs_encoder_key, "H264", "DVCiHD");
				}
				else
				{
					gx_encoder_dvcihd.load(a_regKey, a_registryBase, gs_encoder_key);
				}
				// RTSP1
				if (gx_encoder_rtsp1 == null)
				{
					// The twelve RTSP tables and the four SW tables follow the same
					// create-or-reload pattern, each under its own subkey from gs_rtsp_key1 to 12
					// and gs_sw_key1 to 4.
					gx_encoder_rtsp1 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key1);
				}
				else
				{
					gx_encoder_rtsp1.load(a_regKey, a_registryBase, gs_rtsp_key1);
				}
				// RTSP2
				if (gx_encoder_rtsp2 == null)
				{
					gx_encoder_rtsp2 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key2);
				}
				else
				{
					gx_encoder_rtsp2.load(a_regKey, a_registryBase, gs_rtsp_key2);
				}
				// RTSP 3
				if (gx_encoder_rtsp3 == null)
				{
					gx_encoder_rtsp3 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key3);
				}
				else
				{
					gx_encoder_rtsp3.load(a_regKey, a_registryBase, gs_rtsp_key3);
				}
				// RTSP 4
				if (gx_encoder_rtsp4 == null)
				{
					gx_encoder_rtsp4 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key4);
				}
				else
				{
					gx_encoder_rtsp4.load(a_regKey, a_registryBase, gs_rtsp_key4);
				}
				// RTSP 5
				if (gx_encoder_rtsp5 == null)
				{
					gx_encoder_rtsp5 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key5);
				}
				else
				{
					gx_encoder_rtsp5.load(a_regKey, a_registryBase, gs_rtsp_key5);
				}
				// RTSP 6
				if (gx_encoder_rtsp6 == null)
				{
					gx_encoder_rtsp6 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key6);
				}
				else
				{
					gx_encoder_rtsp6.load(a_regKey, a_registryBase, gs_rtsp_key6);
				}
				// RTSP 7
				if (gx_encoder_rtsp7 == null)
				{
					gx_encoder_rtsp7 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key7);
				}
				else
				{
					gx_encoder_rtsp7.load(a_regKey, a_registryBase, gs_rtsp_key7);
				}
				// RTSP 8
				if (gx_encoder_rtsp8 == null)
				{
					gx_encoder_rtsp8 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key8);
				}
				else
				{
					gx_encoder_rtsp8.load(a_regKey, a_registryBase, gs_rtsp_key8);
				}
				// RTSP 9
				if (gx_encoder_rtsp9 == null)
				{
					gx_encoder_rtsp9 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key9);
				}
				else
				{
					gx_encoder_rtsp9.load(a_regKey, a_registryBase, gs_rtsp_key9);
				}
				// RTSP 10
				if (gx_encoder_rtsp10 == null)
				{
					gx_encoder_rtsp10 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key10);
				}
				else
				{
					gx_encoder_rtsp10.load(a_regKey, a_registryBase, gs_rtsp_key10);
				}
				// RTSP 11
				if (gx_encoder_rtsp11 == null)
				{
					gx_encoder_rtsp11 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key11);
				}
				else
				{
					gx_encoder_rtsp11.load(a_regKey, a_registryBase, gs_rtsp_key11);
				}
				// RTSP 12
				if (gx_encoder_rtsp12 == null)
				{
					gx_encoder_rtsp12 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_rtsp_key12);
				}
				else
				{
					gx_encoder_rtsp12.load(a_regKey, a_registryBase, gs_rtsp_key12);
				}
				// SW1
				if (gx_encoder_sw1 == null)
				{
					gx_encoder_sw1 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_sw_key1);
				}
				else
				{
					gx_encoder_sw1.load(a_regKey, a_registryBase, gs_sw_key1);
				}
				// SW2
				if (gx_encoder_sw2 == null)
				{
					gx_encoder_sw2 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_sw_key2);
				}
				else
				{
					gx_encoder_sw2.load(a_regKey, a_registryBase, gs_sw_key2);
				}
				// SW3
				if (gx_encoder_sw3 == null)
				{
					gx_encoder_sw3 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_sw_key3);
				}
				else
				{
					gx_encoder_sw3.load(a_regKey, a_registryBase, gs_sw_key3);
				}
				// SW4
				if (gx_encoder_sw4 == null)
				{
					gx_encoder_sw4 = new tbl_rtspConfig(a_regKey, a_registryBase, gs_sw_key4);
				}
				else
				{
					gx_encoder_sw4.load(a_regKey, a_registryBase, gs_sw_key4);
				}

			// fix registry if required
			if (regVersion < gl_optionsVersion)
			{
				// This runs last, so that every loaded value, including the encoder tables, exists
				// before the migration changes and resaves them.
				fixRegistry(regVersion, gl_optionsVersion);
			}
			// Returns true on every path. Failures inside QSRRegistry are not caught in this
			// method.
			return true;
		}
		#endregion
		#region saveXML
		public bool saveXML(string fileName)
		{
			return false;
		}
		#endregion
		#region save
		/// <summary>
		/// Persists one option, matched by exact case-sensitive name, to this instance's own
		/// location. Encoder options are forwarded to the H264 table's one-argument saveOption,
		/// codec and resolution names are written here, and anything else goes to the
		/// three-argument overload. Because "runFlag" is matched here first, the case for it in the
		/// other overload is reached only by direct calls.
		/// </summary>
		public void saveOption(string a_option)
		{
			switch (a_option)
			{
				case "runFlag":
					QSRRegistry.setLong(gs_registry_key, gs_registry_base, "gl_runFlag", gl_runFlag);
					break;
				// Every encoder-specific name is forwarded unchanged. The table decides where to
				// write, since no location is passed.
				case "encoderIdent":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "encoderLastSingleIdent":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "encoderLastQuadIdent":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "saveas":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "stillFileNumber":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "recordFileNumber":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "clipFileNumber":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				case "encoderInView":
					gx_encoder_dvcihd.saveOption(a_option);
					break;
				// These three names exist only in this overload. Sent straight to the
				// three-argument overload, they would fall to its default and show the
				// unknown-option message.
				case "encoderSDres":
					QSRRegistry.setString(gs_registry_key, gs_registry_base, "gs_encoderSDres", gs_encoderSDres);
					break;
				case "encoderHDres":
					QSRRegistry.setString(gs_registry_key, gs_registry_base, "gs_encoderHDres", gs_encoderHDres);
					break;
				case "encoderVcodec":
					QSRRegistry.setString(gs_registry_key, gs_registry_base, "gs_encoderVcodec", gs_encoderVcodec);
					break;
				default:
					// Any other name is written to this instance's current key and path.
					saveOption(gs_registry_key, gs_registry_base, a_option);
					break;
			}
		}
		/// <summary>
		/// Writes one named option, or a named group such as channelNames, fade or smart, to an
		/// explicit key and path, so a caller can store a value somewhere other than this
		/// instance's location. Ints are written through setLong. An unmatched name shows a message
		/// box and writes nothing.
		/// </summary>
		public void saveOption(string a_key, string a_keyPath, string a_option)
        {
			switch (a_option)
			{
				// Only the main channel table is written, and only slots 0 to 3. The saved and
				// pipeline tables are written only by a full saveREG.
				case "channelNames":
					QSRRegistry.setString(a_key, a_keyPath, "gs_channelName0", gs_channelNames[0]);
					QSRRegistry.setString(a_key, a_keyPath, "gs_channelName1", gs_channelNames[1]);
					QSRRegistry.setString(a_key, a_keyPath, "gs_channelName2", gs_channelNames[2]);
					QSRRegistry.setString(a_key, a_keyPath, "gs_channelName3", gs_channelNames[3]);
					break;
				case "runFlag":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_runFlag", gl_runFlag);
					break;
				case "startWidth":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_startWidth", gl_startWidth);
					break;
				case "startHeight":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_startHeight", gl_startHeight);
					break;
				case "startX":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_startX", gl_startX);
					break;
				case "startY":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_startY", gl_startY);
					break;
				case "pipMode":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_enablePIP", gb_enablePIP);
					break;
				case "lastRun":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_lastRun", gl_lastrun);
					break;
				case "allowResize":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_allowResize", gb_allowResize);
					break;
				case "trackRecordFileNo":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_trackRecordFileNo", gb_trackRecordFileNo);
					break;
				case "showMute":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_showMute", gb_showMute);
					break;
				case "useFullScreen":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_useFullScreen", gb_useFullScreen);
					break;
				case "enableLamp":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_enableLamp", gb_enableLamp);
					break;
				case "enableLampDIO":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_enableLampDIO", gb_enableLampDIO);
					break;
				// Writes the same nine fade values as saveToRegistry, with the doubles converted
				// to text so that loadFromRegistry can parse them back.
				case "fade":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_fadeEnable", gb_fadeEnable);
					QSRRegistry.setLong(a_key, a_keyPath, "gi_fade_FadeInSleep", gi_fade_FadeInSleep);
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_FadeInIncrement", gd_fade_FadeInIncrement.ToString());
					QSRRegistry.setLong(a_key, a_keyPath, "gi_fade_FadeOutSleep", gi_fade_FadeOutSleep);
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_FadeOutDecrement", gd_fade_FadeOutDecrement.ToString());
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_controlsMinFade", gd_fade_controlsMinFade.ToString());
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_controlsMaxFade", gd_fade_controlsMaxFade.ToString());
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_statusMinFade", gd_fade_statusMinFade.ToString());
					QSRRegistry.setString(a_key, a_keyPath, "gd_fade_statusMaxFade", gd_fade_statusMaxFade.ToString());
					break;
				// Unlike the one-argument overload, these two counters are forwarded along with
				// the explicit location. The other encoder options are not handled in this
				// overload.
				case "stillFileNumber":
					gx_encoder_dvcihd.saveOption(a_key, a_keyPath, a_option);
					break;
				case "recordFileNumber":
					gx_encoder_dvcihd.saveOption(a_key, a_keyPath, a_option);
					break;
				// Saves all six usage counters in one call. Each counter also has two single-value
				// names below.
				case "smart":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_powerCycleCount", gl_powerCycleCount);
					QSRRegistry.setLong(a_key, a_keyPath, "gl_lastService", gl_lastService);
					QSRRegistry.setLong(a_key, a_keyPath, "gl_powerOnHours", gl_powerOnHours);
					QSRRegistry.setLong(a_key, a_keyPath, "gl_serviceInterval", gl_serviceInterval);
					QSRRegistry.setLong(a_key, a_keyPath, "gl_recordHours", gl_recordHours);
					QSRRegistry.setLong(a_key, a_keyPath, "gl_encodeHours", gl_encodeHours);
					break;
				// Each pair of labels shares one write, so either the field name or the short name
				// saves the same value.
				case "gl_powerCycleCount":
				case "powerCycleCount":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_powerCycleCount", gl_powerCycleCount);
					break;
				case "gl_lastService":
				case "lastService":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_lastService", gl_lastService);
					break;
				case "gl_powerOnHours":
				case "powerOnHours":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_powerOnHours", gl_powerOnHours);
					break;
				case "gl_serviceInterval":
				case "serviceInterval":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_serviceInterval", gl_serviceInterval);
					break;
				case "gl_recordHours":
				case "recordHours":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_recordHours", gl_recordHours);
					break;
				case "gl_encodeHours":
				case "encodeHours":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_encodeHours", gl_encodeHours);
					break;
				case "previewMode":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_previewMode", gi_previewMode);
					break;
				case "displayMode":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_displayMode", gi_displayMode);
					break;
				case "displayModeQuadDefault":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_displayModeQuadDefault", gi_displayModeQuadDefault);
					break;
				case "displayModeMultiDefault":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_displayModeMultiDefault", gi_displayModeMultiDefault);
					break;
				case "captureMode":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_captureMode", gi_captureMode);
					break;
				// The option is named recordMode, but the registry value is gi_recordingMode,
				// matching what loadFromRegistry reads.
				case "recordMode":
					QSRRegistry.setLong(a_key, a_keyPath, "gi_recordingMode", gi_recordingMode);
					break;
				// The string is refreshed from the live table first, so the text written matches
				// the current window layout.
				case "previewWindowConfig":
					gs_previewWindowConfig = gx_previewWindowConfig.settingString;
					QSRRegistry.setString(a_key, a_keyPath, "gs_previewWindowConfig", gs_previewWindowConfig);
					break;
				case "httpAuthenticateViaHeader":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticateViaHeader", gb_httpAuthenticateViaHeader);
					break;
				case "httpAuthenticateLocal":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticateLocal", gb_httpAuthenticateLocal);
					break;
				case "httpAuthenticate":
					QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticate", gb_httpAuthenticate);
					break;
				case "httpUser":
					QSRRegistry.setString(a_key, a_keyPath, "gs_httpUser", gs_httpUser);
					break;
				case "httpPasswd":
					QSRRegistry.setString(a_key, a_keyPath, "gs_httpPasswd", gs_httpPasswd);
					break;
				case "httpUrl":
					QSRRegistry.setString(a_key, a_keyPath, "gs_httpBaseUrl", gs_httpBaseUrl);
					break;
				default:
					// Reached by names such as encoderVcodec that only the one-argument overload
					// knows. It blocks on a modal message box, and nothing is saved.
					MessageBox.Show("Unknown Option '" + a_option);
					break;
			}
		}
		/// <summary>
		/// Writes the full set to the location chosen by the constructor or by the last
		/// loadREG(key, base).
		/// </summary>
		public void saveREG()
		{
			saveToRegistry(gs_registry_key, gs_registry_base);
		}
		/// <summary>
		/// Writes the full set below a child of the current base; for example, subkey "Copy" under
		/// base B writes to B\Copy. The instance itself is not pointed at the new location.
		/// </summary>
		public void saveREG(string a_subKey)
		{
			saveToRegistry(gs_registry_key, gs_registry_base + @"\" + a_subKey);
		}
		/// <summary>
		/// Writes the full set to an explicit location without changing where later saves go.
		/// </summary>
		public void saveREG(string a_regKey, string a_registryBase)
		{
			saveToRegistry(a_regKey, a_registryBase);
		}
		/// <summary>
		/// Takes a snapshot only when no unrestored backup is pending, so a backup is not
		/// overwritten before loadREG has applied it. The bInUse flag is set after the snapshot, so
		/// a save that stops part-way leaves the flag unset and the backup is ignored.
		/// </summary>
		public void saveRegBackup()
		{
            if (!QSRRegistry.getBool(gs_registry_key, gs_registry_base + ".BAK", "bInUse", false))
			{
				saveToRegistry(gs_registry_key, gs_registry_base + ".BAK");
				QSRRegistry.setBool(gs_registry_key, gs_registry_base + ".BAK", "bInUse", true);
			}
		}
		/// <summary>
		/// Writes the full option set and then each encoder table. All seventeen encoder fields
		/// must be non-null, which holds only after loadFromRegistry has run. The HTTP user and
		/// password and the codec and resolution strings are not part of this set.
		/// </summary>
		private bool saveToRegistry(string a_key, string a_keyPath)
		{
			// index parameters
			QSRRegistry.setLong(a_key, a_keyPath, "gl_optionsVersion", gl_optionsVersion);
			QSRRegistry.setLong(gs_registry_key, gs_registry_base, "gl_runFlag", gl_runFlag);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_startX", gl_startX);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_startY", gl_startY);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_startHeight", gl_startHeight);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_startWidth", gl_startWidth);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_useFullScreen", gb_useFullScreen);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_lastRun", gl_lastrun);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_powerOnHours", gl_powerOnHours);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_powerCycleCount", gl_powerCycleCount);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_encodeHours", gl_encodeHours);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_recordHours", gl_recordHours);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_serviceInterval", gl_serviceInterval);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_lastService", gl_lastService);
			//
			QSRRegistry.setString(a_key, a_keyPath, "gs_file_base", gs_file_base);
			QSRRegistry.setString(a_key, a_keyPath, "gs_file_baseRemote", gs_file_baseRemote);
			QSRRegistry.setString(a_key, a_keyPath, "gs_bbda_extensions", gs_bbda_extensions);		// mpg mp4
			QSRRegistry.setString(a_key, a_keyPath, "gs_bbda_method", gs_bbda_method);				// percent = 5.0
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_four264", gb_four264);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableESCalways", gb_enableESCalways);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableUndock", gb_enableUndock);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableRightClickUndock", gb_enableRightClickUndock);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableUndockFade", gb_enableUndockFade);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableUndockControls", gb_enableUndockControls);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableRightClickEncoderSelection", gb_enableRightClickEncoderSelection);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enablePIP", gb_enablePIP);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_stillAutoResize", gb_stillAutoResize);
			//
			QSRRegistry.setLong(a_key, a_keyPath, "gi_stillAutoResizeQuality", gi_stillAutoResizeQuality);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_audio_resetOnOpen", gb_audio_resetOnOpen);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_audio_resetOnChange", gb_audio_resetOnChange);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_audio_showOnSetup", gb_audio_showOnSetup);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_audio_resetVolume", gl_audio_resetVolume);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_audio_silenceDetection", gb_audio_silenceDetection);
			//
			gs_previewWindowConfig = gx_previewWindowConfig.settingString;
			QSRRegistry.setString(a_key, a_keyPath, "gs_previewWindowConfig", gs_previewWindowConfig);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_isolatedRemote", gb_isolatedRemote);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enablePipelineNaming", gb_enablePipelineNaming);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableAdhocEncoding", gb_enableAdhocEncoding);

			// Slots 0 to 3 of all three name tables, mirroring the four values loadFromRegistry
			// reads back.
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelName0", gs_channelNames[0]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelName1", gs_channelNames[1]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelName2", gs_channelNames[2]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelName3", gs_channelNames[3]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNameSaved0", gs_channelNamesSaved[0]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNameSaved1", gs_channelNamesSaved[1]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNameSaved2", gs_channelNamesSaved[2]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNameSaved3", gs_channelNamesSaved[3]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNamePipeline0", gs_channelNamesPipeline[0]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNamePipeline1", gs_channelNamesPipeline[1]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNamePipeline2", gs_channelNamesPipeline[2]);
			QSRRegistry.setString(a_key, a_keyPath, "gs_channelNamePipeline3", gs_channelNamesPipeline[3]);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_deleteAgentEnable", gb_deleteAgentEnable);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_bboxShowOptions", gb_bboxShowOptions);
			QSRRegistry.setBool(a_key, a_keyPath,"gb_bboxAutoRecoverPrompt", gb_bboxAutoRecoverPrompt);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_bboxAutoRecoverEnable", gb_bboxAutoRecoverEnable);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_bboxRecordEnable", gb_bboxRecordEnable);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_bboxUseRoutineNaming", gb_bboxUseRoutineNaming);
			QSRRegistry.setString(a_key, a_keyPath, "gs_bboxDeSelect", gs_bboxDeSelect);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_bboxTranscodeEnable", gb_bboxTranscodeEnable);
			QSRRegistry.setString(a_key, a_keyPath, "gs_bbox_folder", gs_bbox_folder);
			QSRRegistry.setString(a_key, a_keyPath, "gs_bbox_template", gs_bbox_template);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_bbox_duration", gl_bbox_duration);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayDirty", gb_overlayDirty);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayImageDirty", gb_overlayImageDirty);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayEnable", gb_overlayEnable);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableMSTlog", gb_enableMSTlog);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayDeSelect", gs_overlayDeSelect);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_cameraHDOverlay", gb_cameraHDOverlay);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_cameraSDOverlay", gb_cameraSDOverlay);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayTextPosition", gs_overlayTextPosition);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayAddTime", gb_overlayAddTime);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayTimeFormat", gs_overlayTimeFormat);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlaySyncTime", gb_overlaySyncTime);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayShowSetup", gb_overlayShowSetup);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_minimiseOnRemote", gb_minimiseOnRemote);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayAddStaticText", gb_overlayAddStaticText);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayTextStatic", gs_overlayTextStatic);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayTextDynamic", gs_overlayTextDynamic);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_vu_show", gb_vu_show);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_vu_analogMain", gb_vu_analogMain);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_vu_analogFS", gb_vu_analogFS);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_vu_peakMeter", gb_vu_peakMeter);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_gpio_enable", gb_gpio_enable);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_gpio_controlPort", gl_gpio_controlPort);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_gpio_outputPort", gl_gpio_outputPort);
			QSRRegistry.setLong(a_key, a_keyPath, "gl_gpio_inputPort", gl_gpio_inputPort);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayAddLogo", gb_overlayAddLogo);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayLogoName", gs_overlayLogoName);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_overlayLogoHeight", gi_overlayLogoHeight);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_overlayLogoWidth", gi_overlayLogoWidth);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_overlayLogoX", gi_overlayLogoX);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_overlayLogoY", gi_overlayLogoY);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_overlayLogoTransparency", gi_overlayLogoTransparency);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableExternalOverlay", gb_enableExternalOverlay);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_overlayUseExternal", gb_overlayUseExternal);
			QSRRegistry.setString(a_key, a_keyPath, "gs_overlayExternalPort", gs_overlayExternalPort);
			//
			QSRRegistry.setBool(a_key, a_keyPath, "gb_joinerEnable", gb_joinerEnable);
			QSRRegistry.setString(a_key, a_keyPath, "gs_joinerPath", gs_joinerPath);
			QSRRegistry.setString(a_key, a_keyPath, "gs_joinerName", gs_joinerName);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_transcodeEnable", gb_transcodeEnable);
			QSRRegistry.setString(a_key, a_keyPath, "gs_transcoderPath", gs_transcoderPath);
			QSRRegistry.setString(a_key, a_keyPath, "gs_transcoderName", gs_transcoderName);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_recordFlashInPause", gb_recordFlashInPause);
			QSRRegistry.setString(a_key, a_keyPath, "gs_previewImage", gs_previewImage);
			QSRRegistry.setString(a_key, a_keyPath, "gs_logoImage", gs_logoImage);
			//
			QSRRegistry.setLong(a_key, a_keyPath, "gi_captureMode", gi_captureMode);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_displayMode", gi_displayMode);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_displayModeQuadDefault", gi_displayModeQuadDefault);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_displayModeMultiDefault", gi_displayModeMultiDefault);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_previewMode", gi_previewMode);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_recordingMode", gi_recordingMode);
			QSRRegistry.setString(a_key, a_keyPath, "gs_recordDeSelect", gs_recordDeSelect);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_audioDelay", gi_audioDelay);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_checkFonts", gb_checkFonts);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_alwaysOnTop", gb_alwaysOnTop);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableRemote", gb_enableRemote);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableLamp", gb_enableLamp);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_enableLampDIO", gb_enableLampDIO);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_videoForceBW", gb_videoForceBW);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_cameraSelectEnable", gb_cameraSelectEnable);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_cameraAltSelected", gb_cameraAltSelected);
			QSRRegistry.setString(a_key, a_keyPath, "gs_cameraSavedSHM", gs_cameraSavedSHM);
			QSRRegistry.setString(a_key, a_keyPath, "gs_cameraAltSHM", gs_cameraAltSHM);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_showTooltips", gb_showTooltips);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_showMute", gb_showMute);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_allowResize", gb_allowResize);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_fadeEnable", gb_fadeEnable);
			QSRRegistry.setLong(a_key, a_keyPath, "gi_fade_FadeInSleep", gi_fade_FadeInSleep);
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_FadeInIncrement", gd_fade_FadeInIncrement.ToString());
			QSRRegistry.setLong(a_key, a_keyPath, "gi_fade_FadeOutSleep", gi_fade_FadeOutSleep);
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_FadeOutDecrement", gd_fade_FadeOutDecrement.ToString());
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_controlsMinFade", gd_fade_controlsMinFade.ToString());
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_controlsMaxFade", gd_fade_controlsMaxFade.ToString());
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_statusMinFade", gd_fade_statusMinFade.ToString());
			QSRRegistry.setString(a_key, a_keyPath, "gd_fade_statusMaxFade", gd_fade_statusMaxFade.ToString());
			QSRRegistry.setString(a_key, a_keyPath, "gs_numberFormat", gs_numberFormat);
			QSRRegistry.setString(a_key, a_keyPath, "gs_dateFormat", gs_dateFormat);
			QSRRegistry.setString(a_key, a_keyPath, "gs_timeFormat", gs_timeFormat);
			QSRRegistry.setString(a_key, a_keyPath, "gs_fileDateFormat", gs_fileDateFormat);
			QSRRegistry.setString(a_key, a_keyPath, "gs_fileTimeFormat", gs_fileTimeFormat);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_trackRecordFileNo", gb_trackRecordFileNo);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticateViaHeader", gb_httpAuthenticateViaHeader);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticate", gb_httpAuthenticate);
			QSRRegistry.setBool(a_key, a_keyPath, "gb_httpAuthenticateLocal", gb_httpAuthenticateLocal);
			QSRRegistry.setString(a_key, a_keyPath, "gs_httpBaseUrl", gs_httpBaseUrl);

			// encoder parameters
			gx_encoder_dvcihd.save(a_key, a_keyPath, gs_encoder_key);
			gx_encoder_rtsp1.save(a_key, a_keyPath, gs_rtsp_key1);
			gx_encoder_rtsp2.save(a_key, a_keyPath, gs_rtsp_key2);
			gx_encoder_rtsp3.save(a_key, a_keyPath, gs_rtsp_key3);
			gx_encoder_rtsp4.save(a_key, a_keyPath, gs_rtsp_key4);
			gx_encoder_rtsp5.save(a_key, a_keyPath, gs_rtsp_key5);
			gx_encoder_rtsp6.save(a_key, a_keyPath, gs_rtsp_key6);
			gx_encoder_rtsp7.save(a_key, a_keyPath, gs_rtsp_key7);
			gx_encoder_rtsp8.save(a_key, a_keyPath, gs_rtsp_key8);
			gx_encoder_rtsp9.save(a_key, a_keyPath, gs_rtsp_key9);
			gx_encoder_rtsp10.save(a_key, a_keyPath, gs_rtsp_key10);
			gx_encoder_rtsp11.save(a_key, a_keyPath, gs_rtsp_key11);
			gx_encoder_rtsp12.save(a_key, a_keyPath, gs_rtsp_key12);
			gx_encoder_sw1.save(a_key, a_keyPath, gs_sw_key1);
			gx_encoder_sw2.save(a_key, a_keyPath, gs_sw_key2);
			gx_encoder_sw3.save(a_key, a_keyPath, gs_sw_key3);
			gx_encoder_sw4.save(a_key, a_keyPath, gs_sw_key4);

			// Returns true on every path; errors from QSRRegistry or a null table propagate as
			// exceptions.
			return true;
		}
		#endregion
	}
	#endregion
}
