/*
 * Edits the fade enable switch and four fade levels held in m_cursorInfo, where they are fractions
 * shown in the spinners as percentages. Each user edit is written into m_cursorInfo at once and
 * marks the form dirty. The test buttons pass the current values to testCallback, and CLOSE/SAVE
 * passes them to closeCallback. RESET reloads the values from the stored options.
 */
using System;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
    public partial class setupFade : Form
    {
        bool ib_close;
        /// <summary>
        /// Starts true, so change events raised before loading finishes are not taken as user
        /// edits.
        /// </summary>
        bool ib_formLoading = true;
        bool ib_dirty;

        public DVCi2HDmain.fadeSettingsTest testCallback;

        public DVCi2HDmain.fadeSettingsClose closeCallback;

        DVCi2HDmain.fullScreenCursorInfo m_cursorInfo;

        dvrOptions m_app_options;

        public setupFade(ref dvrOptions aOptions, DVCi2HDmain.fullScreenCursorInfo aCurrentInfo)
        {
            m_app_options = aOptions;
            m_cursorInfo = aCurrentInfo;
            InitializeComponent();
        }

        private void setupFade_Load(object sender, EventArgs e)
        {
            ib_formLoading = true;
            cbx_fadeEnable.Checked = m_cursorInfo.enabled;

            // Fractions become percentages, so 0.75 shows as 75. The spinners keep their default
            // range, so a stored fraction above 1.0 gives a value the spinner rejects.
            sle_controlMax.Value = (decimal)(m_cursorInfo.controlsMaxFade * 100.0);
            sle_controlMin.Value = (decimal)(m_cursorInfo.controlsMinFade * 100.0);

            sle_statusMax.Value = (decimal)(m_cursorInfo.statusMaxFade * 100.0);
            sle_statusMin.Value = (decimal)(m_cursorInfo.statusMinFade * 100.0); 
            ib_dirty = false;
            ib_formLoading = false;
        }

        private void setupFade_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With unsaved edits, closing from the title bar is cancelled silently, and the user
            // must press SAVE or RESET first.
            if ((ib_close == false) && (ib_dirty == true))
            {
                e.Cancel = true;
                return;
            }
        }



        private void cb_finished_Click(object sender, EventArgs e)
        {

            if (closeCallback != null)
            {
                closeCallback(m_cursorInfo, true);
            }

            // Both flags are set before Close(), otherwise FormClosing would cancel this close
            // too.
            ib_dirty = false;
            ib_close = true;
            Close();
        }

        private void cbx_fadeEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The loading guard keeps programmatic values from marking the form dirty. A real
            // change switches the close button to SAVE.
            if (ib_formLoading == true)
            {
                return;
            }
            m_cursorInfo.enabled = cbx_fadeEnable.Checked;
            cb_reset.Enabled = true;
            cb_finished.Text = "SAVE";
            ib_dirty = true;
        }

        private void cb_testMax_Click(object sender, EventArgs e)
        {
            if (testCallback != null)
            {
                testCallback(m_cursorInfo, true);
            }
        }

        private void cb_testMin_Click(object sender, EventArgs e)
        {
            if (testCallback != null)
            {
                testCallback(m_cursorInfo, false);
            }
        }

        private void sle_controlMax_ValueChanged(object sender, EventArgs e)
        {
            if (ib_formLoading == true)
            {
                return;
            }
            // Percentages are stored back as fractions, so 40 becomes 0.4. The other spinner
            // handlers do the same for their own fields.
            m_cursorInfo.controlsMaxFade = ((double)sle_controlMax.Value) / 100.0;
            cb_reset.Enabled = true;
            cb_finished.Text = "SAVE";
            ib_dirty = true;
        }

        private void sle_controlMin_ValueChanged(object sender, EventArgs e)
        {
            if (ib_formLoading == true)
            {
                return;
            }
            m_cursorInfo.controlsMinFade = ((double)sle_controlMin.Value) / 100.0;
            cb_reset.Enabled = true;
            cb_finished.Text = "SAVE";
            ib_dirty = true;
        }

        private void sle_statusMax_ValueChanged(object sender, EventArgs e)
        {
            if (ib_formLoading == true)
            {
                return;
            }
            m_cursorInfo.statusMaxFade = ((double)sle_statusMax.Value) / 100.0;
            cb_reset.Enabled = true;
            cb_finished.Text = "SAVE";
            ib_dirty = true;
        }

        private void sle_statusMin_ValueChanged(object sender, EventArgs e)
        {
            if (ib_formLoading == true)
            {
                return;
            }
            m_cursorInfo.statusMinFade = ((double)sle_statusMin.Value) / 100.0;
            cb_reset.Enabled = true;
            cb_finished.Text = "SAVE";
            ib_dirty = true;
        }

        private void cb_reset_Click(object sender, EventArgs e)
        {
            
            // The Load handler is reused to refresh the controls with its guard on, so the refresh
            // itself does not mark the form dirty.
            m_cursorInfo.loadFromOptions(m_app_options);
            setupFade_Load(sender, e);


            cb_reset.Enabled = false;
            cb_finished.Text = "CLOSE";
            ib_dirty = false;
        }
    }
}
