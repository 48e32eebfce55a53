/*
 * Holds the settings dialog for the DVCiHD recorder as a Windows Forms window. It keeps references
 * to the options object, licence info, GPIO interface and an optional parent form, and seeds its
 * own state from them in the constructor. Private flags track load phase, unsaved edits, licensing
 * and whether the encoder or preview must restart, and two read-only properties expose the restart
 * flags to the owner. The constructor must run InitializeComponent before it touches any control
 * field.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PelnoVo.DVCiHD.GPIO;
using PelnoVo.AudioDevice;
using System.Management;
using System.Web.UI.WebControls;


namespace PelnoVo.DVCiHD
{
    public partial class setup : Form
    {
        /// <summary>
        /// Owner window passed to the constructor; it may be null, and when it is not, the
        /// constructor casts it to DVCi2HDmain to read the default audio device.
        /// </summary>
        private System.Windows.Forms.Form m_parentForm;
        /// <summary>
        /// Licence details passed in by the caller; the constructor only stores the reference.
        /// </summary>
        private PelnoVoLicenseInfo m_licenseInfo;

        /// <summary>
        /// Read-only view of ib_requireEncoderRestart, which starts false; the outside can read but
        /// never set it.
        /// </summary>
        public bool restartEncoderRequired
        {
            get { return (this.ib_requireEncoderRestart); }
        }

        /// <summary>
        /// Read-only view of ib_requirePreviewRestart, which starts false and can only be changed
        /// from inside this class.
        /// </summary>
        public bool restartPreviewRequired
        {
            get { return (this.ib_requirePreviewRestart); }
        }

        /// <summary>
        /// Current encoder identifier, loaded from the options in the constructor after
        /// InitializeComponent and shown as the multi-select button's caption.
        /// </summary>
        private string is_encoderIdent = "";
        /// <summary>
        /// Last single-source and quad-source identifiers, copied from the options' encoder section
        /// at construction so the dialog starts from the saved choices.
        /// </summary>
        private string is_lastSingleIdent = "";
        private string is_lastQuadIdent = "";
        /// <summary>
        /// Starts with this fixed quality label until something else in the class replaces it.
        /// </summary>
        private string is_videoQuality = "PAL 1280x720p";

        /// <summary>
        /// Both load-phase flags start true, so any logic that checks them treats the form as still
        /// loading until they are cleared.
        /// </summary>
        private bool ib_firstLoad = true;
        private bool ib_formLoading = true;
        /// <summary>
        /// Unsaved-change flag for the general settings; it starts false and is kept apart from
        /// ib_dirtyBBox.
        /// </summary>
        private bool ib_dirty = false;
        private bool ib_dirtyBBox = false;      // flag if the Blackbox part has been modified
        /// <summary>
        /// Both prompt flags start true, so their confirmations are enabled by default.
        /// </summary>
        private bool ib_askBlackBoxEnable = true;
        private bool ib_askRecFilnoReset = true;
        private bool ib_requireEncoderRestart = false;
        private bool ib_requirePreviewRestart = false;
        /// <summary>
        /// Licensing and mode flags; ib_IPLicensed and ib_SWLicensed have no initialiser and so
        /// begin false, like the other flags here that are set false explicitly.
        /// </summary>
        private bool ib_isDedicatedBlackBox = false;
        private bool ib_bboxLicensed = false;
        private bool ib_deleteLicensed = false;
        private bool ib_bb_allowOverlay = true;
        private bool ib_IPLicensed;
        private bool ib_SWLicensed;
        /// <summary>
        /// Set once from the constructor's a_bRunAsBlackbox argument.
        /// </summary>
        private bool ib_RunAsBlackbox = false;
        private bool ib_OperateInLegacySupportMode = false;
        /// <summary>
        /// Default audio device name, empty unless a parent form is passed, in which case it is
        /// copied from that form.
        /// </summary>
        private string is_defaultAudioDevice = "";
        /// <summary>
        /// Encoder count limit, starting at 1 until changed elsewhere in the class.
        /// </summary>
        private int il_maxEncoders = 1;

        /// <summary>
        /// Options and GPIO references taken from the constructor's ref arguments; storing them
        /// here keeps the reference the caller held at the moment of construction, not the caller's
        /// variable itself.
        /// </summary>
        private dvrOptions ix_options;
        private gpioInterface ix_gpio;

        /// <summary>
        /// All control fields below have no initialiser and stay null until InitializeComponent
        /// assigns them, so no code may use them before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cb_apply;
        private System.Windows.Forms.Button cb_reset;
        private System.Windows.Forms.Button cb_close;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gb_quality;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gb_vcodec;
        private System.Windows.Forms.GroupBox gb_fileformat;
        private System.Windows.Forms.GroupBox gb_store;
        private System.Windows.Forms.CheckBox cbx_enablePreview;
        private System.Windows.Forms.CheckBox cbx_alwaysOnTop;
        private System.Windows.Forms.CheckBox cbx_enableMinimiseOnRemote;
        private System.Windows.Forms.RadioButton rb_qualityLOW;
        private System.Windows.Forms.RadioButton rb_qualitySTD;
        private System.Windows.Forms.RadioButton rb_qualityHIGH;
        private System.Windows.Forms.RadioButton rb_formatH264;
        private System.Windows.Forms.RadioButton rb_formatMPEG2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rb_storeWMV;
        private System.Windows.Forms.RadioButton rb_storeMPEGTS;
        private System.Windows.Forms.RadioButton rb_storeMPG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox sle_segSIZE;
        private System.Windows.Forms.Label st_storePath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbx_storeAddFileNo;
        private System.Windows.Forms.CheckBox cbx_storeAddDate;
        private System.Windows.Forms.CheckBox cbx_storeAddTime;
        private System.Windows.Forms.RadioButton rb_stillBMP;
        private System.Windows.Forms.RadioButton rb_stillJPG;
        private System.Windows.Forms.TextBox sle_storePath;
        private System.Windows.Forms.Button cb_storeOpen;
        private System.Windows.Forms.GroupBox gb_media;
        private System.Windows.Forms.Button cb_resetStoreFileNo;
        private System.Windows.Forms.TextBox sle_storeTemplate;
        private System.Windows.Forms.Button cb_stillOpen;
        private System.Windows.Forms.TextBox sle_stillTemplate;
        private System.Windows.Forms.TextBox sle_stillPath;
        private System.Windows.Forms.CheckBox cbx_stillAddTime;
        private System.Windows.Forms.Button cb_resetStillFileNo;
        private System.Windows.Forms.CheckBox cbx_stillAddDate;
        private System.Windows.Forms.CheckBox cbx_stillAddFileNo;
        private System.Windows.Forms.Label st_stillTemplate;
        private System.Windows.Forms.Label st_stillPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gb_overlay;
        private System.Windows.Forms.CheckBox cbx_overlayAddTime;
        private System.Windows.Forms.CheckBox cbx_overlayEnable;
        private System.Windows.Forms.CheckBox cbx_overlayAddLogo;
        private System.Windows.Forms.RadioButton rb_overlayBottom;
        private System.Windows.Forms.RadioButton rb_overlayTop;
        private System.Windows.Forms.CheckBox cbx_overlayAddText;
        private System.Windows.Forms.TextBox sle_overlayText;
        private System.Windows.Forms.Button cb_overlayOpen;
        private System.Windows.Forms.TextBox sle_overlayTimeFormat;
        private System.Windows.Forms.TextBox sle_overlayLogo;
        private System.Windows.Forms.TextBox sle_overlayLogoY;
        private System.Windows.Forms.TextBox sle_overlayLogoX;
        private System.Windows.Forms.TextBox sle_overlayLogoTrans;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cb_clearDynamic;
        private System.Windows.Forms.Button cb_clipOpen;
        private System.Windows.Forms.TextBox sle_clipTemplate;
        private System.Windows.Forms.TextBox sle_clipPath;
        private System.Windows.Forms.CheckBox cbx_clipAddTime;
        private System.Windows.Forms.Button cb_resetClipFileNo;
        private System.Windows.Forms.CheckBox cbx_clipAddDate;
        private System.Windows.Forms.CheckBox cbx_clipAddFileNo;
        private System.Windows.Forms.Label st_clipPrefix;
        private System.Windows.Forms.Label st_clipPath;
        private System.Windows.Forms.CheckBox cbx_enableMute;
        private System.Windows.Forms.CheckBox cbx_allowResize;
        private System.Windows.Forms.CheckBox cbx_fullscreen;
        private System.Windows.Forms.Button cb_fadeSetup;
        private System.Windows.Forms.CheckBox cbx_showVU;
        private System.Windows.Forms.CheckBox cbx_vuPeak;
        private System.Windows.Forms.GroupBox gb_gpio;
        private System.Windows.Forms.CheckBox cbx_gpio_7;
        private System.Windows.Forms.CheckBox cbx_gpio_3;
        private System.Windows.Forms.CheckBox cbx_gpio_5;
        private System.Windows.Forms.CheckBox cbx_gpio_4;
        private System.Windows.Forms.CheckBox cbx_gpio_1;
        private System.Windows.Forms.CheckBox cbx_gpio_2;
        /// <summary>
        /// Windows Forms timer, so its Tick handler runs on the UI thread and may touch the
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerGPIO;
        private System.Windows.Forms.CheckBox cbx_syncTime;
        private System.Windows.Forms.CheckBox cbx_extOverlay;
        private System.Windows.Forms.CheckBox cbx_autoRecode;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox ddlb_sourceSingle;
        private System.Windows.Forms.RadioButton rb_formatH264SD;
        private System.Windows.Forms.CheckBox cbx_addAudio;
        private System.Windows.Forms.Button cb_licensing;
        private System.Windows.Forms.RadioButton rb_storeMP4;
        private System.Windows.Forms.CheckBox cbx_isolatedRemote;
        private System.Windows.Forms.RadioButton rb_mode_quad;
        private System.Windows.Forms.RadioButton rb_mode_single;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbx_trackRecordFileno;
        private System.Windows.Forms.RadioButton rb_mode_multi;
        private System.Windows.Forms.Label st_bbda_enable;
        private System.Windows.Forms.CheckBox cbx_bbda_enable;
        private System.Windows.Forms.CheckBox cbx_bbRecord_enable;
        private System.Windows.Forms.Button btn_overlay_setup;
        private System.Windows.Forms.RadioButton rb_saveAsMP4;
        private System.Windows.Forms.Label st_saveAs;
        private System.Windows.Forms.RadioButton rb_saveAsMPG;
        private System.Windows.Forms.CheckBox cbx_recUnlimited;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_overlay_typewriter;
        private System.Windows.Forms.CheckBox cbx_pipelineMode;
        private System.Windows.Forms.Button btn_configSource;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btn_multiSelect;
        private System.Windows.Forms.CheckBox cbx_adhoc_enable;
        private System.Windows.Forms.GroupBox gb_blackbox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox sle_BBOXsegSIZE;
        private System.Windows.Forms.Button btn_advancedConfiguration;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rb_numberFormat_notpadded;
        private System.Windows.Forms.RadioButton rb_numberFormat_padded;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gb_audio;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rb_audio_defaultVolume;
        private System.Windows.Forms.Button btn_audio_setDefault;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox sle_audio_currentDevice;
        private System.Windows.Forms.TrackBar tb_audio_masterVolume;
        /// <summary>
        /// Context menu whose items are named by frame rate and resolution tier.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cms_quality;
        private System.Windows.Forms.ToolStripMenuItem cms_25fps;
        private System.Windows.Forms.ToolStripMenuItem cms_25fps_hd;
        private System.Windows.Forms.ToolStripMenuItem cms_25fps_hdhr;
        private System.Windows.Forms.ToolStripMenuItem cms_25fps_uhd;
        private System.Windows.Forms.ToolStripMenuItem cms_30fps;
        private System.Windows.Forms.ToolStripMenuItem cms_30fps_hd;
        private System.Windows.Forms.ToolStripMenuItem cms_30fps_hdhr;
        private System.Windows.Forms.ToolStripMenuItem cms_30fps_uhd;
        private System.Windows.Forms.ToolStripMenuItem cms_50fps;
        private System.Windows.Forms.ToolStripMenuItem cms_50fps_hd;
        private System.Windows.Forms.ToolStripMenuItem cms_50fps_hdhr;
        private System.Windows.Forms.ToolStripMenuItem cms_60fps;
        private System.Windows.Forms.ToolStripMenuItem cms_60fps_hd;
        private System.Windows.Forms.ToolStripMenuItem cms_60fps_hdhr;
        private System.Windows.Forms.Label st_recPauseEnable;
        private System.Windows.Forms.CheckBox cbx_recPauseEnable;
        private System.Windows.Forms.CheckBox cbx_mode_pip;
        private System.Windows.Forms.Button btn_httpSetup;

        /// <summary>
        /// Stores the caller's objects, copies saved encoder identifiers, builds the controls, then
        /// switches the source selector to the multi-select button. The ref arguments are only
        /// read, never reassigned, so the caller's variables are left unchanged.
        /// </summary>
        public setup(ref dvrOptions a_options, ref PelnoVoLicenseInfo a_licenseInfo, ref gpioInterface a_gpio,
                bool a_bRunAsBlackbox, Form aParent)
        {
            ix_options = a_options;
            ix_gpio = a_gpio;
            m_parentForm = aParent;
            m_licenseInfo = a_licenseInfo;

            ib_RunAsBlackbox = a_bRunAsBlackbox;

            // These reads touch only the options, not controls, so they can safely run before
            // InitializeComponent.
            is_lastQuadIdent = ix_options.gx_encoder_dvcihd.encoderLastQuadIdent;
            is_lastSingleIdent = ix_options.gx_encoder_dvcihd.encoderLastSingleIdent;

            // The null check lets the dialog be built without an owner; a non-null owner must be a
            // DVCi2HDmain, or the cast throws InvalidCastException.
            if (m_parentForm != null)
            {
                is_defaultAudioDevice = ((DVCi2HDmain)m_parentForm).defaultAudioDevice;
            }

            // Creates and assigns the control fields; every line below that uses a control depends
            // on this call having run first.
            InitializeComponent();

            // Read after InitializeComponent, ready for use as the button caption two lines down.
            is_encoderIdent = ix_options.gx_encoder_dvcihd.encoderIdent;
            // Hides the single-source drop-down and shows the multi-select button instead, so
            // source choice at start goes through the button; an empty identifier leaves the
            // button with a blank caption.
            ddlb_sourceSingle.Visible = false;
            btn_multiSelect.Visible = true;
            btn_multiSelect.Text = is_encoderIdent;

            // Makes Close the control that asks for keyboard focus, so a stray Enter or Space
            // starts on Close rather than Apply or Reset.
            cb_close.Focus();
        }
    }
}
