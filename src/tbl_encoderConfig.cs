/*
 * Holds one encoder's settings in memory and stores them as named values under a registry path
 * through QSRRegistry. The constructor gives each setting field a default and then loads from the
 * configured path. Each load call receives the field's current value as its last argument and
 * assigns the result back. Properties read and write fields with no checks, and changes stay in
 * memory until save writes the whole set or saveOption writes one of a few chosen values. The
 * registry value name for each setting is its private field name, shared by the load, save and
 * saveOption code.
 */
using System.Runtime.Serialization.Json;
using Epoch;
using Epoch.Extensions;

namespace PelnoVo
{
	/// <summary>
	/// An instance works with one registry location at a time, and the parameterless load, save and
	/// one-argument saveOption overloads all reuse it.
	/// </summary>
	public class tbl_encoderConfig
	{
		/// <summary>
		/// Registry location for the parameterless calls. m_registryBase already has the key
		/// appended after a backslash, and save with arguments replaces all three fields.
		/// </summary>
		private string m_registryHive;
		private string m_registryBase;
		private string m_registryKey;
		
		//*** Field variables
		private string gs_outputFileType;
		private string gs_encoderType;
		private string gs_videoEncoder;
		private string gs_videoResolution;
		/// <summary>
		/// Int settings such as this one are read back with getInt but written with setLong.
		/// </summary>
		private int gl_videoBitrate;
		private int gl_shmRingSize;
		private string gs_encoderIdent;
		private string gs_encoderLastSingleIdent;
		private string gs_encoderLastQuadIdent;
		private string gs_encoderInView;
		private string gs_videoSource;
		private string gs_videoColourFormat;
		private string gs_encoderSHM;
		private string gs_encoderTarget;
		
		private bool gb_encoderEnableWavAudio;
		
		/// <summary>
		/// Record naming settings are held as plain text: the template and the date, time and
		/// file-number format strings. Nothing in this class expands the ${...} placeholders.
		/// </summary>
		private string gs_recordFileTemplate;
		private bool gb_recordUseDuration;
		private int gl_recordDuration;
		private bool gb_recordAddDate;
		private bool gb_recordAddTime;
		private bool gb_recordAddFileNumber;
		private int gl_recordFileNumber;
		private string gs_recordFilenoFormat;
		private string gs_recordDateFormat;
		private string gs_recordTimeFormat;
		/// <summary>
		/// The ...Saved fields are a second set of record naming values, loaded and saved alongside
		/// the active ones. This class never copies values between the two sets.
		/// </summary>
		private string gs_recordFileTemplateSaved;
		private bool gb_recordAddDateSaved;
		private bool gb_recordAddTimeSaved;
		private bool gb_recordAddFileNumberSaved;
		private string gs_recordFileTemplatePipeline;
		
		/// <summary>
		/// Clip and still settings follow the record group but have no duration and no saved
		/// copies. Each group keeps its own counter.
		/// </summary>
		private string gs_clipFileTemplate;
		private string gs_clipPathOverride;
		private bool gb_clipAddDate;
		private bool gb_clipAddTime;
		private bool gb_clipAddFileNumber;
		private int gl_clipFileNumber;
		private string gs_clipFilenoFormat;
		private string gs_clipDateFormat;
		private string gs_clipTimeFormat;

		private string gs_stillFileTemplate;
		private string gs_stillPathOverride;
		private string gs_stillSaveAs;
		private bool gb_stillAddDate;
		private bool gb_stillAddTime;
		private bool gb_stillAddFileNumber;
		private int gl_stillFileNumber;
		private string gs_stillFilenoFormat;
		private string gs_stillDateFormat;
		private string gs_stillTimeFormat;
		
