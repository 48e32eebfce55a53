namespace PelnoVo.DVCiHD
{
    partial class setup_ipsrc2
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms_config = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_setup_title = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_assign_c1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_assign_c2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_assign_c3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_assign_c4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tt_helper = new System.Windows.Forms.ToolTip(this.components);
            this.timer_updatedCheck = new System.Windows.Forms.Timer(this.components);
            this.panel_setup = new System.Windows.Forms.Panel();
            this.rb_dvci = new System.Windows.Forms.RadioButton();
            this.rb_dvri = new System.Windows.Forms.RadioButton();
            this.rb_other = new System.Windows.Forms.RadioButton();
            this.ddlb_other = new System.Windows.Forms.ComboBox();
            this.rb_custom = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.sle_srcIPAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.sle_url = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sle_friendlyName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ddlb_alt1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ddlb_alt2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ddlb_alt3 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ddlb_alt4 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ddlb_src_titleLayer = new System.Windows.Forms.ComboBox();
            this.btn_setup_apply = new System.Windows.Forms.Button();
            this.btn_setup_close = new System.Windows.Forms.Button();
            this.panel_swSetup = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.ddlb_sw_default = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ddlb_sw_alt1 = new System.Windows.Forms.ComboBox();
            this.btn_config_swInput1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.ddlb_titleLayer1 = new System.Windows.Forms.ComboBox();
            this.cbx_16x9_swIn1 = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ddlb_sw_alt2 = new System.Windows.Forms.ComboBox();
            this.btn_config_swInput2 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.ddlb_titleLayer2 = new System.Windows.Forms.ComboBox();
            this.cbx_16x9_swIn2 = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ddlb_sw_alt3 = new System.Windows.Forms.ComboBox();
            this.btn_config_swInput3 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.ddlb_titleLayer3 = new System.Windows.Forms.ComboBox();
            this.cbx_16x9_swIn3 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ddlb_sw_alt4 = new System.Windows.Forms.ComboBox();
            this.btn_config_swInput4 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.ddlb_titleLayer4 = new System.Windows.Forms.ComboBox();
            this.cbx_16x9_swIn4 = new System.Windows.Forms.CheckBox();
            this.btn_setupSW_apply = new System.Windows.Forms.Button();
            this.btn_setupSW_close = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.st_src_1 = new System.Windows.Forms.Label();
            this.st_src_2 = new System.Windows.Forms.Label();
            this.st_src_3 = new System.Windows.Forms.Label();
            this.st_src_4 = new System.Windows.Forms.Label();
            this.st_src_5 = new System.Windows.Forms.Label();
            this.st_src_6 = new System.Windows.Forms.Label();
            this.st_src_7 = new System.Windows.Forms.Label();
            this.st_src_8 = new System.Windows.Forms.Label();
            this.st_src_9 = new System.Windows.Forms.Label();
            this.st_src_10 = new System.Windows.Forms.Label();
            this.st_src_11 = new System.Windows.Forms.Label();
            this.st_src_12 = new System.Windows.Forms.Label();
            this.st_src_13 = new System.Windows.Forms.Label();
            this.st_src_14 = new System.Windows.Forms.Label();
            this.st_src_15 = new System.Windows.Forms.Label();
            this.st_src_16 = new System.Windows.Forms.Label();
            this.st_src_17 = new System.Windows.Forms.Label();
            this.st_src_18 = new System.Windows.Forms.Label();
            this.st_src_19 = new System.Windows.Forms.Label();
            this.st_src_20 = new System.Windows.Forms.Label();
            this.st_src_21 = new System.Windows.Forms.Label();
            this.st_src_22 = new System.Windows.Forms.Label();
            this.st_src_23 = new System.Windows.Forms.Label();
            this.st_src_24 = new System.Windows.Forms.Label();
            this.st_src_25 = new System.Windows.Forms.Label();
            this.st_src_26 = new System.Windows.Forms.Label();
            this.st_src_27 = new System.Windows.Forms.Label();
            this.st_src_28 = new System.Windows.Forms.Label();
            this.st_src_29 = new System.Windows.Forms.Label();
            this.st_src_30 = new System.Windows.Forms.Label();
            this.st_src_31 = new System.Windows.Forms.Label();
            this.st_src_32 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.gb_1 = new System.Windows.Forms.GroupBox();
            this.st_name1 = new System.Windows.Forms.Label();
            this.st_nameHolder1 = new System.Windows.Forms.Label();
            this.btn_configSource1 = new System.Windows.Forms.Button();
            this.btn_clearSource1 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.sle_channelName1 = new System.Windows.Forms.TextBox();
            this.gb_2 = new System.Windows.Forms.GroupBox();
            this.st_name2 = new System.Windows.Forms.Label();
            this.st_nameHolder2 = new System.Windows.Forms.Label();
            this.btn_configSource2 = new System.Windows.Forms.Button();
            this.btn_clearSource2 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.sle_channelName2 = new System.Windows.Forms.TextBox();
            this.gb_3 = new System.Windows.Forms.GroupBox();
            this.st_name3 = new System.Windows.Forms.Label();
            this.st_nameHolder3 = new System.Windows.Forms.Label();
            this.btn_configSource3 = new System.Windows.Forms.Button();
            this.btn_clearSource3 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.sle_channelName3 = new System.Windows.Forms.TextBox();
            this.gb_4 = new System.Windows.Forms.GroupBox();
            this.st_name4 = new System.Windows.Forms.Label();
            this.st_nameHolder4 = new System.Windows.Forms.Label();
            this.btn_configSource4 = new System.Windows.Forms.Button();
            this.btn_clearSource4 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.sle_channelName4 = new System.Windows.Forms.TextBox();
            this.gb_s1 = new System.Windows.Forms.GroupBox();
            this.st_name1Single = new System.Windows.Forms.Label();
            this.btn_configSource1single = new System.Windows.Forms.Button();
            this.btn_clearSingle1 = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_finished = new System.Windows.Forms.Button();
            this.btn_cancelSingle = new System.Windows.Forms.Button();
            this.btn_finishedSingle = new System.Windows.Forms.Button();
            this.cms_config.SuspendLayout();
            this.panel_setup.SuspendLayout();
            this.panel_swSetup.SuspendLayout();
            this.gb_1.SuspendLayout();
            this.gb_2.SuspendLayout();
            this.gb_3.SuspendLayout();
            this.gb_4.SuspendLayout();
            this.gb_s1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cms_config
            // 
            this.cms_config.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_setup_title,
            this.tsmi_edit,
            this.tsmi_assign_c1,
            this.tsmi_assign_c2,
            this.tsmi_assign_c3,
            this.tsmi_assign_c4});
            this.cms_config.Name = "cms_config";
            this.cms_config.Size = new System.Drawing.Size(200, 136);
            this.cms_config.Opening += new System.ComponentModel.CancelEventHandler(this.cms_config_Opening);
            // 
            // tsmi_setup_title
            // 
            this.tsmi_setup_title.Name = "tsmi_setup_title";
            this.tsmi_setup_title.Size = new System.Drawing.Size(199, 22);
            this.tsmi_setup_title.Text = "SETUP SOURCE";
            this.tsmi_setup_title.Enabled = false;
            // 
            // tsmi_edit
            // 
            this.tsmi_edit.Name = "tsmi_edit";
            this.tsmi_edit.Size = new System.Drawing.Size(199, 22);
            this.tsmi_edit.Text = "EDIT SOURCE";
            this.tsmi_edit.Click += new System.EventHandler(this.tsmi_edit_Click);
            // 
            // tsmi_assign_c1
            // 
            this.tsmi_assign_c1.Name = "tsmi_assign_c1";
            this.tsmi_assign_c1.Size = new System.Drawing.Size(199, 22);
            this.tsmi_assign_c1.Text = "ASSIGN TO CHANNEL 1";
            this.tsmi_assign_c1.Click += new System.EventHandler(this.tsmi_assign_c1_Click);
            // 
            // tsmi_assign_c2
            // 
            this.tsmi_assign_c2.Name = "tsmi_assign_c2";
            this.tsmi_assign_c2.Size = new System.Drawing.Size(199, 22);
            this.tsmi_assign_c2.Text = "ASSIGN TO CHANNEL 2";
            this.tsmi_assign_c2.Click += new System.EventHandler(this.tsmi_assign_c2_Click);
            // 
            // tsmi_assign_c3
            // 
            this.tsmi_assign_c3.Name = "tsmi_assign_c3";
            this.tsmi_assign_c3.Size = new System.Drawing.Size(199, 22);
            this.tsmi_assign_c3.Text = "ASSIGN TO CHANNEL 3";
            this.tsmi_assign_c3.Click += new System.EventHandler(this.tsmi_assign_c3_Click);
            // 
            // tsmi_assign_c4
            // 
            this.tsmi_assign_c4.Name = "tsmi_assign_c4";
            this.tsmi_assign_c4.Size = new System.Drawing.Size(199, 22);
            this.tsmi_assign_c4.Text = "ASSIGN TO CHANNEL 4";
            this.tsmi_assign_c4.Click += new System.EventHandler(this.tsmi_assign_c4_Click);
            // 
            // timer_updatedCheck
            // 
            this.timer_updatedCheck.Enabled = true;
            this.timer_updatedCheck.Interval = 500;
            this.timer_updatedCheck.Tick += new System.EventHandler(this.timer_updatedCheck_Tick);
            // 
            // panel_setup
            // 
            this.panel_setup.Controls.Add(this.rb_dvci);
            this.panel_setup.Controls.Add(this.rb_dvri);
            this.panel_setup.Controls.Add(this.rb_other);
            this.panel_setup.Controls.Add(this.ddlb_other);
            this.panel_setup.Controls.Add(this.rb_custom);
            this.panel_setup.Controls.Add(this.label1);
            this.panel_setup.Controls.Add(this.sle_srcIPAddress);
            this.panel_setup.Controls.Add(this.label2);
            this.panel_setup.Controls.Add(this.sle_url);
            this.panel_setup.Controls.Add(this.label3);
            this.panel_setup.Controls.Add(this.sle_friendlyName);
            this.panel_setup.Controls.Add(this.label4);
            this.panel_setup.Controls.Add(this.ddlb_alt1);
            this.panel_setup.Controls.Add(this.label5);
            this.panel_setup.Controls.Add(this.ddlb_alt2);
            this.panel_setup.Controls.Add(this.label6);
            this.panel_setup.Controls.Add(this.ddlb_alt3);
            this.panel_setup.Controls.Add(this.label7);
            this.panel_setup.Controls.Add(this.ddlb_alt4);
            this.panel_setup.Controls.Add(this.label8);
            this.panel_setup.Controls.Add(this.ddlb_src_titleLayer);
            this.panel_setup.Controls.Add(this.btn_setup_apply);
            this.panel_setup.Controls.Add(this.btn_setup_close);
            this.panel_setup.Location = new System.Drawing.Point(462, 12);
            this.panel_setup.Name = "panel_setup";
            this.panel_setup.Size = new System.Drawing.Size(430, 576);
            this.panel_setup.TabIndex = 0;
            this.panel_setup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_setup.Visible = false;
            // 
            // rb_dvci
            // 
            this.rb_dvci.AutoSize = true;
            this.rb_dvci.Location = new System.Drawing.Point(16, 16);
            this.rb_dvci.Name = "rb_dvci";
            this.rb_dvci.Size = new System.Drawing.Size(98, 17);
            this.rb_dvci.TabIndex = 1;
            this.rb_dvci.Text = "PELNOVO DVCi";
            this.rb_dvci.TabStop = true;
            this.rb_dvci.UseVisualStyleBackColor = true;
            // 
            // rb_dvri
            // 
            this.rb_dvri.AutoSize = true;
            this.rb_dvri.Location = new System.Drawing.Point(16, 42);
            this.rb_dvri.Name = "rb_dvri";
            this.rb_dvri.Size = new System.Drawing.Size(91, 17);
            this.rb_dvri.TabIndex = 2;
            this.rb_dvri.Text = "PELNOVO DVR";
            this.rb_dvri.TabStop = true;
            this.rb_dvri.UseVisualStyleBackColor = true;
            // 
            // rb_other
            // 
            this.rb_other.AutoSize = true;
            this.rb_other.Location = new System.Drawing.Point(16, 68);
            this.rb_other.Name = "rb_other";
            this.rb_other.Size = new System.Drawing.Size(49, 17);
            this.rb_other.TabIndex = 3;
            this.rb_other.Text = "OTHER";
            this.rb_other.TabStop = true;
            this.rb_other.UseVisualStyleBackColor = true;
            this.rb_other.CheckedChanged += new System.EventHandler(this.rb_other_CheckedChanged);
            // 
            // ddlb_other
            // 
            this.ddlb_other.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlb_other.FormattingEnabled = true;
            this.ddlb_other.Items.AddRange(new object[] {
            "None"});
            this.ddlb_other.Location = new System.Drawing.Point(130, 66);
            this.ddlb_other.Name = "ddlb_other";
            this.ddlb_other.Size = new System.Drawing.Size(270, 21);
            this.ddlb_other.TabIndex = 4;
            this.ddlb_other.SelectedIndexChanged += new System.EventHandler(this.ddlb_other_SelectedIndexChanged);
            // 
            // rb_custom
            // 
            this.rb_custom.AutoSize = true;
            this.rb_custom.Location = new System.Drawing.Point(16, 94);
            this.rb_custom.Name = "rb_custom";
            this.rb_custom.Size = new System.Drawing.Size(56, 17);
            this.rb_custom.TabIndex = 5;
            this.rb_custom.Text = "CUSTOM";
            this.rb_custom.TabStop = true;
            this.rb_custom.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "IP ADDRESS";
            // 
            // sle_srcIPAddress
            // 
            this.sle_srcIPAddress.Location = new System.Drawing.Point(130, 130);
            this.sle_srcIPAddress.Name = "sle_srcIPAddress";
            this.sle_srcIPAddress.Size = new System.Drawing.Size(270, 20);
            this.sle_srcIPAddress.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "URL";
            // 
            // sle_url
            // 
            this.sle_url.Location = new System.Drawing.Point(130, 160);
            this.sle_url.Name = "sle_url";
            this.sle_url.Size = new System.Drawing.Size(270, 20);
            this.sle_url.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "FRIENDLY NAME";
            // 
            // sle_friendlyName
            // 
            this.sle_friendlyName.Location = new System.Drawing.Point(130, 190);
            this.sle_friendlyName.Name = "sle_friendlyName";
            this.sle_friendlyName.Size = new System.Drawing.Size(270, 20);
            this.sle_friendlyName.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 234);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "ALT URL 1";
            // 
            // ddlb_alt1
            // 
            this.ddlb_alt1.FormattingEnabled = true;
            this.ddlb_alt1.Items.AddRange(new object[] {
            "None"});
            this.ddlb_alt1.Location = new System.Drawing.Point(130, 230);
            this.ddlb_alt1.Name = "ddlb_alt1";
            this.ddlb_alt1.Size = new System.Drawing.Size(270, 21);
            this.ddlb_alt1.TabIndex = 13;
            this.ddlb_alt1.SelectedIndexChanged += new System.EventHandler(this.ddlb_alt1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 264);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "ALT URL 2";
            // 
            // ddlb_alt2
            // 
            this.ddlb_alt2.FormattingEnabled = true;
            this.ddlb_alt2.Items.AddRange(new object[] {
            "None"});
            this.ddlb_alt2.Location = new System.Drawing.Point(130, 260);
            this.ddlb_alt2.Name = "ddlb_alt2";
            this.ddlb_alt2.Size = new System.Drawing.Size(270, 21);
            this.ddlb_alt2.TabIndex = 15;
            this.ddlb_alt2.SelectedIndexChanged += new System.EventHandler(this.ddlb_alt2_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 294);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "ALT URL 3";
            // 
            // ddlb_alt3
            // 
            this.ddlb_alt3.FormattingEnabled = true;
            this.ddlb_alt3.Items.AddRange(new object[] {
            "None"});
            this.ddlb_alt3.Location = new System.Drawing.Point(130, 290);
            this.ddlb_alt3.Name = "ddlb_alt3";
            this.ddlb_alt3.Size = new System.Drawing.Size(270, 21);
            this.ddlb_alt3.TabIndex = 17;
            this.ddlb_alt3.SelectedIndexChanged += new System.EventHandler(this.ddlb_alt3_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 324);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "ALT URL 4";
            // 
            // ddlb_alt4
            // 
            this.ddlb_alt4.FormattingEnabled = true;
            this.ddlb_alt4.Items.AddRange(new object[] {
            "None"});
            this.ddlb_alt4.Location = new System.Drawing.Point(130, 320);
            this.ddlb_alt4.Name = "ddlb_alt4";
            this.ddlb_alt4.Size = new System.Drawing.Size(270, 21);
            this.ddlb_alt4.TabIndex = 19;
            this.ddlb_alt4.SelectedIndexChanged += new System.EventHandler(this.ddlb_alt4_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 354);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "TITLE LAYER";
            // 
            // ddlb_src_titleLayer
            // 
            this.ddlb_src_titleLayer.FormattingEnabled = true;
            this.ddlb_src_titleLayer.Items.AddRange(new object[] {
            "-",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ddlb_src_titleLayer.Location = new System.Drawing.Point(130, 350);
            this.ddlb_src_titleLayer.Name = "ddlb_src_titleLayer";
            this.ddlb_src_titleLayer.Size = new System.Drawing.Size(80, 21);
            this.ddlb_src_titleLayer.TabIndex = 21;
            this.ddlb_src_titleLayer.SelectedIndexChanged += new System.EventHandler(this.ddlb_src_titleLayer_SelectedIndexChanged);
            // 
            // btn_setup_apply
            // 
            this.btn_setup_apply.Location = new System.Drawing.Point(214, 528);
            this.btn_setup_apply.Name = "btn_setup_apply";
            this.btn_setup_apply.Size = new System.Drawing.Size(96, 32);
            this.btn_setup_apply.TabIndex = 22;
            this.btn_setup_apply.Text = "APPLY";
            this.btn_setup_apply.UseVisualStyleBackColor = true;
            this.btn_setup_apply.Click += new System.EventHandler(this.btn_setup_apply_Click);
            // 
            // btn_setup_close
            // 
            this.btn_setup_close.Location = new System.Drawing.Point(318, 528);
            this.btn_setup_close.Name = "btn_setup_close";
            this.btn_setup_close.Size = new System.Drawing.Size(96, 32);
            this.btn_setup_close.TabIndex = 23;
            this.btn_setup_close.Text = "CLOSE";
            this.btn_setup_close.UseVisualStyleBackColor = true;
            this.btn_setup_close.Click += new System.EventHandler(this.btn_setup_close_Click);
            // 
            // panel_swSetup
            // 
            this.panel_swSetup.Controls.Add(this.label9);
            this.panel_swSetup.Controls.Add(this.ddlb_sw_default);
            this.panel_swSetup.Controls.Add(this.label10);
            this.panel_swSetup.Controls.Add(this.ddlb_sw_alt1);
            this.panel_swSetup.Controls.Add(this.btn_config_swInput1);
            this.panel_swSetup.Controls.Add(this.label11);
            this.panel_swSetup.Controls.Add(this.ddlb_titleLayer1);
            this.panel_swSetup.Controls.Add(this.cbx_16x9_swIn1);
            this.panel_swSetup.Controls.Add(this.label12);
            this.panel_swSetup.Controls.Add(this.ddlb_sw_alt2);
            this.panel_swSetup.Controls.Add(this.btn_config_swInput2);
            this.panel_swSetup.Controls.Add(this.label13);
            this.panel_swSetup.Controls.Add(this.ddlb_titleLayer2);
            this.panel_swSetup.Controls.Add(this.cbx_16x9_swIn2);
            this.panel_swSetup.Controls.Add(this.label14);
            this.panel_swSetup.Controls.Add(this.ddlb_sw_alt3);
            this.panel_swSetup.Controls.Add(this.btn_config_swInput3);
            this.panel_swSetup.Controls.Add(this.label15);
            this.panel_swSetup.Controls.Add(this.ddlb_titleLayer3);
            this.panel_swSetup.Controls.Add(this.cbx_16x9_swIn3);
            this.panel_swSetup.Controls.Add(this.label16);
            this.panel_swSetup.Controls.Add(this.ddlb_sw_alt4);
            this.panel_swSetup.Controls.Add(this.btn_config_swInput4);
            this.panel_swSetup.Controls.Add(this.label17);
            this.panel_swSetup.Controls.Add(this.ddlb_titleLayer4);
            this.panel_swSetup.Controls.Add(this.cbx_16x9_swIn4);
            this.panel_swSetup.Controls.Add(this.btn_setupSW_apply);
            this.panel_swSetup.Controls.Add(this.btn_setupSW_close);
            this.panel_swSetup.Location = new System.Drawing.Point(462, 12);
            this.panel_swSetup.Name = "panel_swSetup";
            this.panel_swSetup.Size = new System.Drawing.Size(430, 576);
            this.panel_swSetup.TabIndex = 24;
            this.panel_swSetup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_swSetup.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "DEFAULT URL";
            // 
            // ddlb_sw_default
            // 
            this.ddlb_sw_default.FormattingEnabled = true;
            this.ddlb_sw_default.Location = new System.Drawing.Point(130, 16);
            this.ddlb_sw_default.Name = "ddlb_sw_default";
            this.ddlb_sw_default.Size = new System.Drawing.Size(270, 21);
            this.ddlb_sw_default.TabIndex = 26;
            this.ddlb_sw_default.SelectedIndexChanged += new System.EventHandler(this.ddlb_sw_default_SelectedIndexChanged);
            this.ddlb_sw_default.TextChanged += new System.EventHandler(this.ddlb_sw_default_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 64);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "INPUT 1";
            // 
            // ddlb_sw_alt1
            // 
            this.ddlb_sw_alt1.FormattingEnabled = true;
            this.ddlb_sw_alt1.Items.AddRange(new object[] {
            "None"});
            this.ddlb_sw_alt1.Location = new System.Drawing.Point(130, 60);
            this.ddlb_sw_alt1.Name = "ddlb_sw_alt1";
            this.ddlb_sw_alt1.Size = new System.Drawing.Size(190, 21);
            this.ddlb_sw_alt1.TabIndex = 28;
            this.ddlb_sw_alt1.SelectedIndexChanged += new System.EventHandler(this.ddlb_sw_alt1_SelectedIndexChanged);
            // 
            // btn_config_swInput1
            // 
            this.btn_config_swInput1.Location = new System.Drawing.Point(328, 58);
            this.btn_config_swInput1.Name = "btn_config_swInput1";
            this.btn_config_swInput1.Size = new System.Drawing.Size(72, 26);
            this.btn_config_swInput1.TabIndex = 29;
            this.btn_config_swInput1.Text = "CONFIG";
            this.btn_config_swInput1.UseVisualStyleBackColor = true;
            this.btn_config_swInput1.Visible = false;
            this.btn_config_swInput1.Click += new System.EventHandler(this.btn_config_swInput_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(130, 94);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 13);
            this.label11.TabIndex = 30;
            this.label11.Text = "TITLE";
            // 
            // ddlb_titleLayer1
            // 
            this.ddlb_titleLayer1.FormattingEnabled = true;
            this.ddlb_titleLayer1.Items.AddRange(new object[] {
            "-",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ddlb_titleLayer1.Location = new System.Drawing.Point(176, 90);
            this.ddlb_titleLayer1.Name = "ddlb_titleLayer1";
            this.ddlb_titleLayer1.Size = new System.Drawing.Size(60, 21);
            this.ddlb_titleLayer1.TabIndex = 31;
            this.ddlb_titleLayer1.SelectedIndexChanged += new System.EventHandler(this.ddlb_titleLayer1_SelectedIndexChanged);
            // 
            // cbx_16x9_swIn1
            // 
            this.cbx_16x9_swIn1.AutoSize = true;
            this.cbx_16x9_swIn1.Location = new System.Drawing.Point(250, 92);
            this.cbx_16x9_swIn1.Name = "cbx_16x9_swIn1";
            this.cbx_16x9_swIn1.Size = new System.Drawing.Size(48, 17);
            this.cbx_16x9_swIn1.TabIndex = 32;
            this.cbx_16x9_swIn1.Text = "16x9";
            this.cbx_16x9_swIn1.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 13);
            this.label12.TabIndex = 33;
            this.label12.Text = "INPUT 2";
            // 
            // ddlb_sw_alt2
            // 
            this.ddlb_sw_alt2.FormattingEnabled = true;
            this.ddlb_sw_alt2.Items.AddRange(new object[] {
            "None"});
            this.ddlb_sw_alt2.Location = new System.Drawing.Point(130, 124);
            this.ddlb_sw_alt2.Name = "ddlb_sw_alt2";
            this.ddlb_sw_alt2.Size = new System.Drawing.Size(190, 21);
            this.ddlb_sw_alt2.TabIndex = 34;
            this.ddlb_sw_alt2.SelectedIndexChanged += new System.EventHandler(this.ddlb_sw_alt2_SelectedIndexChanged);
            // 
            // btn_config_swInput2
            // 
            this.btn_config_swInput2.Location = new System.Drawing.Point(328, 122);
            this.btn_config_swInput2.Name = "btn_config_swInput2";
            this.btn_config_swInput2.Size = new System.Drawing.Size(72, 26);
            this.btn_config_swInput2.TabIndex = 35;
            this.btn_config_swInput2.Text = "CONFIG";
            this.btn_config_swInput2.UseVisualStyleBackColor = true;
            this.btn_config_swInput2.Visible = false;
            this.btn_config_swInput2.Click += new System.EventHandler(this.btn_config_swInput_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(130, 158);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 13);
            this.label13.TabIndex = 36;
            this.label13.Text = "TITLE";
            // 
            // ddlb_titleLayer2
            // 
            this.ddlb_titleLayer2.FormattingEnabled = true;
            this.ddlb_titleLayer2.Items.AddRange(new object[] {
            "-",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ddlb_titleLayer2.Location = new System.Drawing.Point(176, 154);
            this.ddlb_titleLayer2.Name = "ddlb_titleLayer2";
            this.ddlb_titleLayer2.Size = new System.Drawing.Size(60, 21);
            this.ddlb_titleLayer2.TabIndex = 37;
            this.ddlb_titleLayer2.SelectedIndexChanged += new System.EventHandler(this.ddlb_titleLayer2_SelectedIndexChanged);
            // 
            // cbx_16x9_swIn2
            // 
            this.cbx_16x9_swIn2.AutoSize = true;
            this.cbx_16x9_swIn2.Location = new System.Drawing.Point(250, 156);
            this.cbx_16x9_swIn2.Name = "cbx_16x9_swIn2";
            this.cbx_16x9_swIn2.Size = new System.Drawing.Size(48, 17);
            this.cbx_16x9_swIn2.TabIndex = 38;
            this.cbx_16x9_swIn2.Text = "16x9";
            this.cbx_16x9_swIn2.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 192);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(49, 13);
            this.label14.TabIndex = 39;
            this.label14.Text = "INPUT 3";
            // 
            // ddlb_sw_alt3
            // 
            this.ddlb_sw_alt3.FormattingEnabled = true;
            this.ddlb_sw_alt3.Items.AddRange(new object[] {
            "None"});
            this.ddlb_sw_alt3.Location = new System.Drawing.Point(130, 188);
            this.ddlb_sw_alt3.Name = "ddlb_sw_alt3";
            this.ddlb_sw_alt3.Size = new System.Drawing.Size(190, 21);
            this.ddlb_sw_alt3.TabIndex = 40;
            this.ddlb_sw_alt3.SelectedIndexChanged += new System.EventHandler(this.ddlb_sw_alt3_SelectedIndexChanged);
            // 
            // btn_config_swInput3
            // 
            this.btn_config_swInput3.Location = new System.Drawing.Point(328, 186);
            this.btn_config_swInput3.Name = "btn_config_swInput3";
            this.btn_config_swInput3.Size = new System.Drawing.Size(72, 26);
            this.btn_config_swInput3.TabIndex = 41;
            this.btn_config_swInput3.Text = "CONFIG";
            this.btn_config_swInput3.UseVisualStyleBackColor = true;
            this.btn_config_swInput3.Visible = false;
            this.btn_config_swInput3.Click += new System.EventHandler(this.btn_config_swInput_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(130, 222);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 13);
            this.label15.TabIndex = 42;
            this.label15.Text = "TITLE";
            // 
            // ddlb_titleLayer3
            // 
            this.ddlb_titleLayer3.FormattingEnabled = true;
            this.ddlb_titleLayer3.Items.AddRange(new object[] {
            "-",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ddlb_titleLayer3.Location = new System.Drawing.Point(176, 218);
            this.ddlb_titleLayer3.Name = "ddlb_titleLayer3";
            this.ddlb_titleLayer3.Size = new System.Drawing.Size(60, 21);
            this.ddlb_titleLayer3.TabIndex = 43;
            this.ddlb_titleLayer3.SelectedIndexChanged += new System.EventHandler(this.ddlb_titleLayer3_SelectedIndexChanged);
            // 
            // cbx_16x9_swIn3
            // 
            this.cbx_16x9_swIn3.AutoSize = true;
            this.cbx_16x9_swIn3.Location = new System.Drawing.Point(250, 220);
            this.cbx_16x9_swIn3.Name = "cbx_16x9_swIn3";
            this.cbx_16x9_swIn3.Size = new System.Drawing.Size(48, 17);
            this.cbx_16x9_swIn3.TabIndex = 44;
            this.cbx_16x9_swIn3.Text = "16x9";
            this.cbx_16x9_swIn3.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 256);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 13);
            this.label16.TabIndex = 45;
            this.label16.Text = "INPUT 4";
            // 
            // ddlb_sw_alt4
            // 
            this.ddlb_sw_alt4.FormattingEnabled = true;
            this.ddlb_sw_alt4.Items.AddRange(new object[] {
            "None"});
            this.ddlb_sw_alt4.Location = new System.Drawing.Point(130, 252);
            this.ddlb_sw_alt4.Name = "ddlb_sw_alt4";
            this.ddlb_sw_alt4.Size = new System.Drawing.Size(190, 21);
            this.ddlb_sw_alt4.TabIndex = 46;
            this.ddlb_sw_alt4.SelectedIndexChanged += new System.EventHandler(this.ddlb_sw_alt4_SelectedIndexChanged);
            // 
            // btn_config_swInput4
            // 
            this.btn_config_swInput4.Location = new System.Drawing.Point(328, 250);
            this.btn_config_swInput4.Name = "btn_config_swInput4";
            this.btn_config_swInput4.Size = new System.Drawing.Size(72, 26);
            this.btn_config_swInput4.TabIndex = 47;
            this.btn_config_swInput4.Text = "CONFIG";
            this.btn_config_swInput4.UseVisualStyleBackColor = true;
            this.btn_config_swInput4.Visible = false;
            this.btn_config_swInput4.Click += new System.EventHandler(this.btn_config_swInput_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(130, 286);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 48;
            this.label17.Text = "TITLE";
            // 
            // ddlb_titleLayer4
            // 
            this.ddlb_titleLayer4.FormattingEnabled = true;
            this.ddlb_titleLayer4.Items.AddRange(new object[] {
            "-",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ddlb_titleLayer4.Location = new System.Drawing.Point(176, 282);
            this.ddlb_titleLayer4.Name = "ddlb_titleLayer4";
            this.ddlb_titleLayer4.Size = new System.Drawing.Size(60, 21);
            this.ddlb_titleLayer4.TabIndex = 49;
            this.ddlb_titleLayer4.SelectedIndexChanged += new System.EventHandler(this.ddlb_titleLayer4_SelectedIndexChanged);
            // 
            // cbx_16x9_swIn4
            // 
            this.cbx_16x9_swIn4.AutoSize = true;
            this.cbx_16x9_swIn4.Location = new System.Drawing.Point(250, 284);
            this.cbx_16x9_swIn4.Name = "cbx_16x9_swIn4";
            this.cbx_16x9_swIn4.Size = new System.Drawing.Size(48, 17);
            this.cbx_16x9_swIn4.TabIndex = 50;
            this.cbx_16x9_swIn4.Text = "16x9";
            this.cbx_16x9_swIn4.UseVisualStyleBackColor = true;
            // 
            // btn_setupSW_apply
            // 
            this.btn_setupSW_apply.Location = new System.Drawing.Point(214, 528);
            this.btn_setupSW_apply.Name = "btn_setupSW_apply";
            this.btn_setupSW_apply.Size = new System.Drawing.Size(96, 32);
            this.btn_setupSW_apply.TabIndex = 51;
            this.btn_setupSW_apply.Text = "APPLY";
            this.btn_setupSW_apply.UseVisualStyleBackColor = true;
            this.btn_setupSW_apply.Click += new System.EventHandler(this.btn_setupSW_apply_Click);
            // 
            // btn_setupSW_close
            // 
            this.btn_setupSW_close.Location = new System.Drawing.Point(318, 528);
            this.btn_setupSW_close.Name = "btn_setupSW_close";
            this.btn_setupSW_close.Size = new System.Drawing.Size(96, 32);
            this.btn_setupSW_close.TabIndex = 52;
            this.btn_setupSW_close.Text = "CLOSE";
            this.btn_setupSW_close.UseVisualStyleBackColor = true;
            this.btn_setupSW_close.Click += new System.EventHandler(this.btn_setupSW_close_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(49, 13);
            this.label18.TabIndex = 53;
            this.label18.Text = "SOURCES";
            // 
            // st_src_1
            // 
            this.st_src_1.BackColor = System.Drawing.Color.Silver;
            this.st_src_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_1.Location = new System.Drawing.Point(12, 36);
            this.st_src_1.Name = "st_src_1";
            this.st_src_1.Size = new System.Drawing.Size(90, 28);
            this.st_src_1.TabIndex = 54;
            this.st_src_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_1.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_2
            // 
            this.st_src_2.BackColor = System.Drawing.Color.Silver;
            this.st_src_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_2.Location = new System.Drawing.Point(110, 36);
            this.st_src_2.Name = "st_src_2";
            this.st_src_2.Size = new System.Drawing.Size(90, 28);
            this.st_src_2.TabIndex = 55;
            this.st_src_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_2.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_3
            // 
            this.st_src_3.BackColor = System.Drawing.Color.Silver;
            this.st_src_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_3.Location = new System.Drawing.Point(208, 36);
            this.st_src_3.Name = "st_src_3";
            this.st_src_3.Size = new System.Drawing.Size(90, 28);
            this.st_src_3.TabIndex = 56;
            this.st_src_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_3.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_4
            // 
            this.st_src_4.BackColor = System.Drawing.Color.Silver;
            this.st_src_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_4.Location = new System.Drawing.Point(306, 36);
            this.st_src_4.Name = "st_src_4";
            this.st_src_4.Size = new System.Drawing.Size(90, 28);
            this.st_src_4.TabIndex = 57;
            this.st_src_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_4.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_5
            // 
            this.st_src_5.BackColor = System.Drawing.Color.Silver;
            this.st_src_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_5.Location = new System.Drawing.Point(12, 70);
            this.st_src_5.Name = "st_src_5";
            this.st_src_5.Size = new System.Drawing.Size(90, 28);
            this.st_src_5.TabIndex = 58;
            this.st_src_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_5.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_6
            // 
            this.st_src_6.BackColor = System.Drawing.Color.Silver;
            this.st_src_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_6.Location = new System.Drawing.Point(110, 70);
            this.st_src_6.Name = "st_src_6";
            this.st_src_6.Size = new System.Drawing.Size(90, 28);
            this.st_src_6.TabIndex = 59;
            this.st_src_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_6.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_7
            // 
            this.st_src_7.BackColor = System.Drawing.Color.Silver;
            this.st_src_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_7.Location = new System.Drawing.Point(208, 70);
            this.st_src_7.Name = "st_src_7";
            this.st_src_7.Size = new System.Drawing.Size(90, 28);
            this.st_src_7.TabIndex = 60;
            this.st_src_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_7.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_8
            // 
            this.st_src_8.BackColor = System.Drawing.Color.Silver;
            this.st_src_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_8.Location = new System.Drawing.Point(306, 70);
            this.st_src_8.Name = "st_src_8";
            this.st_src_8.Size = new System.Drawing.Size(90, 28);
            this.st_src_8.TabIndex = 61;
            this.st_src_8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_8.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_9
            // 
            this.st_src_9.BackColor = System.Drawing.Color.Silver;
            this.st_src_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_9.Location = new System.Drawing.Point(12, 104);
            this.st_src_9.Name = "st_src_9";
            this.st_src_9.Size = new System.Drawing.Size(90, 28);
            this.st_src_9.TabIndex = 62;
            this.st_src_9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_9.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_10
            // 
            this.st_src_10.BackColor = System.Drawing.Color.Silver;
            this.st_src_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_10.Location = new System.Drawing.Point(110, 104);
            this.st_src_10.Name = "st_src_10";
            this.st_src_10.Size = new System.Drawing.Size(90, 28);
            this.st_src_10.TabIndex = 63;
            this.st_src_10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_10.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_11
            // 
            this.st_src_11.BackColor = System.Drawing.Color.Silver;
            this.st_src_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_11.Location = new System.Drawing.Point(208, 104);
            this.st_src_11.Name = "st_src_11";
            this.st_src_11.Size = new System.Drawing.Size(90, 28);
            this.st_src_11.TabIndex = 64;
            this.st_src_11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_11.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_12
            // 
            this.st_src_12.BackColor = System.Drawing.Color.Silver;
            this.st_src_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_12.Location = new System.Drawing.Point(306, 104);
            this.st_src_12.Name = "st_src_12";
            this.st_src_12.Size = new System.Drawing.Size(90, 28);
            this.st_src_12.TabIndex = 65;
            this.st_src_12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_12.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_13
            // 
            this.st_src_13.BackColor = System.Drawing.Color.Silver;
            this.st_src_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_13.Location = new System.Drawing.Point(12, 138);
            this.st_src_13.Name = "st_src_13";
            this.st_src_13.Size = new System.Drawing.Size(90, 28);
            this.st_src_13.TabIndex = 66;
            this.st_src_13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_13.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_14
            // 
            this.st_src_14.BackColor = System.Drawing.Color.Silver;
            this.st_src_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_14.Location = new System.Drawing.Point(110, 138);
            this.st_src_14.Name = "st_src_14";
            this.st_src_14.Size = new System.Drawing.Size(90, 28);
            this.st_src_14.TabIndex = 67;
            this.st_src_14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_14.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_15
            // 
            this.st_src_15.BackColor = System.Drawing.Color.Silver;
            this.st_src_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_15.Location = new System.Drawing.Point(208, 138);
            this.st_src_15.Name = "st_src_15";
            this.st_src_15.Size = new System.Drawing.Size(90, 28);
            this.st_src_15.TabIndex = 68;
            this.st_src_15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_15.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_16
            // 
            this.st_src_16.BackColor = System.Drawing.Color.Silver;
            this.st_src_16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_16.Location = new System.Drawing.Point(306, 138);
            this.st_src_16.Name = "st_src_16";
            this.st_src_16.Size = new System.Drawing.Size(90, 28);
            this.st_src_16.TabIndex = 69;
            this.st_src_16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_16.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_17
            // 
            this.st_src_17.BackColor = System.Drawing.Color.Silver;
            this.st_src_17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_17.Location = new System.Drawing.Point(12, 172);
            this.st_src_17.Name = "st_src_17";
            this.st_src_17.Size = new System.Drawing.Size(90, 28);
            this.st_src_17.TabIndex = 70;
            this.st_src_17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_17.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_17.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_18
            // 
            this.st_src_18.BackColor = System.Drawing.Color.Silver;
            this.st_src_18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_18.Location = new System.Drawing.Point(110, 172);
            this.st_src_18.Name = "st_src_18";
            this.st_src_18.Size = new System.Drawing.Size(90, 28);
            this.st_src_18.TabIndex = 71;
            this.st_src_18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_18.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_18.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_18.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_19
            // 
            this.st_src_19.BackColor = System.Drawing.Color.Silver;
            this.st_src_19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_19.Location = new System.Drawing.Point(208, 172);
            this.st_src_19.Name = "st_src_19";
            this.st_src_19.Size = new System.Drawing.Size(90, 28);
            this.st_src_19.TabIndex = 72;
            this.st_src_19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_19.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_19.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_20
            // 
            this.st_src_20.BackColor = System.Drawing.Color.Silver;
            this.st_src_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_20.Location = new System.Drawing.Point(306, 172);
            this.st_src_20.Name = "st_src_20";
            this.st_src_20.Size = new System.Drawing.Size(90, 28);
            this.st_src_20.TabIndex = 73;
            this.st_src_20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_20.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_20.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_20.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_21
            // 
            this.st_src_21.BackColor = System.Drawing.Color.Silver;
            this.st_src_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_21.Location = new System.Drawing.Point(12, 206);
            this.st_src_21.Name = "st_src_21";
            this.st_src_21.Size = new System.Drawing.Size(90, 28);
            this.st_src_21.TabIndex = 74;
            this.st_src_21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_21.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_21.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_21.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_22
            // 
            this.st_src_22.BackColor = System.Drawing.Color.Silver;
            this.st_src_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_22.Location = new System.Drawing.Point(110, 206);
            this.st_src_22.Name = "st_src_22";
            this.st_src_22.Size = new System.Drawing.Size(90, 28);
            this.st_src_22.TabIndex = 75;
            this.st_src_22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_22.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_22.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_22.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_23
            // 
            this.st_src_23.BackColor = System.Drawing.Color.Silver;
            this.st_src_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_23.Location = new System.Drawing.Point(208, 206);
            this.st_src_23.Name = "st_src_23";
            this.st_src_23.Size = new System.Drawing.Size(90, 28);
            this.st_src_23.TabIndex = 76;
            this.st_src_23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_23.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_23.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_23.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_24
            // 
            this.st_src_24.BackColor = System.Drawing.Color.Silver;
            this.st_src_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_24.Location = new System.Drawing.Point(306, 206);
            this.st_src_24.Name = "st_src_24";
            this.st_src_24.Size = new System.Drawing.Size(90, 28);
            this.st_src_24.TabIndex = 77;
            this.st_src_24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_24.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_24.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_24.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_24.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_25
            // 
            this.st_src_25.BackColor = System.Drawing.Color.Silver;
            this.st_src_25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_25.Location = new System.Drawing.Point(12, 240);
            this.st_src_25.Name = "st_src_25";
            this.st_src_25.Size = new System.Drawing.Size(90, 28);
            this.st_src_25.TabIndex = 78;
            this.st_src_25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_25.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_25.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_25.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_26
            // 
            this.st_src_26.BackColor = System.Drawing.Color.Silver;
            this.st_src_26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_26.Location = new System.Drawing.Point(110, 240);
            this.st_src_26.Name = "st_src_26";
            this.st_src_26.Size = new System.Drawing.Size(90, 28);
            this.st_src_26.TabIndex = 79;
            this.st_src_26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_26.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_26.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_26.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_26.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_27
            // 
            this.st_src_27.BackColor = System.Drawing.Color.Silver;
            this.st_src_27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_27.Location = new System.Drawing.Point(208, 240);
            this.st_src_27.Name = "st_src_27";
            this.st_src_27.Size = new System.Drawing.Size(90, 28);
            this.st_src_27.TabIndex = 80;
            this.st_src_27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_27.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_27.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_27.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_27.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_28
            // 
            this.st_src_28.BackColor = System.Drawing.Color.Silver;
            this.st_src_28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_28.Location = new System.Drawing.Point(306, 240);
            this.st_src_28.Name = "st_src_28";
            this.st_src_28.Size = new System.Drawing.Size(90, 28);
            this.st_src_28.TabIndex = 81;
            this.st_src_28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_28.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_28.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_28.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_29
            // 
            this.st_src_29.BackColor = System.Drawing.Color.Silver;
            this.st_src_29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_29.Location = new System.Drawing.Point(12, 274);
            this.st_src_29.Name = "st_src_29";
            this.st_src_29.Size = new System.Drawing.Size(90, 28);
            this.st_src_29.TabIndex = 82;
            this.st_src_29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_29.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_29.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_29.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_30
            // 
            this.st_src_30.BackColor = System.Drawing.Color.Silver;
            this.st_src_30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_30.Location = new System.Drawing.Point(110, 274);
            this.st_src_30.Name = "st_src_30";
            this.st_src_30.Size = new System.Drawing.Size(90, 28);
            this.st_src_30.TabIndex = 83;
            this.st_src_30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_30.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_30.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_30.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_30.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_31
            // 
            this.st_src_31.BackColor = System.Drawing.Color.Silver;
            this.st_src_31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_31.Location = new System.Drawing.Point(208, 274);
            this.st_src_31.Name = "st_src_31";
            this.st_src_31.Size = new System.Drawing.Size(90, 28);
            this.st_src_31.TabIndex = 84;
            this.st_src_31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_31.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_31.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_31.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_31.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // st_src_32
            // 
            this.st_src_32.BackColor = System.Drawing.Color.Silver;
            this.st_src_32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_src_32.Location = new System.Drawing.Point(306, 274);
            this.st_src_32.Name = "st_src_32";
            this.st_src_32.Size = new System.Drawing.Size(90, 28);
            this.st_src_32.TabIndex = 85;
            this.st_src_32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.st_src_32.DoubleClick += new System.EventHandler(this.st_src_DoubleClick);
            this.st_src_32.MouseDown += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseDown);
            this.st_src_32.MouseMove += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseMove);
            this.st_src_32.MouseUp += new System.Windows.Forms.MouseEventHandler(this.st_src_MouseUp);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 320);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(396, 40);
            this.label19.TabIndex = 86;
            this.label19.Text = "Drag a source onto a channel or double-click it. Right-click a source for its menu.";
            // 
            // gb_1
            // 
            this.gb_1.Controls.Add(this.st_name1);
            this.gb_1.Controls.Add(this.st_nameHolder1);
            this.gb_1.Controls.Add(this.btn_configSource1);
            this.gb_1.Controls.Add(this.btn_clearSource1);
            this.gb_1.Controls.Add(this.label20);
            this.gb_1.Controls.Add(this.sle_channelName1);
            this.gb_1.Location = new System.Drawing.Point(420, 12);
            this.gb_1.Name = "gb_1";
            this.gb_1.Size = new System.Drawing.Size(468, 124);
            this.gb_1.TabIndex = 87;
            this.gb_1.Text = "Channel 1";
            this.gb_1.TabStop = false;
            // 
            // st_name1
            // 
            this.st_name1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_name1.Location = new System.Drawing.Point(12, 24);
            this.st_name1.Name = "st_name1";
            this.st_name1.Size = new System.Drawing.Size(80, 28);
            this.st_name1.TabIndex = 88;
            this.st_name1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // st_nameHolder1
            // 
            this.st_nameHolder1.BackColor = System.Drawing.Color.White;
            this.st_nameHolder1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_nameHolder1.Location = new System.Drawing.Point(98, 24);
            this.st_nameHolder1.Name = "st_nameHolder1";
            this.st_nameHolder1.Size = new System.Drawing.Size(160, 28);
            this.st_nameHolder1.TabIndex = 89;
            this.st_nameHolder1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_configSource1
            // 
            this.btn_configSource1.Location = new System.Drawing.Point(270, 24);
            this.btn_configSource1.Name = "btn_configSource1";
            this.btn_configSource1.Size = new System.Drawing.Size(88, 28);
            this.btn_configSource1.TabIndex = 90;
            this.btn_configSource1.Text = "CONFIG";
            this.btn_configSource1.UseVisualStyleBackColor = true;
            this.btn_configSource1.Visible = false;
            this.btn_configSource1.Click += new System.EventHandler(this.btn_configSource_Click);
            // 
            // btn_clearSource1
            // 
            this.btn_clearSource1.Location = new System.Drawing.Point(366, 24);
            this.btn_clearSource1.Name = "btn_clearSource1";
            this.btn_clearSource1.Size = new System.Drawing.Size(88, 28);
            this.btn_clearSource1.TabIndex = 91;
            this.btn_clearSource1.Text = "CLEAR";
            this.btn_clearSource1.UseVisualStyleBackColor = true;
            this.btn_clearSource1.Visible = false;
            this.btn_clearSource1.Click += new System.EventHandler(this.btn_clearSource1_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 72);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 13);
            this.label20.TabIndex = 92;
            this.label20.Text = "NAME";
            // 
            // sle_channelName1
            // 
            this.sle_channelName1.Location = new System.Drawing.Point(98, 68);
            this.sle_channelName1.Name = "sle_channelName1";
            this.sle_channelName1.Size = new System.Drawing.Size(260, 20);
            this.sle_channelName1.TabIndex = 93;
            this.sle_channelName1.TextChanged += new System.EventHandler(this.sle_channelName1_TextChanged);
            // 
            // gb_2
            // 
            this.gb_2.Controls.Add(this.st_name2);
            this.gb_2.Controls.Add(this.st_nameHolder2);
            this.gb_2.Controls.Add(this.btn_configSource2);
            this.gb_2.Controls.Add(this.btn_clearSource2);
            this.gb_2.Controls.Add(this.label21);
            this.gb_2.Controls.Add(this.sle_channelName2);
            this.gb_2.Location = new System.Drawing.Point(420, 144);
            this.gb_2.Name = "gb_2";
            this.gb_2.Size = new System.Drawing.Size(468, 124);
            this.gb_2.TabIndex = 94;
            this.gb_2.Text = "Channel 2";
            this.gb_2.TabStop = false;
            // 
            // st_name2
            // 
            this.st_name2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_name2.Location = new System.Drawing.Point(12, 24);
            this.st_name2.Name = "st_name2";
            this.st_name2.Size = new System.Drawing.Size(80, 28);
            this.st_name2.TabIndex = 95;
            this.st_name2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // st_nameHolder2
            // 
            this.st_nameHolder2.BackColor = System.Drawing.Color.White;
            this.st_nameHolder2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_nameHolder2.Location = new System.Drawing.Point(98, 24);
            this.st_nameHolder2.Name = "st_nameHolder2";
            this.st_nameHolder2.Size = new System.Drawing.Size(160, 28);
            this.st_nameHolder2.TabIndex = 96;
            this.st_nameHolder2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_configSource2
            // 
            this.btn_configSource2.Location = new System.Drawing.Point(270, 24);
            this.btn_configSource2.Name = "btn_configSource2";
            this.btn_configSource2.Size = new System.Drawing.Size(88, 28);
            this.btn_configSource2.TabIndex = 97;
            this.btn_configSource2.Text = "CONFIG";
            this.btn_configSource2.UseVisualStyleBackColor = true;
            this.btn_configSource2.Visible = false;
            this.btn_configSource2.Click += new System.EventHandler(this.btn_configSource_Click);
            // 
            // btn_clearSource2
            // 
            this.btn_clearSource2.Location = new System.Drawing.Point(366, 24);
            this.btn_clearSource2.Name = "btn_clearSource2";
            this.btn_clearSource2.Size = new System.Drawing.Size(88, 28);
            this.btn_clearSource2.TabIndex = 98;
            this.btn_clearSource2.Text = "CLEAR";
            this.btn_clearSource2.UseVisualStyleBackColor = true;
            this.btn_clearSource2.Visible = false;
            this.btn_clearSource2.Click += new System.EventHandler(this.btn_clearSource2_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 72);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(28, 13);
            this.label21.TabIndex = 99;
            this.label21.Text = "NAME";
            // 
            // sle_channelName2
            // 
            this.sle_channelName2.Location = new System.Drawing.Point(98, 68);
            this.sle_channelName2.Name = "sle_channelName2";
            this.sle_channelName2.Size = new System.Drawing.Size(260, 20);
            this.sle_channelName2.TabIndex = 100;
            this.sle_channelName2.TextChanged += new System.EventHandler(this.sle_channelName2_TextChanged);
            // 
            // gb_3
            // 
            this.gb_3.Controls.Add(this.st_name3);
            this.gb_3.Controls.Add(this.st_nameHolder3);
            this.gb_3.Controls.Add(this.btn_configSource3);
            this.gb_3.Controls.Add(this.btn_clearSource3);
            this.gb_3.Controls.Add(this.label22);
            this.gb_3.Controls.Add(this.sle_channelName3);
            this.gb_3.Location = new System.Drawing.Point(420, 276);
            this.gb_3.Name = "gb_3";
            this.gb_3.Size = new System.Drawing.Size(468, 124);
            this.gb_3.TabIndex = 101;
            this.gb_3.Text = "Channel 3";
            this.gb_3.TabStop = false;
            // 
            // st_name3
            // 
            this.st_name3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_name3.Location = new System.Drawing.Point(12, 24);
            this.st_name3.Name = "st_name3";
            this.st_name3.Size = new System.Drawing.Size(80, 28);
            this.st_name3.TabIndex = 102;
            this.st_name3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // st_nameHolder3
            // 
            this.st_nameHolder3.BackColor = System.Drawing.Color.White;
            this.st_nameHolder3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_nameHolder3.Location = new System.Drawing.Point(98, 24);
            this.st_nameHolder3.Name = "st_nameHolder3";
            this.st_nameHolder3.Size = new System.Drawing.Size(160, 28);
            this.st_nameHolder3.TabIndex = 103;
            this.st_nameHolder3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_configSource3
            // 
            this.btn_configSource3.Location = new System.Drawing.Point(270, 24);
            this.btn_configSource3.Name = "btn_configSource3";
            this.btn_configSource3.Size = new System.Drawing.Size(88, 28);
            this.btn_configSource3.TabIndex = 104;
            this.btn_configSource3.Text = "CONFIG";
            this.btn_configSource3.UseVisualStyleBackColor = true;
            this.btn_configSource3.Visible = false;
            this.btn_configSource3.Click += new System.EventHandler(this.btn_configSource_Click);
            // 
            // btn_clearSource3
            // 
            this.btn_clearSource3.Location = new System.Drawing.Point(366, 24);
            this.btn_clearSource3.Name = "btn_clearSource3";
            this.btn_clearSource3.Size = new System.Drawing.Size(88, 28);
            this.btn_clearSource3.TabIndex = 105;
            this.btn_clearSource3.Text = "CLEAR";
            this.btn_clearSource3.UseVisualStyleBackColor = true;
            this.btn_clearSource3.Visible = false;
            this.btn_clearSource3.Click += new System.EventHandler(this.btn_clearSource3_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 72);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 13);
            this.label22.TabIndex = 106;
            this.label22.Text = "NAME";
            // 
            // sle_channelName3
            // 
            this.sle_channelName3.Location = new System.Drawing.Point(98, 68);
            this.sle_channelName3.Name = "sle_channelName3";
            this.sle_channelName3.Size = new System.Drawing.Size(260, 20);
            this.sle_channelName3.TabIndex = 107;
            this.sle_channelName3.TextChanged += new System.EventHandler(this.sle_channelName3_TextChanged);
            // 
            // gb_4
            // 
            this.gb_4.Controls.Add(this.st_name4);
            this.gb_4.Controls.Add(this.st_nameHolder4);
            this.gb_4.Controls.Add(this.btn_configSource4);
            this.gb_4.Controls.Add(this.btn_clearSource4);
            this.gb_4.Controls.Add(this.label23);
            this.gb_4.Controls.Add(this.sle_channelName4);
            this.gb_4.Location = new System.Drawing.Point(420, 408);
            this.gb_4.Name = "gb_4";
            this.gb_4.Size = new System.Drawing.Size(468, 124);
            this.gb_4.TabIndex = 108;
            this.gb_4.Text = "Channel 4";
            this.gb_4.TabStop = false;
            // 
            // st_name4
            // 
            this.st_name4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_name4.Location = new System.Drawing.Point(12, 24);
            this.st_name4.Name = "st_name4";
            this.st_name4.Size = new System.Drawing.Size(80, 28);
            this.st_name4.TabIndex = 109;
            this.st_name4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // st_nameHolder4
            // 
            this.st_nameHolder4.BackColor = System.Drawing.Color.White;
            this.st_nameHolder4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_nameHolder4.Location = new System.Drawing.Point(98, 24);
            this.st_nameHolder4.Name = "st_nameHolder4";
            this.st_nameHolder4.Size = new System.Drawing.Size(160, 28);
            this.st_nameHolder4.TabIndex = 110;
            this.st_nameHolder4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_configSource4
            // 
            this.btn_configSource4.Location = new System.Drawing.Point(270, 24);
            this.btn_configSource4.Name = "btn_configSource4";
            this.btn_configSource4.Size = new System.Drawing.Size(88, 28);
            this.btn_configSource4.TabIndex = 111;
            this.btn_configSource4.Text = "CONFIG";
            this.btn_configSource4.UseVisualStyleBackColor = true;
            this.btn_configSource4.Visible = false;
            this.btn_configSource4.Click += new System.EventHandler(this.btn_configSource_Click);
            // 
            // btn_clearSource4
            // 
            this.btn_clearSource4.Location = new System.Drawing.Point(366, 24);
            this.btn_clearSource4.Name = "btn_clearSource4";
            this.btn_clearSource4.Size = new System.Drawing.Size(88, 28);
            this.btn_clearSource4.TabIndex = 112;
            this.btn_clearSource4.Text = "CLEAR";
            this.btn_clearSource4.UseVisualStyleBackColor = true;
            this.btn_clearSource4.Visible = false;
            this.btn_clearSource4.Click += new System.EventHandler(this.btn_clearSource4_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 72);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(28, 13);
            this.label23.TabIndex = 113;
            this.label23.Text = "NAME";
            // 
            // sle_channelName4
            // 
            this.sle_channelName4.Location = new System.Drawing.Point(98, 68);
            this.sle_channelName4.Name = "sle_channelName4";
            this.sle_channelName4.Size = new System.Drawing.Size(260, 20);
            this.sle_channelName4.TabIndex = 114;
            this.sle_channelName4.TextChanged += new System.EventHandler(this.sle_channelName4_TextChanged);
            // 
            // gb_s1
            // 
            this.gb_s1.Controls.Add(this.st_name1Single);
            this.gb_s1.Controls.Add(this.btn_configSource1single);
            this.gb_s1.Controls.Add(this.btn_clearSingle1);
            this.gb_s1.Location = new System.Drawing.Point(420, 12);
            this.gb_s1.Name = "gb_s1";
            this.gb_s1.Size = new System.Drawing.Size(468, 124);
            this.gb_s1.TabIndex = 115;
            this.gb_s1.Text = "Channel 1";
            this.gb_s1.TabStop = false;
            this.gb_s1.Visible = false;
            // 
            // st_name1Single
            // 
            this.st_name1Single.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st_name1Single.Location = new System.Drawing.Point(12, 24);
            this.st_name1Single.Name = "st_name1Single";
            this.st_name1Single.Size = new System.Drawing.Size(80, 28);
            this.st_name1Single.TabIndex = 116;
            this.st_name1Single.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_configSource1single
            // 
            this.btn_configSource1single.Location = new System.Drawing.Point(270, 24);
            this.btn_configSource1single.Name = "btn_configSource1single";
            this.btn_configSource1single.Size = new System.Drawing.Size(88, 28);
            this.btn_configSource1single.TabIndex = 117;
            this.btn_configSource1single.Text = "CONFIG";
            this.btn_configSource1single.UseVisualStyleBackColor = true;
            this.btn_configSource1single.Visible = false;
            this.btn_configSource1single.Click += new System.EventHandler(this.btn_configSource1single_Click);
            // 
            // btn_clearSingle1
            // 
            this.btn_clearSingle1.Location = new System.Drawing.Point(366, 24);
            this.btn_clearSingle1.Name = "btn_clearSingle1";
            this.btn_clearSingle1.Size = new System.Drawing.Size(88, 28);
            this.btn_clearSingle1.TabIndex = 118;
            this.btn_clearSingle1.Text = "CLEAR";
            this.btn_clearSingle1.UseVisualStyleBackColor = true;
            this.btn_clearSingle1.Visible = false;
            this.btn_clearSingle1.Click += new System.EventHandler(this.btn_clearSingle1_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(688, 556);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(96, 32);
            this.btn_cancel.TabIndex = 119;
            this.btn_cancel.Text = "CANCEL";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_finished
            // 
            this.btn_finished.Location = new System.Drawing.Point(792, 556);
            this.btn_finished.Name = "btn_finished";
            this.btn_finished.Size = new System.Drawing.Size(96, 32);
            this.btn_finished.TabIndex = 120;
            this.btn_finished.Text = "FINISHED";
            this.btn_finished.UseVisualStyleBackColor = true;
            this.btn_finished.Click += new System.EventHandler(this.btn_finishedSingle_Click);
            // 
            // btn_cancelSingle
            // 
            this.btn_cancelSingle.Location = new System.Drawing.Point(688, 556);
            this.btn_cancelSingle.Name = "btn_cancelSingle";
            this.btn_cancelSingle.Size = new System.Drawing.Size(96, 32);
            this.btn_cancelSingle.TabIndex = 121;
            this.btn_cancelSingle.Text = "CANCEL";
            this.btn_cancelSingle.UseVisualStyleBackColor = true;
            this.btn_cancelSingle.Visible = false;
            this.btn_cancelSingle.Click += new System.EventHandler(this.btn_cancelSingle_Click);
            // 
            // btn_finishedSingle
            // 
            this.btn_finishedSingle.Location = new System.Drawing.Point(792, 556);
            this.btn_finishedSingle.Name = "btn_finishedSingle";
            this.btn_finishedSingle.Size = new System.Drawing.Size(96, 32);
            this.btn_finishedSingle.TabIndex = 122;
            this.btn_finishedSingle.Text = "FINISHED";
            this.btn_finishedSingle.UseVisualStyleBackColor = true;
            this.btn_finishedSingle.Visible = false;
            this.btn_finishedSingle.Click += new System.EventHandler(this.btn_finishedSingle_Click);
            // 
            // setup_ipsrc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panel_setup);
            this.Controls.Add(this.panel_swSetup);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.st_src_1);
            this.Controls.Add(this.st_src_2);
            this.Controls.Add(this.st_src_3);
            this.Controls.Add(this.st_src_4);
            this.Controls.Add(this.st_src_5);
            this.Controls.Add(this.st_src_6);
            this.Controls.Add(this.st_src_7);
            this.Controls.Add(this.st_src_8);
            this.Controls.Add(this.st_src_9);
            this.Controls.Add(this.st_src_10);
            this.Controls.Add(this.st_src_11);
            this.Controls.Add(this.st_src_12);
            this.Controls.Add(this.st_src_13);
            this.Controls.Add(this.st_src_14);
            this.Controls.Add(this.st_src_15);
            this.Controls.Add(this.st_src_16);
            this.Controls.Add(this.st_src_17);
            this.Controls.Add(this.st_src_18);
            this.Controls.Add(this.st_src_19);
            this.Controls.Add(this.st_src_20);
            this.Controls.Add(this.st_src_21);
            this.Controls.Add(this.st_src_22);
            this.Controls.Add(this.st_src_23);
            this.Controls.Add(this.st_src_24);
            this.Controls.Add(this.st_src_25);
            this.Controls.Add(this.st_src_26);
            this.Controls.Add(this.st_src_27);
            this.Controls.Add(this.st_src_28);
            this.Controls.Add(this.st_src_29);
            this.Controls.Add(this.st_src_30);
            this.Controls.Add(this.st_src_31);
            this.Controls.Add(this.st_src_32);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.gb_1);
            this.Controls.Add(this.gb_2);
            this.Controls.Add(this.gb_3);
            this.Controls.Add(this.gb_4);
            this.Controls.Add(this.gb_s1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_finished);
            this.Controls.Add(this.btn_cancelSingle);
            this.Controls.Add(this.btn_finishedSingle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "setup_ipsrc2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SOURCE SETUP";
            this.Load += new System.EventHandler(this.setup_ipsrc2_Load);
            this.cms_config.ResumeLayout(false);
            this.panel_setup.ResumeLayout(false);
            this.panel_setup.PerformLayout();
            this.panel_swSetup.ResumeLayout(false);
            this.panel_swSetup.PerformLayout();
            this.gb_1.ResumeLayout(false);
            this.gb_1.PerformLayout();
            this.gb_2.ResumeLayout(false);
            this.gb_2.PerformLayout();
            this.gb_3.ResumeLayout(false);
            this.gb_3.PerformLayout();
            this.gb_4.ResumeLayout(false);
            this.gb_4.PerformLayout();
            this.gb_s1.ResumeLayout(false);
            this.gb_s1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ContextMenuStrip cms_config;
        private System.Windows.Forms.ToolStripMenuItem tsmi_setup_title;
        private System.Windows.Forms.ToolStripMenuItem tsmi_edit;
        private System.Windows.Forms.ToolStripMenuItem tsmi_assign_c1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_assign_c2;
        private System.Windows.Forms.ToolStripMenuItem tsmi_assign_c3;
        private System.Windows.Forms.ToolStripMenuItem tsmi_assign_c4;
        private System.Windows.Forms.ToolTip tt_helper;
        private System.Windows.Forms.Timer timer_updatedCheck;
        private System.Windows.Forms.Panel panel_setup;
        private System.Windows.Forms.RadioButton rb_dvci;
        private System.Windows.Forms.RadioButton rb_dvri;
        private System.Windows.Forms.RadioButton rb_other;
        private System.Windows.Forms.ComboBox ddlb_other;
        private System.Windows.Forms.RadioButton rb_custom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox sle_srcIPAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox sle_url;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox sle_friendlyName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ddlb_alt1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox ddlb_alt2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox ddlb_alt3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox ddlb_alt4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox ddlb_src_titleLayer;
        private System.Windows.Forms.Button btn_setup_apply;
        private System.Windows.Forms.Button btn_setup_close;
        private System.Windows.Forms.Panel panel_swSetup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ddlb_sw_default;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox ddlb_sw_alt1;
        private System.Windows.Forms.Button btn_config_swInput1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox ddlb_titleLayer1;
        private System.Windows.Forms.CheckBox cbx_16x9_swIn1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox ddlb_sw_alt2;
        private System.Windows.Forms.Button btn_config_swInput2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox ddlb_titleLayer2;
        private System.Windows.Forms.CheckBox cbx_16x9_swIn2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox ddlb_sw_alt3;
        private System.Windows.Forms.Button btn_config_swInput3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox ddlb_titleLayer3;
        private System.Windows.Forms.CheckBox cbx_16x9_swIn3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox ddlb_sw_alt4;
        private System.Windows.Forms.Button btn_config_swInput4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox ddlb_titleLayer4;
        private System.Windows.Forms.CheckBox cbx_16x9_swIn4;
        private System.Windows.Forms.Button btn_setupSW_apply;
        private System.Windows.Forms.Button btn_setupSW_close;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label st_src_1;
        private System.Windows.Forms.Label st_src_2;
        private System.Windows.Forms.Label st_src_3;
        private System.Windows.Forms.Label st_src_4;
        private System.Windows.Forms.Label st_src_5;
        private System.Windows.Forms.Label st_src_6;
        private System.Windows.Forms.Label st_src_7;
        private System.Windows.Forms.Label st_src_8;
        private System.Windows.Forms.Label st_src_9;
        private System.Windows.Forms.Label st_src_10;
        private System.Windows.Forms.Label st_src_11;
        private System.Windows.Forms.Label st_src_12;
        private System.Windows.Forms.Label st_src_13;
        private System.Windows.Forms.Label st_src_14;
        private System.Windows.Forms.Label st_src_15;
        private System.Windows.Forms.Label st_src_16;
        private System.Windows.Forms.Label st_src_17;
        private System.Windows.Forms.Label st_src_18;
        private System.Windows.Forms.Label st_src_19;
        private System.Windows.Forms.Label st_src_20;
        private System.Windows.Forms.Label st_src_21;
        private System.Windows.Forms.Label st_src_22;
        private System.Windows.Forms.Label st_src_23;
        private System.Windows.Forms.Label st_src_24;
        private System.Windows.Forms.Label st_src_25;
        private System.Windows.Forms.Label st_src_26;
        private System.Windows.Forms.Label st_src_27;
        private System.Windows.Forms.Label st_src_28;
        private System.Windows.Forms.Label st_src_29;
        private System.Windows.Forms.Label st_src_30;
        private System.Windows.Forms.Label st_src_31;
        private System.Windows.Forms.Label st_src_32;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox gb_1;
        private System.Windows.Forms.Label st_name1;
        private System.Windows.Forms.Label st_nameHolder1;
        private System.Windows.Forms.Button btn_configSource1;
        private System.Windows.Forms.Button btn_clearSource1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox sle_channelName1;
        private System.Windows.Forms.GroupBox gb_2;
        private System.Windows.Forms.Label st_name2;
        private System.Windows.Forms.Label st_nameHolder2;
        private System.Windows.Forms.Button btn_configSource2;
        private System.Windows.Forms.Button btn_clearSource2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox sle_channelName2;
        private System.Windows.Forms.GroupBox gb_3;
        private System.Windows.Forms.Label st_name3;
        private System.Windows.Forms.Label st_nameHolder3;
        private System.Windows.Forms.Button btn_configSource3;
        private System.Windows.Forms.Button btn_clearSource3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox sle_channelName3;
        private System.Windows.Forms.GroupBox gb_4;
        private System.Windows.Forms.Label st_name4;
        private System.Windows.Forms.Label st_nameHolder4;
        private System.Windows.Forms.Button btn_configSource4;
        private System.Windows.Forms.Button btn_clearSource4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox sle_channelName4;
        private System.Windows.Forms.GroupBox gb_s1;
        private System.Windows.Forms.Label st_name1Single;
        private System.Windows.Forms.Button btn_configSource1single;
        private System.Windows.Forms.Button btn_clearSingle1;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_finished;
        private System.Windows.Forms.Button btn_cancelSingle;
        private System.Windows.Forms.Button btn_finishedSingle;
    }
}
