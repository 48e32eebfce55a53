using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
    public partial class setup : Form
    {
        /// <summary>
        /// Designer layout: layout suspended while controls are built, then resumed once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(setup));
            this.cb_apply = new System.Windows.Forms.Button();
            this.cb_reset = new System.Windows.Forms.Button();
            this.cb_close = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbx_mode_pip = new System.Windows.Forms.CheckBox();
            this.btn_multiSelect = new System.Windows.Forms.Button();
            this.btn_configSource = new System.Windows.Forms.Button();
            this.rb_mode_multi = new System.Windows.Forms.RadioButton();
            this.rb_mode_quad = new System.Windows.Forms.RadioButton();
            this.rb_mode_single = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbx_vuPeak = new System.Windows.Forms.CheckBox();
            this.cbx_showVU = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ddlb_sourceSingle = new System.Windows.Forms.ComboBox();
            this.cb_fadeSetup = new System.Windows.Forms.Button();
            this.cbx_fullscreen = new System.Windows.Forms.CheckBox();
            this.cbx_enableMinimiseOnRemote = new System.Windows.Forms.CheckBox();
            this.cbx_adhoc_enable = new System.Windows.Forms.CheckBox();
            this.gb_quality = new System.Windows.Forms.GroupBox();
            this.cms_quality = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_25fps = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_25fps_hd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_25fps_hdhr = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_25fps_uhd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_30fps = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_30fps_hd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_30fps_hdhr = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_30fps_uhd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_50fps = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_50fps_hd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_50fps_hdhr = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_60fps = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_60fps_hd = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_60fps_hdhr = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.rb_qualityLOW = new System.Windows.Forms.RadioButton();
            this.rb_qualitySTD = new System.Windows.Forms.RadioButton();
            this.rb_qualityHIGH = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cbx_allowResize = new System.Windows.Forms.CheckBox();
            this.cbx_isolatedRemote = new System.Windows.Forms.CheckBox();
            this.cbx_enableMute = new System.Windows.Forms.CheckBox();
            this.cbx_enablePreview = new System.Windows.Forms.CheckBox();
            this.cbx_alwaysOnTop = new System.Windows.Forms.CheckBox();
            this.gb_vcodec = new System.Windows.Forms.GroupBox();
            this.cbx_addAudio = new System.Windows.Forms.CheckBox();
            this.rb_formatH264 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rb_formatH264SD = new System.Windows.Forms.RadioButton();
            this.rb_formatMPEG2 = new System.Windows.Forms.RadioButton();
            this.gb_fileformat = new System.Windows.Forms.GroupBox();
            this.rb_storeMP4 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rb_storeMPG = new System.Windows.Forms.RadioButton();
            this.rb_storeWMV = new System.Windows.Forms.RadioButton();
            this.rb_storeMPEGTS = new System.Windows.Forms.RadioButton();
            this.gb_store = new System.Windows.Forms.GroupBox();
            this.cbx_pipelineMode = new System.Windows.Forms.CheckBox();
            this.cbx_bbda_enable = new System.Windows.Forms.CheckBox();
            this.rb_saveAsMP4 = new System.Windows.Forms.RadioButton();
            this.st_saveAs = new System.Windows.Forms.Label();
            this.rb_saveAsMPG = new System.Windows.Forms.RadioButton();
            this.cbx_recUnlimited = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbx_bbRecord_enable = new System.Windows.Forms.CheckBox();
            this.st_bbda_enable = new System.Windows.Forms.Label();
            this.sle_segSIZE = new System.Windows.Forms.TextBox();
            this.st_storePath = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbx_storeAddFileNo = new System.Windows.Forms.CheckBox();
            this.cbx_storeAddDate = new System.Windows.Forms.CheckBox();
            this.cbx_storeAddTime = new System.Windows.Forms.CheckBox();
            this.rb_stillBMP = new System.Windows.Forms.RadioButton();
            this.rb_stillJPG = new System.Windows.Forms.RadioButton();
            this.sle_storePath = new System.Windows.Forms.TextBox();
            this.gb_media = new System.Windows.Forms.GroupBox();
            this.st_recPauseEnable = new System.Windows.Forms.Label();
            this.cbx_recPauseEnable = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rb_numberFormat_notpadded = new System.Windows.Forms.RadioButton();
            this.rb_numberFormat_padded = new System.Windows.Forms.RadioButton();
            this.cbx_trackRecordFileno = new System.Windows.Forms.CheckBox();
            this.cbx_autoRecode = new System.Windows.Forms.CheckBox();
            this.cb_clipOpen = new System.Windows.Forms.Button();
            this.sle_clipTemplate = new System.Windows.Forms.TextBox();
            this.sle_clipPath = new System.Windows.Forms.TextBox();
            this.cbx_clipAddTime = new System.Windows.Forms.CheckBox();
            this.cb_resetClipFileNo = new System.Windows.Forms.Button();
            this.cbx_clipAddDate = new System.Windows.Forms.CheckBox();
            this.cbx_clipAddFileNo = new System.Windows.Forms.CheckBox();
            this.st_clipPrefix = new System.Windows.Forms.Label();
            this.st_clipPath = new System.Windows.Forms.Label();
            this.cb_stillOpen = new System.Windows.Forms.Button();
            this.cb_storeOpen = new System.Windows.Forms.Button();
            this.sle_stillTemplate = new System.Windows.Forms.TextBox();
            this.sle_storeTemplate = new System.Windows.Forms.TextBox();
            this.sle_stillPath = new System.Windows.Forms.TextBox();
            this.cbx_stillAddTime = new System.Windows.Forms.CheckBox();
            this.cb_resetStillFileNo = new System.Windows.Forms.Button();
            this.cbx_stillAddDate = new System.Windows.Forms.CheckBox();
            this.cb_resetStoreFileNo = new System.Windows.Forms.Button();
            this.cbx_stillAddFileNo = new System.Windows.Forms.CheckBox();
            this.st_stillTemplate = new System.Windows.Forms.Label();
            this.st_stillPath = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gb_overlay = new System.Windows.Forms.GroupBox();
            this.btn_advancedConfiguration = new System.Windows.Forms.Button();
            this.btn_overlay_typewriter = new System.Windows.Forms.Button();
            this.btn_overlay_setup = new System.Windows.Forms.Button();
            this.cbx_extOverlay = new System.Windows.Forms.CheckBox();
            this.cb_clearDynamic = new System.Windows.Forms.Button();
            this.cbx_overlayAddText = new System.Windows.Forms.CheckBox();
            this.cb_overlayOpen = new System.Windows.Forms.Button();
            this.cbx_overlayAddLogo = new System.Windows.Forms.CheckBox();
            this.cbx_overlayAddTime = new System.Windows.Forms.CheckBox();
            this.sle_overlayTimeFormat = new System.Windows.Forms.TextBox();
            this.sle_overlayLogoTrans = new System.Windows.Forms.TextBox();
            this.sle_overlayLogoY = new System.Windows.Forms.TextBox();
            this.sle_overlayLogoX = new System.Windows.Forms.TextBox();
            this.sle_overlayLogo = new System.Windows.Forms.TextBox();
            this.sle_overlayText = new System.Windows.Forms.TextBox();
            this.cbx_syncTime = new System.Windows.Forms.CheckBox();
            this.cbx_overlayEnable = new System.Windows.Forms.CheckBox();
            this.rb_overlayBottom = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.rb_overlayTop = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gb_gpio = new System.Windows.Forms.GroupBox();
            this.cbx_gpio_7 = new System.Windows.Forms.CheckBox();
            this.cbx_gpio_3 = new System.Windows.Forms.CheckBox();
            this.cbx_gpio_5 = new System.Windows.Forms.CheckBox();
            this.cbx_gpio_4 = new System.Windows.Forms.CheckBox();
            this.cbx_gpio_1 = new System.Windows.Forms.CheckBox();
            this.cbx_gpio_2 = new System.Windows.Forms.CheckBox();
            this.timerGPIO = new System.Windows.Forms.Timer(this.components);
            this.cb_licensing = new System.Windows.Forms.Button();
            this.gb_blackbox = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.sle_BBOXsegSIZE = new System.Windows.Forms.TextBox();
            this.gb_audio = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rb_audio_defaultVolume = new System.Windows.Forms.RadioButton();
            this.btn_audio_setDefault = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.sle_audio_currentDevice = new System.Windows.Forms.TextBox();
            this.tb_audio_masterVolume = new System.Windows.Forms.TrackBar();
            this.btn_httpSetup = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gb_quality.SuspendLayout();
            this.cms_quality.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gb_vcodec.SuspendLayout();
            this.gb_fileformat.SuspendLayout();
            this.gb_store.SuspendLayout();
            this.gb_media.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gb_overlay.SuspendLayout();
            this.gb_gpio.SuspendLayout();
            this.gb_blackbox.SuspendLayout();
            this.gb_audio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_audio_masterVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_apply
            // 
            this.cb_apply.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_apply.Location = new System.Drawing.Point(169, 689);
            this.cb_apply.Name = "cb_apply";
            this.cb_apply.Size = new System.Drawing.Size(75, 23);
            this.cb_apply.TabIndex = 50;
            this.cb_apply.Text = "APPLY";
            this.cb_apply.UseVisualStyleBackColor = false;
            this.cb_apply.Click += new System.EventHandler(this.cb_apply_Click);
            // 
            // cb_reset
            // 
            this.cb_reset.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_reset.Location = new System.Drawing.Point(287, 689);
            this.cb_reset.Name = "cb_reset";
            this.cb_reset.Size = new System.Drawing.Size(75, 23);
            this.cb_reset.TabIndex = 60;
            this.cb_reset.Text = "RESET";
            this.cb_reset.UseVisualStyleBackColor = false;
            this.cb_reset.Click += new System.EventHandler(this.cb_reset_Click);
            // 
            // cb_close
            // 
            this.cb_close.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_close.Location = new System.Drawing.Point(403, 689);
            this.cb_close.Name = "cb_close";
            this.cb_close.Size = new System.Drawing.Size(75, 23);
            this.cb_close.TabIndex = 55;
            this.cb_close.Text = "CLOSE";
            this.cb_close.UseVisualStyleBackColor = false;
            this.cb_close.Click += new System.EventHandler(this.cb_close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbx_mode_pip);
            this.groupBox1.Controls.Add(this.btn_multiSelect);
            this.groupBox1.Controls.Add(this.btn_configSource);
            this.groupBox1.Controls.Add(this.rb_mode_multi);
            this.groupBox1.Controls.Add(this.rb_mode_quad);
            this.groupBox1.Controls.Add(this.rb_mode_single);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbx_vuPeak);
            this.groupBox1.Controls.Add(this.cbx_showVU);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.ddlb_sourceSingle);
            this.groupBox1.Controls.Add(this.cb_fadeSetup);
            this.groupBox1.Controls.Add(this.cbx_fullscreen);
            this.groupBox1.Controls.Add(this.cbx_enableMinimiseOnRemote);
            this.groupBox1.Controls.Add(this.cbx_adhoc_enable);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(262, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(379, 121);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // cbx_mode_pip
            // 
            this.cbx_mode_pip.AutoSize = true;
            this.cbx_mode_pip.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_mode_pip.ForeColor = System.Drawing.Color.Black;
            this.cbx_mode_pip.Location = new System.Drawing.Point(293, 76);
            this.cbx_mode_pip.MinimumSize = new System.Drawing.Size(72, 17);
            this.cbx_mode_pip.Name = "cbx_mode_pip";
            this.cbx_mode_pip.Size = new System.Drawing.Size(72, 17);
            this.cbx_mode_pip.TabIndex = 46;
            this.cbx_mode_pip.Text = "USE PIP";
            this.cbx_mode_pip.UseVisualStyleBackColor = true;
            this.cbx_mode_pip.Visible = false;
            // 
            // btn_multiSelect
            // 
            this.btn_multiSelect.ForeColor = System.Drawing.Color.Black;
            this.btn_multiSelect.Location = new System.Drawing.Point(132, 94);
            this.btn_multiSelect.Name = "btn_multiSelect";
            this.btn_multiSelect.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btn_multiSelect.Size = new System.Drawing.Size(233, 21);
            this.btn_multiSelect.TabIndex = 49;
            this.btn_multiSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_multiSelect.UseVisualStyleBackColor = true;
            this.btn_multiSelect.Click += new System.EventHandler(this.btn_multiSelect_Click);
            // 
            // btn_configSource
            // 
            this.btn_configSource.Image = global::PelnoVo.DVCiHD.Properties.Resources.settings16;
            this.btn_configSource.Location = new System.Drawing.Point(108, 93);
            this.btn_configSource.Name = "btn_configSource";
            this.btn_configSource.Size = new System.Drawing.Size(23, 23);
            this.btn_configSource.TabIndex = 48;
            this.btn_configSource.UseVisualStyleBackColor = true;
            this.btn_configSource.Visible = false;
            this.btn_configSource.Click += new System.EventHandler(this.btn_configSource_Click);
            // 
            // rb_mode_multi
            // 
            this.rb_mode_multi.AutoSize = true;
            this.rb_mode_multi.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_mode_multi.ForeColor = System.Drawing.Color.Black;
            this.rb_mode_multi.Location = new System.Drawing.Point(288, 75);
            this.rb_mode_multi.MinimumSize = new System.Drawing.Size(76, 17);
            this.rb_mode_multi.Name = "rb_mode_multi";
            this.rb_mode_multi.Size = new System.Drawing.Size(76, 17);
            this.rb_mode_multi.TabIndex = 47;
            this.rb_mode_multi.Text = "Quad(ALL)";
            this.rb_mode_multi.UseVisualStyleBackColor = true;
            this.rb_mode_multi.Visible = false;
            this.rb_mode_multi.CheckedChanged += new System.EventHandler(this.rb_mode_multi_CheckedChanged);
            // 
            // rb_mode_quad
            // 
            this.rb_mode_quad.AutoSize = true;
            this.rb_mode_quad.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_mode_quad.ForeColor = System.Drawing.Color.Black;
            this.rb_mode_quad.Location = new System.Drawing.Point(231, 75);
            this.rb_mode_quad.Name = "rb_mode_quad";
            this.rb_mode_quad.Size = new System.Drawing.Size(51, 17);
            this.rb_mode_quad.TabIndex = 46;
            this.rb_mode_quad.Text = "Quad";
            this.rb_mode_quad.UseVisualStyleBackColor = true;
            this.rb_mode_quad.CheckedChanged += new System.EventHandler(this.rb_mode_quad_CheckedChanged);
            // 
            // rb_mode_single
            // 
            this.rb_mode_single.AutoSize = true;
            this.rb_mode_single.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_mode_single.ForeColor = System.Drawing.Color.Black;
            this.rb_mode_single.Location = new System.Drawing.Point(171, 75);
            this.rb_mode_single.Name = "rb_mode_single";
            this.rb_mode_single.Size = new System.Drawing.Size(54, 17);
            this.rb_mode_single.TabIndex = 45;
            this.rb_mode_single.Text = "Single";
            this.rb_mode_single.UseVisualStyleBackColor = true;
            this.rb_mode_single.CheckedChanged += new System.EventHandler(this.rb_mode_single_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(16, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(136, 13);
            this.label7.TabIndex = 44;
            this.label7.Text = "Operating Mode (Channels)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(310, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 13);
            this.label6.TabIndex = 43;
            this.label6.Text = "]";
            this.label6.Visible = false;
            // 
            // cbx_vuPeak
            // 
            this.cbx_vuPeak.AutoSize = true;
            this.cbx_vuPeak.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_vuPeak.Checked = true;
            this.cbx_vuPeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_vuPeak.ForeColor = System.Drawing.Color.Black;
            this.cbx_vuPeak.Location = new System.Drawing.Point(174, 56);
            this.cbx_vuPeak.Name = "cbx_vuPeak";
            this.cbx_vuPeak.Size = new System.Drawing.Size(136, 17);
            this.cbx_vuPeak.TabIndex = 8;
            this.cbx_vuPeak.Text = "[  PPM Mode VU Meter";
            this.cbx_vuPeak.UseVisualStyleBackColor = true;
            this.cbx_vuPeak.Visible = false;
            this.cbx_vuPeak.CheckedChanged += new System.EventHandler(this.cbx_vuPeak_CheckedChanged);
            // 
            // cbx_showVU
            // 
            this.cbx_showVU.AutoSize = true;
            this.cbx_showVU.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_showVU.Checked = true;
            this.cbx_showVU.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_showVU.ForeColor = System.Drawing.Color.Black;
            this.cbx_showVU.Location = new System.Drawing.Point(15, 56);
            this.cbx_showVU.MinimumSize = new System.Drawing.Size(350, 17);
            this.cbx_showVU.Name = "cbx_showVU";
            this.cbx_showVU.Size = new System.Drawing.Size(350, 17);
            this.cbx_showVU.TabIndex = 9;
            this.cbx_showVU.Text = "Show VU/PPM Meters";
            this.cbx_showVU.UseVisualStyleBackColor = true;
            this.cbx_showVU.Visible = false;
            this.cbx_showVU.CheckedChanged += new System.EventHandler(this.cbx_showVU_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(16, 97);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(86, 13);
            this.label14.TabIndex = 42;
            this.label14.Text = "Selected Source";
            // 
            // ddlb_sourceSingle
            // 
            this.ddlb_sourceSingle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlb_sourceSingle.FormattingEnabled = true;
            this.ddlb_sourceSingle.Location = new System.Drawing.Point(132, 94);
            this.ddlb_sourceSingle.Name = "ddlb_sourceSingle";
            this.ddlb_sourceSingle.Size = new System.Drawing.Size(233, 21);
            this.ddlb_sourceSingle.TabIndex = 10;
            this.ddlb_sourceSingle.SelectedIndexChanged += new System.EventHandler(this.ddlb_sourceSingle_SelectedIndexChanged);
            // 
            // cb_fadeSetup
            // 
            this.cb_fadeSetup.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_fadeSetup.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cb_fadeSetup.Location = new System.Drawing.Point(221, 12);
            this.cb_fadeSetup.Name = "cb_fadeSetup";
            this.cb_fadeSetup.Size = new System.Drawing.Size(122, 23);
            this.cb_fadeSetup.TabIndex = 7;
            this.cb_fadeSetup.Text = "SETUP FADEIN/OUT";
            this.cb_fadeSetup.UseVisualStyleBackColor = false;
            this.cb_fadeSetup.Visible = false;
            this.cb_fadeSetup.Click += new System.EventHandler(this.cb_fadeSetup_Click);
            // 
            // cbx_fullscreen
            // 
            this.cbx_fullscreen.AutoSize = true;
            this.cbx_fullscreen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_fullscreen.Checked = true;
            this.cbx_fullscreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_fullscreen.ForeColor = System.Drawing.Color.Black;
            this.cbx_fullscreen.Location = new System.Drawing.Point(15, 16);
            this.cbx_fullscreen.MinimumSize = new System.Drawing.Size(350, 17);
            this.cbx_fullscreen.Name = "cbx_fullscreen";
            this.cbx_fullscreen.Size = new System.Drawing.Size(350, 17);
            this.cbx_fullscreen.TabIndex = 6;
            this.cbx_fullscreen.Text = "FULL-SCREEN MODE";
            this.cbx_fullscreen.UseVisualStyleBackColor = true;
            this.cbx_fullscreen.CheckedChanged += new System.EventHandler(this.cbx_fullscreen_CheckedChanged);
            // 
            // cbx_enableMinimiseOnRemote
            // 
            this.cbx_enableMinimiseOnRemote.AutoSize = true;
            this.cbx_enableMinimiseOnRemote.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_enableMinimiseOnRemote.Checked = true;
            this.cbx_enableMinimiseOnRemote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_enableMinimiseOnRemote.ForeColor = System.Drawing.Color.Black;
            this.cbx_enableMinimiseOnRemote.Location = new System.Drawing.Point(15, 36);
            this.cbx_enableMinimiseOnRemote.MinimumSize = new System.Drawing.Size(350, 16);
            this.cbx_enableMinimiseOnRemote.Name = "cbx_enableMinimiseOnRemote";
            this.cbx_enableMinimiseOnRemote.Size = new System.Drawing.Size(350, 17);
            this.cbx_enableMinimiseOnRemote.TabIndex = 0;
            this.cbx_enableMinimiseOnRemote.Text = "MINIMISE WHEN UNDER REMOTE CONTROL";
            this.cbx_enableMinimiseOnRemote.UseVisualStyleBackColor = true;
            this.cbx_enableMinimiseOnRemote.CheckedChanged += new System.EventHandler(this.cbx_enableUDP_CheckedChanged);
            // 
            // cbx_adhoc_enable
            // 
            this.cbx_adhoc_enable.AutoSize = true;
            this.cbx_adhoc_enable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_adhoc_enable.Checked = true;
            this.cbx_adhoc_enable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_adhoc_enable.ForeColor = System.Drawing.Color.Black;
            this.cbx_adhoc_enable.Location = new System.Drawing.Point(15, 56);
            this.cbx_adhoc_enable.MinimumSize = new System.Drawing.Size(350, 17);
            this.cbx_adhoc_enable.Name = "cbx_adhoc_enable";
            this.cbx_adhoc_enable.Size = new System.Drawing.Size(350, 17);
            this.cbx_adhoc_enable.TabIndex = 50;
            this.cbx_adhoc_enable.Text = "Enable ADHOC Recordings In ThumbView";
            this.cbx_adhoc_enable.UseVisualStyleBackColor = true;
            this.cbx_adhoc_enable.Visible = false;
            this.cbx_adhoc_enable.CheckedChanged += new System.EventHandler(this.cbx_adhoc_enable_CheckedChanged);
            // 
            // gb_quality
            // 
            this.gb_quality.ContextMenuStrip = this.cms_quality;
            this.gb_quality.Controls.Add(this.label2);
            this.gb_quality.Controls.Add(this.rb_qualityLOW);
            this.gb_quality.Controls.Add(this.rb_qualitySTD);
            this.gb_quality.Controls.Add(this.rb_qualityHIGH);
            this.gb_quality.ForeColor = System.Drawing.Color.White;
            this.gb_quality.Location = new System.Drawing.Point(237, 127);
            this.gb_quality.Name = "gb_quality";
            this.gb_quality.Size = new System.Drawing.Size(102, 115);
            this.gb_quality.TabIndex = 1;
            this.gb_quality.TabStop = false;
            this.gb_quality.Text = "QUALITY";
            // 
            // cms_quality
            // 
            this.cms_quality.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_25fps,
            this.cms_30fps,
            this.cms_50fps,
            this.cms_60fps});
            this.cms_quality.Name = "cms_quality";
            this.cms_quality.Size = new System.Drawing.Size(171, 92);
            this.cms_quality.Opening += new System.ComponentModel.CancelEventHandler(this.cms_quality_Opening);
            // 
            // cms_25fps
            // 
            this.cms_25fps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_25fps_hd,
            this.cms_25fps_hdhr,
            this.cms_25fps_uhd});
            this.cms_25fps.Name = "cms_25fps";
            this.cms_25fps.Size = new System.Drawing.Size(170, 22);
            this.cms_25fps.Text = "25FPS";
            // 
            // cms_25fps_hd
            // 
            this.cms_25fps_hd.Name = "cms_25fps_hd";
            this.cms_25fps_hd.Size = new System.Drawing.Size(126, 22);
            this.cms_25fps_hd.Text = "HD";
            this.cms_25fps_hd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_25fps_hdhr
            // 
            this.cms_25fps_hdhr.Name = "cms_25fps_hdhr";
            this.cms_25fps_hdhr.Size = new System.Drawing.Size(126, 22);
            this.cms_25fps_hdhr.Text = "HD-HiRes";
            this.cms_25fps_hdhr.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_25fps_uhd
            // 
            this.cms_25fps_uhd.Name = "cms_25fps_uhd";
            this.cms_25fps_uhd.Size = new System.Drawing.Size(126, 22);
            this.cms_25fps_uhd.Text = "UHD";
            this.cms_25fps_uhd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_30fps
            // 
            this.cms_30fps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_30fps_hd,
            this.cms_30fps_hdhr,
            this.cms_30fps_uhd});
            this.cms_30fps.Name = "cms_30fps";
            this.cms_30fps.Size = new System.Drawing.Size(170, 22);
            this.cms_30fps.Text = "30FPS";
            // 
            // cms_30fps_hd
            // 
            this.cms_30fps_hd.Name = "cms_30fps_hd";
            this.cms_30fps_hd.Size = new System.Drawing.Size(126, 22);
            this.cms_30fps_hd.Text = "HD";
            this.cms_30fps_hd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_30fps_hdhr
            // 
            this.cms_30fps_hdhr.Name = "cms_30fps_hdhr";
            this.cms_30fps_hdhr.Size = new System.Drawing.Size(126, 22);
            this.cms_30fps_hdhr.Text = "HD-HiRes";
            this.cms_30fps_hdhr.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_30fps_uhd
            // 
            this.cms_30fps_uhd.Name = "cms_30fps_uhd";
            this.cms_30fps_uhd.Size = new System.Drawing.Size(126, 22);
            this.cms_30fps_uhd.Text = "UHD";
            this.cms_30fps_uhd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_50fps
            // 
            this.cms_50fps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_50fps_hd,
            this.cms_50fps_hdhr});
            this.cms_50fps.Name = "cms_50fps";
            this.cms_50fps.Size = new System.Drawing.Size(170, 22);
            this.cms_50fps.Text = "50FPS *CAUTION*";
            // 
            // cms_50fps_hd
            // 
            this.cms_50fps_hd.Name = "cms_50fps_hd";
            this.cms_50fps_hd.Size = new System.Drawing.Size(126, 22);
            this.cms_50fps_hd.Text = "HD";
            this.cms_50fps_hd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_50fps_hdhr
            // 
            this.cms_50fps_hdhr.Name = "cms_50fps_hdhr";
            this.cms_50fps_hdhr.Size = new System.Drawing.Size(126, 22);
            this.cms_50fps_hdhr.Text = "HD-HiRes";
            this.cms_50fps_hdhr.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_60fps
            // 
            this.cms_60fps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_60fps_hd,
            this.cms_60fps_hdhr});
            this.cms_60fps.Name = "cms_60fps";
            this.cms_60fps.Size = new System.Drawing.Size(170, 22);
            this.cms_60fps.Text = "60FPS *CAUTION*";
            // 
            // cms_60fps_hd
            // 
            this.cms_60fps_hd.Name = "cms_60fps_hd";
            this.cms_60fps_hd.Size = new System.Drawing.Size(126, 22);
            this.cms_60fps_hd.Text = "HD";
            this.cms_60fps_hd.Click += new System.EventHandler(this.cms_Click);
            // 
            // cms_60fps_hdhr
            // 
            this.cms_60fps_hdhr.Name = "cms_60fps_hdhr";
            this.cms_60fps_hdhr.Size = new System.Drawing.Size(126, 22);
            this.cms_60fps_hdhr.Text = "HD-HiRes";
            this.cms_60fps_hdhr.Click += new System.EventHandler(this.cms_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(82, 52);
            this.label2.MaximumSize = new System.Drawing.Size(14, 16);
            this.label2.MinimumSize = new System.Drawing.Size(14, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "*";
            // 
            // rb_qualityLOW
            // 
            this.rb_qualityLOW.AutoSize = true;
            this.rb_qualityLOW.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_qualityLOW.ForeColor = System.Drawing.Color.Black;
            this.rb_qualityLOW.Location = new System.Drawing.Point(18, 78);
            this.rb_qualityLOW.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_qualityLOW.Name = "rb_qualityLOW";
            this.rb_qualityLOW.Size = new System.Drawing.Size(60, 17);
            this.rb_qualityLOW.TabIndex = 8;
            this.rb_qualityLOW.Text = "LOW";
            this.rb_qualityLOW.UseVisualStyleBackColor = true;
            this.rb_qualityLOW.CheckedChanged += new System.EventHandler(this.rb_qualityLOW_CheckedChanged);
            // 
            // rb_qualitySTD
            // 
            this.rb_qualitySTD.AutoSize = true;
            this.rb_qualitySTD.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_qualitySTD.Checked = true;
            this.rb_qualitySTD.ForeColor = System.Drawing.Color.Black;
            this.rb_qualitySTD.Location = new System.Drawing.Point(18, 52);
            this.rb_qualitySTD.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_qualitySTD.Name = "rb_qualitySTD";
            this.rb_qualitySTD.Size = new System.Drawing.Size(60, 17);
            this.rb_qualitySTD.TabIndex = 7;
            this.rb_qualitySTD.TabStop = true;
            this.rb_qualitySTD.Text = "STD";
            this.rb_qualitySTD.UseVisualStyleBackColor = true;
            this.rb_qualitySTD.CheckedChanged += new System.EventHandler(this.rb_qualitySTD_CheckedChanged);
            // 
            // rb_qualityHIGH
            // 
            this.rb_qualityHIGH.AutoSize = true;
            this.rb_qualityHIGH.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_qualityHIGH.ForeColor = System.Drawing.Color.Black;
            this.rb_qualityHIGH.Location = new System.Drawing.Point(18, 27);
            this.rb_qualityHIGH.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_qualityHIGH.Name = "rb_qualityHIGH";
            this.rb_qualityHIGH.Size = new System.Drawing.Size(60, 17);
            this.rb_qualityHIGH.TabIndex = 6;
            this.rb_qualityHIGH.Text = "HIGH";
            this.rb_qualityHIGH.UseVisualStyleBackColor = true;
            this.rb_qualityHIGH.CheckedChanged += new System.EventHandler(this.rb_qualityHIGH_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.cbx_allowResize);
            this.groupBox3.Controls.Add(this.cbx_isolatedRemote);
            this.groupBox3.Controls.Add(this.cbx_enableMute);
            this.groupBox3.Controls.Add(this.cbx_enablePreview);
            this.groupBox3.Controls.Add(this.cbx_alwaysOnTop);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(12, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(244, 121);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // button1
            // 
            this.button1.Image = global::PelnoVo.DVCiHD.Properties.Resources.settings16;
            this.button1.Location = new System.Drawing.Point(164, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(23, 23);
            this.button1.TabIndex = 49;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // cbx_allowResize
            // 
            this.cbx_allowResize.AutoSize = true;
            this.cbx_allowResize.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_allowResize.ForeColor = System.Drawing.Color.Black;
            this.cbx_allowResize.Location = new System.Drawing.Point(11, 37);
            this.cbx_allowResize.MinimumSize = new System.Drawing.Size(220, 17);
            this.cbx_allowResize.Name = "cbx_allowResize";
            this.cbx_allowResize.Size = new System.Drawing.Size(220, 17);
            this.cbx_allowResize.TabIndex = 1;
            this.cbx_allowResize.Text = "ALLOW RESIZE";
            this.cbx_allowResize.UseVisualStyleBackColor = true;
            this.cbx_allowResize.CheckedChanged += new System.EventHandler(this.cbx_allowResize_CheckedChanged);
            // 
            // cbx_isolatedRemote
            // 
            this.cbx_isolatedRemote.AutoSize = true;
            this.cbx_isolatedRemote.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_isolatedRemote.ForeColor = System.Drawing.Color.Black;
            this.cbx_isolatedRemote.Location = new System.Drawing.Point(11, 98);
            this.cbx_isolatedRemote.MinimumSize = new System.Drawing.Size(220, 17);
            this.cbx_isolatedRemote.Name = "cbx_isolatedRemote";
            this.cbx_isolatedRemote.Size = new System.Drawing.Size(220, 17);
            this.cbx_isolatedRemote.TabIndex = 3;
            this.cbx_isolatedRemote.Text = "ISOLATE USR&&REMOTE SETTINGS";
            this.cbx_isolatedRemote.UseVisualStyleBackColor = true;
            this.cbx_isolatedRemote.CheckedChanged += new System.EventHandler(this.cbx_isolatedRemote_CheckedChanged);
            // 
            // cbx_enableMute
            // 
            this.cbx_enableMute.AutoSize = true;
            this.cbx_enableMute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_enableMute.ForeColor = System.Drawing.Color.Black;
            this.cbx_enableMute.Location = new System.Drawing.Point(11, 77);
            this.cbx_enableMute.MinimumSize = new System.Drawing.Size(220, 17);
            this.cbx_enableMute.Name = "cbx_enableMute";
            this.cbx_enableMute.Size = new System.Drawing.Size(220, 17);
            this.cbx_enableMute.TabIndex = 2;
            this.cbx_enableMute.Text = "ENABLE MUTE";
            this.cbx_enableMute.UseVisualStyleBackColor = true;
            this.cbx_enableMute.Visible = false;
            this.cbx_enableMute.CheckedChanged += new System.EventHandler(this.cbx_enableMute_CheckedChanged);
            // 
            // cbx_enablePreview
            // 
            this.cbx_enablePreview.AutoSize = true;
            this.cbx_enablePreview.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_enablePreview.Checked = true;
            this.cbx_enablePreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_enablePreview.ForeColor = System.Drawing.Color.Black;
            this.cbx_enablePreview.Location = new System.Drawing.Point(11, 57);
            this.cbx_enablePreview.MinimumSize = new System.Drawing.Size(220, 17);
            this.cbx_enablePreview.Name = "cbx_enablePreview";
            this.cbx_enablePreview.Size = new System.Drawing.Size(220, 17);
            this.cbx_enablePreview.TabIndex = 0;
            this.cbx_enablePreview.Text = "ENABLE PREVIEW";
            this.cbx_enablePreview.UseVisualStyleBackColor = true;
            this.cbx_enablePreview.Visible = false;
            this.cbx_enablePreview.CheckedChanged += new System.EventHandler(this.cbx_enablePreview_CheckedChanged);
            // 
            // cbx_alwaysOnTop
            // 
            this.cbx_alwaysOnTop.AutoSize = true;
            this.cbx_alwaysOnTop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_alwaysOnTop.Checked = true;
            this.cbx_alwaysOnTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_alwaysOnTop.ForeColor = System.Drawing.Color.Black;
            this.cbx_alwaysOnTop.Location = new System.Drawing.Point(11, 17);
            this.cbx_alwaysOnTop.MinimumSize = new System.Drawing.Size(220, 17);
            this.cbx_alwaysOnTop.Name = "cbx_alwaysOnTop";
            this.cbx_alwaysOnTop.Size = new System.Drawing.Size(220, 17);
            this.cbx_alwaysOnTop.TabIndex = 0;
            this.cbx_alwaysOnTop.Text = "ALWAYS ON TOP";
            this.cbx_alwaysOnTop.UseVisualStyleBackColor = true;
            this.cbx_alwaysOnTop.CheckedChanged += new System.EventHandler(this.cbx_alwaysOnTop_CheckedChanged);
            // 
            // gb_vcodec
            // 
            this.gb_vcodec.Controls.Add(this.cbx_addAudio);
            this.gb_vcodec.Controls.Add(this.rb_formatH264);
            this.gb_vcodec.Controls.Add(this.label1);
            this.gb_vcodec.Controls.Add(this.rb_formatH264SD);
            this.gb_vcodec.Controls.Add(this.rb_formatMPEG2);
            this.gb_vcodec.ForeColor = System.Drawing.Color.White;
            this.gb_vcodec.Location = new System.Drawing.Point(12, 126);
            this.gb_vcodec.Name = "gb_vcodec";
            this.gb_vcodec.Size = new System.Drawing.Size(107, 115);
            this.gb_vcodec.TabIndex = 1;
            this.gb_vcodec.TabStop = false;
            this.gb_vcodec.Text = "VIDEO FORMAT";
            // 
            // cbx_addAudio
            // 
            this.cbx_addAudio.AutoSize = true;
            this.cbx_addAudio.Checked = true;
            this.cbx_addAudio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_addAudio.Location = new System.Drawing.Point(7, 88);
            this.cbx_addAudio.Margin = new System.Windows.Forms.Padding(0);
            this.cbx_addAudio.MinimumSize = new System.Drawing.Size(80, 0);
            this.cbx_addAudio.Name = "cbx_addAudio";
            this.cbx_addAudio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_addAudio.Size = new System.Drawing.Size(80, 17);
            this.cbx_addAudio.TabIndex = 3;
            this.cbx_addAudio.Text = "ADD Audio";
            this.cbx_addAudio.UseVisualStyleBackColor = true;
            this.cbx_addAudio.CheckedChanged += new System.EventHandler(this.cbx_addAudio_CheckedChanged);
            // 
            // rb_formatH264
            // 
            this.rb_formatH264.AutoSize = true;
            this.rb_formatH264.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_formatH264.Checked = true;
            this.rb_formatH264.ForeColor = System.Drawing.Color.Black;
            this.rb_formatH264.Location = new System.Drawing.Point(6, 23);
            this.rb_formatH264.MinimumSize = new System.Drawing.Size(80, 17);
            this.rb_formatH264.Name = "rb_formatH264";
            this.rb_formatH264.Size = new System.Drawing.Size(80, 17);
            this.rb_formatH264.TabIndex = 2;
            this.rb_formatH264.TabStop = true;
            this.rb_formatH264.Text = "H264 (HD)";
            this.rb_formatH264.UseVisualStyleBackColor = true;
            this.rb_formatH264.CheckedChanged += new System.EventHandler(this.rb_formatH264_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(84, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.MinimumSize = new System.Drawing.Size(16, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "*";
            // 
            // rb_formatH264SD
            // 
            this.rb_formatH264SD.AutoSize = true;
            this.rb_formatH264SD.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_formatH264SD.ForeColor = System.Drawing.Color.Black;
            this.rb_formatH264SD.Location = new System.Drawing.Point(6, 44);
            this.rb_formatH264SD.MinimumSize = new System.Drawing.Size(80, 17);
            this.rb_formatH264SD.Name = "rb_formatH264SD";
            this.rb_formatH264SD.Size = new System.Drawing.Size(80, 17);
            this.rb_formatH264SD.TabIndex = 2;
            this.rb_formatH264SD.Text = "H264 (SD)";
            this.rb_formatH264SD.UseVisualStyleBackColor = true;
            this.rb_formatH264SD.CheckedChanged += new System.EventHandler(this.rb_formatH264SD_CheckedChanged);
            // 
            // rb_formatMPEG2
            // 
            this.rb_formatMPEG2.AutoSize = true;
            this.rb_formatMPEG2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_formatMPEG2.ForeColor = System.Drawing.Color.Black;
            this.rb_formatMPEG2.Location = new System.Drawing.Point(6, 65);
            this.rb_formatMPEG2.MinimumSize = new System.Drawing.Size(80, 17);
            this.rb_formatMPEG2.Name = "rb_formatMPEG2";
            this.rb_formatMPEG2.Size = new System.Drawing.Size(80, 17);
            this.rb_formatMPEG2.TabIndex = 0;
            this.rb_formatMPEG2.Text = "MPG2 (SD)";
            this.rb_formatMPEG2.UseVisualStyleBackColor = true;
            this.rb_formatMPEG2.CheckedChanged += new System.EventHandler(this.rb_formatMPEG2_CheckedChanged);
            // 
            // gb_fileformat
            // 
            this.gb_fileformat.Controls.Add(this.rb_storeMP4);
            this.gb_fileformat.Controls.Add(this.label3);
            this.gb_fileformat.Controls.Add(this.rb_storeMPG);
            this.gb_fileformat.Controls.Add(this.rb_storeWMV);
            this.gb_fileformat.Controls.Add(this.rb_storeMPEGTS);
            this.gb_fileformat.ForeColor = System.Drawing.Color.White;
            this.gb_fileformat.Location = new System.Drawing.Point(126, 127);
            this.gb_fileformat.Name = "gb_fileformat";
            this.gb_fileformat.Size = new System.Drawing.Size(105, 115);
            this.gb_fileformat.TabIndex = 1;
            this.gb_fileformat.TabStop = false;
            this.gb_fileformat.Text = "REC FORMAT";
            // 
            // rb_storeMP4
            // 
            this.rb_storeMP4.AutoSize = true;
            this.rb_storeMP4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_storeMP4.Enabled = false;
            this.rb_storeMP4.ForeColor = System.Drawing.Color.Black;
            this.rb_storeMP4.Location = new System.Drawing.Point(13, 23);
            this.rb_storeMP4.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_storeMP4.Name = "rb_storeMP4";
            this.rb_storeMP4.Size = new System.Drawing.Size(60, 17);
            this.rb_storeMP4.TabIndex = 13;
            this.rb_storeMP4.Text = ".MP4";
            this.rb_storeMP4.UseVisualStyleBackColor = true;
            this.rb_storeMP4.CheckedChanged += new System.EventHandler(this.rb_storeMP4_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(79, 65);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.MaximumSize = new System.Drawing.Size(0, 16);
            this.label3.MinimumSize = new System.Drawing.Size(16, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "*";
            // 
            // rb_storeMPG
            // 
            this.rb_storeMPG.AutoSize = true;
            this.rb_storeMPG.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_storeMPG.Enabled = false;
            this.rb_storeMPG.ForeColor = System.Drawing.Color.Black;
            this.rb_storeMPG.Location = new System.Drawing.Point(13, 44);
            this.rb_storeMPG.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_storeMPG.Name = "rb_storeMPG";
            this.rb_storeMPG.Size = new System.Drawing.Size(60, 17);
            this.rb_storeMPG.TabIndex = 10;
            this.rb_storeMPG.Text = ".MPG";
            this.rb_storeMPG.UseVisualStyleBackColor = true;
            this.rb_storeMPG.CheckedChanged += new System.EventHandler(this.rb_storeMPG_CheckedChanged);
            // 
            // rb_storeWMV
            // 
            this.rb_storeWMV.AutoSize = true;
            this.rb_storeWMV.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_storeWMV.Enabled = false;
            this.rb_storeWMV.ForeColor = System.Drawing.Color.Black;
            this.rb_storeWMV.Location = new System.Drawing.Point(13, 86);
            this.rb_storeWMV.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_storeWMV.Name = "rb_storeWMV";
            this.rb_storeWMV.Size = new System.Drawing.Size(60, 17);
            this.rb_storeWMV.TabIndex = 11;
            this.rb_storeWMV.Text = ".ASF";
            this.rb_storeWMV.UseVisualStyleBackColor = true;
            this.rb_storeWMV.CheckedChanged += new System.EventHandler(this.rb_storeWMV_CheckedChanged);
            // 
            // rb_storeMPEGTS
            // 
            this.rb_storeMPEGTS.AutoSize = true;
            this.rb_storeMPEGTS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_storeMPEGTS.Checked = true;
            this.rb_storeMPEGTS.ForeColor = System.Drawing.Color.Black;
            this.rb_storeMPEGTS.Location = new System.Drawing.Point(13, 65);
            this.rb_storeMPEGTS.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_storeMPEGTS.Name = "rb_storeMPEGTS";
            this.rb_storeMPEGTS.Size = new System.Drawing.Size(60, 17);
            this.rb_storeMPEGTS.TabIndex = 12;
            this.rb_storeMPEGTS.TabStop = true;
            this.rb_storeMPEGTS.Text = ".TS";
            this.rb_storeMPEGTS.UseVisualStyleBackColor = true;
            this.rb_storeMPEGTS.CheckedChanged += new System.EventHandler(this.rb_storeMPEGTS_CheckedChanged);
            // 
            // gb_store
            // 
            this.gb_store.Controls.Add(this.cbx_pipelineMode);
            this.gb_store.Controls.Add(this.cbx_bbda_enable);
            this.gb_store.Controls.Add(this.rb_saveAsMP4);
            this.gb_store.Controls.Add(this.st_saveAs);
            this.gb_store.Controls.Add(this.rb_saveAsMPG);
            this.gb_store.Controls.Add(this.cbx_recUnlimited);
            this.gb_store.Controls.Add(this.label4);
            this.gb_store.Controls.Add(this.cbx_bbRecord_enable);
            this.gb_store.Controls.Add(this.st_bbda_enable);
            this.gb_store.Controls.Add(this.sle_segSIZE);
            this.gb_store.ForeColor = System.Drawing.Color.White;
            this.gb_store.Location = new System.Drawing.Point(345, 127);
            this.gb_store.Name = "gb_store";
            this.gb_store.Size = new System.Drawing.Size(296, 115);
            this.gb_store.TabIndex = 1;
            this.gb_store.TabStop = false;
            this.gb_store.Text = "OUTPUT FILE PROPERTIES";
            // 
            // cbx_pipelineMode
            // 
            this.cbx_pipelineMode.AutoSize = true;
            this.cbx_pipelineMode.ForeColor = System.Drawing.Color.Black;
            this.cbx_pipelineMode.Location = new System.Drawing.Point(259, 56);
            this.cbx_pipelineMode.MaximumSize = new System.Drawing.Size(160, 17);
            this.cbx_pipelineMode.Name = "cbx_pipelineMode";
            this.cbx_pipelineMode.Size = new System.Drawing.Size(155, 17);
            this.cbx_pipelineMode.TabIndex = 29;
            this.cbx_pipelineMode.Text = "PIPELINE NAMING MODE";
            this.cbx_pipelineMode.UseVisualStyleBackColor = true;
            this.cbx_pipelineMode.CheckedChanged += new System.EventHandler(this.cbx_pipelineMode_CheckedChanged);
            // 
            // cbx_bbda_enable
            // 
            this.cbx_bbda_enable.AutoSize = true;
            this.cbx_bbda_enable.ForeColor = System.Drawing.Color.Black;
            this.cbx_bbda_enable.Location = new System.Drawing.Point(14, 89);
            this.cbx_bbda_enable.MaximumSize = new System.Drawing.Size(141, 17);
            this.cbx_bbda_enable.MinimumSize = new System.Drawing.Size(141, 17);
            this.cbx_bbda_enable.Name = "cbx_bbda_enable";
            this.cbx_bbda_enable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_bbda_enable.Size = new System.Drawing.Size(141, 17);
            this.cbx_bbda_enable.TabIndex = 21;
            this.cbx_bbda_enable.Text = ":AUTO-DELETE MEDIA";
            this.cbx_bbda_enable.UseVisualStyleBackColor = true;
            this.cbx_bbda_enable.Visible = false;
            this.cbx_bbda_enable.CheckedChanged += new System.EventHandler(this.cbx_autodel_enable_CheckedChanged);
            // 
            // rb_saveAsMP4
            // 
            this.rb_saveAsMP4.AutoSize = true;
            this.rb_saveAsMP4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_saveAsMP4.ForeColor = System.Drawing.Color.Black;
            this.rb_saveAsMP4.Location = new System.Drawing.Point(198, 56);
            this.rb_saveAsMP4.MinimumSize = new System.Drawing.Size(50, 17);
            this.rb_saveAsMP4.Name = "rb_saveAsMP4";
            this.rb_saveAsMP4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rb_saveAsMP4.Size = new System.Drawing.Size(50, 17);
            this.rb_saveAsMP4.TabIndex = 28;
            this.rb_saveAsMP4.Text = "MP4";
            this.rb_saveAsMP4.UseVisualStyleBackColor = true;
            this.rb_saveAsMP4.Visible = false;
            this.rb_saveAsMP4.CheckedChanged += new System.EventHandler(this.rb_saveAsMP4_CheckedChanged);
            // 
            // st_saveAs
            // 
            this.st_saveAs.AutoSize = true;
            this.st_saveAs.ForeColor = System.Drawing.Color.Black;
            this.st_saveAs.Location = new System.Drawing.Point(11, 58);
            this.st_saveAs.MinimumSize = new System.Drawing.Size(125, 13);
            this.st_saveAs.Name = "st_saveAs";
            this.st_saveAs.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.st_saveAs.Size = new System.Drawing.Size(125, 13);
            this.st_saveAs.TabIndex = 27;
            this.st_saveAs.Text = ":FILE FORMAT";
            this.st_saveAs.Visible = false;
            // 
            // rb_saveAsMPG
            // 
            this.rb_saveAsMPG.AutoSize = true;
            this.rb_saveAsMPG.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_saveAsMPG.ForeColor = System.Drawing.Color.Black;
            this.rb_saveAsMPG.Location = new System.Drawing.Point(142, 56);
            this.rb_saveAsMPG.MinimumSize = new System.Drawing.Size(50, 17);
            this.rb_saveAsMPG.Name = "rb_saveAsMPG";
            this.rb_saveAsMPG.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rb_saveAsMPG.Size = new System.Drawing.Size(50, 17);
            this.rb_saveAsMPG.TabIndex = 26;
            this.rb_saveAsMPG.Text = "MPG";
            this.rb_saveAsMPG.UseVisualStyleBackColor = true;
            this.rb_saveAsMPG.Visible = false;
            this.rb_saveAsMPG.CheckedChanged += new System.EventHandler(this.rb_saveAsMPG_CheckedChanged);
            // 
            // cbx_recUnlimited
            // 
            this.cbx_recUnlimited.AutoSize = true;
            this.cbx_recUnlimited.ForeColor = System.Drawing.Color.Black;
            this.cbx_recUnlimited.Location = new System.Drawing.Point(230, 23);
            this.cbx_recUnlimited.MaximumSize = new System.Drawing.Size(160, 17);
            this.cbx_recUnlimited.Name = "cbx_recUnlimited";
            this.cbx_recUnlimited.Size = new System.Drawing.Size(85, 17);
            this.cbx_recUnlimited.TabIndex = 25;
            this.cbx_recUnlimited.Text = "UNLIMITED";
            this.cbx_recUnlimited.UseVisualStyleBackColor = true;
            this.cbx_recUnlimited.CheckedChanged += new System.EventHandler(this.cbx_recUnlimited_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(11, 23);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(125, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = ":REC DURATION( Secs)";
            // 
            // cbx_bbRecord_enable
            // 
            this.cbx_bbRecord_enable.AutoSize = true;
            this.cbx_bbRecord_enable.ForeColor = System.Drawing.Color.Black;
            this.cbx_bbRecord_enable.Location = new System.Drawing.Point(268, 89);
            this.cbx_bbRecord_enable.Name = "cbx_bbRecord_enable";
            this.cbx_bbRecord_enable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_bbRecord_enable.Size = new System.Drawing.Size(146, 17);
            this.cbx_bbRecord_enable.TabIndex = 23;
            this.cbx_bbRecord_enable.Text = "BLACKBOX RECORDER";
            this.cbx_bbRecord_enable.UseVisualStyleBackColor = true;
            this.cbx_bbRecord_enable.Visible = false;
            this.cbx_bbRecord_enable.CheckedChanged += new System.EventHandler(this.cbx_bbRecord_enable_CheckedChanged);
            // 
            // st_bbda_enable
            // 
            this.st_bbda_enable.AutoSize = true;
            this.st_bbda_enable.ForeColor = System.Drawing.Color.Black;
            this.st_bbda_enable.Location = new System.Drawing.Point(179, 90);
            this.st_bbda_enable.Name = "st_bbda_enable";
            this.st_bbda_enable.Size = new System.Drawing.Size(88, 13);
            this.st_bbda_enable.TabIndex = 22;
            this.st_bbda_enable.Text = "(BlackBox Mode)";
            this.st_bbda_enable.Visible = false;
            // 
            // sle_segSIZE
            // 
            this.sle_segSIZE.BackColor = System.Drawing.Color.Black;
            this.sle_segSIZE.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_segSIZE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_segSIZE.Location = new System.Drawing.Point(142, 19);
            this.sle_segSIZE.Margin = new System.Windows.Forms.Padding(3, 10, 10, 3);
            this.sle_segSIZE.MinimumSize = new System.Drawing.Size(80, 24);
            this.sle_segSIZE.Name = "sle_segSIZE";
            this.sle_segSIZE.Size = new System.Drawing.Size(80, 21);
            this.sle_segSIZE.TabIndex = 16;
            this.sle_segSIZE.Text = "300";
            this.sle_segSIZE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sle_segSIZE.TextChanged += new System.EventHandler(this.sle_segSIZE_TextChanged);
            // 
            // st_storePath
            // 
            this.st_storePath.AutoSize = true;
            this.st_storePath.ForeColor = System.Drawing.Color.Black;
            this.st_storePath.Location = new System.Drawing.Point(16, 65);
            this.st_storePath.Name = "st_storePath";
            this.st_storePath.Size = new System.Drawing.Size(88, 13);
            this.st_storePath.TabIndex = 0;
            this.st_storePath.Text = "RECORD PATH:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(16, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "RECFILE PREFIX:";
            // 
            // cbx_storeAddFileNo
            // 
            this.cbx_storeAddFileNo.AutoSize = true;
            this.cbx_storeAddFileNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_storeAddFileNo.Checked = true;
            this.cbx_storeAddFileNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_storeAddFileNo.ForeColor = System.Drawing.Color.Black;
            this.cbx_storeAddFileNo.Location = new System.Drawing.Point(317, 93);
            this.cbx_storeAddFileNo.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_storeAddFileNo.Name = "cbx_storeAddFileNo";
            this.cbx_storeAddFileNo.Size = new System.Drawing.Size(100, 17);
            this.cbx_storeAddFileNo.TabIndex = 21;
            this.cbx_storeAddFileNo.Text = "Add FILENO";
            this.cbx_storeAddFileNo.UseVisualStyleBackColor = true;
            this.cbx_storeAddFileNo.CheckedChanged += new System.EventHandler(this.cbx_storeAddFileNo_CheckedChanged);
            // 
            // cbx_storeAddDate
            // 
            this.cbx_storeAddDate.AutoSize = true;
            this.cbx_storeAddDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_storeAddDate.Checked = true;
            this.cbx_storeAddDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_storeAddDate.ForeColor = System.Drawing.Color.Black;
            this.cbx_storeAddDate.Location = new System.Drawing.Point(425, 94);
            this.cbx_storeAddDate.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_storeAddDate.Name = "cbx_storeAddDate";
            this.cbx_storeAddDate.Size = new System.Drawing.Size(60, 17);
            this.cbx_storeAddDate.TabIndex = 22;
            this.cbx_storeAddDate.Text = "DATE";
            this.cbx_storeAddDate.UseVisualStyleBackColor = true;
            this.cbx_storeAddDate.CheckedChanged += new System.EventHandler(this.cbx_storeAddDate_CheckedChanged);
            // 
            // cbx_storeAddTime
            // 
            this.cbx_storeAddTime.AutoSize = true;
            this.cbx_storeAddTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_storeAddTime.Checked = true;
            this.cbx_storeAddTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_storeAddTime.ForeColor = System.Drawing.Color.Black;
            this.cbx_storeAddTime.Location = new System.Drawing.Point(498, 94);
            this.cbx_storeAddTime.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_storeAddTime.Name = "cbx_storeAddTime";
            this.cbx_storeAddTime.Size = new System.Drawing.Size(60, 17);
            this.cbx_storeAddTime.TabIndex = 23;
            this.cbx_storeAddTime.Text = "TIME";
            this.cbx_storeAddTime.UseVisualStyleBackColor = true;
            this.cbx_storeAddTime.CheckedChanged += new System.EventHandler(this.cbx_storeAddTime_CheckedChanged);
            // 
            // rb_stillBMP
            // 
            this.rb_stillBMP.AutoSize = true;
            this.rb_stillBMP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_stillBMP.Checked = true;
            this.rb_stillBMP.ForeColor = System.Drawing.Color.Black;
            this.rb_stillBMP.Location = new System.Drawing.Point(320, 237);
            this.rb_stillBMP.MinimumSize = new System.Drawing.Size(80, 17);
            this.rb_stillBMP.Name = "rb_stillBMP";
            this.rb_stillBMP.Size = new System.Drawing.Size(96, 17);
            this.rb_stillBMP.TabIndex = 30;
            this.rb_stillBMP.TabStop = true;
            this.rb_stillBMP.Text = "SAVEAS: BMP";
            this.rb_stillBMP.UseVisualStyleBackColor = true;
            this.rb_stillBMP.CheckedChanged += new System.EventHandler(this.rb_stillBMP_CheckedChanged);
            // 
            // rb_stillJPG
            // 
            this.rb_stillJPG.AutoSize = true;
            this.rb_stillJPG.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_stillJPG.ForeColor = System.Drawing.Color.Black;
            this.rb_stillJPG.Location = new System.Drawing.Point(424, 238);
            this.rb_stillJPG.MinimumSize = new System.Drawing.Size(60, 17);
            this.rb_stillJPG.Name = "rb_stillJPG";
            this.rb_stillJPG.Size = new System.Drawing.Size(60, 17);
            this.rb_stillJPG.TabIndex = 31;
            this.rb_stillJPG.Text = "JPEG";
            this.rb_stillJPG.UseVisualStyleBackColor = true;
            this.rb_stillJPG.CheckedChanged += new System.EventHandler(this.rb_stillJPG_CheckedChanged);
            // 
            // sle_storePath
            // 
            this.sle_storePath.BackColor = System.Drawing.Color.Black;
            this.sle_storePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_storePath.Location = new System.Drawing.Point(124, 62);
            this.sle_storePath.Name = "sle_storePath";
            this.sle_storePath.Size = new System.Drawing.Size(185, 20);
            this.sle_storePath.TabIndex = 18;
            this.sle_storePath.Text = "C:\\VIDEO";
            this.sle_storePath.TextChanged += new System.EventHandler(this.sle_storePath_TextChanged);
            this.sle_storePath.LostFocus += new System.EventHandler(this.sle_storePath_LostFocus);
            // 
            // gb_media
            // 
            this.gb_media.Controls.Add(this.st_recPauseEnable);
            this.gb_media.Controls.Add(this.cbx_recPauseEnable);
            this.gb_media.Controls.Add(this.groupBox2);
            this.gb_media.Controls.Add(this.cbx_trackRecordFileno);
            this.gb_media.Controls.Add(this.cbx_autoRecode);
            this.gb_media.Controls.Add(this.cb_clipOpen);
            this.gb_media.Controls.Add(this.sle_clipTemplate);
            this.gb_media.Controls.Add(this.sle_clipPath);
            this.gb_media.Controls.Add(this.cbx_clipAddTime);
            this.gb_media.Controls.Add(this.cb_resetClipFileNo);
            this.gb_media.Controls.Add(this.cbx_clipAddDate);
            this.gb_media.Controls.Add(this.cbx_clipAddFileNo);
            this.gb_media.Controls.Add(this.st_clipPrefix);
            this.gb_media.Controls.Add(this.st_clipPath);
            this.gb_media.Controls.Add(this.cb_stillOpen);
            this.gb_media.Controls.Add(this.cb_storeOpen);
            this.gb_media.Controls.Add(this.sle_stillTemplate);
            this.gb_media.Controls.Add(this.sle_storeTemplate);
            this.gb_media.Controls.Add(this.sle_stillPath);
            this.gb_media.Controls.Add(this.sle_storePath);
            this.gb_media.Controls.Add(this.rb_stillJPG);
            this.gb_media.Controls.Add(this.cbx_stillAddTime);
            this.gb_media.Controls.Add(this.rb_stillBMP);
            this.gb_media.Controls.Add(this.cb_resetStillFileNo);
            this.gb_media.Controls.Add(this.cbx_storeAddTime);
            this.gb_media.Controls.Add(this.cbx_stillAddDate);
            this.gb_media.Controls.Add(this.cb_resetStoreFileNo);
            this.gb_media.Controls.Add(this.cbx_stillAddFileNo);
            this.gb_media.Controls.Add(this.cbx_storeAddDate);
            this.gb_media.Controls.Add(this.st_stillTemplate);
            this.gb_media.Controls.Add(this.cbx_storeAddFileNo);
            this.gb_media.Controls.Add(this.st_stillPath);
            this.gb_media.Controls.Add(this.label5);
            this.gb_media.Controls.Add(this.label9);
            this.gb_media.Controls.Add(this.st_storePath);
            this.gb_media.ForeColor = System.Drawing.Color.White;
            this.gb_media.Location = new System.Drawing.Point(12, 367);
            this.gb_media.Name = "gb_media";
            this.gb_media.Size = new System.Drawing.Size(628, 263);
            this.gb_media.TabIndex = 1;
            this.gb_media.TabStop = false;
            this.gb_media.Text = "VIDEO FILE LOCATION, SHARE AND TEMPLATES";
            // 
            // st_recPauseEnable
            // 
            this.st_recPauseEnable.AutoSize = true;
            this.st_recPauseEnable.ForeColor = System.Drawing.Color.Black;
            this.st_recPauseEnable.Location = new System.Drawing.Point(16, 242);
            this.st_recPauseEnable.Name = "st_recPauseEnable";
            this.st_recPauseEnable.Size = new System.Drawing.Size(99, 13);
            this.st_recPauseEnable.TabIndex = 45;
            this.st_recPauseEnable.Text = "REC/CLIP PAUSE:";
            // 
            // cbx_recPauseEnable
            // 
            this.cbx_recPauseEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_recPauseEnable.AutoSize = true;
            this.cbx_recPauseEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_recPauseEnable.ForeColor = System.Drawing.Color.Black;
            this.cbx_recPauseEnable.Location = new System.Drawing.Point(123, 240);
            this.cbx_recPauseEnable.Name = "cbx_recPauseEnable";
            this.cbx_recPauseEnable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbx_recPauseEnable.Size = new System.Drawing.Size(68, 17);
            this.cbx_recPauseEnable.TabIndex = 44;
            this.cbx_recPauseEnable.Text = "ENABLE";
            this.cbx_recPauseEnable.UseVisualStyleBackColor = true;
            this.cbx_recPauseEnable.Visible = false;
            this.cbx_recPauseEnable.CheckedChanged += new System.EventHandler(this.cbx_recPauseEnable_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rb_numberFormat_notpadded);
            this.groupBox2.Controls.Add(this.rb_numberFormat_padded);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(124, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(490, 34);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            // 
            // rb_numberFormat_notpadded
            // 
            this.rb_numberFormat_notpadded.AutoSize = true;
            this.rb_numberFormat_notpadded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_numberFormat_notpadded.ForeColor = System.Drawing.Color.Black;
            this.rb_numberFormat_notpadded.Location = new System.Drawing.Point(302, 11);
            this.rb_numberFormat_notpadded.Name = "rb_numberFormat_notpadded";
            this.rb_numberFormat_notpadded.Size = new System.Drawing.Size(174, 17);
            this.rb_numberFormat_notpadded.TabIndex = 0;
            this.rb_numberFormat_notpadded.Text = "Numbers are NOT PADDED [0]";
            this.rb_numberFormat_notpadded.UseVisualStyleBackColor = true;
            this.rb_numberFormat_notpadded.CheckedChanged += new System.EventHandler(this.rb_numberFormat_notpadded_CheckedChanged);
            // 
            // rb_numberFormat_padded
            // 
            this.rb_numberFormat_padded.AutoSize = true;
            this.rb_numberFormat_padded.Checked = true;
            this.rb_numberFormat_padded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_numberFormat_padded.ForeColor = System.Drawing.Color.Black;
            this.rb_numberFormat_padded.Location = new System.Drawing.Point(6, 11);
            this.rb_numberFormat_padded.Name = "rb_numberFormat_padded";
            this.rb_numberFormat_padded.Size = new System.Drawing.Size(290, 17);
            this.rb_numberFormat_padded.TabIndex = 0;
            this.rb_numberFormat_padded.TabStop = true;
            this.rb_numberFormat_padded.Text = "Numbers will be PADDED TO 3 DIGITS with zeros [000]";
            this.rb_numberFormat_padded.UseVisualStyleBackColor = true;
            this.rb_numberFormat_padded.CheckedChanged += new System.EventHandler(this.rb_numberFormat_padded_CheckedChanged);
            // 
            // cbx_trackRecordFileno
            // 
            this.cbx_trackRecordFileno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_trackRecordFileno.AutoSize = true;
            this.cbx_trackRecordFileno.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_trackRecordFileno.ForeColor = System.Drawing.Color.Black;
            this.cbx_trackRecordFileno.Location = new System.Drawing.Point(381, 64);
            this.cbx_trackRecordFileno.Name = "cbx_trackRecordFileno";
            this.cbx_trackRecordFileno.Size = new System.Drawing.Size(103, 17);
            this.cbx_trackRecordFileno.TabIndex = 42;
            this.cbx_trackRecordFileno.Text = "TRACK FILENO";
            this.cbx_trackRecordFileno.UseVisualStyleBackColor = true;
            this.cbx_trackRecordFileno.Visible = false;
            this.cbx_trackRecordFileno.CheckedChanged += new System.EventHandler(this.cbx_trackRecordFileno_CheckedChanged);
            // 
            // cbx_autoRecode
            // 
            this.cbx_autoRecode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_autoRecode.AutoSize = true;
            this.cbx_autoRecode.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_autoRecode.ForeColor = System.Drawing.Color.Black;
            this.cbx_autoRecode.Location = new System.Drawing.Point(381, 64);
            this.cbx_autoRecode.Name = "cbx_autoRecode";
            this.cbx_autoRecode.Size = new System.Drawing.Size(104, 17);
            this.cbx_autoRecode.TabIndex = 41;
            this.cbx_autoRecode.Text = "AUTO RECODE";
            this.cbx_autoRecode.UseVisualStyleBackColor = true;
            this.cbx_autoRecode.CheckedChanged += new System.EventHandler(this.cbx_autoRecode_CheckedChanged);
            // 
            // cb_clipOpen
            // 
            this.cb_clipOpen.BackColor = System.Drawing.Color.Silver;
            this.cb_clipOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_clipOpen.Image = ((System.Drawing.Image)(resources.GetObject("cb_clipOpen.Image")));
            this.cb_clipOpen.Location = new System.Drawing.Point(314, 119);
            this.cb_clipOpen.Name = "cb_clipOpen";
            this.cb_clipOpen.Size = new System.Drawing.Size(36, 23);
            this.cb_clipOpen.TabIndex = 36;
            this.cb_clipOpen.UseVisualStyleBackColor = false;
            this.cb_clipOpen.Click += new System.EventHandler(this.cb_clipOpen_Click);
            // 
            // sle_clipTemplate
            // 
            this.sle_clipTemplate.BackColor = System.Drawing.Color.Black;
            this.sle_clipTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_clipTemplate.Location = new System.Drawing.Point(123, 150);
            this.sle_clipTemplate.Name = "sle_clipTemplate";
            this.sle_clipTemplate.Size = new System.Drawing.Size(185, 20);
            this.sle_clipTemplate.TabIndex = 37;
            this.sle_clipTemplate.TextChanged += new System.EventHandler(this.sle_clipTemplate_TextChanged);
            // 
            // sle_clipPath
            // 
            this.sle_clipPath.BackColor = System.Drawing.Color.Black;
            this.sle_clipPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_clipPath.Location = new System.Drawing.Point(123, 121);
            this.sle_clipPath.Name = "sle_clipPath";
            this.sle_clipPath.Size = new System.Drawing.Size(185, 20);
            this.sle_clipPath.TabIndex = 35;
            this.sle_clipPath.Text = "C:\\VIDEO";
            this.sle_clipPath.TextChanged += new System.EventHandler(this.sle_clipPath_TextChanged);
            // 
            // cbx_clipAddTime
            // 
            this.cbx_clipAddTime.AutoSize = true;
            this.cbx_clipAddTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_clipAddTime.Checked = true;
            this.cbx_clipAddTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_clipAddTime.ForeColor = System.Drawing.Color.Black;
            this.cbx_clipAddTime.Location = new System.Drawing.Point(497, 153);
            this.cbx_clipAddTime.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_clipAddTime.Name = "cbx_clipAddTime";
            this.cbx_clipAddTime.Size = new System.Drawing.Size(60, 17);
            this.cbx_clipAddTime.TabIndex = 40;
            this.cbx_clipAddTime.Text = "TIME";
            this.cbx_clipAddTime.UseVisualStyleBackColor = true;
            this.cbx_clipAddTime.CheckedChanged += new System.EventHandler(this.cbx_clipAddTime_CheckedChanged);
            // 
            // cb_resetClipFileNo
            // 
            this.cb_resetClipFileNo.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_resetClipFileNo.ForeColor = System.Drawing.Color.Black;
            this.cb_resetClipFileNo.Location = new System.Drawing.Point(493, 121);
            this.cb_resetClipFileNo.Name = "cb_resetClipFileNo";
            this.cb_resetClipFileNo.Size = new System.Drawing.Size(119, 23);
            this.cb_resetClipFileNo.TabIndex = 34;
            this.cb_resetClipFileNo.TabStop = false;
            this.cb_resetClipFileNo.Text = "RESET FILENO (001)";
            this.cb_resetClipFileNo.UseVisualStyleBackColor = false;
            this.cb_resetClipFileNo.Click += new System.EventHandler(this.cb_resetClipFileNo_Click);
            // 
            // cbx_clipAddDate
            // 
            this.cbx_clipAddDate.AutoSize = true;
            this.cbx_clipAddDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_clipAddDate.Checked = true;
            this.cbx_clipAddDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_clipAddDate.ForeColor = System.Drawing.Color.Black;
            this.cbx_clipAddDate.Location = new System.Drawing.Point(424, 153);
            this.cbx_clipAddDate.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_clipAddDate.Name = "cbx_clipAddDate";
            this.cbx_clipAddDate.Size = new System.Drawing.Size(60, 17);
            this.cbx_clipAddDate.TabIndex = 39;
            this.cbx_clipAddDate.Text = "DATE";
            this.cbx_clipAddDate.UseVisualStyleBackColor = true;
            this.cbx_clipAddDate.CheckedChanged += new System.EventHandler(this.cbx_clipAddDate_CheckedChanged);
            // 
            // cbx_clipAddFileNo
            // 
            this.cbx_clipAddFileNo.AutoSize = true;
            this.cbx_clipAddFileNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_clipAddFileNo.Checked = true;
            this.cbx_clipAddFileNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_clipAddFileNo.ForeColor = System.Drawing.Color.Black;
            this.cbx_clipAddFileNo.Location = new System.Drawing.Point(316, 152);
            this.cbx_clipAddFileNo.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_clipAddFileNo.Name = "cbx_clipAddFileNo";
            this.cbx_clipAddFileNo.Size = new System.Drawing.Size(100, 17);
            this.cbx_clipAddFileNo.TabIndex = 38;
            this.cbx_clipAddFileNo.Text = "Add FILENO";
            this.cbx_clipAddFileNo.UseVisualStyleBackColor = true;
            this.cbx_clipAddFileNo.CheckedChanged += new System.EventHandler(this.cbx_clipAddFileNo_CheckedChanged);
            // 
            // st_clipPrefix
            // 
            this.st_clipPrefix.AutoSize = true;
            this.st_clipPrefix.ForeColor = System.Drawing.Color.Black;
            this.st_clipPrefix.Location = new System.Drawing.Point(16, 154);
            this.st_clipPrefix.Name = "st_clipPrefix";
            this.st_clipPrefix.Size = new System.Drawing.Size(96, 13);
            this.st_clipPrefix.TabIndex = 33;
            this.st_clipPrefix.Text = "CLIPFILE PREFIX:";
            // 
            // st_clipPath
            // 
            this.st_clipPath.AutoSize = true;
            this.st_clipPath.ForeColor = System.Drawing.Color.Black;
            this.st_clipPath.Location = new System.Drawing.Point(16, 124);
            this.st_clipPath.Name = "st_clipPath";
            this.st_clipPath.Size = new System.Drawing.Size(65, 13);
            this.st_clipPath.TabIndex = 32;
            this.st_clipPath.Text = "CLIP PATH:";
            // 
            // cb_stillOpen
            // 
            this.cb_stillOpen.BackColor = System.Drawing.Color.Silver;
            this.cb_stillOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_stillOpen.Image = ((System.Drawing.Image)(resources.GetObject("cb_stillOpen.Image")));
            this.cb_stillOpen.Location = new System.Drawing.Point(315, 178);
            this.cb_stillOpen.Name = "cb_stillOpen";
            this.cb_stillOpen.Size = new System.Drawing.Size(36, 23);
            this.cb_stillOpen.TabIndex = 25;
            this.cb_stillOpen.UseVisualStyleBackColor = false;
            this.cb_stillOpen.Click += new System.EventHandler(this.cb_stillOpen_Click);
            // 
            // cb_storeOpen
            // 
            this.cb_storeOpen.BackColor = System.Drawing.Color.Silver;
            this.cb_storeOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_storeOpen.Image = ((System.Drawing.Image)(resources.GetObject("cb_storeOpen.Image")));
            this.cb_storeOpen.Location = new System.Drawing.Point(315, 60);
            this.cb_storeOpen.Name = "cb_storeOpen";
            this.cb_storeOpen.Size = new System.Drawing.Size(36, 23);
            this.cb_storeOpen.TabIndex = 19;
            this.cb_storeOpen.UseVisualStyleBackColor = false;
            this.cb_storeOpen.Click += new System.EventHandler(this.cb_storeOpen_Click);
            // 
            // sle_stillTemplate
            // 
            this.sle_stillTemplate.BackColor = System.Drawing.Color.Black;
            this.sle_stillTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_stillTemplate.Location = new System.Drawing.Point(123, 209);
            this.sle_stillTemplate.Name = "sle_stillTemplate";
            this.sle_stillTemplate.Size = new System.Drawing.Size(185, 20);
            this.sle_stillTemplate.TabIndex = 26;
            this.sle_stillTemplate.TextChanged += new System.EventHandler(this.sle_stillTemplate_TextChanged);
            // 
            // sle_storeTemplate
            // 
            this.sle_storeTemplate.BackColor = System.Drawing.Color.Black;
            this.sle_storeTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_storeTemplate.Location = new System.Drawing.Point(124, 91);
            this.sle_storeTemplate.Name = "sle_storeTemplate";
            this.sle_storeTemplate.Size = new System.Drawing.Size(185, 20);
            this.sle_storeTemplate.TabIndex = 20;
            this.sle_storeTemplate.TextChanged += new System.EventHandler(this.sle_storeTemplate_TextChanged);
            // 
            // sle_stillPath
            // 
            this.sle_stillPath.BackColor = System.Drawing.Color.Black;
            this.sle_stillPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_stillPath.Location = new System.Drawing.Point(123, 180);
            this.sle_stillPath.Name = "sle_stillPath";
            this.sle_stillPath.Size = new System.Drawing.Size(185, 20);
            this.sle_stillPath.TabIndex = 24;
            this.sle_stillPath.Text = "C:\\VIDEO";
            this.sle_stillPath.TextChanged += new System.EventHandler(this.sle_stillPath_TextChanged);
            // 
            // cbx_stillAddTime
            // 
            this.cbx_stillAddTime.AutoSize = true;
            this.cbx_stillAddTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_stillAddTime.Checked = true;
            this.cbx_stillAddTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_stillAddTime.ForeColor = System.Drawing.Color.Black;
            this.cbx_stillAddTime.Location = new System.Drawing.Point(498, 212);
            this.cbx_stillAddTime.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_stillAddTime.Name = "cbx_stillAddTime";
            this.cbx_stillAddTime.Size = new System.Drawing.Size(60, 17);
            this.cbx_stillAddTime.TabIndex = 29;
            this.cbx_stillAddTime.Text = "TIME";
            this.cbx_stillAddTime.UseVisualStyleBackColor = true;
            this.cbx_stillAddTime.CheckedChanged += new System.EventHandler(this.cbx_stillAddTime_CheckedChanged);
            // 
            // cb_resetStillFileNo
            // 
            this.cb_resetStillFileNo.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_resetStillFileNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_resetStillFileNo.ForeColor = System.Drawing.Color.Black;
            this.cb_resetStillFileNo.Location = new System.Drawing.Point(494, 177);
            this.cb_resetStillFileNo.Name = "cb_resetStillFileNo";
            this.cb_resetStillFileNo.Size = new System.Drawing.Size(119, 23);
            this.cb_resetStillFileNo.TabIndex = 0;
            this.cb_resetStillFileNo.TabStop = false;
            this.cb_resetStillFileNo.Text = "RESET FILENO (001)";
            this.cb_resetStillFileNo.UseVisualStyleBackColor = false;
            this.cb_resetStillFileNo.Click += new System.EventHandler(this.cb_resetStillFileNo_Click);
            // 
            // cbx_stillAddDate
            // 
            this.cbx_stillAddDate.AutoSize = true;
            this.cbx_stillAddDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_stillAddDate.Checked = true;
            this.cbx_stillAddDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_stillAddDate.ForeColor = System.Drawing.Color.Black;
            this.cbx_stillAddDate.Location = new System.Drawing.Point(425, 212);
            this.cbx_stillAddDate.MinimumSize = new System.Drawing.Size(60, 17);
            this.cbx_stillAddDate.Name = "cbx_stillAddDate";
            this.cbx_stillAddDate.Size = new System.Drawing.Size(60, 17);
            this.cbx_stillAddDate.TabIndex = 28;
            this.cbx_stillAddDate.Text = "DATE";
            this.cbx_stillAddDate.UseVisualStyleBackColor = true;
            this.cbx_stillAddDate.CheckedChanged += new System.EventHandler(this.cbx_stillAddDate_CheckedChanged);
            // 
            // cb_resetStoreFileNo
            // 
            this.cb_resetStoreFileNo.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_resetStoreFileNo.ForeColor = System.Drawing.Color.Black;
            this.cb_resetStoreFileNo.Location = new System.Drawing.Point(494, 60);
            this.cb_resetStoreFileNo.Name = "cb_resetStoreFileNo";
            this.cb_resetStoreFileNo.Size = new System.Drawing.Size(119, 23);
            this.cb_resetStoreFileNo.TabIndex = 0;
            this.cb_resetStoreFileNo.TabStop = false;
            this.cb_resetStoreFileNo.Text = "RESET FILENO (001)";
            this.cb_resetStoreFileNo.UseVisualStyleBackColor = false;
            this.cb_resetStoreFileNo.Click += new System.EventHandler(this.cb_resetStoreFileNo_Click);
            // 
            // cbx_stillAddFileNo
            // 
            this.cbx_stillAddFileNo.AutoSize = true;
            this.cbx_stillAddFileNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_stillAddFileNo.Checked = true;
            this.cbx_stillAddFileNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_stillAddFileNo.ForeColor = System.Drawing.Color.Black;
            this.cbx_stillAddFileNo.Location = new System.Drawing.Point(317, 212);
            this.cbx_stillAddFileNo.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_stillAddFileNo.Name = "cbx_stillAddFileNo";
            this.cbx_stillAddFileNo.Size = new System.Drawing.Size(100, 17);
            this.cbx_stillAddFileNo.TabIndex = 27;
            this.cbx_stillAddFileNo.Text = "Add FILENO";
            this.cbx_stillAddFileNo.UseVisualStyleBackColor = true;
            this.cbx_stillAddFileNo.CheckedChanged += new System.EventHandler(this.cbx_stillAddFileNo_CheckedChanged);
            // 
            // st_stillTemplate
            // 
            this.st_stillTemplate.AutoSize = true;
            this.st_stillTemplate.ForeColor = System.Drawing.Color.Black;
            this.st_stillTemplate.Location = new System.Drawing.Point(16, 214);
            this.st_stillTemplate.Name = "st_stillTemplate";
            this.st_stillTemplate.Size = new System.Drawing.Size(102, 13);
            this.st_stillTemplate.TabIndex = 0;
            this.st_stillTemplate.Text = "STILLFILE PREFIX:";
            // 
            // st_stillPath
            // 
            this.st_stillPath.AutoSize = true;
            this.st_stillPath.ForeColor = System.Drawing.Color.Black;
            this.st_stillPath.Location = new System.Drawing.Point(16, 185);
            this.st_stillPath.Name = "st_stillPath";
            this.st_stillPath.Size = new System.Drawing.Size(71, 13);
            this.st_stillPath.TabIndex = 0;
            this.st_stillPath.Text = "STILL PATH:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(16, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(105, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "NUMBER FORMAT:";
            // 
            // gb_overlay
            // 
            this.gb_overlay.Controls.Add(this.btn_advancedConfiguration);
            this.gb_overlay.Controls.Add(this.btn_overlay_typewriter);
            this.gb_overlay.Controls.Add(this.btn_overlay_setup);
            this.gb_overlay.Controls.Add(this.cbx_extOverlay);
            this.gb_overlay.Controls.Add(this.cb_clearDynamic);
            this.gb_overlay.Controls.Add(this.cbx_overlayAddText);
            this.gb_overlay.Controls.Add(this.cb_overlayOpen);
            this.gb_overlay.Controls.Add(this.cbx_overlayAddLogo);
            this.gb_overlay.Controls.Add(this.cbx_overlayAddTime);
            this.gb_overlay.Controls.Add(this.sle_overlayTimeFormat);
            this.gb_overlay.Controls.Add(this.sle_overlayLogoTrans);
            this.gb_overlay.Controls.Add(this.sle_overlayLogoY);
            this.gb_overlay.Controls.Add(this.sle_overlayLogoX);
            this.gb_overlay.Controls.Add(this.sle_overlayLogo);
            this.gb_overlay.Controls.Add(this.sle_overlayText);
            this.gb_overlay.Controls.Add(this.cbx_syncTime);
            this.gb_overlay.Controls.Add(this.cbx_overlayEnable);
            this.gb_overlay.Controls.Add(this.rb_overlayBottom);
            this.gb_overlay.Controls.Add(this.label11);
            this.gb_overlay.Controls.Add(this.rb_overlayTop);
            this.gb_overlay.Controls.Add(this.label10);
            this.gb_overlay.Controls.Add(this.label8);
            this.gb_overlay.ForeColor = System.Drawing.Color.White;
            this.gb_overlay.Location = new System.Drawing.Point(12, 250);
            this.gb_overlay.Name = "gb_overlay";
            this.gb_overlay.Size = new System.Drawing.Size(628, 111);
            this.gb_overlay.TabIndex = 1;
            this.gb_overlay.TabStop = false;
            this.gb_overlay.Text = "OVERLAY";
            // 
            // btn_advancedConfiguration
            // 
            this.btn_advancedConfiguration.Image = global::PelnoVo.DVCiHD.Properties.Resources.settings16;
            this.btn_advancedConfiguration.Location = new System.Drawing.Point(127, 15);
            this.btn_advancedConfiguration.Name = "btn_advancedConfiguration";
            this.btn_advancedConfiguration.Size = new System.Drawing.Size(23, 23);
            this.btn_advancedConfiguration.TabIndex = 51;
            this.btn_advancedConfiguration.UseVisualStyleBackColor = true;
            this.btn_advancedConfiguration.Visible = false;
            this.btn_advancedConfiguration.Click += new System.EventHandler(this.btn_advancedConfiguration_Click);
            // 
            // btn_overlay_typewriter
            // 
            this.btn_overlay_typewriter.ForeColor = System.Drawing.Color.Black;
            this.btn_overlay_typewriter.Location = new System.Drawing.Point(477, 13);
            this.btn_overlay_typewriter.Name = "btn_overlay_typewriter";
            this.btn_overlay_typewriter.Size = new System.Drawing.Size(135, 23);
            this.btn_overlay_typewriter.TabIndex = 47;
            this.btn_overlay_typewriter.TabStop = false;
            this.btn_overlay_typewriter.Text = "OVERLAY SETUP";
            this.btn_overlay_typewriter.UseVisualStyleBackColor = true;
            this.btn_overlay_typewriter.Click += new System.EventHandler(this.btn_overlay_typewriter_Click);
            // 
            // btn_overlay_setup
            // 
            this.btn_overlay_setup.ForeColor = System.Drawing.Color.Black;
            this.btn_overlay_setup.Location = new System.Drawing.Point(296, 13);
            this.btn_overlay_setup.Name = "btn_overlay_setup";
            this.btn_overlay_setup.Size = new System.Drawing.Size(175, 23);
            this.btn_overlay_setup.TabIndex = 46;
            this.btn_overlay_setup.TabStop = false;
            this.btn_overlay_setup.Text = "SERIAL TRANSLATOR SETUP";
            this.btn_overlay_setup.UseVisualStyleBackColor = true;
            this.btn_overlay_setup.Visible = false;
            this.btn_overlay_setup.Click += new System.EventHandler(this.btn_overlay_setup_Click);
            // 
            // cbx_extOverlay
            // 
            this.cbx_extOverlay.AutoSize = true;
            this.cbx_extOverlay.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_extOverlay.ForeColor = System.Drawing.Color.Red;
            this.cbx_extOverlay.Location = new System.Drawing.Point(135, 88);
            this.cbx_extOverlay.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_extOverlay.Name = "cbx_extOverlay";
            this.cbx_extOverlay.Size = new System.Drawing.Size(100, 17);
            this.cbx_extOverlay.TabIndex = 45;
            this.cbx_extOverlay.Text = "EXT OVERLY";
            this.cbx_extOverlay.UseVisualStyleBackColor = true;
            this.cbx_extOverlay.CheckedChanged += new System.EventHandler(this.cbx_extOverlay_CheckedChanged);
            // 
            // cb_clearDynamic
            // 
            this.cb_clearDynamic.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_clearDynamic.ForeColor = System.Drawing.Color.Black;
            this.cb_clearDynamic.Location = new System.Drawing.Point(477, 13);
            this.cb_clearDynamic.Name = "cb_clearDynamic";
            this.cb_clearDynamic.Size = new System.Drawing.Size(136, 23);
            this.cb_clearDynamic.TabIndex = 44;
            this.cb_clearDynamic.TabStop = false;
            this.cb_clearDynamic.Text = "CLEAR DYNAMIC TEXT";
            this.cb_clearDynamic.UseVisualStyleBackColor = false;
            this.cb_clearDynamic.Click += new System.EventHandler(this.cb_clearDynamic_Click);
            // 
            // cbx_overlayAddText
            // 
            this.cbx_overlayAddText.AutoSize = true;
            this.cbx_overlayAddText.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_overlayAddText.ForeColor = System.Drawing.Color.Black;
            this.cbx_overlayAddText.Location = new System.Drawing.Point(135, 42);
            this.cbx_overlayAddText.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddText.Name = "cbx_overlayAddText";
            this.cbx_overlayAddText.Size = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddText.TabIndex = 37;
            this.cbx_overlayAddText.Text = "ADD TEXT";
            this.cbx_overlayAddText.UseVisualStyleBackColor = true;
            this.cbx_overlayAddText.CheckedChanged += new System.EventHandler(this.cbx_overlayAddText_CheckedChanged);
            // 
            // cb_overlayOpen
            // 
            this.cb_overlayOpen.BackColor = System.Drawing.Color.Silver;
            this.cb_overlayOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_overlayOpen.Image = ((System.Drawing.Image)(resources.GetObject("cb_overlayOpen.Image")));
            this.cb_overlayOpen.Location = new System.Drawing.Point(577, 60);
            this.cb_overlayOpen.Name = "cb_overlayOpen";
            this.cb_overlayOpen.Size = new System.Drawing.Size(36, 23);
            this.cb_overlayOpen.TabIndex = 19;
            this.cb_overlayOpen.UseVisualStyleBackColor = false;
            this.cb_overlayOpen.Visible = false;
            this.cb_overlayOpen.Click += new System.EventHandler(this.cb_overlayOpen_Click);
            // 
            // cbx_overlayAddLogo
            // 
            this.cbx_overlayAddLogo.AutoSize = true;
            this.cbx_overlayAddLogo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_overlayAddLogo.ForeColor = System.Drawing.Color.Black;
            this.cbx_overlayAddLogo.Location = new System.Drawing.Point(135, 65);
            this.cbx_overlayAddLogo.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddLogo.Name = "cbx_overlayAddLogo";
            this.cbx_overlayAddLogo.Size = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddLogo.TabIndex = 39;
            this.cbx_overlayAddLogo.Text = "ADD LOGO";
            this.cbx_overlayAddLogo.UseVisualStyleBackColor = true;
            this.cbx_overlayAddLogo.Visible = false;
            this.cbx_overlayAddLogo.CheckedChanged += new System.EventHandler(this.cbx_overlayAddLogo_CheckedChanged);
            // 
            // cbx_overlayAddTime
            // 
            this.cbx_overlayAddTime.AutoSize = true;
            this.cbx_overlayAddTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_overlayAddTime.ForeColor = System.Drawing.Color.Black;
            this.cbx_overlayAddTime.Location = new System.Drawing.Point(135, 19);
            this.cbx_overlayAddTime.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddTime.Name = "cbx_overlayAddTime";
            this.cbx_overlayAddTime.Size = new System.Drawing.Size(100, 17);
            this.cbx_overlayAddTime.TabIndex = 35;
            this.cbx_overlayAddTime.Text = "ADD TIME:";
            this.cbx_overlayAddTime.UseVisualStyleBackColor = true;
            this.cbx_overlayAddTime.CheckedChanged += new System.EventHandler(this.cbx_overlayAddTime_CheckedChanged);
            // 
            // sle_overlayTimeFormat
            // 
            this.sle_overlayTimeFormat.BackColor = System.Drawing.Color.Black;
            this.sle_overlayTimeFormat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayTimeFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayTimeFormat.Location = new System.Drawing.Point(244, 15);
            this.sle_overlayTimeFormat.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayTimeFormat.Name = "sle_overlayTimeFormat";
            this.sle_overlayTimeFormat.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayTimeFormat.Size = new System.Drawing.Size(152, 21);
            this.sle_overlayTimeFormat.TabIndex = 36;
            this.sle_overlayTimeFormat.Text = "DD/MM/YYYY hh:mm:ss";
            this.sle_overlayTimeFormat.TextChanged += new System.EventHandler(this.sle_overlayTimeFormat_TextChanged);
            // 
            // sle_overlayLogoTrans
            // 
            this.sle_overlayLogoTrans.BackColor = System.Drawing.Color.Black;
            this.sle_overlayLogoTrans.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayLogoTrans.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayLogoTrans.Location = new System.Drawing.Point(526, 83);
            this.sle_overlayLogoTrans.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayLogoTrans.Name = "sle_overlayLogoTrans";
            this.sle_overlayLogoTrans.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayLogoTrans.Size = new System.Drawing.Size(45, 21);
            this.sle_overlayLogoTrans.TabIndex = 43;
            this.sle_overlayLogoTrans.Text = "0000";
            this.sle_overlayLogoTrans.Visible = false;
            this.sle_overlayLogoTrans.TextChanged += new System.EventHandler(this.sle_overlayLogoTrans_TextChanged);
            // 
            // sle_overlayLogoY
            // 
            this.sle_overlayLogoY.BackColor = System.Drawing.Color.Black;
            this.sle_overlayLogoY.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayLogoY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayLogoY.Location = new System.Drawing.Point(431, 83);
            this.sle_overlayLogoY.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayLogoY.Name = "sle_overlayLogoY";
            this.sle_overlayLogoY.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayLogoY.Size = new System.Drawing.Size(45, 21);
            this.sle_overlayLogoY.TabIndex = 42;
            this.sle_overlayLogoY.Text = "0000";
            this.sle_overlayLogoY.Visible = false;
            this.sle_overlayLogoY.TextChanged += new System.EventHandler(this.sle_overlayLogoY_TextChanged);
            // 
            // sle_overlayLogoX
            // 
            this.sle_overlayLogoX.BackColor = System.Drawing.Color.Black;
            this.sle_overlayLogoX.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayLogoX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayLogoX.Location = new System.Drawing.Point(360, 83);
            this.sle_overlayLogoX.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayLogoX.Name = "sle_overlayLogoX";
            this.sle_overlayLogoX.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayLogoX.Size = new System.Drawing.Size(45, 21);
            this.sle_overlayLogoX.TabIndex = 41;
            this.sle_overlayLogoX.Text = "0000";
            this.sle_overlayLogoX.Visible = false;
            this.sle_overlayLogoX.TextChanged += new System.EventHandler(this.sle_overlayLogoX_TextChanged);
            // 
            // sle_overlayLogo
            // 
            this.sle_overlayLogo.BackColor = System.Drawing.Color.Black;
            this.sle_overlayLogo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayLogo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayLogo.Location = new System.Drawing.Point(244, 61);
            this.sle_overlayLogo.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayLogo.Name = "sle_overlayLogo";
            this.sle_overlayLogo.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayLogo.Size = new System.Drawing.Size(327, 21);
            this.sle_overlayLogo.TabIndex = 40;
            this.sle_overlayLogo.Text = "PelnoVoMarine-Logo.bmp";
            this.sle_overlayLogo.Visible = false;
            this.sle_overlayLogo.TextChanged += new System.EventHandler(this.sle_overlayLogo_TextChanged);
            // 
            // sle_overlayText
            // 
            this.sle_overlayText.BackColor = System.Drawing.Color.Black;
            this.sle_overlayText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_overlayText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_overlayText.Location = new System.Drawing.Point(244, 38);
            this.sle_overlayText.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_overlayText.Name = "sle_overlayText";
            this.sle_overlayText.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_overlayText.Size = new System.Drawing.Size(369, 21);
            this.sle_overlayText.TabIndex = 38;
            this.sle_overlayText.Text = "STATIC OVERLAY TEXT";
            this.sle_overlayText.TextChanged += new System.EventHandler(this.sle_overlayText_TextChanged);
            // 
            // cbx_syncTime
            // 
            this.cbx_syncTime.AutoSize = true;
            this.cbx_syncTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_syncTime.ForeColor = System.Drawing.Color.Black;
            this.cbx_syncTime.Location = new System.Drawing.Point(10, 88);
            this.cbx_syncTime.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_syncTime.Name = "cbx_syncTime";
            this.cbx_syncTime.Size = new System.Drawing.Size(100, 17);
            this.cbx_syncTime.TabIndex = 32;
            this.cbx_syncTime.Text = "TIME SYNC";
            this.cbx_syncTime.UseVisualStyleBackColor = true;
            this.cbx_syncTime.CheckedChanged += new System.EventHandler(this.cbx_syncTime_CheckedChanged);
            // 
            // cbx_overlayEnable
            // 
            this.cbx_overlayEnable.AutoSize = true;
            this.cbx_overlayEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_overlayEnable.ForeColor = System.Drawing.Color.Black;
            this.cbx_overlayEnable.Location = new System.Drawing.Point(10, 19);
            this.cbx_overlayEnable.MinimumSize = new System.Drawing.Size(100, 17);
            this.cbx_overlayEnable.Name = "cbx_overlayEnable";
            this.cbx_overlayEnable.Size = new System.Drawing.Size(100, 17);
            this.cbx_overlayEnable.TabIndex = 32;
            this.cbx_overlayEnable.Text = "ENABLE";
            this.cbx_overlayEnable.UseVisualStyleBackColor = true;
            this.cbx_overlayEnable.CheckedChanged += new System.EventHandler(this.cbx_overlayEnable_CheckedChanged);
            // 
            // rb_overlayBottom
            // 
            this.rb_overlayBottom.AutoSize = true;
            this.rb_overlayBottom.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_overlayBottom.ForeColor = System.Drawing.Color.Black;
            this.rb_overlayBottom.Location = new System.Drawing.Point(21, 64);
            this.rb_overlayBottom.MinimumSize = new System.Drawing.Size(100, 17);
            this.rb_overlayBottom.Name = "rb_overlayBottom";
            this.rb_overlayBottom.Size = new System.Drawing.Size(100, 17);
            this.rb_overlayBottom.TabIndex = 34;
            this.rb_overlayBottom.Text = "BOTTOM:";
            this.rb_overlayBottom.UseVisualStyleBackColor = true;
            this.rb_overlayBottom.CheckedChanged += new System.EventHandler(this.rb_overlayBottom_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(477, 87);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "TRANS:";
            this.label11.Visible = false;
            // 
            // rb_overlayTop
            // 
            this.rb_overlayTop.AutoSize = true;
            this.rb_overlayTop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_overlayTop.Checked = true;
            this.rb_overlayTop.ForeColor = System.Drawing.Color.Black;
            this.rb_overlayTop.Location = new System.Drawing.Point(21, 41);
            this.rb_overlayTop.MinimumSize = new System.Drawing.Size(100, 17);
            this.rb_overlayTop.Name = "rb_overlayTop";
            this.rb_overlayTop.Size = new System.Drawing.Size(100, 17);
            this.rb_overlayTop.TabIndex = 33;
            this.rb_overlayTop.TabStop = true;
            this.rb_overlayTop.Text = "POSN TOP:";
            this.rb_overlayTop.UseVisualStyleBackColor = true;
            this.rb_overlayTop.CheckedChanged += new System.EventHandler(this.rb_overlayTop_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(411, 87);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Y:";
            this.label10.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(307, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "LOGO X:";
            this.label8.Visible = false;
            // 
            // gb_gpio
            // 
            this.gb_gpio.Controls.Add(this.cbx_gpio_7);
            this.gb_gpio.Controls.Add(this.cbx_gpio_3);
            this.gb_gpio.Controls.Add(this.cbx_gpio_5);
            this.gb_gpio.Controls.Add(this.cbx_gpio_4);
            this.gb_gpio.Controls.Add(this.cbx_gpio_1);
            this.gb_gpio.Controls.Add(this.cbx_gpio_2);
            this.gb_gpio.ForeColor = System.Drawing.Color.White;
            this.gb_gpio.Location = new System.Drawing.Point(12, 636);
            this.gb_gpio.Name = "gb_gpio";
            this.gb_gpio.Size = new System.Drawing.Size(628, 47);
            this.gb_gpio.TabIndex = 61;
            this.gb_gpio.TabStop = false;
            this.gb_gpio.Text = "EXTERNAL INDICATORS / TRIGGERS";
            // 
            // cbx_gpio_7
            // 
            this.cbx_gpio_7.AutoSize = true;
            this.cbx_gpio_7.Location = new System.Drawing.Point(528, 19);
            this.cbx_gpio_7.Name = "cbx_gpio_7";
            this.cbx_gpio_7.Size = new System.Drawing.Size(94, 17);
            this.cbx_gpio_7.TabIndex = 2;
            this.cbx_gpio_7.Text = "7(REC/STOP)";
            this.cbx_gpio_7.UseVisualStyleBackColor = true;
            // 
            // cbx_gpio_3
            // 
            this.cbx_gpio_3.AutoSize = true;
            this.cbx_gpio_3.Location = new System.Drawing.Point(146, 19);
            this.cbx_gpio_3.Name = "cbx_gpio_3";
            this.cbx_gpio_3.Size = new System.Drawing.Size(53, 17);
            this.cbx_gpio_3.TabIndex = 2;
            this.cbx_gpio_3.Text = "3(HB)";
            this.cbx_gpio_3.UseVisualStyleBackColor = true;
            this.cbx_gpio_3.CheckedChanged += new System.EventHandler(this.cbx_gpio_3_CheckedChanged);
            // 
            // cbx_gpio_5
            // 
            this.cbx_gpio_5.AutoSize = true;
            this.cbx_gpio_5.Location = new System.Drawing.Point(271, 19);
            this.cbx_gpio_5.Name = "cbx_gpio_5";
            this.cbx_gpio_5.Size = new System.Drawing.Size(58, 17);
            this.cbx_gpio_5.TabIndex = 2;
            this.cbx_gpio_5.Text = "5(CLP)";
            this.cbx_gpio_5.UseVisualStyleBackColor = true;
            this.cbx_gpio_5.CheckedChanged += new System.EventHandler(this.cbx_gpio_5_CheckedChanged);
            // 
            // cbx_gpio_4
            // 
            this.cbx_gpio_4.AutoSize = true;
            this.cbx_gpio_4.Location = new System.Drawing.Point(205, 19);
            this.cbx_gpio_4.Name = "cbx_gpio_4";
            this.cbx_gpio_4.Size = new System.Drawing.Size(60, 17);
            this.cbx_gpio_4.TabIndex = 2;
            this.cbx_gpio_4.Text = "4(REC)";
            this.cbx_gpio_4.UseVisualStyleBackColor = true;
            this.cbx_gpio_4.CheckedChanged += new System.EventHandler(this.cbx_gpio_4_CheckedChanged);
            // 
            // cbx_gpio_1
            // 
            this.cbx_gpio_1.AutoSize = true;
            this.cbx_gpio_1.Location = new System.Drawing.Point(9, 19);
            this.cbx_gpio_1.Name = "cbx_gpio_1";
            this.cbx_gpio_1.Size = new System.Drawing.Size(64, 17);
            this.cbx_gpio_1.TabIndex = 2;
            this.cbx_gpio_1.Text = "1(PWR)";
            this.cbx_gpio_1.UseVisualStyleBackColor = true;
            this.cbx_gpio_1.CheckedChanged += new System.EventHandler(this.cbx_gpio_1_CheckedChanged);
            // 
            // cbx_gpio_2
            // 
            this.cbx_gpio_2.AutoSize = true;
            this.cbx_gpio_2.Location = new System.Drawing.Point(79, 19);
            this.cbx_gpio_2.Name = "cbx_gpio_2";
            this.cbx_gpio_2.Size = new System.Drawing.Size(61, 17);
            this.cbx_gpio_2.TabIndex = 2;
            this.cbx_gpio_2.Text = "2(CON)";
            this.cbx_gpio_2.UseVisualStyleBackColor = true;
            this.cbx_gpio_2.CheckedChanged += new System.EventHandler(this.cbx_gpio_2_CheckedChanged);
            // 
            // timerGPIO
            // 
            this.timerGPIO.Interval = 4900;
            this.timerGPIO.Tick += new System.EventHandler(this.timerGPIO_Tick);
            // 
            // cb_licensing
            // 
            this.cb_licensing.ForeColor = System.Drawing.Color.Black;
            this.cb_licensing.Location = new System.Drawing.Point(12, 689);
            this.cb_licensing.Name = "cb_licensing";
            this.cb_licensing.Size = new System.Drawing.Size(86, 23);
            this.cb_licensing.TabIndex = 3;
            this.cb_licensing.Text = "LICENSING";
            this.cb_licensing.UseVisualStyleBackColor = true;
            this.cb_licensing.Click += new System.EventHandler(this.cb_licensing_Click);
            // 
            // gb_blackbox
            // 
            this.gb_blackbox.Controls.Add(this.label12);
            this.gb_blackbox.Controls.Add(this.sle_BBOXsegSIZE);
            this.gb_blackbox.ForeColor = System.Drawing.Color.White;
            this.gb_blackbox.Location = new System.Drawing.Point(666, 127);
            this.gb_blackbox.Name = "gb_blackbox";
            this.gb_blackbox.Size = new System.Drawing.Size(318, 115);
            this.gb_blackbox.TabIndex = 62;
            this.gb_blackbox.TabStop = false;
            this.gb_blackbox.Text = "BLACKBOX OUTPUT FILE PROPERTIES";
            this.gb_blackbox.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(11, 35);
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label12.Size = new System.Drawing.Size(187, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = ":BLACK BOX FILE DURATION( Secs)";
            // 
            // sle_BBOXsegSIZE
            // 
            this.sle_BBOXsegSIZE.BackColor = System.Drawing.Color.Black;
            this.sle_BBOXsegSIZE.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_BBOXsegSIZE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_BBOXsegSIZE.Location = new System.Drawing.Point(205, 29);
            this.sle_BBOXsegSIZE.Margin = new System.Windows.Forms.Padding(3, 10, 10, 3);
            this.sle_BBOXsegSIZE.MinimumSize = new System.Drawing.Size(80, 24);
            this.sle_BBOXsegSIZE.Name = "sle_BBOXsegSIZE";
            this.sle_BBOXsegSIZE.Size = new System.Drawing.Size(80, 21);
            this.sle_BBOXsegSIZE.TabIndex = 16;
            this.sle_BBOXsegSIZE.Text = "300";
            this.sle_BBOXsegSIZE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sle_BBOXsegSIZE.TextChanged += new System.EventHandler(this.sle_BBOXsegSIZE_TextChanged);
            // 
            // gb_audio
            // 
            this.gb_audio.Controls.Add(this.label15);
            this.gb_audio.Controls.Add(this.rb_audio_defaultVolume);
            this.gb_audio.Controls.Add(this.btn_audio_setDefault);
            this.gb_audio.Controls.Add(this.label13);
            this.gb_audio.Controls.Add(this.sle_audio_currentDevice);
            this.gb_audio.Controls.Add(this.tb_audio_masterVolume);
            this.gb_audio.ForeColor = System.Drawing.Color.White;
            this.gb_audio.Location = new System.Drawing.Point(666, 257);
            this.gb_audio.Name = "gb_audio";
            this.gb_audio.Size = new System.Drawing.Size(628, 97);
            this.gb_audio.TabIndex = 62;
            this.gb_audio.TabStop = false;
            this.gb_audio.Text = "AUDIO INPUT";
            this.gb_audio.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(8, 58);
            this.label15.MinimumSize = new System.Drawing.Size(148, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(148, 13);
            this.label15.TabIndex = 51;
            this.label15.Text = "AUDIO SOURCE VOLUME:";
            // 
            // rb_audio_defaultVolume
            // 
            this.rb_audio_defaultVolume.AutoSize = true;
            this.rb_audio_defaultVolume.Location = new System.Drawing.Point(315, 78);
            this.rb_audio_defaultVolume.Name = "rb_audio_defaultVolume";
            this.rb_audio_defaultVolume.Size = new System.Drawing.Size(14, 13);
            this.rb_audio_defaultVolume.TabIndex = 50;
            this.rb_audio_defaultVolume.TabStop = true;
            this.rb_audio_defaultVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rb_audio_defaultVolume.UseVisualStyleBackColor = true;
            // 
            // btn_audio_setDefault
            // 
            this.btn_audio_setDefault.ForeColor = System.Drawing.Color.Black;
            this.btn_audio_setDefault.Location = new System.Drawing.Point(487, 47);
            this.btn_audio_setDefault.Name = "btn_audio_setDefault";
            this.btn_audio_setDefault.Size = new System.Drawing.Size(135, 23);
            this.btn_audio_setDefault.TabIndex = 48;
            this.btn_audio_setDefault.TabStop = false;
            this.btn_audio_setDefault.Text = "RESET TO DEFAULT";
            this.btn_audio_setDefault.UseVisualStyleBackColor = true;
            this.btn_audio_setDefault.Click += new System.EventHandler(this.btn_audio_setDefault_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(8, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(148, 13);
            this.label13.TabIndex = 40;
            this.label13.Text = "CURRENT AUDIO SOURCE:";
            // 
            // sle_audio_currentDevice
            // 
            this.sle_audio_currentDevice.BackColor = System.Drawing.Color.Black;
            this.sle_audio_currentDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sle_audio_currentDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.sle_audio_currentDevice.Location = new System.Drawing.Point(162, 19);
            this.sle_audio_currentDevice.MinimumSize = new System.Drawing.Size(4, 22);
            this.sle_audio_currentDevice.Name = "sle_audio_currentDevice";
            this.sle_audio_currentDevice.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.sle_audio_currentDevice.Size = new System.Drawing.Size(460, 21);
            this.sle_audio_currentDevice.TabIndex = 39;
            // 
            // tb_audio_masterVolume
            // 
            this.tb_audio_masterVolume.Location = new System.Drawing.Point(162, 47);
            this.tb_audio_masterVolume.Maximum = 100;
            this.tb_audio_masterVolume.Name = "tb_audio_masterVolume";
            this.tb_audio_masterVolume.Size = new System.Drawing.Size(319, 45);
            this.tb_audio_masterVolume.SmallChange = 5;
            this.tb_audio_masterVolume.TabIndex = 49;
            this.tb_audio_masterVolume.TickFrequency = 5;
            this.tb_audio_masterVolume.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tb_audio_masterVolume.Value = 100;
            this.tb_audio_masterVolume.Scroll += new System.EventHandler(this.tb_audio_masterVolume_Scroll);
            // 
            // btn_httpSetup
            // 
            this.btn_httpSetup.ForeColor = System.Drawing.Color.Black;
            this.btn_httpSetup.Image = global::PelnoVo.DVCiHD.Properties.Resources.settings16;
            this.btn_httpSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_httpSetup.Location = new System.Drawing.Point(540, 690);
            this.btn_httpSetup.Name = "btn_httpSetup";
            this.btn_httpSetup.Size = new System.Drawing.Size(101, 23);
            this.btn_httpSetup.TabIndex = 63;
            this.btn_httpSetup.Text = "HTTP SETUP";
            this.btn_httpSetup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_httpSetup.UseVisualStyleBackColor = true;
            this.btn_httpSetup.Visible = false;
            this.btn_httpSetup.Click += new System.EventHandler(this.btn_httpSetup_Click);
            // 
            // setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(1655, 725);
            this.Controls.Add(this.btn_httpSetup);
            this.Controls.Add(this.gb_audio);
            this.Controls.Add(this.gb_blackbox);
            this.Controls.Add(this.cb_licensing);
            this.Controls.Add(this.gb_vcodec);
            this.Controls.Add(this.gb_gpio);
            this.Controls.Add(this.gb_media);
            this.Controls.Add(this.gb_store);
            this.Controls.Add(this.gb_fileformat);
            this.Controls.Add(this.gb_overlay);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gb_quality);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cb_close);
            this.Controls.Add(this.cb_reset);
            this.Controls.Add(this.cb_apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "setup";
            this.Text = "Four264-DM2 SETUP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.setup_FormClosing);
            this.Load += new System.EventHandler(this.setup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_quality.ResumeLayout(false);
            this.gb_quality.PerformLayout();
            this.cms_quality.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gb_vcodec.ResumeLayout(false);
            this.gb_vcodec.PerformLayout();
            this.gb_fileformat.ResumeLayout(false);
            this.gb_fileformat.PerformLayout();
            this.gb_store.ResumeLayout(false);
            this.gb_store.PerformLayout();
            this.gb_media.ResumeLayout(false);
            this.gb_media.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gb_overlay.ResumeLayout(false);
            this.gb_overlay.PerformLayout();
            this.gb_gpio.ResumeLayout(false);
            this.gb_gpio.PerformLayout();
            this.gb_blackbox.ResumeLayout(false);
            this.gb_blackbox.PerformLayout();
            this.gb_audio.ResumeLayout(false);
            this.gb_audio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_audio_masterVolume)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
