using System;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// Shows the unit and the state of each feature licence, and loads a licence file the user
    /// picks into the user licence file.
    /// </summary>
    public partial class PelnoVo_license : Form
    {
        PelnoVoLicenseInfo m_licenseInfo;

        public PelnoVo_license(ref PelnoVoLicenseInfo aLicenseInfo)
        {
            m_licenseInfo = aLicenseInfo;

            InitializeComponent();
        }

        private void PelnoVo_license_Load(object sender, EventArgs e)
        {
            cf_refresh();
        }

        /// <summary>
        /// Fills the unit line and one row per feature licence with cf_checkLicense's result.
        /// </summary>
        private void cf_refresh()
        {
            st_unit.Text = "MODEL: " + m_licenseInfo.unitModel
                + "    SERIAL: " + m_licenseInfo.unitSerial
                + "    REVISION: " + m_licenseInfo.unitVersion
                + "    DEVICE: " + m_licenseInfo.USBserialNumber;

            PelnoVoLicense lm = new PelnoVoLicense();

            lv_licenses.Items.Clear();
            for (int i = 0; i < m_licenseInfo.unitNoLicenses; i++)
            {
                PelnoVoFeatureLicense lic = m_licenseInfo.unitLicenses[i];

                string state;
                switch (lm.cf_checkLicense(ref m_licenseInfo, lic.featureName, false))
                {
                    case 1:
                        state = "LICENSED";
                        break;
                    case 0:
                        state = "NOT LICENSED";
                        break;
                    default:
                        state = "NOT INSTALLED";
                        break;
                }

                ListViewItem item = new ListViewItem(lic.featureName);
                item.SubItems.Add(lic.featureStart);
                item.SubItems.Add(lic.featureEnd);
                item.SubItems.Add(state);
                item.SubItems.Add(lic.sourceLicenseFile);
                lv_licenses.Items.Add(item);
            }
        }

        /// <summary>
        /// Reads the chosen file's licences into the licence info as user licences (file type 2)
        /// and writes them to the user licence file.
        /// </summary>
        private void btn_loadLicense_Click(object sender, EventArgs e)
        {
            if (ofd_license.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            PelnoVoLicense lm = new PelnoVoLicense();

            if (lm.cf_loadLicenseFromFile(ofd_license.FileName, ref m_licenseInfo, 2, ofd_license.FileName) < 0)
            {
                MessageBox.Show("The licence file could not be read:\n\n" + ofd_license.FileName,
                    "LICENCE FILE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!lm.cf_save(2, m_licenseInfo.userLicenseFile, ref m_licenseInfo, false))
            {
                MessageBox.Show("The user licence file could not be saved:\n\n" + m_licenseInfo.userLicenseFile,
                    "LICENCE FILE", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            cf_refresh();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
