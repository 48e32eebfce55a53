namespace PelnoVo.DVCiHD
{
    partial class PelnoVo_HTTPsetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbx_authenticate = new System.Windows.Forms.CheckBox();
            this.cbx_local_allow = new System.Windows.Forms.CheckBox();
            this.sle_user = new System.Windows.Forms.TextBox();
            this.st_storePath = new System.Windows.Forms.Label();
            this.sle_passwd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbx_https = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_close = new System.Windows.Forms.Button();
            this.cb_reset = new System.Windows.Forms.Button();
            this.cb_apply = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.sle_port = new System.Windows.Forms.TextBox();
            this.pb_heart = new System.Windows.Forms.PictureBox();
            this.t_heartbeat = new System.Windows.Forms.Timer( this.components );
            this.btn_test = new System.Windows.Forms.Button();
            this.btn_createCertificate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pb_heart ) ).BeginInit();
            this.SuspendLayout();
            // 
            // cbx_authenticate
            // 
            this.cbx_authenticate.AutoSize = true;
            this.cbx_authenticate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_authenticate.Checked = true;
            this.cbx_authenticate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_authenticate.ForeColor = System.Drawing.Color.Black;
            this.cbx_authenticate.Location = new System.Drawing.Point( 12, 12 );
            this.cbx_authenticate.MinimumSize = new System.Drawing.Size( 236, 17 );
            this.cbx_authenticate.Name = "cbx_authenticate";
            this.cbx_authenticate.Size = new System.Drawing.Size( 236, 17 );
            this.cbx_authenticate.TabIndex = 1;
            this.cbx_authenticate.Text = "ENABLE USER AUTHENTICATION";
            this.cbx_authenticate.UseVisualStyleBackColor = true;
            this.cbx_authenticate.CheckedChanged += new System.EventHandler( this.cbx_authenticate_CheckedChanged );
            // 
            // cbx_local_allow
            // 
            this.cbx_local_allow.AutoSize = true;
            this.cbx_local_allow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_local_allow.Checked = true;
            this.cbx_local_allow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_local_allow.ForeColor = System.Drawing.Color.Black;
            this.cbx_local_allow.Location = new System.Drawing.Point( 12, 37 );
            this.cbx_local_allow.MinimumSize = new System.Drawing.Size( 220, 17 );
            this.cbx_local_allow.Name = "cbx_local_allow";
            this.cbx_local_allow.Size = new System.Drawing.Size( 236, 17 );
            this.cbx_local_allow.TabIndex = 2;
            this.cbx_local_allow.Text = "DISABLE LOCALHOST AUTHENTICATION";
            this.cbx_local_allow.UseVisualStyleBackColor = true;
            this.cbx_local_allow.CheckedChanged += new System.EventHandler( this.cbx_local_allow_CheckedChanged );
            // 
            // sle_user
            // 
            this.sle_user.BackColor = System.Drawing.Color.Black;
            this.sle_user.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sle_user.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.sle_user.Location = new System.Drawing.Point( 128, 24 );
            this.sle_user.Name = "sle_user";
            this.sle_user.Size = new System.Drawing.Size( 185, 22 );
            this.sle_user.TabIndex = 20;
            this.sle_user.Text = "pelnovo";
            this.sle_user.TextChanged += new System.EventHandler( this.sle_user_TextChanged );
            // 
            // st_storePath
            // 
            this.st_storePath.AutoSize = true;
            this.st_storePath.ForeColor = System.Drawing.Color.Black;
            this.st_storePath.Location = new System.Drawing.Point( 20, 29 );
            this.st_storePath.Name = "st_storePath";
            this.st_storePath.Size = new System.Drawing.Size( 40, 13 );
            this.st_storePath.TabIndex = 19;
            this.st_storePath.Text = "USER:";
            // 
            // sle_passwd
            // 
            this.sle_passwd.BackColor = System.Drawing.Color.Black;
            this.sle_passwd.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sle_passwd.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.sle_passwd.Location = new System.Drawing.Point( 128, 57 );
            this.sle_passwd.Name = "sle_passwd";
            this.sle_passwd.PasswordChar = '*';
            this.sle_passwd.Size = new System.Drawing.Size( 185, 22 );
            this.sle_passwd.TabIndex = 22;
            this.sle_passwd.Text = "C:\\VIDEO";
            this.sle_passwd.TextChanged += new System.EventHandler( this.sle_passwd_TextChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point( 20, 62 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 73, 13 );
            this.label1.TabIndex = 21;
            this.label1.Text = "PASSWORD:";
            // 
            // cbx_https
            // 
            this.cbx_https.AutoSize = true;
            this.cbx_https.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbx_https.Checked = true;
            this.cbx_https.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_https.ForeColor = System.Drawing.Color.Black;
            this.cbx_https.Location = new System.Drawing.Point( 12, 62 );
            this.cbx_https.MinimumSize = new System.Drawing.Size( 236, 17 );
            this.cbx_https.Name = "cbx_https";
            this.cbx_https.Size = new System.Drawing.Size( 236, 17 );
            this.cbx_https.TabIndex = 23;
            this.cbx_https.Text = "USE HTTPS";
            this.cbx_https.UseVisualStyleBackColor = true;
            this.cbx_https.CheckedChanged += new System.EventHandler( this.cbx_https_CheckedChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.sle_passwd );
            this.groupBox1.Controls.Add( this.st_storePath );
            this.groupBox1.Controls.Add( this.sle_user );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Location = new System.Drawing.Point( 17, 126 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 355, 100 );
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "AUTHENTICATED USER";
            // 
            // cb_close
            // 
            this.cb_close.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_close.Location = new System.Drawing.Point( 273, 252 );
            this.cb_close.Name = "cb_close";
            this.cb_close.Size = new System.Drawing.Size( 75, 23 );
            this.cb_close.TabIndex = 62;
            this.cb_close.Text = "CLOSE";
            this.cb_close.UseVisualStyleBackColor = false;
            this.cb_close.Click += new System.EventHandler( this.cb_close_Click );
            // 
            // cb_reset
            // 
            this.cb_reset.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_reset.Location = new System.Drawing.Point( 157, 252 );
            this.cb_reset.Name = "cb_reset";
            this.cb_reset.Size = new System.Drawing.Size( 75, 23 );
            this.cb_reset.TabIndex = 63;
            this.cb_reset.Text = "RESET";
            this.cb_reset.UseVisualStyleBackColor = false;
            this.cb_reset.Click += new System.EventHandler( this.cb_reset_Click );
            // 
            // cb_apply
            // 
            this.cb_apply.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cb_apply.Location = new System.Drawing.Point( 39, 252 );
            this.cb_apply.Name = "cb_apply";
            this.cb_apply.Size = new System.Drawing.Size( 75, 23 );
            this.cb_apply.TabIndex = 61;
            this.cb_apply.Text = "APPLY";
            this.cb_apply.UseVisualStyleBackColor = false;
            this.cb_apply.Click += new System.EventHandler( this.cb_apply_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point( 12, 88 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 93, 13 );
            this.label2.TabIndex = 23;
            this.label2.Text = "LISTENER PORT";
            // 
            // sle_port
            // 
            this.sle_port.BackColor = System.Drawing.SystemColors.Control;
            this.sle_port.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sle_port.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.sle_port.Location = new System.Drawing.Point( 234, 84 );
            this.sle_port.Name = "sle_port";
            this.sle_port.Size = new System.Drawing.Size( 99, 22 );
            this.sle_port.TabIndex = 23;
            this.sle_port.Text = "8080";
            this.sle_port.TextChanged += new System.EventHandler( this.sle_port_TextChanged );
            // 
            // pb_heart
            // 
            this.pb_heart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pb_heart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_heart.Location = new System.Drawing.Point( 334, 12 );
            this.pb_heart.Name = "pb_heart";
            this.pb_heart.Padding = new System.Windows.Forms.Padding( 2 );
            this.pb_heart.Size = new System.Drawing.Size( 38, 38 );
            this.pb_heart.TabIndex = 64;
            this.pb_heart.TabStop = false;
            this.pb_heart.Click += new System.EventHandler( this.pb_heart_Click );
            // 
            // t_heartbeat
            // 
            this.t_heartbeat.Interval = 1500;
            this.t_heartbeat.Tick += new System.EventHandler( this.t_heartbeat_Tick );
            // 
            // btn_test
            // 
            this.btn_test.Location = new System.Drawing.Point( 297, 56 );
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size( 75, 23 );
            this.btn_test.TabIndex = 65;
            this.btn_test.Text = "TEST";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Visible = false;
            this.btn_test.Click += new System.EventHandler( this.btn_test_Click );
            // 
            // btn_createCertificate
            // 
            this.btn_createCertificate.Location = new System.Drawing.Point( 89, 59 );
            this.btn_createCertificate.Name = "btn_createCertificate";
            this.btn_createCertificate.Size = new System.Drawing.Size( 131, 21 );
            this.btn_createCertificate.TabIndex = 66;
            this.btn_createCertificate.Text = "CREATE CERTIFICATE";
            this.btn_createCertificate.UseVisualStyleBackColor = true;
            this.btn_createCertificate.Visible = false;
            this.btn_createCertificate.Click += new System.EventHandler( this.btn_createCertificate_Click );
            // 
            // PelnoVo_HTTPsetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size( 384, 297 );
            this.Controls.Add( this.btn_createCertificate );
            this.Controls.Add( this.btn_test );
            this.Controls.Add( this.pb_heart );
            this.Controls.Add( this.sle_port );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.cb_close );
            this.Controls.Add( this.cb_reset );
            this.Controls.Add( this.cb_apply );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.cbx_https );
            this.Controls.Add( this.cbx_local_allow );
            this.Controls.Add( this.cbx_authenticate );
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size( 400, 335 );
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 400, 335 );
            this.Name = "PelnoVo_HTTPsetup";
            this.Text = "HTTP ACCESS SETUP";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pb_heart ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbx_authenticate;
        private System.Windows.Forms.CheckBox cbx_local_allow;
        private System.Windows.Forms.TextBox sle_user;
        private System.Windows.Forms.Label st_storePath;
        private System.Windows.Forms.TextBox sle_passwd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbx_https;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cb_close;
        private System.Windows.Forms.Button cb_reset;
        private System.Windows.Forms.Button cb_apply;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox sle_port;
        private System.Windows.Forms.PictureBox pb_heart;
        private System.Windows.Forms.Timer t_heartbeat;
        private System.Windows.Forms.Button btn_test;
        private System.Windows.Forms.Button btn_createCertificate;
    }
}