		/**
		 ** Field Acccessors
		 */
		public string outputFileType { get { return gs_outputFileType; } set { gs_outputFileType = value; gs_outputFileType = value; } }
		/// <summary>
		/// Setting encoderType also overwrites gs_videoEncoder with the same value.
		/// loadFromRegistry assigns both fields directly, so after a load the two can differ.
		/// </summary>
		public string encoderType { get { return gs_encoderType; } set { gs_encoderType = value; gs_videoEncoder = value;} }
		public string encoderIdent { get { return gs_encoderIdent; } set { gs_encoderIdent = value; } }
		public string encoderLastSingleIdent { get { return gs_encoderLastSingleIdent; } set { gs_encoderLastSingleIdent = value; } }
		public string encoderLastQuadIdent { get { return gs_encoderLastQuadIdent; } set { gs_encoderLastQuadIdent = value; } }
		public string encoderInView { get { return gs_encoderInView; } set { gs_encoderInView = value; } }
		public string encoderTarget { get { return gs_encoderTarget; } set { gs_encoderTarget = value; } }
		public string encoderSHM { get { return gs_encoderSHM; } set { gs_encoderSHM = value; } }
		public bool encoderEnableWavAudio { get { return gb_encoderEnableWavAudio; } set { gb_encoderEnableWavAudio = value; } }
		public string videoSource { get { return gs_videoSource; } set { gs_videoSource = value; } }
		public string videoColourFormat { get { return gs_videoColourFormat; } set { gs_videoColourFormat = value; } }
		public string videoEncoder { get { return gs_videoEncoder; } set { gs_videoEncoder = value; } }
		public string videoResolution { get { return gs_videoResolution; } set { gs_videoResolution = value; } }
		public int videoBitrate { get { return gl_videoBitrate; } set { gl_videoBitrate = value; } }
		public int shmRingSize { get { return gl_shmRingSize; } set { gl_shmRingSize = value; } }
		/// <summary>
		/// The remaining properties are plain pass-throughs with no validation. A change is lost if
		/// load runs before save, or before saveOption for the few names it handles.
		/// </summary>
		public string recordFileTemplate { get { return gs_recordFileTemplate; } set { gs_recordFileTemplate = value; } }
		public string recordFileTemplateSaved { get { return gs_recordFileTemplateSaved; } set { gs_recordFileTemplateSaved = value; } }
		public string recordFileTemplatePipeline { get { return gs_recordFileTemplatePipeline; } set { gs_recordFileTemplatePipeline = value; } }
		public bool recordUseDuration { get { return gb_recordUseDuration; } set { gb_recordUseDuration = value; } }
		public int recordDuration { get { return gl_recordDuration; } set { gl_recordDuration = value; } }
		public bool recordAddDate { get { return gb_recordAddDate; } set { gb_recordAddDate = value; } }
		public bool recordAddDateSaved { get { return gb_recordAddDateSaved; } set { gb_recordAddDateSaved = value; } }
		public bool recordAddTime { get { return gb_recordAddTime; } set { gb_recordAddTime = value; } }
		public bool recordAddTimeSaved { get { return gb_recordAddTimeSaved; } set { gb_recordAddTimeSaved = value; } }
		public bool recordAddFileNumber { get { return gb_recordAddFileNumber; } set { gb_recordAddFileNumber = value; } }
		public bool recordAddFileNumberSaved { get { return gb_recordAddFileNumberSaved; } set { gb_recordAddFileNumberSaved = value; } }
		/// <summary>
		/// The three file-number counters can be stored one at a time through saveOption, under the
		/// names recordFileNumber, clipFileNumber and stillFileNumber.
		/// </summary>
		public int recordFileNumber { get { return gl_recordFileNumber; } set { gl_recordFileNumber = value; } }
		public string recordFilenoFormat { get { return gs_recordFilenoFormat; } set { gs_recordFilenoFormat = value; } }
		public string recordDateFormat { get { return gs_recordDateFormat; } set { gs_recordDateFormat = value; } }
		public string recordTimeFormat { get { return gs_recordTimeFormat; } set { gs_recordTimeFormat = value; } }
		public string clipFileTemplate { get { return gs_clipFileTemplate; } set { gs_clipFileTemplate = value; } }
		public string clipPathOverride { get { return gs_clipPathOverride; } set { gs_clipPathOverride = value; } }
		public bool clipAddDate { get { return gb_clipAddDate; } set { gb_clipAddDate = value; } }
		public bool clipAddTime { get { return gb_clipAddTime; } set { gb_clipAddTime = value; } }
		public bool clipAddFileNumber { get { return gb_clipAddFileNumber; } set { gb_clipAddFileNumber = value; } }
		public int clipFileNumber { get { return gl_clipFileNumber; } set { gl_clipFileNumber = value; } }
		public string clipFilenoFormat { get { return gs_clipFilenoFormat; } set { gs_clipFilenoFormat = value; } }
		public string clipDateFormat { get { return gs_clipDateFormat; } set { gs_clipDateFormat = value; } }
		public string clipTimeFormat { get { return gs_clipTimeFormat; } set { gs_clipTimeFormat = value; } }
		public string stillFileTemplate { get { return gs_stillFileTemplate; } set { gs_stillFileTemplate = value; } }
		public string stillPathOverride { get { return gs_stillPathOverride; } set { gs_stillPathOverride = value; } }
		public string stillSaveAs { get { return gs_stillSaveAs; } set { gs_stillSaveAs = value; } }
		public bool stillAddDate { get { return gb_stillAddDate; } set { gb_stillAddDate = value; } }
		public bool stillAddTime { get { return gb_stillAddTime; } set { gb_stillAddTime = value; } }
		public bool stillAddFileNumber { get { return gb_stillAddFileNumber; } set { gb_stillAddFileNumber = value; } }
		public int stillFileNumber { get { return gl_stillFileNumber; } set { gl_stillFileNumber = value; } }
		public string stillFilenoFormat { get { return gs_stillFilenoFormat; } set { gs_stillFilenoFormat = value; } }
		public string stillDateFormat { get { return gs_stillDateFormat; } set { gs_stillDateFormat = value; } }
		public string stillTimeFormat { get { return gs_stillTimeFormat; } set { gs_stillTimeFormat = value; } }
		
