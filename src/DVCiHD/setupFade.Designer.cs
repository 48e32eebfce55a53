namespace PelnoVo.DVCiHD
{
    partial class setupFade
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(setupFade));
            this.cb_finished = new System.Windows.Forms.Button();
            this.cb_reset = new System.Windows.Forms.Button();
            this.gb_1 = new System.Windows.Forms.GroupBox();
            this.cb_testMin = new System.Windows.Forms.Button();
            this.cb_testMax = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sle_statusMin = new System.Windows.Forms.NumericUpDown();
            this.sle_controlMin = new System.Windows.Forms.NumericUpDown();
            this.sle_statusMax = new System.Windows.Forms.NumericUpDown();
            this.sle_controlMax = new System.Windows.Forms.NumericUpDown();
            this.cbx_fadeEnable = new System.Windows.Forms.CheckBox();
            this.gb_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sle_statusMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_controlMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_statusMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_controlMax)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_finished
            // 
            this.cb_finished.Location = new System.Drawing.Point(255, 171);
            this.cb_finished.Name = "cb_finished";
            this.cb_finished.Size = new System.Drawing.Size(83, 29);
            this.cb_finished.TabIndex = 0;
            this.cb_finished.Text = "CLOSE";
            this.cb_finished.UseVisualStyleBackColor = true;
            this.cb_finished.Click += new System.EventHandler(this.cb_finished_Click);
            // 
            // cb_reset
            // 
            this.cb_reset.Location = new System.Drawing.Point(117, 171);
            this.cb_reset.Name = "cb_reset";
            this.cb_reset.Size = new System.Drawing.Size(83, 29);
            this.cb_reset.TabIndex = 0;
            this.cb_reset.Text = "RESET";
            this.cb_reset.UseVisualStyleBackColor = true;
            this.cb_reset.Click += new System.EventHandler(this.cb_reset_Click);
            // 
            // gb_1
            // 
            this.gb_1.Controls.Add(this.cb_testMin);
            this.gb_1.Controls.Add(this.cb_testMax);
            this.gb_1.Controls.Add(this.label6);
            this.gb_1.Controls.Add(this.label4);
            this.gb_1.Controls.Add(this.label5);
            this.gb_1.Controls.Add(this.label3);
            this.gb_1.Controls.Add(this.label2);
            this.gb_1.Controls.Add(this.label1);
            this.gb_1.Controls.Add(this.sle_statusMin);
            this.gb_1.Controls.Add(this.sle_controlMin);
            this.gb_1.Controls.Add(this.sle_statusMax);
            this.gb_1.Controls.Add(this.sle_controlMax);
            this.gb_1.Controls.Add(this.cbx_fadeEnable);
            this.gb_1.Location = new System.Drawing.Point(13, 10);
            this.gb_1.Name = "gb_1";
            this.gb_1.Size = new System.Drawing.Size(430, 155);
            this.gb_1.TabIndex = 1;
            this.gb_1.TabStop = false;
            // 
            // cb_testMin
            // 
            this.cb_testMin.Location = new System.Drawing.Point(312, 118);
            this.cb_testMin.Name = "cb_testMin";
            this.cb_testMin.Size = new System.Drawing.Size(75, 23);
            this.cb_testMin.TabIndex = 4;
            this.cb_testMin.Text = "TEST MIN";
            this.cb_testMin.UseVisualStyleBackColor = true;
            this.cb_testMin.Click += new System.EventHandler(this.cb_testMin_Click);
            // 
            // cb_testMax
            // 
            this.cb_testMax.Location = new System.Drawing.Point(168, 118);
            this.cb_testMax.Name = "cb_testMax";
            this.cb_testMax.Size = new System.Drawing.Size(75, 23);
            this.cb_testMax.TabIndex = 4;
            this.cb_testMax.Text = "TEST MAX";
            this.cb_testMax.UseVisualStyleBackColor = true;
            this.cb_testMax.Click += new System.EventHandler(this.cb_testMax_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "MIN";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "MIN";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(113, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "MAX";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(113, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "MAX";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "STATUS";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "CONTROLS";
            // 
            // sle_statusMin
            // 
            this.sle_statusMin.Location = new System.Drawing.Point(293, 87);
            this.sle_statusMin.Name = "sle_statusMin";
            this.sle_statusMin.Size = new System.Drawing.Size(94, 20);
            this.sle_statusMin.TabIndex = 1;
            this.sle_statusMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sle_statusMin.ValueChanged += new System.EventHandler(this.sle_statusMin_ValueChanged);
            // 
            // sle_controlMin
            // 
            this.sle_controlMin.Location = new System.Drawing.Point(293, 61);
            this.sle_controlMin.Name = "sle_controlMin";
            this.sle_controlMin.Size = new System.Drawing.Size(94, 20);
            this.sle_controlMin.TabIndex = 1;
            this.sle_controlMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sle_controlMin.ValueChanged += new System.EventHandler(this.sle_controlMin_ValueChanged);
            // 
            // sle_statusMax
            // 
            this.sle_statusMax.Location = new System.Drawing.Point(149, 87);
            this.sle_statusMax.Name = "sle_statusMax";
            this.sle_statusMax.Size = new System.Drawing.Size(94, 20);
            this.sle_statusMax.TabIndex = 1;
            this.sle_statusMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sle_statusMax.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.sle_statusMax.ValueChanged += new System.EventHandler(this.sle_statusMax_ValueChanged);
            // 
            // sle_controlMax
            // 
            this.sle_controlMax.Location = new System.Drawing.Point(149, 61);
            this.sle_controlMax.Name = "sle_controlMax";
            this.sle_controlMax.Size = new System.Drawing.Size(94, 20);
            this.sle_controlMax.TabIndex = 1;
            this.sle_controlMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sle_controlMax.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.sle_controlMax.ValueChanged += new System.EventHandler(this.sle_controlMax_ValueChanged);
            // 
            // cbx_fadeEnable
            // 
            this.cbx_fadeEnable.AutoSize = true;
            this.cbx_fadeEnable.Location = new System.Drawing.Point(6, 19);
            this.cbx_fadeEnable.Name = "cbx_fadeEnable";
            this.cbx_fadeEnable.Size = new System.Drawing.Size(141, 17);
            this.cbx_fadeEnable.TabIndex = 0;
            this.cbx_fadeEnable.Text = "ENABLE FADE IN/OUT";
            this.cbx_fadeEnable.UseVisualStyleBackColor = true;
            this.cbx_fadeEnable.CheckedChanged += new System.EventHandler(this.cbx_fadeEnable_CheckedChanged);
            // 
            // setupFade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(455, 212);
            this.Controls.Add(this.gb_1);
            this.Controls.Add(this.cb_reset);
            this.Controls.Add(this.cb_finished);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "setupFade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Four264-DM2: FullScreen Fade Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.setupFade_FormClosing);
            this.Load += new System.EventHandler(this.setupFade_Load);
            this.gb_1.ResumeLayout(false);
            this.gb_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sle_statusMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_controlMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_statusMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sle_controlMax)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cb_finished;
        private System.Windows.Forms.Button cb_reset;
        private System.Windows.Forms.GroupBox gb_1;
        private System.Windows.Forms.CheckBox cbx_fadeEnable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown sle_statusMin;
        private System.Windows.Forms.NumericUpDown sle_controlMin;
        private System.Windows.Forms.NumericUpDown sle_statusMax;
        private System.Windows.Forms.NumericUpDown sle_controlMax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cb_testMax;
        private System.Windows.Forms.Button cb_testMin;
    }
}
