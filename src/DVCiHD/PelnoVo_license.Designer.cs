namespace PelnoVo.DVCiHD
{
    partial class PelnoVo_license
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
            this.st_unit = new System.Windows.Forms.Label();
            this.lv_licenses = new System.Windows.Forms.ListView();
            this.ch_feature = new System.Windows.Forms.ColumnHeader();
            this.ch_start = new System.Windows.Forms.ColumnHeader();
            this.ch_end = new System.Windows.Forms.ColumnHeader();
            this.ch_state = new System.Windows.Forms.ColumnHeader();
            this.ch_file = new System.Windows.Forms.ColumnHeader();
            this.btn_loadLicense = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.ofd_license = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // st_unit
            // 
            this.st_unit.Location = new System.Drawing.Point(12, 9);
            this.st_unit.Name = "st_unit";
            this.st_unit.Size = new System.Drawing.Size(676, 23);
            this.st_unit.TabIndex = 0;
            this.st_unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lv_licenses
            // 
            this.lv_licenses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_feature,
            this.ch_start,
            this.ch_end,
            this.ch_state,
            this.ch_file});
            this.lv_licenses.FullRowSelect = true;
            this.lv_licenses.Location = new System.Drawing.Point(12, 35);
            this.lv_licenses.Name = "lv_licenses";
            this.lv_licenses.Size = new System.Drawing.Size(676, 320);
            this.lv_licenses.TabIndex = 1;
            this.lv_licenses.UseCompatibleStateImageBehavior = false;
            this.lv_licenses.View = System.Windows.Forms.View.Details;
            // 
            // ch_feature
            // 
            this.ch_feature.Text = "FEATURE";
            this.ch_feature.Width = 110;
            // 
            // ch_start
            // 
            this.ch_start.Text = "START";
            this.ch_start.Width = 110;
            // 
            // ch_end
            // 
            this.ch_end.Text = "END";
            this.ch_end.Width = 110;
            // 
            // ch_state
            // 
            this.ch_state.Text = "STATE";
            this.ch_state.Width = 110;
            // 
            // ch_file
            // 
            this.ch_file.Text = "FILE";
            this.ch_file.Width = 220;
            // 
            // btn_loadLicense
            // 
            this.btn_loadLicense.Location = new System.Drawing.Point(12, 365);
            this.btn_loadLicense.Name = "btn_loadLicense";
            this.btn_loadLicense.Size = new System.Drawing.Size(160, 29);
            this.btn_loadLicense.TabIndex = 2;
            this.btn_loadLicense.Text = "LOAD LICENCE FILE";
            this.btn_loadLicense.UseVisualStyleBackColor = true;
            this.btn_loadLicense.Click += new System.EventHandler(this.btn_loadLicense_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(605, 365);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(83, 29);
            this.btn_close.TabIndex = 3;
            this.btn_close.Text = "CLOSE";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // ofd_license
            // 
            this.ofd_license.Filter = "Licence files (*.xml)|*.xml|All files (*.*)|*.*";
            this.ofd_license.Title = "LOAD LICENCE FILE";
            // 
            // PelnoVo_license
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 406);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_loadLicense);
            this.Controls.Add(this.lv_licenses);
            this.Controls.Add(this.st_unit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PelnoVo_license";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LICENSING";
            this.Load += new System.EventHandler(this.PelnoVo_license_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label st_unit;
        private System.Windows.Forms.ListView lv_licenses;
        private System.Windows.Forms.ColumnHeader ch_feature;
        private System.Windows.Forms.ColumnHeader ch_start;
        private System.Windows.Forms.ColumnHeader ch_end;
        private System.Windows.Forms.ColumnHeader ch_state;
        private System.Windows.Forms.ColumnHeader ch_file;
        private System.Windows.Forms.Button btn_loadLicense;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.OpenFileDialog ofd_license;
    }
}