		/// <summary>
		/// Constructing the object performs registry reads. a_defaultEncoderType and
		/// a_defaultEncoderIdent are only starting values that the load step may replace with
		/// stored ones.
		/// </summary>
		public tbl_encoderConfig(string a_regHive, string a_regBase, string a_regKey, string a_defaultEncoderType, string a_defaultEncoderIdent)
		{
			m_registryHive = a_regHive;
			// Combined path: for example, base "Root\\App" and key "Enc1" give "Root\\App\\Enc1".
			// m_registryKey keeps the bare key as well.
			m_registryBase = a_regBase + "\\" + a_regKey;
			m_registryKey = a_regKey;
			
			//*** Default values
			//*** These are set to mirror any default XML-provided values
			//***
			gs_outputFileType = "mp4";

			gs_encoderType = a_defaultEncoderType;
			gs_videoEncoder = "H264";
			gs_videoResolution = "HD-S";
			// A ring size of 5 is turned into 30 during loading, so a default of 5 here would read
			// as 30 once the constructor finishes.
			gl_videoBitrate = 6000000;
			gl_shmRingSize = 25;
			gs_encoderIdent = a_defaultEncoderIdent;
			gs_encoderLastSingleIdent = "SD1";
			gs_encoderLastQuadIdent = "SD1";
			gs_encoderInView = "SD1";
			gs_videoSource = "PAL 1920x1080p";
			gs_videoColourFormat = "YUY2";
			gs_encoderSHM = "NMC1SHM";
			// This is stored and returned as one opaque string, and this class does not split it
			// into parts.
			gs_encoderTarget = "V h264_qsv 1920x1080 6000000 0 veryfast A disable AAC 192000";
			
			gb_encoderEnableWavAudio = true;
			
			gs_recordFileTemplate = "UNSET-${fileno}.avi";
			gs_recordFileTemplateSaved = "REC-${fileno}";
			gs_recordFileTemplatePipeline = "REC";
			gb_recordUseDuration = true;
			gl_recordDuration = 300;
			gb_recordAddDate = false;
			gb_recordAddDateSaved = false;
			gb_recordAddTime = false;
			gb_recordAddTimeSaved = false;
			gb_recordAddFileNumber = false;
			gb_recordAddFileNumberSaved = false;
			// The counters start at 0 and change only through the properties or a load.
			gl_recordFileNumber = 0;
			gs_recordFilenoFormat = "${fileno:Z3}";
			gs_recordDateFormat = "${date}";
			gs_recordTimeFormat = "${time}";

			gs_clipFileTemplate = "CLIP-${fileno}";
			gs_clipPathOverride = "";
			gb_clipAddDate = false;
			gb_clipAddTime = false;
			gb_clipAddFileNumber = false;
			gl_clipFileNumber = 0;
			gs_clipFilenoFormat = "${fileno:Z3}";
			gs_clipDateFormat = "${date}";
			gs_clipTimeFormat = "${time}";

			gs_stillFileTemplate = "STILL-${fileno}";
			gs_stillPathOverride = "";
			gs_stillSaveAs = "bmp";
			gb_stillAddDate = false;
			gb_stillAddTime = false;
			gb_stillAddFileNumber = false;
			gl_stillFileNumber = 0;
			gs_stillFilenoFormat = "${fileno:Z3}";
			gs_stillDateFormat = "${date}";
			gs_stillTimeFormat = "${time}";
			
			switch( gs_encoderIdent )
			{
				case "SD1":
					break;
				case "SD2":
					break;
				case "SD3":
					break;
				case "SD4":
					break;
				case "HD1":
					break;
				case "HD2":
					break;
				case "HD3":
					break;
				case "HD4":
					break;
			}
			
			// This call runs last so stored values can replace the defaults above. Its bool result
			// is ignored.
			loadFromRegistry(m_registryHive, m_registryBase);
		}

