namespace PelnoVo.DVCiHD
{
    partial class DVCi2HDmain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Dispose(bool) is in DVCi2HDmain.InputSelect.cs; it disposes components.

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// Images are blank placeholders; no resources are loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList_bboxActive = new System.Windows.Forms.ImageList(this.components);
            this.imageList_lampControl = new System.Windows.Forms.ImageList(this.components);
            this.imageList_videoColour = new System.Windows.Forms.ImageList(this.components);
            this.imageList_cameraSelect = new System.Windows.Forms.ImageList(this.components);
            this.housekeeper = new System.Windows.Forms.Timer(this.components);
            this.licenseTimer = new System.Windows.Forms.Timer(this.components);
            this.mediaTimer = new System.Windows.Forms.Timer(this.components);
            this.vuTimer = new System.Windows.Forms.Timer(this.components);
            this.timerGPIO = new System.Windows.Forms.Timer(this.components);
            this.timerTranscodeQ = new System.Windows.Forms.Timer(this.components);
            this.timerFullScreenCursor = new System.Windows.Forms.Timer(this.components);
            this.channelRecordTimer = new System.Windows.Forms.Timer(this.components);
            this.t_encShutdown = new System.Windows.Forms.Timer(this.components);
            this.cms_channelSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_channelRecordOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_channelInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tss_channelSelect1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_channelSource_quickSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_channelSource_select = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_channelSource_disable = new System.Windows.Forms.ToolStripMenuItem();
            this.tss_channelSelect2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_channelSource_cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tssle_clip_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss_channelRecord1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_recOpt_RecordStart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_recOpt_RecordStop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_recOpt_Still = new System.Windows.Forms.ToolStripMenuItem();
            this.cbx_QpopOut_CH1 = new System.Windows.Forms.CheckBox();
            this.cbx_QpopOut_CH2 = new System.Windows.Forms.CheckBox();
            this.cbx_QpopOut_CH3 = new System.Windows.Forms.CheckBox();
            this.cbx_QpopOut_CH4 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH1 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH2 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH3 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH4 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH5 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH6 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH7 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH8 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH9 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH10 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH11 = new System.Windows.Forms.CheckBox();
            this.cbx_encodeCH12 = new System.Windows.Forms.CheckBox();
            this.pb_ch1 = new System.Windows.Forms.PictureBox();
            this.pb_ch2 = new System.Windows.Forms.PictureBox();
            this.pb_ch3 = new System.Windows.Forms.PictureBox();
            this.pb_ch4 = new System.Windows.Forms.PictureBox();
            this.pb_ch1thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch2thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch3thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch4thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch5thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch6thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch7thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch8thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch9thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch10thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch11thumb = new System.Windows.Forms.PictureBox();
            this.pb_ch12thumb = new System.Windows.Forms.PictureBox();
            this.pw_CHXinfo = new System.Windows.Forms.Panel();
            this.pwbtn_showDetail = new System.Windows.Forms.Button();
            this.pwb_close = new System.Windows.Forms.Button();
            this.pwcbx_enableManual = new System.Windows.Forms.CheckBox();
            this.pwbtn_recStart = new System.Windows.Forms.Button();
            this.pwbtn_recStop = new System.Windows.Forms.Button();
            this.pwbtn_recSelect = new System.Windows.Forms.Button();
            this.pwbtn_clipStart = new System.Windows.Forms.Button();
            this.pwbtn_clipStop = new System.Windows.Forms.Button();
            this.pwbtn_clipSelect = new System.Windows.Forms.Button();
            this.pwbtn_still = new System.Windows.Forms.Button();
            this.pwbtn_stillSelect = new System.Windows.Forms.Button();
            this.pw_ptz = new System.Windows.Forms.PictureBox();
            this.pb_status = new System.Windows.Forms.PictureBox();
            this.gb_controls = new System.Windows.Forms.GroupBox();
            this.p_logo = new System.Windows.Forms.PictureBox();
            this.ddlb_mode = new System.Windows.Forms.ComboBox();
            this.cb_rec = new System.Windows.Forms.Button();
            this.btn_recPauseResume = new System.Windows.Forms.Button();
            this.cb_clip = new System.Windows.Forms.Button();
            this.btn_clipPauseResume = new System.Windows.Forms.Button();
            this.cb_stop = new System.Windows.Forms.Button();
            this.cb_still = new System.Windows.Forms.Button();
            this.gb_inputSelect = new System.Windows.Forms.GroupBox();
            this.btn_inputSelect1 = new System.Windows.Forms.Button();
            this.btn_inputSelect2 = new System.Windows.Forms.Button();
            this.btn_inputSelect3 = new System.Windows.Forms.Button();
            this.btn_inputSelect4 = new System.Windows.Forms.Button();
            this.cb_setupSmall = new System.Windows.Forms.Button();
            this.cbx_bboxActiveSmall = new System.Windows.Forms.CheckBox();
            this.cb_setup = new System.Windows.Forms.Button();
            this.cbx_bboxActive = new System.Windows.Forms.CheckBox();
            this.cbx_aspect = new System.Windows.Forms.CheckBox();
            this.lampBox = new System.Windows.Forms.Panel();
            this.cb_lampControl = new System.Windows.Forms.Button();
            this.dvcLamp = new System.Windows.Forms.TrackBar();
            this.btn_toggleLamp = new System.Windows.Forms.Button();
            this.cbx_videoColour = new System.Windows.Forms.CheckBox();
            this.cbx_cameraSelect = new System.Windows.Forms.CheckBox();
            this.gb_overlay = new System.Windows.Forms.GroupBox();
            this.btn_typewriter2_open = new System.Windows.Forms.Button();
            this.btn_typewriter3_open = new System.Windows.Forms.Button();
            this.btn_typewriter4_open = new System.Windows.Forms.Button();
            this.btn_typewriter_open = new System.Windows.Forms.Button();
            this.st_ddlRemote = new System.Windows.Forms.Label();
            this.btn_mst_ovl0 = new System.Windows.Forms.Button();
            this.btn_mst_ovl1 = new System.Windows.Forms.Button();
            this.btn_mst_ovl2 = new System.Windows.Forms.Button();
            this.btn_mst_ovl3 = new System.Windows.Forms.Button();
            this.btn_mst_ovl4 = new System.Windows.Forms.Button();
            this.btn_cfgApply = new System.Windows.Forms.Button();
            this.btn_cfgCancel = new System.Windows.Forms.Button();
            this.p_spaz = new System.Windows.Forms.PictureBox();
            this.gb_status = new System.Windows.Forms.GroupBox();
            this.st_timecode = new System.Windows.Forms.Label();
            this.st_audioDefaultChanged = new System.Windows.Forms.Label();
            this.st_filename = new System.Windows.Forms.Label();
            this.st_info = new System.Windows.Forms.Label();
            this.st_debug = new System.Windows.Forms.Label();
            this.st_transcodeQ = new System.Windows.Forms.Label();
            this.btn_videoMismatch = new System.Windows.Forms.Button();
            this.btn_ipsrc_closed = new System.Windows.Forms.Button();
            this.vuMeter1 = new System.Windows.Forms.ProgressBar();
            this.st_store = new System.Windows.Forms.ProgressBar();
            this.st_storeValue = new System.Windows.Forms.Label();
            this.btn_noAudioInput = new System.Windows.Forms.Button();
            this.pb_rec_disabled = new System.Windows.Forms.PictureBox();
            this.pb_recPause = new System.Windows.Forms.PictureBox();
            this.pb_recPauseResume = new System.Windows.Forms.PictureBox();
            this.pb_stop_disabled = new System.Windows.Forms.PictureBox();
            this.pb_notConfigured = new System.Windows.Forms.PictureBox();
            this.pb_wait = new System.Windows.Forms.PictureBox();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.p_spaz_record = new System.Windows.Forms.PictureBox();
            this.p_spaz_stop = new System.Windows.Forms.PictureBox();
            this.p_spaz_error = new System.Windows.Forms.PictureBox();
            this.p_spaz_transWait = new System.Windows.Forms.PictureBox();
            this.p_spaz_transWait2 = new System.Windows.Forms.PictureBox();
            this.cms_channelSelect.SuspendLayout();
            this.cms_channelRecordOptions.SuspendLayout();
            this.pw_CHXinfo.SuspendLayout();
            this.gb_controls.SuspendLayout();
            this.gb_inputSelect.SuspendLayout();
            this.lampBox.SuspendLayout();
            this.gb_overlay.SuspendLayout();
            this.gb_status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch2thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch3thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch4thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch5thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch6thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch7thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch8thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch9thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch10thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch11thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch12thumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pw_ptz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvcLamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_rec_disabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_recPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_recPauseResume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_stop_disabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_notConfigured)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_wait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_record)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_stop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_transWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_transWait2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList_bboxActive
            // 
            this.imageList_bboxActive.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_bboxActive.ImageSize = new System.Drawing.Size(48, 32);
            this.imageList_bboxActive.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_bboxActive.Images.Add(new System.Drawing.Bitmap(48, 32));
            this.imageList_bboxActive.Images.Add(new System.Drawing.Bitmap(48, 32));
            this.imageList_bboxActive.Images.Add(new System.Drawing.Bitmap(48, 32));
            this.imageList_bboxActive.Images.Add(new System.Drawing.Bitmap(48, 32));
            // 
            // imageList_lampControl
            // 
            this.imageList_lampControl.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_lampControl.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList_lampControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            this.imageList_lampControl.Images.Add(new System.Drawing.Bitmap(32, 32));
            // 
            // imageList_videoColour
            // 
            this.imageList_videoColour.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_videoColour.ImageSize = new System.Drawing.Size(32, 24);
            this.imageList_videoColour.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_videoColour.Images.Add(new System.Drawing.Bitmap(32, 24));
            this.imageList_videoColour.Images.Add(new System.Drawing.Bitmap(32, 24));
            // 
            // imageList_cameraSelect
            // 
            this.imageList_cameraSelect.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_cameraSelect.ImageSize = new System.Drawing.Size(32, 24);
            this.imageList_cameraSelect.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_cameraSelect.Images.Add(new System.Drawing.Bitmap(32, 24));
            this.imageList_cameraSelect.Images.Add(new System.Drawing.Bitmap(32, 24));
            // 
            // toolTip1
            // 
            // 
            // housekeeper
            // 
            this.housekeeper.Enabled = true;
            this.housekeeper.Interval = 15000;
            this.housekeeper.Tick += new System.EventHandler(this.housekeeper_Tick);
            // 
            // licenseTimer
            // 
            this.licenseTimer.Enabled = true;
            this.licenseTimer.Interval = 1;
            this.licenseTimer.Tick += new System.EventHandler(this.licenseTimer_Tick);
            // 
            // mediaTimer
            // 
            this.mediaTimer.Interval = 40;
            this.mediaTimer.Tick += new System.EventHandler(this.mediaTimer_Tick);
            // 
            // vuTimer
            // 
            this.vuTimer.Enabled = true;
            this.vuTimer.Interval = 100;
            this.vuTimer.Tick += new System.EventHandler(this.vuTimer_Tick);
            // 
            // timerGPIO
            // 
            this.timerGPIO.Enabled = true;
            this.timerGPIO.Interval = 1000;
            this.timerGPIO.Tick += new System.EventHandler(this.timerGPIO_Tick);
            // 
            // timerTranscodeQ
            // 
            this.timerTranscodeQ.Interval = 1000;
            this.timerTranscodeQ.Tick += new System.EventHandler(this.timerTranscodeQ_Tick);
            // 
            // timerFullScreenCursor
            // 
            this.timerFullScreenCursor.Interval = 100;
            this.timerFullScreenCursor.Tick += new System.EventHandler(this.timerFullScreenCursor_Tick);
            // 
            // channelRecordTimer
            // 
            this.channelRecordTimer.Interval = 1000;
            this.channelRecordTimer.Tick += new System.EventHandler(this.channelRecordTimer_Tick);
            // 
            // t_encShutdown
            // 
            this.t_encShutdown.Interval = 1000;
            // 
            // cms_channelSelect
            // 
            this.cms_channelSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_channelInfo,
            this.tss_channelSelect1,
            this.tsmi_channelSource_quickSelect,
            this.tsmi_channelSource_select,
            this.tsmi_channelSource_disable,
            this.tss_channelSelect2,
            this.tsmi_channelSource_cancel});
            this.cms_channelSelect.Name = "cms_channelSelect";
            this.cms_channelSelect.ShowImageMargin = false;
            this.cms_channelSelect.Size = new System.Drawing.Size(200, 120);
            this.cms_channelSelect.Tag = 0;
            // 
            // cms_channelRecordOptions
            // 
            this.cms_channelRecordOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssle_clip_status,
            this.tss_channelRecord1,
            this.tsmi_recOpt_RecordStart,
            this.tsmi_recOpt_RecordStop,
            this.tsmi_recOpt_Still});
            this.cms_channelRecordOptions.Name = "cms_channelRecordOptions";
            this.cms_channelRecordOptions.ShowImageMargin = false;
            this.cms_channelRecordOptions.Size = new System.Drawing.Size(165, 98);
            this.cms_channelRecordOptions.Tag = "";
            this.cms_channelRecordOptions.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.cms_channelRecordOptions_Closing);
            this.cms_channelRecordOptions.Opening += new System.ComponentModel.CancelEventHandler(this.cms_channelRecordOptions_Opening);
            // 
            // tsmi_channelInfo
            // 
            this.tsmi_channelInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsmi_channelInfo.Name = "tsmi_channelInfo";
            this.tsmi_channelInfo.Size = new System.Drawing.Size(199, 22);
            this.tsmi_channelInfo.Text = "CH#1 : SELECT SRC";
            // 
            // tss_channelSelect1
            // 
            this.tss_channelSelect1.Name = "tss_channelSelect1";
            this.tss_channelSelect1.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmi_channelSource_quickSelect
            // 
            this.tsmi_channelSource_quickSelect.Name = "tsmi_channelSource_quickSelect";
            this.tsmi_channelSource_quickSelect.Size = new System.Drawing.Size(199, 22);
            this.tsmi_channelSource_quickSelect.Text = "QUICK SELECT";
            // 
            // tsmi_channelSource_select
            // 
            this.tsmi_channelSource_select.Name = "tsmi_channelSource_select";
            this.tsmi_channelSource_select.Size = new System.Drawing.Size(199, 22);
            this.tsmi_channelSource_select.Text = "SELECT SOURCE...";
            this.tsmi_channelSource_select.Click += new System.EventHandler(this.tsmi_channelSource_select_Click);
            // 
            // tsmi_channelSource_disable
            // 
            this.tsmi_channelSource_disable.Name = "tsmi_channelSource_disable";
            this.tsmi_channelSource_disable.Size = new System.Drawing.Size(199, 22);
            this.tsmi_channelSource_disable.Text = "DISABLE";
            this.tsmi_channelSource_disable.Click += new System.EventHandler(this.tsmi_channelSource_disable_Click);
            // 
            // tss_channelSelect2
            // 
            this.tss_channelSelect2.Name = "tss_channelSelect2";
            this.tss_channelSelect2.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmi_channelSource_cancel
            // 
            this.tsmi_channelSource_cancel.Name = "tsmi_channelSource_cancel";
            this.tsmi_channelSource_cancel.Size = new System.Drawing.Size(199, 22);
            this.tsmi_channelSource_cancel.Text = "CANCEL";
            this.tsmi_channelSource_cancel.Click += new System.EventHandler(this.tsmi_channelSource_cancel_Click);
            // 
            // tssle_clip_status
            // 
            this.tssle_clip_status.AutoSize = false;
            this.tssle_clip_status.Enabled = false;
            this.tssle_clip_status.Name = "tssle_clip_status";
            this.tssle_clip_status.Size = new System.Drawing.Size(100, 17);
            this.tssle_clip_status.Text = "[--:--:--]";
            // 
            // tss_channelRecord1
            // 
            this.tss_channelRecord1.Name = "tss_channelRecord1";
            this.tss_channelRecord1.Size = new System.Drawing.Size(196, 6);
            // 
            // tsmi_recOpt_RecordStart
            // 
            this.tsmi_recOpt_RecordStart.Name = "tsmi_recOpt_RecordStart";
            this.tsmi_recOpt_RecordStart.Size = new System.Drawing.Size(199, 22);
            this.tsmi_recOpt_RecordStart.Text = "RECORD";
            this.tsmi_recOpt_RecordStart.Click += new System.EventHandler(this.tsmi_recOpt_RecordStart_Click);
            // 
            // tsmi_recOpt_RecordStop
            // 
            this.tsmi_recOpt_RecordStop.Name = "tsmi_recOpt_RecordStop";
            this.tsmi_recOpt_RecordStop.Size = new System.Drawing.Size(199, 22);
            this.tsmi_recOpt_RecordStop.Text = "STOP";
            this.tsmi_recOpt_RecordStop.Click += new System.EventHandler(this.tsmi_recOpt_RecordStop_Click);
            // 
            // tsmi_recOpt_Still
            // 
            this.tsmi_recOpt_Still.Name = "tsmi_recOpt_Still";
            this.tsmi_recOpt_Still.Size = new System.Drawing.Size(199, 22);
            this.tsmi_recOpt_Still.Text = "STILL";
            this.tsmi_recOpt_Still.Click += new System.EventHandler(this.tsmi_recOpt_Still_Click);
            // 
            // cbx_QpopOut_CH1
            // 
            this.cbx_QpopOut_CH1.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_QpopOut_CH1.BackColor = System.Drawing.Color.Silver;
            this.cbx_QpopOut_CH1.Tag = -1;
            this.cbx_QpopOut_CH1.Location = new System.Drawing.Point(449, 1);
            this.cbx_QpopOut_CH1.Name = "cbx_QpopOut_CH1";
            this.cbx_QpopOut_CH1.Size = new System.Drawing.Size(64, 20);
            this.cbx_QpopOut_CH1.TabIndex = 20;
            this.cbx_QpopOut_CH1.Text = "UnDock";
            this.cbx_QpopOut_CH1.UseVisualStyleBackColor = true;
            this.cbx_QpopOut_CH1.Visible = false;
            this.cbx_QpopOut_CH1.CheckedChanged += new System.EventHandler(this.cbx_QpopOut_CHX_CheckedChanged);
            // 
            // cbx_QpopOut_CH2
            // 
            this.cbx_QpopOut_CH2.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_QpopOut_CH2.BackColor = System.Drawing.Color.Silver;
            this.cbx_QpopOut_CH2.Tag = -1;
            this.cbx_QpopOut_CH2.Location = new System.Drawing.Point(961, 1);
            this.cbx_QpopOut_CH2.Name = "cbx_QpopOut_CH2";
            this.cbx_QpopOut_CH2.Size = new System.Drawing.Size(64, 20);
            this.cbx_QpopOut_CH2.TabIndex = 21;
            this.cbx_QpopOut_CH2.Text = "UnDock";
            this.cbx_QpopOut_CH2.UseVisualStyleBackColor = true;
            this.cbx_QpopOut_CH2.Visible = false;
            this.cbx_QpopOut_CH2.CheckedChanged += new System.EventHandler(this.cbx_QpopOut_CHX_CheckedChanged);
            // 
            // cbx_QpopOut_CH3
            // 
            this.cbx_QpopOut_CH3.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_QpopOut_CH3.BackColor = System.Drawing.Color.Silver;
            this.cbx_QpopOut_CH3.Tag = -1;
            this.cbx_QpopOut_CH3.Location = new System.Drawing.Point(449, 289);
            this.cbx_QpopOut_CH3.Name = "cbx_QpopOut_CH3";
            this.cbx_QpopOut_CH3.Size = new System.Drawing.Size(64, 20);
            this.cbx_QpopOut_CH3.TabIndex = 22;
            this.cbx_QpopOut_CH3.Text = "UnDock";
            this.cbx_QpopOut_CH3.UseVisualStyleBackColor = true;
            this.cbx_QpopOut_CH3.Visible = false;
            this.cbx_QpopOut_CH3.CheckedChanged += new System.EventHandler(this.cbx_QpopOut_CHX_CheckedChanged);
            // 
            // cbx_QpopOut_CH4
            // 
            this.cbx_QpopOut_CH4.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_QpopOut_CH4.BackColor = System.Drawing.Color.Silver;
            this.cbx_QpopOut_CH4.Tag = -1;
            this.cbx_QpopOut_CH4.Location = new System.Drawing.Point(961, 289);
            this.cbx_QpopOut_CH4.Name = "cbx_QpopOut_CH4";
            this.cbx_QpopOut_CH4.Size = new System.Drawing.Size(64, 20);
            this.cbx_QpopOut_CH4.TabIndex = 23;
            this.cbx_QpopOut_CH4.Text = "UnDock";
            this.cbx_QpopOut_CH4.UseVisualStyleBackColor = true;
            this.cbx_QpopOut_CH4.Visible = false;
            this.cbx_QpopOut_CH4.CheckedChanged += new System.EventHandler(this.cbx_QpopOut_CHX_CheckedChanged);
            // 
            // cbx_encodeCH1
            // 
            this.cbx_encodeCH1.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH1.Tag = "0";
            this.cbx_encodeCH1.Location = new System.Drawing.Point(1, 1);
            this.cbx_encodeCH1.Name = "cbx_encodeCH1";
            this.cbx_encodeCH1.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH1.TabIndex = 30;
            this.cbx_encodeCH1.Text = "CH1";
            this.cbx_encodeCH1.UseVisualStyleBackColor = true;
            this.cbx_encodeCH1.Visible = false;
            this.cbx_encodeCH1.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH2
            // 
            this.cbx_encodeCH2.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH2.Tag = "1";
            this.cbx_encodeCH2.Location = new System.Drawing.Point(257, 1);
            this.cbx_encodeCH2.Name = "cbx_encodeCH2";
            this.cbx_encodeCH2.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH2.TabIndex = 31;
            this.cbx_encodeCH2.Text = "CH2";
            this.cbx_encodeCH2.UseVisualStyleBackColor = true;
            this.cbx_encodeCH2.Visible = false;
            this.cbx_encodeCH2.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH3
            // 
            this.cbx_encodeCH3.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH3.Tag = "2";
            this.cbx_encodeCH3.Location = new System.Drawing.Point(513, 1);
            this.cbx_encodeCH3.Name = "cbx_encodeCH3";
            this.cbx_encodeCH3.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH3.TabIndex = 32;
            this.cbx_encodeCH3.Text = "CH3";
            this.cbx_encodeCH3.UseVisualStyleBackColor = true;
            this.cbx_encodeCH3.Visible = false;
            this.cbx_encodeCH3.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH4
            // 
            this.cbx_encodeCH4.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH4.Tag = "3";
            this.cbx_encodeCH4.Location = new System.Drawing.Point(769, 1);
            this.cbx_encodeCH4.Name = "cbx_encodeCH4";
            this.cbx_encodeCH4.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH4.TabIndex = 33;
            this.cbx_encodeCH4.Text = "CH4";
            this.cbx_encodeCH4.UseVisualStyleBackColor = true;
            this.cbx_encodeCH4.Visible = false;
            this.cbx_encodeCH4.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH5
            // 
            this.cbx_encodeCH5.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH5.Tag = "4";
            this.cbx_encodeCH5.Location = new System.Drawing.Point(1, 145);
            this.cbx_encodeCH5.Name = "cbx_encodeCH5";
            this.cbx_encodeCH5.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH5.TabIndex = 34;
            this.cbx_encodeCH5.Text = "CH5";
            this.cbx_encodeCH5.UseVisualStyleBackColor = true;
            this.cbx_encodeCH5.Visible = false;
            this.cbx_encodeCH5.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH6
            // 
            this.cbx_encodeCH6.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH6.Tag = "5";
            this.cbx_encodeCH6.Location = new System.Drawing.Point(257, 145);
            this.cbx_encodeCH6.Name = "cbx_encodeCH6";
            this.cbx_encodeCH6.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH6.TabIndex = 35;
            this.cbx_encodeCH6.Text = "CH6";
            this.cbx_encodeCH6.UseVisualStyleBackColor = true;
            this.cbx_encodeCH6.Visible = false;
            this.cbx_encodeCH6.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH7
            // 
            this.cbx_encodeCH7.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH7.Tag = "6";
            this.cbx_encodeCH7.Location = new System.Drawing.Point(513, 145);
            this.cbx_encodeCH7.Name = "cbx_encodeCH7";
            this.cbx_encodeCH7.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH7.TabIndex = 36;
            this.cbx_encodeCH7.Text = "CH7";
            this.cbx_encodeCH7.UseVisualStyleBackColor = true;
            this.cbx_encodeCH7.Visible = false;
            this.cbx_encodeCH7.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH8
            // 
            this.cbx_encodeCH8.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH8.Tag = "7";
            this.cbx_encodeCH8.Location = new System.Drawing.Point(769, 145);
            this.cbx_encodeCH8.Name = "cbx_encodeCH8";
            this.cbx_encodeCH8.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH8.TabIndex = 37;
            this.cbx_encodeCH8.Text = "CH8";
            this.cbx_encodeCH8.UseVisualStyleBackColor = true;
            this.cbx_encodeCH8.Visible = false;
            this.cbx_encodeCH8.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH9
            // 
            this.cbx_encodeCH9.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH9.Tag = "8";
            this.cbx_encodeCH9.Location = new System.Drawing.Point(1, 289);
            this.cbx_encodeCH9.Name = "cbx_encodeCH9";
            this.cbx_encodeCH9.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH9.TabIndex = 38;
            this.cbx_encodeCH9.Text = "CH9";
            this.cbx_encodeCH9.UseVisualStyleBackColor = true;
            this.cbx_encodeCH9.Visible = false;
            this.cbx_encodeCH9.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH10
            // 
            this.cbx_encodeCH10.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH10.Tag = "9";
            this.cbx_encodeCH10.Location = new System.Drawing.Point(257, 289);
            this.cbx_encodeCH10.Name = "cbx_encodeCH10";
            this.cbx_encodeCH10.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH10.TabIndex = 39;
            this.cbx_encodeCH10.Text = "CH10";
            this.cbx_encodeCH10.UseVisualStyleBackColor = true;
            this.cbx_encodeCH10.Visible = false;
            this.cbx_encodeCH10.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH11
            // 
            this.cbx_encodeCH11.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH11.Tag = "10";
            this.cbx_encodeCH11.Location = new System.Drawing.Point(513, 289);
            this.cbx_encodeCH11.Name = "cbx_encodeCH11";
            this.cbx_encodeCH11.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH11.TabIndex = 40;
            this.cbx_encodeCH11.Text = "CH11";
            this.cbx_encodeCH11.UseVisualStyleBackColor = true;
            this.cbx_encodeCH11.Visible = false;
            this.cbx_encodeCH11.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // cbx_encodeCH12
            // 
            this.cbx_encodeCH12.BackColor = System.Drawing.Color.Silver;
            this.cbx_encodeCH12.Tag = "11";
            this.cbx_encodeCH12.Location = new System.Drawing.Point(769, 289);
            this.cbx_encodeCH12.Name = "cbx_encodeCH12";
            this.cbx_encodeCH12.Size = new System.Drawing.Size(64, 17);
            this.cbx_encodeCH12.TabIndex = 41;
            this.cbx_encodeCH12.Text = "CH12";
            this.cbx_encodeCH12.UseVisualStyleBackColor = true;
            this.cbx_encodeCH12.Visible = false;
            this.cbx_encodeCH12.CheckedChanged += new System.EventHandler(this.cbx_encodeCHX_CheckedChanged);
            this.cbx_encodeCH12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbx_encodeCHX_MouseDown);
            // 
            // pb_ch1
            // 
            this.pb_ch1.BackColor = System.Drawing.Color.Black;
            this.pb_ch1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch1.Tag = -1;
            this.pb_ch1.Location = new System.Drawing.Point(1, 1);
            this.pb_ch1.Name = "pb_ch1";
            this.pb_ch1.Size = new System.Drawing.Size(512, 288);
            this.pb_ch1.TabIndex = 50;
            this.pb_ch1.TabStop = false;
            this.pb_ch1.Visible = false;
            // 
            // pb_ch2
            // 
            this.pb_ch2.BackColor = System.Drawing.Color.Black;
            this.pb_ch2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch2.Tag = -1;
            this.pb_ch2.Location = new System.Drawing.Point(513, 1);
            this.pb_ch2.Name = "pb_ch2";
            this.pb_ch2.Size = new System.Drawing.Size(512, 288);
            this.pb_ch2.TabIndex = 51;
            this.pb_ch2.TabStop = false;
            this.pb_ch2.Visible = false;
            // 
            // pb_ch3
            // 
            this.pb_ch3.BackColor = System.Drawing.Color.Black;
            this.pb_ch3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch3.Tag = -1;
            this.pb_ch3.Location = new System.Drawing.Point(1, 289);
            this.pb_ch3.Name = "pb_ch3";
            this.pb_ch3.Size = new System.Drawing.Size(512, 288);
            this.pb_ch3.TabIndex = 52;
            this.pb_ch3.TabStop = false;
            this.pb_ch3.Visible = false;
            // 
            // pb_ch4
            // 
            this.pb_ch4.BackColor = System.Drawing.Color.Black;
            this.pb_ch4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch4.Tag = -1;
            this.pb_ch4.Location = new System.Drawing.Point(513, 289);
            this.pb_ch4.Name = "pb_ch4";
            this.pb_ch4.Size = new System.Drawing.Size(512, 288);
            this.pb_ch4.TabIndex = 53;
            this.pb_ch4.TabStop = false;
            this.pb_ch4.Visible = false;
            // 
            // pb_ch1thumb
            // 
            this.pb_ch1thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch1thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch1thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch1thumb.Tag = -1;
            this.pb_ch1thumb.Image = new System.Drawing.Bitmap(256, 144);
            this.pb_ch1thumb.Location = new System.Drawing.Point(1, 1);
            this.pb_ch1thumb.Name = "pb_ch1thumb";
            this.pb_ch1thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch1thumb.TabIndex = 60;
            this.pb_ch1thumb.TabStop = false;
            this.pb_ch1thumb.Visible = false;
            // 
            // pb_ch2thumb
            // 
            this.pb_ch2thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch2thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch2thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch2thumb.Tag = -1;
            this.pb_ch2thumb.Location = new System.Drawing.Point(257, 1);
            this.pb_ch2thumb.Name = "pb_ch2thumb";
            this.pb_ch2thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch2thumb.TabIndex = 61;
            this.pb_ch2thumb.TabStop = false;
            this.pb_ch2thumb.Visible = false;
            // 
            // pb_ch3thumb
            // 
            this.pb_ch3thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch3thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch3thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch3thumb.Tag = -1;
            this.pb_ch3thumb.Location = new System.Drawing.Point(513, 1);
            this.pb_ch3thumb.Name = "pb_ch3thumb";
            this.pb_ch3thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch3thumb.TabIndex = 62;
            this.pb_ch3thumb.TabStop = false;
            this.pb_ch3thumb.Visible = false;
            // 
            // pb_ch4thumb
            // 
            this.pb_ch4thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch4thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch4thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch4thumb.Tag = -1;
            this.pb_ch4thumb.Location = new System.Drawing.Point(769, 1);
            this.pb_ch4thumb.Name = "pb_ch4thumb";
            this.pb_ch4thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch4thumb.TabIndex = 63;
            this.pb_ch4thumb.TabStop = false;
            this.pb_ch4thumb.Visible = false;
            // 
            // pb_ch5thumb
            // 
            this.pb_ch5thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch5thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch5thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch5thumb.Tag = -1;
            this.pb_ch5thumb.Location = new System.Drawing.Point(1, 145);
            this.pb_ch5thumb.Name = "pb_ch5thumb";
            this.pb_ch5thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch5thumb.TabIndex = 64;
            this.pb_ch5thumb.TabStop = false;
            this.pb_ch5thumb.Visible = false;
            // 
            // pb_ch6thumb
            // 
            this.pb_ch6thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch6thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch6thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch6thumb.Tag = -1;
            this.pb_ch6thumb.Location = new System.Drawing.Point(257, 145);
            this.pb_ch6thumb.Name = "pb_ch6thumb";
            this.pb_ch6thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch6thumb.TabIndex = 65;
            this.pb_ch6thumb.TabStop = false;
            this.pb_ch6thumb.Visible = false;
            // 
            // pb_ch7thumb
            // 
            this.pb_ch7thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch7thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch7thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch7thumb.Tag = -1;
            this.pb_ch7thumb.Location = new System.Drawing.Point(513, 145);
            this.pb_ch7thumb.Name = "pb_ch7thumb";
            this.pb_ch7thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch7thumb.TabIndex = 66;
            this.pb_ch7thumb.TabStop = false;
            this.pb_ch7thumb.Visible = false;
            // 
            // pb_ch8thumb
            // 
            this.pb_ch8thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch8thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch8thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch8thumb.Tag = -1;
            this.pb_ch8thumb.Location = new System.Drawing.Point(769, 145);
            this.pb_ch8thumb.Name = "pb_ch8thumb";
            this.pb_ch8thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch8thumb.TabIndex = 67;
            this.pb_ch8thumb.TabStop = false;
            this.pb_ch8thumb.Visible = false;
            // 
            // pb_ch9thumb
            // 
            this.pb_ch9thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch9thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch9thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch9thumb.Tag = -1;
            this.pb_ch9thumb.Location = new System.Drawing.Point(1, 289);
            this.pb_ch9thumb.Name = "pb_ch9thumb";
            this.pb_ch9thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch9thumb.TabIndex = 68;
            this.pb_ch9thumb.TabStop = false;
            this.pb_ch9thumb.Visible = false;
            // 
            // pb_ch10thumb
            // 
            this.pb_ch10thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch10thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch10thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch10thumb.Tag = -1;
            this.pb_ch10thumb.Location = new System.Drawing.Point(257, 289);
            this.pb_ch10thumb.Name = "pb_ch10thumb";
            this.pb_ch10thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch10thumb.TabIndex = 69;
            this.pb_ch10thumb.TabStop = false;
            this.pb_ch10thumb.Visible = false;
            // 
            // pb_ch11thumb
            // 
            this.pb_ch11thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch11thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch11thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch11thumb.Tag = -1;
            this.pb_ch11thumb.Location = new System.Drawing.Point(513, 289);
            this.pb_ch11thumb.Name = "pb_ch11thumb";
            this.pb_ch11thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch11thumb.TabIndex = 70;
            this.pb_ch11thumb.TabStop = false;
            this.pb_ch11thumb.Visible = false;
            // 
            // pb_ch12thumb
            // 
            this.pb_ch12thumb.BackColor = System.Drawing.Color.Black;
            this.pb_ch12thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_ch12thumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch12thumb.Tag = -1;
            this.pb_ch12thumb.Location = new System.Drawing.Point(769, 289);
            this.pb_ch12thumb.Name = "pb_ch12thumb";
            this.pb_ch12thumb.Size = new System.Drawing.Size(256, 144);
            this.pb_ch12thumb.TabIndex = 71;
            this.pb_ch12thumb.TabStop = false;
            this.pb_ch12thumb.Visible = false;
            // 
            // pw_CHXinfo
            // 
            this.pw_CHXinfo.Controls.Add(this.pwbtn_showDetail);
            this.pw_CHXinfo.Controls.Add(this.pwb_close);
            this.pw_CHXinfo.Controls.Add(this.pwcbx_enableManual);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_recStart);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_recStop);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_recSelect);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_clipStart);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_clipStop);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_clipSelect);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_still);
            this.pw_CHXinfo.Controls.Add(this.pwbtn_stillSelect);
            this.pw_CHXinfo.Controls.Add(this.pw_ptz);
            this.pw_CHXinfo.BackColor = System.Drawing.Color.Gainsboro;
            this.pw_CHXinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pw_CHXinfo.Location = new System.Drawing.Point(160, 60);
            this.pw_CHXinfo.Name = "pw_CHXinfo";
            this.pw_CHXinfo.Size = new System.Drawing.Size(302, 223);
            this.pw_CHXinfo.TabIndex = 80;
            this.pw_CHXinfo.Visible = false;
            // 
            // pwbtn_showDetail
            // 
            this.pwbtn_showDetail.Location = new System.Drawing.Point(242, 4);
            this.pwbtn_showDetail.Name = "pwbtn_showDetail";
            this.pwbtn_showDetail.Size = new System.Drawing.Size(26, 24);
            this.pwbtn_showDetail.TabIndex = 0;
            this.pwbtn_showDetail.Text = "+";
            this.pwbtn_showDetail.UseVisualStyleBackColor = true;
            this.pwbtn_showDetail.Click += new System.EventHandler(this.pwbtn_showDetail_Click);
            // 
            // pwb_close
            // 
            this.pwb_close.Location = new System.Drawing.Point(270, 4);
            this.pwb_close.Name = "pwb_close";
            this.pwb_close.Size = new System.Drawing.Size(26, 24);
            this.pwb_close.TabIndex = 1;
            this.pwb_close.Text = "X";
            this.pwb_close.UseVisualStyleBackColor = true;
            this.pwb_close.Click += new System.EventHandler(this.pwb_close_Click);
            // 
            // pwcbx_enableManual
            // 
            this.pwcbx_enableManual.Location = new System.Drawing.Point(8, 8);
            this.pwcbx_enableManual.Name = "pwcbx_enableManual";
            this.pwcbx_enableManual.Size = new System.Drawing.Size(150, 20);
            this.pwcbx_enableManual.TabIndex = 2;
            this.pwcbx_enableManual.Text = "MANUAL";
            this.pwcbx_enableManual.UseVisualStyleBackColor = true;
            this.pwcbx_enableManual.CheckedChanged += new System.EventHandler(this.pwcbx_enableManual_CheckedChanged);
            // 
            // pwbtn_recStart
            // 
            this.pwbtn_recStart.Location = new System.Drawing.Point(8, 40);
            this.pwbtn_recStart.Name = "pwbtn_recStart";
            this.pwbtn_recStart.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_recStart.TabIndex = 3;
            this.pwbtn_recStart.Text = "REC";
            this.pwbtn_recStart.UseVisualStyleBackColor = true;
            this.pwbtn_recStart.Click += new System.EventHandler(this.pwbtn_recStart_Click);
            // 
            // pwbtn_recStop
            // 
            this.pwbtn_recStop.Location = new System.Drawing.Point(104, 40);
            this.pwbtn_recStop.Name = "pwbtn_recStop";
            this.pwbtn_recStop.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_recStop.TabIndex = 4;
            this.pwbtn_recStop.Text = "STOP";
            this.pwbtn_recStop.UseVisualStyleBackColor = true;
            this.pwbtn_recStop.Click += new System.EventHandler(this.pwbtn_recStop_Click);
            // 
            // pwbtn_recSelect
            // 
            this.pwbtn_recSelect.Location = new System.Drawing.Point(200, 40);
            this.pwbtn_recSelect.Name = "pwbtn_recSelect";
            this.pwbtn_recSelect.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_recSelect.TabIndex = 5;
            this.pwbtn_recSelect.Text = "SELECT";
            this.pwbtn_recSelect.UseVisualStyleBackColor = true;
            this.pwbtn_recSelect.Click += new System.EventHandler(this.pwbtn_recSelect_Click);
            // 
            // pwbtn_clipStart
            // 
            this.pwbtn_clipStart.Location = new System.Drawing.Point(8, 84);
            this.pwbtn_clipStart.Name = "pwbtn_clipStart";
            this.pwbtn_clipStart.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_clipStart.TabIndex = 6;
            this.pwbtn_clipStart.Text = "CLIP";
            this.pwbtn_clipStart.UseVisualStyleBackColor = true;
            this.pwbtn_clipStart.Click += new System.EventHandler(this.pwbtn_clipStart_Click);
            // 
            // pwbtn_clipStop
            // 
            this.pwbtn_clipStop.Location = new System.Drawing.Point(104, 84);
            this.pwbtn_clipStop.Name = "pwbtn_clipStop";
            this.pwbtn_clipStop.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_clipStop.TabIndex = 7;
            this.pwbtn_clipStop.Text = "STOP";
            this.pwbtn_clipStop.UseVisualStyleBackColor = true;
            this.pwbtn_clipStop.Click += new System.EventHandler(this.pwbtn_clipStop_Click);
            // 
            // pwbtn_clipSelect
            // 
            this.pwbtn_clipSelect.Location = new System.Drawing.Point(200, 84);
            this.pwbtn_clipSelect.Name = "pwbtn_clipSelect";
            this.pwbtn_clipSelect.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_clipSelect.TabIndex = 8;
            this.pwbtn_clipSelect.Text = "SELECT";
            this.pwbtn_clipSelect.UseVisualStyleBackColor = true;
            this.pwbtn_clipSelect.Click += new System.EventHandler(this.pwbtn_clipSelect_Click);
            // 
            // pwbtn_still
            // 
            this.pwbtn_still.Location = new System.Drawing.Point(8, 128);
            this.pwbtn_still.Name = "pwbtn_still";
            this.pwbtn_still.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_still.TabIndex = 9;
            this.pwbtn_still.Text = "STILL";
            this.pwbtn_still.UseVisualStyleBackColor = true;
            this.pwbtn_still.Click += new System.EventHandler(this.pwbtn_still_Click);
            // 
            // pwbtn_stillSelect
            // 
            this.pwbtn_stillSelect.Location = new System.Drawing.Point(200, 128);
            this.pwbtn_stillSelect.Name = "pwbtn_stillSelect";
            this.pwbtn_stillSelect.Size = new System.Drawing.Size(90, 36);
            this.pwbtn_stillSelect.TabIndex = 10;
            this.pwbtn_stillSelect.Text = "SELECT";
            this.pwbtn_stillSelect.UseVisualStyleBackColor = true;
            this.pwbtn_stillSelect.Click += new System.EventHandler(this.pwbtn_stillSelect_Click);
            // 
            // pw_ptz
            // 
            this.pw_ptz.BackColor = System.Drawing.Color.DimGray;
            this.pw_ptz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pw_ptz.Image = new System.Drawing.Bitmap(144, 144);
            this.pw_ptz.Location = new System.Drawing.Point(320, 40);
            this.pw_ptz.Name = "pw_ptz";
            this.pw_ptz.Size = new System.Drawing.Size(144, 144);
            this.pw_ptz.TabIndex = 11;
            this.pw_ptz.TabStop = false;
            this.pw_ptz.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pw_ptz_MouseClick);
            // 
            // pb_status
            // 
            this.pb_status.BackColor = System.Drawing.Color.Black;
            this.pb_status.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_status.Image = new System.Drawing.Bitmap(1024, 576);
            this.pb_status.Location = new System.Drawing.Point(1, 2);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(1024, 617);
            this.pb_status.TabIndex = 90;
            this.pb_status.TabStop = false;
            this.pb_status.Click += new System.EventHandler(this.pb_status_Click);
            // 
            // gb_controls
            // 
            this.gb_controls.Controls.Add(this.p_logo);
            this.gb_controls.Controls.Add(this.ddlb_mode);
            this.gb_controls.Controls.Add(this.cb_rec);
            this.gb_controls.Controls.Add(this.btn_recPauseResume);
            this.gb_controls.Controls.Add(this.cb_clip);
            this.gb_controls.Controls.Add(this.btn_clipPauseResume);
            this.gb_controls.Controls.Add(this.cb_stop);
            this.gb_controls.Controls.Add(this.cb_still);
            this.gb_controls.Controls.Add(this.gb_inputSelect);
            this.gb_controls.Controls.Add(this.cb_setupSmall);
            this.gb_controls.Controls.Add(this.cbx_bboxActiveSmall);
            this.gb_controls.Controls.Add(this.cb_setup);
            this.gb_controls.Controls.Add(this.cbx_bboxActive);
            this.gb_controls.Controls.Add(this.cbx_aspect);
            this.gb_controls.Controls.Add(this.lampBox);
            this.gb_controls.Controls.Add(this.btn_toggleLamp);
            this.gb_controls.Controls.Add(this.cbx_videoColour);
            this.gb_controls.Controls.Add(this.cbx_cameraSelect);
            this.gb_controls.Controls.Add(this.gb_overlay);
            this.gb_controls.Controls.Add(this.btn_cfgApply);
            this.gb_controls.Controls.Add(this.btn_cfgCancel);
            this.gb_controls.Controls.Add(this.p_spaz);
            this.gb_controls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_controls.Location = new System.Drawing.Point(1028, 0);
            this.gb_controls.Name = "gb_controls";
            this.gb_controls.Size = new System.Drawing.Size(188, 707);
            this.gb_controls.TabIndex = 0;
            this.gb_controls.TabStop = false;
            this.gb_controls.Text = "CONTROLS";
            this.gb_controls.Click += new System.EventHandler(this.gb_controls_Click);
            this.gb_controls.DoubleClick += new System.EventHandler(this.gb_controls_DoubleClick);
            this.gb_controls.LostFocus += new System.EventHandler(this.gb_controls_LostFocus);
            // 
            // p_logo
            // 
            this.p_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.p_logo.Image = new System.Drawing.Bitmap(172, 48);
            this.p_logo.Location = new System.Drawing.Point(8, 16);
            this.p_logo.Name = "p_logo";
            this.p_logo.Size = new System.Drawing.Size(172, 48);
            this.p_logo.TabIndex = 0;
            this.p_logo.TabStop = false;
            this.p_logo.Click += new System.EventHandler(this.p_logo_Click);
            // 
            // ddlb_mode
            // 
            this.ddlb_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlb_mode.FormattingEnabled = true;
            this.ddlb_mode.Items.AddRange(new object[] {
            "SINGLE",
            "QUAD",
            "THUMB"});
            this.ddlb_mode.Location = new System.Drawing.Point(8, 68);
            this.ddlb_mode.Name = "ddlb_mode";
            this.ddlb_mode.Size = new System.Drawing.Size(172, 21);
            this.ddlb_mode.TabIndex = 1;
            this.ddlb_mode.SelectedIndexChanged += new System.EventHandler(this.ddlb_mode_SelectedIndexChanged);
            // 
            // cb_rec
            // 
            this.cb_rec.Image = new System.Drawing.Bitmap(111, 52);
            this.cb_rec.Location = new System.Drawing.Point(8, 94);
            this.cb_rec.Name = "cb_rec";
            this.cb_rec.Size = new System.Drawing.Size(111, 52);
            this.cb_rec.TabIndex = 2;
            this.cb_rec.Text = "REC";
            this.cb_rec.UseVisualStyleBackColor = true;
            this.cb_rec.Click += new System.EventHandler(this.cb_rec_Click);
            // 
            // btn_recPauseResume
            // 
            this.btn_recPauseResume.Location = new System.Drawing.Point(123, 94);
            this.btn_recPauseResume.Name = "btn_recPauseResume";
            this.btn_recPauseResume.Size = new System.Drawing.Size(57, 52);
            this.btn_recPauseResume.TabIndex = 3;
            this.btn_recPauseResume.Text = "P";
            this.btn_recPauseResume.UseVisualStyleBackColor = true;
            this.btn_recPauseResume.Click += new System.EventHandler(this.btn_recPauseResume_Click);
            // 
            // cb_clip
            // 
            this.cb_clip.Location = new System.Drawing.Point(8, 150);
            this.cb_clip.Name = "cb_clip";
            this.cb_clip.Size = new System.Drawing.Size(111, 52);
            this.cb_clip.TabIndex = 4;
            this.cb_clip.Text = "CLIP";
            this.cb_clip.UseVisualStyleBackColor = true;
            this.cb_clip.Click += new System.EventHandler(this.cb_clip_Click);
            // 
            // btn_clipPauseResume
            // 
            this.btn_clipPauseResume.Location = new System.Drawing.Point(123, 150);
            this.btn_clipPauseResume.Name = "btn_clipPauseResume";
            this.btn_clipPauseResume.Size = new System.Drawing.Size(57, 52);
            this.btn_clipPauseResume.TabIndex = 5;
            this.btn_clipPauseResume.Text = "P";
            this.btn_clipPauseResume.UseVisualStyleBackColor = true;
            this.btn_clipPauseResume.Click += new System.EventHandler(this.btn_clipPauseResume_Click);
            // 
            // cb_stop
            // 
            this.cb_stop.Enabled = false;
            this.cb_stop.Image = new System.Drawing.Bitmap(111, 52);
            this.cb_stop.Location = new System.Drawing.Point(8, 206);
            this.cb_stop.Name = "cb_stop";
            this.cb_stop.Size = new System.Drawing.Size(111, 52);
            this.cb_stop.TabIndex = 6;
            this.cb_stop.Text = "STOP";
            this.cb_stop.UseVisualStyleBackColor = true;
            this.cb_stop.Click += new System.EventHandler(this.cb_stop_Click);
            // 
            // cb_still
            // 
            this.cb_still.Location = new System.Drawing.Point(123, 206);
            this.cb_still.Name = "cb_still";
            this.cb_still.Size = new System.Drawing.Size(57, 52);
            this.cb_still.TabIndex = 7;
            this.cb_still.Text = "STILL";
            this.cb_still.UseVisualStyleBackColor = true;
            this.cb_still.Click += new System.EventHandler(this.cb_still_Click);
            // 
            // gb_inputSelect
            // 
            this.gb_inputSelect.Controls.Add(this.btn_inputSelect1);
            this.gb_inputSelect.Controls.Add(this.btn_inputSelect2);
            this.gb_inputSelect.Controls.Add(this.btn_inputSelect3);
            this.gb_inputSelect.Controls.Add(this.btn_inputSelect4);
            this.gb_inputSelect.Location = new System.Drawing.Point(121, 254);
            this.gb_inputSelect.Name = "gb_inputSelect";
            this.gb_inputSelect.Size = new System.Drawing.Size(61, 52);
            this.gb_inputSelect.TabIndex = 8;
            this.gb_inputSelect.TabStop = false;
            this.gb_inputSelect.Text = "";
            this.gb_inputSelect.Visible = false;
            // 
            // btn_inputSelect1
            // 
            this.btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
            this.btn_inputSelect1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inputSelect1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inputSelect1.ForeColor = System.Drawing.Color.White;
            this.btn_inputSelect1.Location = new System.Drawing.Point(3, 5);
            this.btn_inputSelect1.Name = "btn_inputSelect1";
            this.btn_inputSelect1.Click += new System.EventHandler(this.btn_inputSelect_Click);
            this.btn_inputSelect1.Size = new System.Drawing.Size(27, 22);
            this.btn_inputSelect1.TabIndex = 0;
            this.btn_inputSelect1.Text = "1";
            this.btn_inputSelect1.UseVisualStyleBackColor = true;
            // 
            // btn_inputSelect2
            // 
            this.btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
            this.btn_inputSelect2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inputSelect2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inputSelect2.ForeColor = System.Drawing.Color.White;
            this.btn_inputSelect2.Location = new System.Drawing.Point(31, 5);
            this.btn_inputSelect2.Name = "btn_inputSelect2";
            this.btn_inputSelect2.Click += new System.EventHandler(this.btn_inputSelect_Click);
            this.btn_inputSelect2.Size = new System.Drawing.Size(27, 22);
            this.btn_inputSelect2.TabIndex = 1;
            this.btn_inputSelect2.Text = "2";
            this.btn_inputSelect2.UseVisualStyleBackColor = true;
            // 
            // btn_inputSelect3
            // 
            this.btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
            this.btn_inputSelect3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inputSelect3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inputSelect3.ForeColor = System.Drawing.Color.White;
            this.btn_inputSelect3.Location = new System.Drawing.Point(3, 28);
            this.btn_inputSelect3.Name = "btn_inputSelect3";
            this.btn_inputSelect3.Click += new System.EventHandler(this.btn_inputSelect_Click);
            this.btn_inputSelect3.Size = new System.Drawing.Size(27, 22);
            this.btn_inputSelect3.TabIndex = 2;
            this.btn_inputSelect3.Text = "3";
            this.btn_inputSelect3.UseVisualStyleBackColor = true;
            // 
            // btn_inputSelect4
            // 
            this.btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
            this.btn_inputSelect4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inputSelect4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inputSelect4.ForeColor = System.Drawing.Color.White;
            this.btn_inputSelect4.Location = new System.Drawing.Point(31, 28);
            this.btn_inputSelect4.Name = "btn_inputSelect4";
            this.btn_inputSelect4.Click += new System.EventHandler(this.btn_inputSelect_Click);
            this.btn_inputSelect4.Size = new System.Drawing.Size(27, 22);
            this.btn_inputSelect4.TabIndex = 3;
            this.btn_inputSelect4.Text = "4";
            this.btn_inputSelect4.UseVisualStyleBackColor = true;
            // 
            // cb_setupSmall
            // 
            this.cb_setupSmall.Location = new System.Drawing.Point(8, 262);
            this.cb_setupSmall.Name = "cb_setupSmall";
            this.cb_setupSmall.Size = new System.Drawing.Size(54, 40);
            this.cb_setupSmall.TabIndex = 9;
            this.cb_setupSmall.Text = "SETUP";
            this.cb_setupSmall.UseVisualStyleBackColor = true;
            this.cb_setupSmall.Visible = false;
            this.cb_setupSmall.Click += new System.EventHandler(this.cb_setup_Click);
            // 
            // cbx_bboxActiveSmall
            // 
            this.cbx_bboxActiveSmall.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_bboxActiveSmall.ImageIndex = 0;
            this.cbx_bboxActiveSmall.ImageList = this.imageList_bboxActive;
            this.cbx_bboxActiveSmall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbx_bboxActiveSmall.Location = new System.Drawing.Point(64, 262);
            this.cbx_bboxActiveSmall.Name = "cbx_bboxActiveSmall";
            this.cbx_bboxActiveSmall.Size = new System.Drawing.Size(55, 40);
            this.cbx_bboxActiveSmall.TabIndex = 10;
            this.cbx_bboxActiveSmall.Text = "BBOX";
            this.cbx_bboxActiveSmall.UseVisualStyleBackColor = true;
            this.cbx_bboxActiveSmall.Visible = false;
            this.cbx_bboxActiveSmall.CheckedChanged += new System.EventHandler(this.cbx_bboxActive_CheckedChanged);
            // 
            // cb_setup
            // 
            this.cb_setup.Location = new System.Drawing.Point(8, 262);
            this.cb_setup.Name = "cb_setup";
            this.cb_setup.Size = new System.Drawing.Size(111, 40);
            this.cb_setup.TabIndex = 11;
            this.cb_setup.Text = "SETUP";
            this.cb_setup.UseVisualStyleBackColor = true;
            this.cb_setup.Click += new System.EventHandler(this.cb_setup_Click);
            // 
            // cbx_bboxActive
            // 
            this.cbx_bboxActive.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_bboxActive.ImageIndex = 0;
            this.cbx_bboxActive.ImageList = this.imageList_bboxActive;
            this.cbx_bboxActive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbx_bboxActive.Location = new System.Drawing.Point(123, 262);
            this.cbx_bboxActive.Name = "cbx_bboxActive";
            this.cbx_bboxActive.Size = new System.Drawing.Size(57, 40);
            this.cbx_bboxActive.TabIndex = 12;
            this.cbx_bboxActive.Text = "BBOX";
            this.cbx_bboxActive.UseVisualStyleBackColor = true;
            this.cbx_bboxActive.Visible = false;
            this.cbx_bboxActive.CheckedChanged += new System.EventHandler(this.cbx_bboxActive_CheckedChanged);
            // 
            // cbx_aspect
            // 
            this.cbx_aspect.Checked = true;
            this.cbx_aspect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_aspect.Location = new System.Drawing.Point(8, 308);
            this.cbx_aspect.Name = "cbx_aspect";
            this.cbx_aspect.Size = new System.Drawing.Size(172, 20);
            this.cbx_aspect.TabIndex = 13;
            this.cbx_aspect.Text = "16:9 ASPECT";
            this.cbx_aspect.UseVisualStyleBackColor = true;
            this.cbx_aspect.CheckedChanged += new System.EventHandler(this.cbx_aspect_CheckedChanged);
            // 
            // lampBox
            // 
            this.lampBox.Controls.Add(this.cb_lampControl);
            this.lampBox.Controls.Add(this.dvcLamp);
            this.lampBox.Location = new System.Drawing.Point(8, 332);
            this.lampBox.Name = "lampBox";
            this.lampBox.Size = new System.Drawing.Size(172, 56);
            this.lampBox.TabIndex = 14;
            this.lampBox.Visible = false;
            // 
            // cb_lampControl
            // 
            this.cb_lampControl.ImageIndex = 0;
            this.cb_lampControl.ImageList = this.imageList_lampControl;
            this.cb_lampControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_lampControl.Location = new System.Drawing.Point(2, 3);
            this.cb_lampControl.Name = "cb_lampControl";
            this.cb_lampControl.Size = new System.Drawing.Size(44, 50);
            this.cb_lampControl.TabIndex = 0;
            this.cb_lampControl.Text = "LAMP";
            this.cb_lampControl.UseVisualStyleBackColor = true;
            this.cb_lampControl.Click += new System.EventHandler(this.cb_lampControl_Click);
            // 
            // dvcLamp
            // 
            this.dvcLamp.LargeChange = 16;
            this.dvcLamp.Location = new System.Drawing.Point(48, 4);
            this.dvcLamp.Maximum = 255;
            this.dvcLamp.Name = "dvcLamp";
            this.dvcLamp.Size = new System.Drawing.Size(122, 45);
            this.dvcLamp.SmallChange = 16;
            this.dvcLamp.TabIndex = 1;
            this.dvcLamp.TickFrequency = 16;
            this.dvcLamp.Scroll += new System.EventHandler(this.dvcLamp_Scroll);
            this.dvcLamp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dvcLamp_MouseDown);
            this.dvcLamp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dvcLamp_MouseUp);
            // 
            // btn_toggleLamp
            // 
            this.btn_toggleLamp.Location = new System.Drawing.Point(8, 392);
            this.btn_toggleLamp.Name = "btn_toggleLamp";
            this.btn_toggleLamp.Size = new System.Drawing.Size(172, 28);
            this.btn_toggleLamp.TabIndex = 15;
            this.btn_toggleLamp.Text = "PROPERTIES";
            this.btn_toggleLamp.UseVisualStyleBackColor = true;
            this.btn_toggleLamp.Visible = false;
            this.btn_toggleLamp.Click += new System.EventHandler(this.btn_toggleLamp_Click);
            // 
            // cbx_videoColour
            // 
            this.cbx_videoColour.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_videoColour.Checked = true;
            this.cbx_videoColour.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_videoColour.ImageIndex = 1;
            this.cbx_videoColour.ImageList = this.imageList_videoColour;
            this.cbx_videoColour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbx_videoColour.Location = new System.Drawing.Point(8, 424);
            this.cbx_videoColour.Name = "cbx_videoColour";
            this.cbx_videoColour.Size = new System.Drawing.Size(84, 28);
            this.cbx_videoColour.TabIndex = 16;
            this.cbx_videoColour.Text = "COLOUR";
            this.cbx_videoColour.UseVisualStyleBackColor = true;
            this.cbx_videoColour.CheckedChanged += new System.EventHandler(this.cbx_videoColour_CheckedChanged);
            // 
            // cbx_cameraSelect
            // 
            this.cbx_cameraSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbx_cameraSelect.Checked = true;
            this.cbx_cameraSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_cameraSelect.ImageIndex = 1;
            this.cbx_cameraSelect.ImageList = this.imageList_cameraSelect;
            this.cbx_cameraSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbx_cameraSelect.Location = new System.Drawing.Point(96, 424);
            this.cbx_cameraSelect.Name = "cbx_cameraSelect";
            this.cbx_cameraSelect.Size = new System.Drawing.Size(84, 28);
            this.cbx_cameraSelect.TabIndex = 17;
            this.cbx_cameraSelect.Text = "CAMERA";
            this.cbx_cameraSelect.UseVisualStyleBackColor = true;
            this.cbx_cameraSelect.CheckedChanged += new System.EventHandler(this.cbx_cameraSelect_CheckedChanged);
            // 
            // gb_overlay
            // 
            this.gb_overlay.Controls.Add(this.btn_typewriter2_open);
            this.gb_overlay.Controls.Add(this.btn_typewriter3_open);
            this.gb_overlay.Controls.Add(this.btn_typewriter4_open);
            this.gb_overlay.Controls.Add(this.btn_typewriter_open);
            this.gb_overlay.Controls.Add(this.st_ddlRemote);
            this.gb_overlay.Controls.Add(this.btn_mst_ovl0);
            this.gb_overlay.Controls.Add(this.btn_mst_ovl1);
            this.gb_overlay.Controls.Add(this.btn_mst_ovl2);
            this.gb_overlay.Controls.Add(this.btn_mst_ovl3);
            this.gb_overlay.Controls.Add(this.btn_mst_ovl4);
            this.gb_overlay.Location = new System.Drawing.Point(8, 456);
            this.gb_overlay.Name = "gb_overlay";
            this.gb_overlay.Size = new System.Drawing.Size(172, 92);
            this.gb_overlay.TabIndex = 18;
            this.gb_overlay.TabStop = false;
            this.gb_overlay.Text = "OVERLAY";
            this.gb_overlay.Visible = false;
            // 
            // btn_typewriter2_open
            // 
            this.btn_typewriter2_open.Location = new System.Drawing.Point(94, 18);
            this.btn_typewriter2_open.Name = "btn_typewriter2_open";
            this.btn_typewriter2_open.Size = new System.Drawing.Size(23, 30);
            this.btn_typewriter2_open.TabIndex = 1;
            this.btn_typewriter2_open.Text = "2";
            this.btn_typewriter2_open.UseVisualStyleBackColor = true;
            this.btn_typewriter2_open.Visible = false;
            this.btn_typewriter2_open.Click += new System.EventHandler(this.btn_typewriter2_open_Click);
            // 
            // btn_typewriter3_open
            // 
            this.btn_typewriter3_open.Location = new System.Drawing.Point(71, 18);
            this.btn_typewriter3_open.Name = "btn_typewriter3_open";
            this.btn_typewriter3_open.Size = new System.Drawing.Size(23, 30);
            this.btn_typewriter3_open.TabIndex = 2;
            this.btn_typewriter3_open.Text = "3";
            this.btn_typewriter3_open.UseVisualStyleBackColor = true;
            this.btn_typewriter3_open.Visible = false;
            // 
            // btn_typewriter4_open
            // 
            this.btn_typewriter4_open.Location = new System.Drawing.Point(48, 18);
            this.btn_typewriter4_open.Name = "btn_typewriter4_open";
            this.btn_typewriter4_open.Size = new System.Drawing.Size(23, 30);
            this.btn_typewriter4_open.TabIndex = 3;
            this.btn_typewriter4_open.Text = "4";
            this.btn_typewriter4_open.UseVisualStyleBackColor = true;
            this.btn_typewriter4_open.Visible = false;
            // 
            // btn_typewriter_open
            // 
            this.btn_typewriter_open.Location = new System.Drawing.Point(6, 18);
            this.btn_typewriter_open.Name = "btn_typewriter_open";
            this.btn_typewriter_open.Size = new System.Drawing.Size(111, 30);
            this.btn_typewriter_open.TabIndex = 0;
            this.btn_typewriter_open.Text = "OVERLAY";
            this.btn_typewriter_open.UseVisualStyleBackColor = true;
            this.btn_typewriter_open.Click += new System.EventHandler(this.btn_typewriter_open_Click);
            // 
            // st_ddlRemote
            // 
            this.st_ddlRemote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_ddlRemote.Location = new System.Drawing.Point(6, 18);
            this.st_ddlRemote.Name = "st_ddlRemote";
            this.st_ddlRemote.Size = new System.Drawing.Size(160, 30);
            this.st_ddlRemote.TabIndex = 4;
            this.st_ddlRemote.Text = "DDL MODE AVAILABLE";
            this.st_ddlRemote.Visible = false;
            // 
            // btn_mst_ovl0
            // 
            this.btn_mst_ovl0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_mst_ovl0.Location = new System.Drawing.Point(6, 54);
            this.btn_mst_ovl0.Name = "btn_mst_ovl0";
            this.btn_mst_ovl0.Size = new System.Drawing.Size(30, 30);
            this.btn_mst_ovl0.TabIndex = 5;
            this.btn_mst_ovl0.Text = "F4";
            this.btn_mst_ovl0.UseVisualStyleBackColor = true;
            this.btn_mst_ovl0.Click += new System.EventHandler(this.btn_mst_ovl0_Click);
            // 
            // btn_mst_ovl1
            // 
            this.btn_mst_ovl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_mst_ovl1.Location = new System.Drawing.Point(38, 54);
            this.btn_mst_ovl1.Name = "btn_mst_ovl1";
            this.btn_mst_ovl1.Size = new System.Drawing.Size(30, 30);
            this.btn_mst_ovl1.TabIndex = 6;
            this.btn_mst_ovl1.Text = "F5";
            this.btn_mst_ovl1.UseVisualStyleBackColor = true;
            this.btn_mst_ovl1.Click += new System.EventHandler(this.btn_mst_ovl1_Click);
            // 
            // btn_mst_ovl2
            // 
            this.btn_mst_ovl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_mst_ovl2.Location = new System.Drawing.Point(70, 54);
            this.btn_mst_ovl2.Name = "btn_mst_ovl2";
            this.btn_mst_ovl2.Size = new System.Drawing.Size(30, 30);
            this.btn_mst_ovl2.TabIndex = 7;
            this.btn_mst_ovl2.Text = "F6";
            this.btn_mst_ovl2.UseVisualStyleBackColor = true;
            this.btn_mst_ovl2.Click += new System.EventHandler(this.btn_mst_ovl2_Click);
            // 
            // btn_mst_ovl3
            // 
            this.btn_mst_ovl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_mst_ovl3.Location = new System.Drawing.Point(102, 54);
            this.btn_mst_ovl3.Name = "btn_mst_ovl3";
            this.btn_mst_ovl3.Size = new System.Drawing.Size(30, 30);
            this.btn_mst_ovl3.TabIndex = 8;
            this.btn_mst_ovl3.Text = "F7";
            this.btn_mst_ovl3.UseVisualStyleBackColor = true;
            this.btn_mst_ovl3.Click += new System.EventHandler(this.btn_mst_ovl3_Click);
            // 
            // btn_mst_ovl4
            // 
            this.btn_mst_ovl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_mst_ovl4.Location = new System.Drawing.Point(134, 54);
            this.btn_mst_ovl4.Name = "btn_mst_ovl4";
            this.btn_mst_ovl4.Size = new System.Drawing.Size(30, 30);
            this.btn_mst_ovl4.TabIndex = 9;
            this.btn_mst_ovl4.Text = "F8";
            this.btn_mst_ovl4.UseVisualStyleBackColor = true;
            this.btn_mst_ovl4.Click += new System.EventHandler(this.btn_mst_ovl4_Click);
            // 
            // btn_cfgApply
            // 
            this.btn_cfgApply.Location = new System.Drawing.Point(22, 562);
            this.btn_cfgApply.Name = "btn_cfgApply";
            this.btn_cfgApply.Size = new System.Drawing.Size(144, 32);
            this.btn_cfgApply.TabIndex = 19;
            this.btn_cfgApply.Text = "APPLY";
            this.btn_cfgApply.UseVisualStyleBackColor = true;
            this.btn_cfgApply.Visible = false;
            this.btn_cfgApply.Click += new System.EventHandler(this.btn_cfgApply_Click);
            // 
            // btn_cfgCancel
            // 
            this.btn_cfgCancel.Location = new System.Drawing.Point(36, 597);
            this.btn_cfgCancel.Name = "btn_cfgCancel";
            this.btn_cfgCancel.Size = new System.Drawing.Size(116, 28);
            this.btn_cfgCancel.TabIndex = 20;
            this.btn_cfgCancel.Text = "CANCEL";
            this.btn_cfgCancel.UseVisualStyleBackColor = true;
            this.btn_cfgCancel.Visible = false;
            this.btn_cfgCancel.Click += new System.EventHandler(this.btn_cfgCancel_Click);
            // 
            // p_spaz
            // 
            this.p_spaz.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.p_spaz.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz.Location = new System.Drawing.Point(8, 554);
            this.p_spaz.Name = "p_spaz";
            this.p_spaz.Size = new System.Drawing.Size(172, 80);
            this.p_spaz.TabIndex = 21;
            this.p_spaz.TabStop = false;
            this.p_spaz.Click += new System.EventHandler(this.p_spaz_Click);
            // 
            // gb_status
            // 
            this.gb_status.Controls.Add(this.st_timecode);
            this.gb_status.Controls.Add(this.st_audioDefaultChanged);
            this.gb_status.Controls.Add(this.st_filename);
            this.gb_status.Controls.Add(this.st_info);
            this.gb_status.Controls.Add(this.st_debug);
            this.gb_status.Controls.Add(this.st_transcodeQ);
            this.gb_status.Controls.Add(this.btn_videoMismatch);
            this.gb_status.Controls.Add(this.btn_ipsrc_closed);
            this.gb_status.Controls.Add(this.vuMeter1);
            this.gb_status.Controls.Add(this.st_store);
            this.gb_status.Controls.Add(this.st_storeValue);
            this.gb_status.Controls.Add(this.btn_noAudioInput);
            this.gb_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_status.Location = new System.Drawing.Point(0, 621);
            this.gb_status.Name = "gb_status";
            this.gb_status.Size = new System.Drawing.Size(1026, 86);
            this.gb_status.TabIndex = 1;
            this.gb_status.TabStop = false;
            this.gb_status.Text = "STATUS";
            // 
            // st_timecode
            // 
            this.st_timecode.BackColor = System.Drawing.Color.Black;
            this.st_timecode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.st_timecode.ForeColor = System.Drawing.Color.Lime;
            this.st_timecode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_timecode.Location = new System.Drawing.Point(8, 14);
            this.st_timecode.Name = "st_timecode";
            this.st_timecode.Size = new System.Drawing.Size(180, 32);
            this.st_timecode.TabIndex = 0;
            this.st_timecode.Text = "00:00:00:00";
            // 
            // st_audioDefaultChanged
            // 
            this.st_audioDefaultChanged.ForeColor = System.Drawing.Color.Red;
            this.st_audioDefaultChanged.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_audioDefaultChanged.Location = new System.Drawing.Point(8, 50);
            this.st_audioDefaultChanged.Name = "st_audioDefaultChanged";
            this.st_audioDefaultChanged.Size = new System.Drawing.Size(180, 30);
            this.st_audioDefaultChanged.TabIndex = 1;
            this.st_audioDefaultChanged.Text = "AUDIO DEFAULT CHANGED";
            this.st_audioDefaultChanged.Visible = false;
            // 
            // st_filename
            // 
            this.st_filename.Location = new System.Drawing.Point(196, 14);
            this.st_filename.Name = "st_filename";
            this.st_filename.Size = new System.Drawing.Size(520, 18);
            this.st_filename.TabIndex = 2;
            this.st_filename.Text = "Ready.";
            // 
            // st_info
            // 
            this.st_info.Location = new System.Drawing.Point(196, 34);
            this.st_info.Name = "st_info";
            this.st_info.Size = new System.Drawing.Size(520, 16);
            this.st_info.TabIndex = 3;
            this.st_info.Text = "";
            // 
            // st_debug
            // 
            this.st_debug.ForeColor = System.Drawing.Color.DarkRed;
            this.st_debug.Location = new System.Drawing.Point(196, 54);
            this.st_debug.Name = "st_debug";
            this.st_debug.Size = new System.Drawing.Size(520, 16);
            this.st_debug.TabIndex = 4;
            this.st_debug.Text = "";
            this.st_debug.Visible = false;
            this.st_debug.Click += new System.EventHandler(this.st_debug_Click);
            // 
            // st_transcodeQ
            // 
            this.st_transcodeQ.Location = new System.Drawing.Point(724, 14);
            this.st_transcodeQ.Name = "st_transcodeQ";
            this.st_transcodeQ.Size = new System.Drawing.Size(120, 16);
            this.st_transcodeQ.TabIndex = 5;
            this.st_transcodeQ.Text = "JOBQ: OFF";
            // 
            // btn_videoMismatch
            // 
            this.btn_videoMismatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_videoMismatch.Location = new System.Drawing.Point(724, 32);
            this.btn_videoMismatch.Name = "btn_videoMismatch";
            this.btn_videoMismatch.Size = new System.Drawing.Size(120, 22);
            this.btn_videoMismatch.TabIndex = 6;
            this.btn_videoMismatch.Text = "VIDEO SOURCE MISMATCH";
            this.btn_videoMismatch.UseVisualStyleBackColor = true;
            this.btn_videoMismatch.Visible = false;
            this.btn_videoMismatch.Click += new System.EventHandler(this.btn_videoMismatch_Click);
            // 
            // btn_ipsrc_closed
            // 
            this.btn_ipsrc_closed.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ipsrc_closed.Tag = 0;
            this.btn_ipsrc_closed.Location = new System.Drawing.Point(724, 56);
            this.btn_ipsrc_closed.Name = "btn_ipsrc_closed";
            this.btn_ipsrc_closed.Size = new System.Drawing.Size(120, 24);
            this.btn_ipsrc_closed.TabIndex = 7;
            this.btn_ipsrc_closed.Text = "IP SOURCE CLOSED";
            this.btn_ipsrc_closed.UseVisualStyleBackColor = true;
            this.btn_ipsrc_closed.Visible = false;
            this.btn_ipsrc_closed.Click += new System.EventHandler(this.btn_ipsrc_closed_Click);
            // 
            // vuMeter1
            // 
            this.vuMeter1.Location = new System.Drawing.Point(852, 14);
            this.vuMeter1.Name = "vuMeter1";
            this.vuMeter1.Size = new System.Drawing.Size(120, 14);
            this.vuMeter1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.vuMeter1.TabIndex = 8;
            // 
            // st_store
            // 
            this.st_store.ForeColor = System.Drawing.Color.Lime;
            this.st_store.Location = new System.Drawing.Point(852, 32);
            this.st_store.Name = "st_store";
            this.st_store.Size = new System.Drawing.Size(120, 14);
            this.st_store.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.st_store.TabIndex = 9;
            this.st_store.Click += new System.EventHandler(this.st_store_Click);
            // 
            // st_storeValue
            // 
            this.st_storeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.st_storeValue.Location = new System.Drawing.Point(976, 30);
            this.st_storeValue.Name = "st_storeValue";
            this.st_storeValue.Size = new System.Drawing.Size(46, 18);
            this.st_storeValue.TabIndex = 10;
            this.st_storeValue.Text = "0.0%";
            this.st_storeValue.Click += new System.EventHandler(this.st_store_Click);
            // 
            // btn_noAudioInput
            // 
            this.btn_noAudioInput.Location = new System.Drawing.Point(852, 52);
            this.btn_noAudioInput.Name = "btn_noAudioInput";
            this.btn_noAudioInput.Size = new System.Drawing.Size(170, 28);
            this.btn_noAudioInput.TabIndex = 11;
            this.btn_noAudioInput.Text = "NO AUDIO INPUT";
            this.btn_noAudioInput.UseVisualStyleBackColor = true;
            this.btn_noAudioInput.Visible = false;
            // 
            // pb_rec_disabled
            // 
            this.pb_rec_disabled.Image = new System.Drawing.Bitmap(111, 52);
            this.pb_rec_disabled.Location = new System.Drawing.Point(1, 2);
            this.pb_rec_disabled.Name = "pb_rec_disabled";
            this.pb_rec_disabled.Size = new System.Drawing.Size(111, 52);
            this.pb_rec_disabled.TabIndex = 100;
            this.pb_rec_disabled.TabStop = false;
            this.pb_rec_disabled.Visible = false;
            // 
            // pb_recPause
            // 
            this.pb_recPause.Image = new System.Drawing.Bitmap(111, 52);
            this.pb_recPause.Location = new System.Drawing.Point(1, 2);
            this.pb_recPause.Name = "pb_recPause";
            this.pb_recPause.Size = new System.Drawing.Size(111, 52);
            this.pb_recPause.TabIndex = 101;
            this.pb_recPause.TabStop = false;
            this.pb_recPause.Visible = false;
            // 
            // pb_recPauseResume
            // 
            this.pb_recPauseResume.Image = new System.Drawing.Bitmap(111, 52);
            this.pb_recPauseResume.Location = new System.Drawing.Point(1, 2);
            this.pb_recPauseResume.Name = "pb_recPauseResume";
            this.pb_recPauseResume.Size = new System.Drawing.Size(111, 52);
            this.pb_recPauseResume.TabIndex = 102;
            this.pb_recPauseResume.TabStop = false;
            this.pb_recPauseResume.Visible = false;
            // 
            // pb_stop_disabled
            // 
            this.pb_stop_disabled.Image = new System.Drawing.Bitmap(111, 52);
            this.pb_stop_disabled.Location = new System.Drawing.Point(1, 2);
            this.pb_stop_disabled.Name = "pb_stop_disabled";
            this.pb_stop_disabled.Size = new System.Drawing.Size(111, 52);
            this.pb_stop_disabled.TabIndex = 103;
            this.pb_stop_disabled.TabStop = false;
            this.pb_stop_disabled.Visible = false;
            // 
            // pb_notConfigured
            // 
            this.pb_notConfigured.Image = new System.Drawing.Bitmap(256, 144);
            this.pb_notConfigured.Location = new System.Drawing.Point(1, 2);
            this.pb_notConfigured.Name = "pb_notConfigured";
            this.pb_notConfigured.Size = new System.Drawing.Size(256, 144);
            this.pb_notConfigured.TabIndex = 104;
            this.pb_notConfigured.TabStop = false;
            this.pb_notConfigured.Visible = false;
            // 
            // pb_wait
            // 
            this.pb_wait.Image = new System.Drawing.Bitmap(256, 144);
            this.pb_wait.Location = new System.Drawing.Point(1, 2);
            this.pb_wait.Name = "pb_wait";
            this.pb_wait.Size = new System.Drawing.Size(256, 144);
            this.pb_wait.TabIndex = 105;
            this.pb_wait.TabStop = false;
            this.pb_wait.Visible = false;
            // 
            // pb_error
            // 
            this.pb_error.Image = new System.Drawing.Bitmap(256, 144);
            this.pb_error.Location = new System.Drawing.Point(1, 2);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(256, 144);
            this.pb_error.TabIndex = 106;
            this.pb_error.TabStop = false;
            this.pb_error.Visible = false;
            // 
            // p_spaz_record
            // 
            this.p_spaz_record.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz_record.Location = new System.Drawing.Point(1, 2);
            this.p_spaz_record.Name = "p_spaz_record";
            this.p_spaz_record.Size = new System.Drawing.Size(172, 80);
            this.p_spaz_record.TabIndex = 107;
            this.p_spaz_record.TabStop = false;
            this.p_spaz_record.Visible = false;
            // 
            // p_spaz_stop
            // 
            this.p_spaz_stop.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz_stop.Location = new System.Drawing.Point(1, 2);
            this.p_spaz_stop.Name = "p_spaz_stop";
            this.p_spaz_stop.Size = new System.Drawing.Size(172, 80);
            this.p_spaz_stop.TabIndex = 108;
            this.p_spaz_stop.TabStop = false;
            this.p_spaz_stop.Visible = false;
            // 
            // p_spaz_error
            // 
            this.p_spaz_error.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz_error.Location = new System.Drawing.Point(1, 2);
            this.p_spaz_error.Name = "p_spaz_error";
            this.p_spaz_error.Size = new System.Drawing.Size(172, 80);
            this.p_spaz_error.TabIndex = 109;
            this.p_spaz_error.TabStop = false;
            this.p_spaz_error.Visible = false;
            // 
            // p_spaz_transWait
            // 
            this.p_spaz_transWait.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz_transWait.Location = new System.Drawing.Point(1, 2);
            this.p_spaz_transWait.Name = "p_spaz_transWait";
            this.p_spaz_transWait.Size = new System.Drawing.Size(172, 80);
            this.p_spaz_transWait.TabIndex = 110;
            this.p_spaz_transWait.TabStop = false;
            this.p_spaz_transWait.Visible = false;
            // 
            // p_spaz_transWait2
            // 
            this.p_spaz_transWait2.Image = new System.Drawing.Bitmap(172, 80);
            this.p_spaz_transWait2.Location = new System.Drawing.Point(1, 2);
            this.p_spaz_transWait2.Name = "p_spaz_transWait2";
            this.p_spaz_transWait2.Size = new System.Drawing.Size(172, 80);
            this.p_spaz_transWait2.TabIndex = 111;
            this.p_spaz_transWait2.TabStop = false;
            this.p_spaz_transWait2.Visible = false;
            // 
            // DVCi2HDmain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1218, 709);
            this.Controls.Add(this.cbx_QpopOut_CH1);
            this.Controls.Add(this.cbx_QpopOut_CH2);
            this.Controls.Add(this.cbx_QpopOut_CH3);
            this.Controls.Add(this.cbx_QpopOut_CH4);
            this.Controls.Add(this.cbx_encodeCH1);
            this.Controls.Add(this.cbx_encodeCH2);
            this.Controls.Add(this.cbx_encodeCH3);
            this.Controls.Add(this.cbx_encodeCH4);
            this.Controls.Add(this.cbx_encodeCH5);
            this.Controls.Add(this.cbx_encodeCH6);
            this.Controls.Add(this.cbx_encodeCH7);
            this.Controls.Add(this.cbx_encodeCH8);
            this.Controls.Add(this.cbx_encodeCH9);
            this.Controls.Add(this.cbx_encodeCH10);
            this.Controls.Add(this.cbx_encodeCH11);
            this.Controls.Add(this.cbx_encodeCH12);
            this.Controls.Add(this.pb_ch1);
            this.Controls.Add(this.pb_ch2);
            this.Controls.Add(this.pb_ch3);
            this.Controls.Add(this.pb_ch4);
            this.Controls.Add(this.pb_ch1thumb);
            this.Controls.Add(this.pb_ch2thumb);
            this.Controls.Add(this.pb_ch3thumb);
            this.Controls.Add(this.pb_ch4thumb);
            this.Controls.Add(this.pb_ch5thumb);
            this.Controls.Add(this.pb_ch6thumb);
            this.Controls.Add(this.pb_ch7thumb);
            this.Controls.Add(this.pb_ch8thumb);
            this.Controls.Add(this.pb_ch9thumb);
            this.Controls.Add(this.pb_ch10thumb);
            this.Controls.Add(this.pb_ch11thumb);
            this.Controls.Add(this.pb_ch12thumb);
            this.Controls.Add(this.pw_CHXinfo);
            this.Controls.Add(this.pb_status);
            this.Controls.Add(this.gb_controls);
            this.Controls.Add(this.gb_status);
            this.Controls.Add(this.pb_rec_disabled);
            this.Controls.Add(this.pb_recPause);
            this.Controls.Add(this.pb_recPauseResume);
            this.Controls.Add(this.pb_stop_disabled);
            this.Controls.Add(this.pb_notConfigured);
            this.Controls.Add(this.pb_wait);
            this.Controls.Add(this.pb_error);
            this.Controls.Add(this.p_spaz_record);
            this.Controls.Add(this.p_spaz_stop);
            this.Controls.Add(this.p_spaz_error);
            this.Controls.Add(this.p_spaz_transWait);
            this.Controls.Add(this.p_spaz_transWait2);
            this.KeyPreview = true;
            this.Name = "DVCi2HDmain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DVR2 - Digital Video Recorder";
            this.Load += new System.EventHandler(this.DVCi2HDmain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DVCi2HDmain_UnLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            this.Resize += new System.EventHandler(this.DVCi2HDmain_Resize);
            this.cms_channelSelect.ResumeLayout(false);
            this.cms_channelRecordOptions.ResumeLayout(false);
            this.gb_status.ResumeLayout(false);
            this.gb_status.PerformLayout();
            this.gb_overlay.ResumeLayout(false);
            this.gb_overlay.PerformLayout();
            this.lampBox.ResumeLayout(false);
            this.lampBox.PerformLayout();
            this.gb_inputSelect.ResumeLayout(false);
            this.gb_inputSelect.PerformLayout();
            this.gb_controls.ResumeLayout(false);
            this.gb_controls.PerformLayout();
            this.pw_CHXinfo.ResumeLayout(false);
            this.pw_CHXinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch2thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch3thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch4thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch5thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch6thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch7thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch8thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch9thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch10thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch11thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch12thumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pw_ptz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvcLamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_rec_disabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_recPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_recPauseResume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_stop_disabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_notConfigured)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_wait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_record)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_stop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_transWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_spaz_transWait2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList_bboxActive;
        private System.Windows.Forms.ImageList imageList_lampControl;
        private System.Windows.Forms.ImageList imageList_videoColour;
        private System.Windows.Forms.ImageList imageList_cameraSelect;
        private System.Windows.Forms.Timer housekeeper;
        private System.Windows.Forms.Timer licenseTimer;
        private System.Windows.Forms.Timer mediaTimer;
        private System.Windows.Forms.Timer vuTimer;
        private System.Windows.Forms.Timer timerGPIO;
        private System.Windows.Forms.Timer timerTranscodeQ;
        private System.Windows.Forms.Timer timerFullScreenCursor;
        private System.Windows.Forms.Timer channelRecordTimer;
        private System.Windows.Forms.Timer t_encShutdown;
        private System.Windows.Forms.ContextMenuStrip cms_channelSelect;
        private System.Windows.Forms.ContextMenuStrip cms_channelRecordOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmi_channelInfo;
        private System.Windows.Forms.ToolStripSeparator tss_channelSelect1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_channelSource_quickSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmi_channelSource_select;
        private System.Windows.Forms.ToolStripMenuItem tsmi_channelSource_disable;
        private System.Windows.Forms.ToolStripSeparator tss_channelSelect2;
        private System.Windows.Forms.ToolStripMenuItem tsmi_channelSource_cancel;
        private System.Windows.Forms.ToolStripStatusLabel tssle_clip_status;
        private System.Windows.Forms.ToolStripSeparator tss_channelRecord1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_recOpt_RecordStart;
        private System.Windows.Forms.ToolStripMenuItem tsmi_recOpt_RecordStop;
        private System.Windows.Forms.ToolStripMenuItem tsmi_recOpt_Still;
        private System.Windows.Forms.CheckBox cbx_QpopOut_CH1;
        private System.Windows.Forms.CheckBox cbx_QpopOut_CH2;
        private System.Windows.Forms.CheckBox cbx_QpopOut_CH3;
        private System.Windows.Forms.CheckBox cbx_QpopOut_CH4;
        private System.Windows.Forms.CheckBox cbx_encodeCH1;
        private System.Windows.Forms.CheckBox cbx_encodeCH2;
        private System.Windows.Forms.CheckBox cbx_encodeCH3;
        private System.Windows.Forms.CheckBox cbx_encodeCH4;
        private System.Windows.Forms.CheckBox cbx_encodeCH5;
        private System.Windows.Forms.CheckBox cbx_encodeCH6;
        private System.Windows.Forms.CheckBox cbx_encodeCH7;
        private System.Windows.Forms.CheckBox cbx_encodeCH8;
        private System.Windows.Forms.CheckBox cbx_encodeCH9;
        private System.Windows.Forms.CheckBox cbx_encodeCH10;
        private System.Windows.Forms.CheckBox cbx_encodeCH11;
        private System.Windows.Forms.CheckBox cbx_encodeCH12;
        private System.Windows.Forms.PictureBox pb_ch1;
        private System.Windows.Forms.PictureBox pb_ch2;
        private System.Windows.Forms.PictureBox pb_ch3;
        private System.Windows.Forms.PictureBox pb_ch4;
        private System.Windows.Forms.PictureBox pb_ch1thumb;
        private System.Windows.Forms.PictureBox pb_ch2thumb;
        private System.Windows.Forms.PictureBox pb_ch3thumb;
        private System.Windows.Forms.PictureBox pb_ch4thumb;
        private System.Windows.Forms.PictureBox pb_ch5thumb;
        private System.Windows.Forms.PictureBox pb_ch6thumb;
        private System.Windows.Forms.PictureBox pb_ch7thumb;
        private System.Windows.Forms.PictureBox pb_ch8thumb;
        private System.Windows.Forms.PictureBox pb_ch9thumb;
        private System.Windows.Forms.PictureBox pb_ch10thumb;
        private System.Windows.Forms.PictureBox pb_ch11thumb;
        private System.Windows.Forms.PictureBox pb_ch12thumb;
        private System.Windows.Forms.Panel pw_CHXinfo;
        private System.Windows.Forms.Button pwbtn_showDetail;
        private System.Windows.Forms.Button pwb_close;
        private System.Windows.Forms.CheckBox pwcbx_enableManual;
        private System.Windows.Forms.Button pwbtn_recStart;
        private System.Windows.Forms.Button pwbtn_recStop;
        private System.Windows.Forms.Button pwbtn_recSelect;
        private System.Windows.Forms.Button pwbtn_clipStart;
        private System.Windows.Forms.Button pwbtn_clipStop;
        private System.Windows.Forms.Button pwbtn_clipSelect;
        private System.Windows.Forms.Button pwbtn_still;
        private System.Windows.Forms.Button pwbtn_stillSelect;
        private System.Windows.Forms.PictureBox pw_ptz;
        private System.Windows.Forms.PictureBox pb_status;
        private System.Windows.Forms.GroupBox gb_controls;
        private System.Windows.Forms.PictureBox p_logo;
        private System.Windows.Forms.ComboBox ddlb_mode;
        private System.Windows.Forms.Button cb_rec;
        private System.Windows.Forms.Button btn_recPauseResume;
        private System.Windows.Forms.Button cb_clip;
        private System.Windows.Forms.Button btn_clipPauseResume;
        private System.Windows.Forms.Button cb_stop;
        private System.Windows.Forms.Button cb_still;
        private System.Windows.Forms.GroupBox gb_inputSelect;
        private System.Windows.Forms.Button btn_inputSelect1;
        private System.Windows.Forms.Button btn_inputSelect2;
        private System.Windows.Forms.Button btn_inputSelect3;
        private System.Windows.Forms.Button btn_inputSelect4;
        private System.Windows.Forms.Button cb_setupSmall;
        private System.Windows.Forms.CheckBox cbx_bboxActiveSmall;
        private System.Windows.Forms.Button cb_setup;
        private System.Windows.Forms.CheckBox cbx_bboxActive;
        private System.Windows.Forms.CheckBox cbx_aspect;
        private System.Windows.Forms.Panel lampBox;
        private System.Windows.Forms.Button cb_lampControl;
        private System.Windows.Forms.TrackBar dvcLamp;
        private System.Windows.Forms.Button btn_toggleLamp;
        private System.Windows.Forms.CheckBox cbx_videoColour;
        private System.Windows.Forms.CheckBox cbx_cameraSelect;
        private System.Windows.Forms.GroupBox gb_overlay;
        private System.Windows.Forms.Button btn_typewriter2_open;
        private System.Windows.Forms.Button btn_typewriter3_open;
        private System.Windows.Forms.Button btn_typewriter4_open;
        private System.Windows.Forms.Button btn_typewriter_open;
        private System.Windows.Forms.Label st_ddlRemote;
        private System.Windows.Forms.Button btn_mst_ovl0;
        private System.Windows.Forms.Button btn_mst_ovl1;
        private System.Windows.Forms.Button btn_mst_ovl2;
        private System.Windows.Forms.Button btn_mst_ovl3;
        private System.Windows.Forms.Button btn_mst_ovl4;
        private System.Windows.Forms.Button btn_cfgApply;
        private System.Windows.Forms.Button btn_cfgCancel;
        private System.Windows.Forms.PictureBox p_spaz;
        private System.Windows.Forms.GroupBox gb_status;
        private System.Windows.Forms.Label st_timecode;
        private System.Windows.Forms.Label st_audioDefaultChanged;
        private System.Windows.Forms.Label st_filename;
        private System.Windows.Forms.Label st_info;
        private System.Windows.Forms.Label st_debug;
        private System.Windows.Forms.Label st_transcodeQ;
        private System.Windows.Forms.Button btn_videoMismatch;
        private System.Windows.Forms.Button btn_ipsrc_closed;
        private System.Windows.Forms.ProgressBar vuMeter1;
        private System.Windows.Forms.ProgressBar st_store;
        private System.Windows.Forms.Label st_storeValue;
        private System.Windows.Forms.Button btn_noAudioInput;
        private System.Windows.Forms.PictureBox pb_rec_disabled;
        private System.Windows.Forms.PictureBox pb_recPause;
        private System.Windows.Forms.PictureBox pb_recPauseResume;
        private System.Windows.Forms.PictureBox pb_stop_disabled;
        private System.Windows.Forms.PictureBox pb_notConfigured;
        private System.Windows.Forms.PictureBox pb_wait;
        private System.Windows.Forms.PictureBox pb_error;
        private System.Windows.Forms.PictureBox p_spaz_record;
        private System.Windows.Forms.PictureBox p_spaz_stop;
        private System.Windows.Forms.PictureBox p_spaz_error;
        private System.Windows.Forms.PictureBox p_spaz_transWait;
        private System.Windows.Forms.PictureBox p_spaz_transWait2;
    }
}