		/**
		* @function saveOption
		* @abstract Save a single named option to the registry under the configured key
		* @param a_option name of the option to save
		* @return void
		*/
		public void saveOption(string a_option)
		{
			// Uses the configured location, which save with arguments may have changed since
			// construction.
			saveOption(m_registryHive, m_registryBase, a_option);
		}
		
		/**
		* @function saveOption
		* @abstract Save a single named option to the registry under the given key; unknown option names are ignored
		* @param a_key registry hive
		* @param a_keyPath registry path
		* @param a_option name of the option to save
		* @return void
		*/
		public void saveOption(string a_key, string a_keyPath, string a_option)
		{
			// Only the eight names below write anything. Any other name, including null, matches
			// no case and returns without writing. Option names differ from value names; for
			// example, "saveas" writes the value gs_outputFileType.
			switch( a_option )
			{
				case "saveas":
					QSRRegistry.setString(a_key, a_keyPath, "gs_outputFileType", gs_outputFileType);
					break;

				// Counters are written with setLong from int fields, while loadFromRegistry reads
				// the same names with getInt.
				case "stillFileNumber":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_stillFileNumber", gl_stillFileNumber);
					break;
				case "recordFileNumber":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_recordFileNumber", gl_recordFileNumber);
					break;
				case "clipFileNumber":
					QSRRegistry.setLong(a_key, a_keyPath, "gl_clipFileNumber", gl_clipFileNumber);
					break;

				// Writing one identity value leaves every other stored value as it was, unlike
				// save, which rewrites the full set.
				case "encoderIdent":
					QSRRegistry.setString(a_key, a_keyPath, "gs_encoderIdent", gs_encoderIdent);
					break;
				case "encoderLastSingleIdent":
					QSRRegistry.setString(a_key, a_keyPath, "gs_encoderLastSingleIdent", gs_encoderLastSingleIdent);
					break;
				case "encoderLastQuadIdent":
					QSRRegistry.setString(a_key, a_keyPath, "gs_encoderLastQuadIdent", gs_encoderLastQuadIdent);
					break;
				case "encoderInView":
					QSRRegistry.setString(a_key, a_keyPath, "gs_encoderInView", gs_encoderInView);
					break;
			}
		}
		
		/**
		* @function load
		* @abstract Poll registry for all the known options, and inject them into the fields, overwriting localy-stored (where mirroring of registry options to local fields is active)
		* @return void
		*/
		public void load()
		{
			// Replaces unsaved in-memory changes. The location comes from the constructor or from
			// the last save with arguments.
			loadFromRegistry(m_registryHive, m_registryBase);
		}
		
		/**
		* @function load
		* @abstract Poll registry for all the known options, and inject them into the fields, overwriting localy-stored (where mirroring of registry options to local fields is active)
		* @return void
		*/
		public void load(string a_regHive, string a_regBase, string a_regKey)
		{
			// Reads from the given location without adopting it, so later load(), save() and
			// saveOption calls still use the configured path. Save with arguments, by contrast,
			// does adopt its location.
			string l_regBase = a_regBase + "\\" + a_regKey;
			loadFromRegistry(a_regHive, l_regBase);
		}
		
		/**
		* @function save
		* @abstract Save all known options to the registry under the configured key
		* @return void
		*/
		public void save()
		{
			// Writes the full set, including any unsaved property changes, to the configured path.
			saveToRegistry(m_registryHive, m_registryBase);
		}
		
		/**
		* @function save
		* @abstract Save all known options to the registry under the given key, which becomes the configured key
		* @return void
		*/
		public void save(string a_regHive, string a_regBase, string a_regKey)
		{
			// The location is replaced before writing and stays the configured one for later
			// load(), save() and saveOption calls.
			m_registryHive = a_regHive;
			m_registryBase = a_regBase + "\\" + a_regKey;
			m_registryKey = a_regKey;
			
			saveToRegistry(m_registryHive, m_registryBase);
		}
		
		/**
		* @function loadFromRegistry
		* @abstract Read all known options from the registry, keeping the current values where none is stored
		* @param a_registryHive receives arg
		* @param a_registryBase receives arg
		* @return bool true
		*/
		private bool loadFromRegistry(string a_registryHive, string a_registryBase)
		{
			// Each line reads the value named after its field, passes the field's current value as
			// the last argument, and assigns the result back to that field.
			gs_outputFileType = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_outputFileType", gs_outputFileType);
			
			// Fields are assigned directly rather than through properties, so reading
			// gs_encoderType here does not also overwrite gs_videoEncoder, which is read
			// separately below.
			gs_encoderType = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderType", gs_encoderType);
			gs_encoderIdent = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderIdent", gs_encoderIdent);
			gs_encoderLastSingleIdent = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderLastSingleIdent", gs_encoderLastSingleIdent);
			gs_encoderLastQuadIdent = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderLastQuadIdent", gs_encoderLastQuadIdent);
			gs_encoderInView = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderInView", gs_encoderInView);
			gs_encoderTarget = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderTarget", gs_encoderTarget);
			gs_encoderSHM = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_encoderSHM", gs_encoderSHM);
			
			// Bool settings use getBool here and setBool in saveToRegistry.
			gb_encoderEnableWavAudio = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_encoderEnableWavAudio", gb_encoderEnableWavAudio);
			
			
			gs_videoSource = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_videoSource", gs_videoSource);
			gs_videoColourFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_videoColourFormat", gs_videoColourFormat);
			gs_videoEncoder = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_videoEncoder", gs_videoEncoder);
			// Int settings use getInt here but setLong in saveToRegistry.
			gl_videoBitrate = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_videoBitrate", gl_videoBitrate);
			gl_shmRingSize = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_shmRingSize", gl_shmRingSize);
			// After the read, a ring size of exactly 5 becomes 30 in memory, whether it was stored
			// or carried over. The registry keeps 5 until the next save; for example, a stored 5
			// loads as 30 and a later save writes 30. Any other value, including 0 or a negative
			// number, passes through unchanged.
			if( gl_shmRingSize == 5 )
			{
				gl_shmRingSize = 30;
			}
			gs_videoResolution = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_videoResolution", gs_videoResolution);
			
			
			// Record naming values, including the ...Saved set, are taken as read, with no check
			// that a template contains any placeholder.
			gs_recordFileTemplate = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordFileTemplate", gs_recordFileTemplate);
			gs_recordFileTemplateSaved = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordFileTemplateSaved", gs_recordFileTemplateSaved);
			gs_recordFileTemplatePipeline = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordFileTemplatePipeline", gs_recordFileTemplatePipeline);
			gb_recordUseDuration = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordUseDuration", gb_recordUseDuration);
			gl_recordDuration = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_recordDuration", gl_recordDuration);
			gb_recordAddDate = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddDate", gb_recordAddDate);
			gb_recordAddDateSaved = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddDateSaved", gb_recordAddDateSaved);
			gb_recordAddTime = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddTime", gb_recordAddTime);
			gb_recordAddTimeSaved = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddTimeSaved", gb_recordAddTimeSaved);
			gb_recordAddFileNumber = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddFileNumber", gb_recordAddFileNumber);
			gb_recordAddFileNumberSaved = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_recordAddFileNumberSaved", gb_recordAddFileNumberSaved);
			// The record counter is restored here, so a counter that was changed but not written
			// by saveOption or save goes back to its stored value.
			gl_recordFileNumber = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_recordFileNumber", gl_recordFileNumber);
			gs_recordFilenoFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordFilenoFormat", gs_recordFilenoFormat);
			gs_recordDateFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordDateFormat", gs_recordDateFormat);
			gs_recordTimeFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_recordTimeFormat", gs_recordTimeFormat);
			
			
			// Clip values are read the same way, with no check on the path override or the format
			// strings.
			gs_clipFileTemplate = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_clipFileTemplate", gs_clipFileTemplate);
			gs_clipPathOverride = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_clipPathOverride", gs_clipPathOverride);
			gb_clipAddDate = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_clipAddDate", gb_clipAddDate);
			gb_clipAddTime = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_clipAddTime", gb_clipAddTime);
			gb_clipAddFileNumber = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_clipAddFileNumber", gb_clipAddFileNumber);
			gl_clipFileNumber = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_clipFileNumber", gl_clipFileNumber);
			gs_clipFilenoFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_clipFilenoFormat", gs_clipFilenoFormat);
			gs_clipDateFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_clipDateFormat", gs_clipDateFormat);
			gs_clipTimeFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_clipTimeFormat", gs_clipTimeFormat);
			
			
			// Still-image values, including gs_stillSaveAs, follow the same pattern.
			gs_stillFileTemplate = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillFileTemplate", gs_stillFileTemplate);
			gs_stillPathOverride = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillPathOverride", gs_stillPathOverride);
			gs_stillSaveAs = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillSaveAs", gs_stillSaveAs);
			gb_stillAddDate = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_stillAddDate", gb_stillAddDate);
			gb_stillAddTime = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_stillAddTime", gb_stillAddTime);
			gb_stillAddFileNumber = QSRRegistry.getBool(a_registryHive, a_registryBase, "gb_stillAddFileNumber", gb_stillAddFileNumber);
			gl_stillFileNumber = QSRRegistry.getInt(a_registryHive, a_registryBase, "gl_stillFileNumber", gl_stillFileNumber);
			gs_stillFilenoFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillFilenoFormat", gs_stillFilenoFormat);
			gs_stillDateFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillDateFormat", gs_stillDateFormat);
			gs_stillTimeFormat = QSRRegistry.getString(a_registryHive, a_registryBase, "gs_stillTimeFormat", gs_stillTimeFormat);

			// Always returns true, because no read result is checked in this method.
			return true;
		}
		
		/**
		* @function saveToRegistry
		* @abstract Save all known options to the registry 
		* @param a_registryHive receives arg
		* @param a_registryBase receives arg
		* @return bool true if succeeds
		*/
		private bool saveToRegistry(string a_registryHive, string a_registryBase)
		{
			// Writes each setting under the same value names that loadFromRegistry reads. A saved
			// ring size of 5 still loads back as 30.
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_outputFileType", gs_outputFileType);
			
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderType", gs_encoderType);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderIdent", gs_encoderIdent);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderLastSingleIdent", gs_encoderLastSingleIdent);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderLastQuadIdent", gs_encoderLastQuadIdent);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderInView", gs_encoderInView);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderTarget", gs_encoderTarget);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_encoderSHM", gs_encoderSHM);

			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_encoderEnableWavAudio", gb_encoderEnableWavAudio);
				
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_videoSource", gs_videoSource);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_videoColourFormat", gs_videoColourFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_videoEncoder", gs_videoEncoder);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_videoResolution", gs_videoResolution);
			// Bitrate and ring size go through setLong here but getInt in loadFromRegistry, and
			// the int fields widen to long with no loss.
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_videoBitrate", gl_videoBitrate);
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_shmRingSize", gl_shmRingSize);
			
			
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordFileTemplate", gs_recordFileTemplate);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordFileTemplateSaved", gs_recordFileTemplateSaved);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordFileTemplatePipeline", gs_recordFileTemplatePipeline);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordUseDuration", gb_recordUseDuration);
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_recordDuration", gl_recordDuration);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddDate", gb_recordAddDate);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddDateSaved", gb_recordAddDateSaved);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddTime", gb_recordAddTime);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddTimeSaved", gb_recordAddTimeSaved);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddFileNumber", gb_recordAddFileNumber);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_recordAddFileNumberSaved", gb_recordAddFileNumberSaved);
			// The record counter is written with the rest, so save also stores the file numbers
			// that saveOption can write one at a time.
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_recordFileNumber", gl_recordFileNumber);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordFilenoFormat", gs_recordFilenoFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordDateFormat", gs_recordDateFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_recordTimeFormat", gs_recordTimeFormat);
			
			
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_clipFileTemplate", gs_clipFileTemplate);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_clipPathOverride", gs_clipPathOverride);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_clipAddDate", gb_clipAddDate);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_clipAddTime", gb_clipAddTime);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_clipAddFileNumber", gb_clipAddFileNumber);
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_clipFileNumber", gl_clipFileNumber);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_clipFilenoFormat", gs_clipFilenoFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_clipDateFormat", gs_clipDateFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_clipTimeFormat", gs_clipTimeFormat);
			
			
			// These still-image writes complete the same value set that loadFromRegistry reads.
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillFileTemplate", gs_stillFileTemplate);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillPathOverride", gs_stillPathOverride);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillSaveAs", gs_stillSaveAs);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_stillAddDate", gb_stillAddDate);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_stillAddTime", gb_stillAddTime);
			QSRRegistry.setBool(a_registryHive, a_registryBase, "gb_stillAddFileNumber", gb_stillAddFileNumber);
			QSRRegistry.setLong(a_registryHive, a_registryBase, "gl_stillFileNumber", gl_stillFileNumber);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillFilenoFormat", gs_stillFilenoFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillDateFormat", gs_stillDateFormat);
			QSRRegistry.setString(a_registryHive, a_registryBase, "gs_stillTimeFormat", gs_stillTimeFormat);
			
			// Returns true unconditionally, and callers in this class ignore the result.
			return true;
		}
	}
}
