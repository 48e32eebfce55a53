/*
 * Event handlers for a form that assigns named sources to four channel slots (st_name1 to
 * st_name4, with a one-slot variant) and edits the settings of the "SW1" to "SW4" entries through
 * a sliding panel. The clear buttons give a source back to the m_sourceChannels list by making it
 * visible again. They then tidy the slot row with the "BNK" marker so that names in later slots
 * keep their positions. The SW panel's dropdowns set ib_setupDirty, and apply copies the panel's
 * values into the matching ix_options.gx_encoder_sw record, saves it, and passes the default url
 * to the parent form. Most handlers return early while ib_formLoading is set. m_updated records
 * that something changed, and a timer turns m_updateCheckFlag requests into "CONFLICT" captions on
 * the four group boxes.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using PelnoVoIPCCU;
using PelnoVo.DVCiHD.Properties;
using System.Drawing.Drawing2D;

#endregion

namespace PelnoVo.DVCiHD
{
    public partial class setup_ipsrc2 : Form
    {
        /// <summary>
        /// Gives slot 1's source back to the pool by showing the first m_sourceChannels entry whose
        /// Text equals the slot's name; "" and "BNK" skip the search. The slot then becomes "" when
        /// slot 2 is empty, or "BNK" when slot 2 holds anything, so later slots do not shift. For
        /// example, with "A","B","C","D", clearing slot 1 gives "BNK","B","C","D".
        /// </summary>
        private void btn_clearSource1_Click(object sender, EventArgs e)
        {
            if(st_name1.Text != "" && st_name1.Text != "BNK")
            {
                for (var ii = 0; ii < m_sourceChannels.Length; ii++)
                {
                    if (m_sourceChannels[ii].Text == st_name1.Text)
                    {
                        m_sourceChannels[ii].Visible = true;
                        break;
                    }
                }

            }
            if (st_name2.Text == "")
            {
                st_name1.Text = "";
            }
            else
            {
                st_name1.Text = "BNK";
            }
            st_nameHolder1.Text = "";

            btn_clearSource1.Visible = false;
            btn_configSource1.Visible = false;

            // Walks back from slot 4 and sets each trailing "" or "BNK" slot to "", stopping at
            // the first slot that holds a real name. Example: after slot 1 becomes "BNK" with
            // slots 2 to 4 reading "BNK","BNK","", the walk clears slot 4, then 3, then 2, then 1,
            // leaving all four empty.
            if (st_name4.Text == "BNK" || st_name4.Text == ""){
                st_name4.Text = "";
                if (st_name3.Text == "BNK" || st_name3.Text == ""){
                    st_name3.Text = "";
                    if (st_name2.Text == "BNK" || st_name2.Text == ""){
                        st_name2.Text = "";
                        if (st_name1.Text == "BNK") {
                            st_name1.Text = "";
                        }
                    }
                }
            }
            // Set even when the slot was already empty, so pressing any clear button counts as a
            // change.
            m_updated = true;
        }

        /// <summary>
        /// Same steps as slot 1, applied to slot 2. Whether slot 2 becomes "" or "BNK" depends on
        /// slot 3. Example: "A","B","C","D" becomes "A","BNK","C","D", and the trailing walk stops
        /// at once because slot 4 holds "D".
        /// </summary>
        private void btn_clearSource2_Click(object sender, EventArgs e)
        {
            if (st_name2.Text != "" && st_name2.Text != "BNK")
            {
                for (var ii = 0; ii < m_sourceChannels.Length; ii++)
                {
                    if (m_sourceChannels[ii].Text == st_name2.Text)
                    {
                        m_sourceChannels[ii].Visible = true;
                        break;
                    }
                }

            }
            if (st_name3.Text == "")
            {
                st_name2.Text = "";
            }else{
                st_name2.Text = "BNK";
            }
            st_nameHolder2.Text = "";

            btn_clearSource2.Visible = false;
            btn_configSource2.Visible = false;

            if (st_name4.Text == "BNK" || st_name4.Text == ""){
                st_name4.Text = "";
                if (st_name3.Text == "BNK" || st_name3.Text == ""){
                    st_name3.Text = "";
                    if (st_name2.Text == "BNK" || st_name2.Text == ""){
                        st_name2.Text = "";
                        if (st_name1.Text == "BNK") {
                            st_name1.Text = "";
                        }
                    }
                }
            }
            m_updated = true;
        }

        /// <summary>
        /// Same steps for slot 3, except that only "" skips the pool search here, so a slot reading
        /// "BNK" still searches for a channel whose Text is "BNK". Slot 4 decides between "" and
        /// "BNK".
        /// </summary>
        private void btn_clearSource3_Click(object sender, EventArgs e)
        {
            if (st_name3.Text != "")
            {
                for (var ii = 0; ii < m_sourceChannels.Length; ii++)
                {
                    if (m_sourceChannels[ii].Text == st_name3.Text)
                    {
                        m_sourceChannels[ii].Visible = true;
                        break;
                    }
                }

            }
            if (st_name4.Text == "")
            {
                st_name3.Text = "";
            }else{
                st_name3.Text = "BNK";
            }
            st_nameHolder3.Text = "";

            btn_clearSource3.Visible = false;
            btn_configSource3.Visible = false;

            if (st_name4.Text == "BNK" || st_name4.Text == ""){
                st_name4.Text = "";
                if (st_name3.Text == "BNK" || st_name3.Text == ""){
                    st_name3.Text = "";
                    if (st_name2.Text == "BNK" || st_name2.Text == ""){
                        st_name2.Text = "";
                        if (st_name1.Text == "BNK") {
                            st_name1.Text = "";
                        }
                    }
                }
            }
            m_updated = true;
        }

        /// <summary>
        /// Slot 4 has no slot after it, so it is always set to "". The trailing walk that follows
        /// therefore always runs. Example: "A","BNK","BNK","D" ends as "A","","","".
        /// </summary>
        private void btn_clearSource4_Click(object sender, EventArgs e)
        {
            if (st_name4.Text != "" && st_name4.Text != "BNK")
            {
                for (var ii = 0; ii < m_sourceChannels.Length; ii++)
                {
                    if (m_sourceChannels[ii].Text == st_name4.Text)
                    {
                        m_sourceChannels[ii].Visible = true;
                        break;
                    }
                }

            }
            st_name4.Text = "";
            st_nameHolder4.Text = "";

            btn_clearSource4.Visible = false;
            btn_configSource4.Visible = false;

            if (st_name4.Text == "BNK" || st_name4.Text == ""){
                st_name4.Text = "";
                if (st_name3.Text == "BNK" || st_name3.Text == ""){
                    st_name3.Text = "";
                    if (st_name2.Text == "BNK" || st_name2.Text == ""){
                        st_name2.Text = "";
                        if (st_name1.Text == "BNK") {
                            st_name1.Text = "";
                        }
                    }
                }
            }
            m_updated = true;
        }

        /// <summary>
        /// Clears m_updated before closing, so the flag reads false once the form is closed, even
        /// after earlier edits.
        /// </summary>
        private void btn_cancelSingle_Click(object sender, EventArgs e)
        {
            m_updated = false;
            Close();
        }

        /// <summary>
        /// Like btn_cancelSingle_Click, but it also clears ib_channelNamesChanged before closing.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            m_updated = false;
            ib_channelNamesChanged = false;
            Close();
        }

        /// <summary>
        /// One-slot form of the clear action. The matching channel is shown again, the slot is
        /// emptied and its config button hidden, with no "BNK" handling because no other slot
        /// follows.
        /// </summary>
        private void btn_clearSingle1_Click(object sender, EventArgs e)
        {
            if (st_name1Single.Text != "")
            {
                for (var ii = 0; ii < m_sourceChannels.Length; ii++)
                {
                    if (m_sourceChannels[ii].Text == st_name1Single.Text)
                    {
                        m_sourceChannels[ii].Visible = true;
                        break;
                    }
                }

            }
            st_name1Single.Text = "";
            btn_configSource1single.Visible = false;

            m_updated = true;
        }

        /// <summary>
        /// An empty or "None" choice switches to rb_custom and returns without touching sle_url or
        /// the dirty flag. Any other choice selects rb_other and copies the text into sle_url.
        /// </summary>
        private void ddlb_other_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            if (ddlb_other.Text == "" || ddlb_other.Text == "None")
            {
                rb_custom.Checked = true;
                return;
            }
            // Checking rb_other here can raise rb_other_CheckedChanged, which does the same "None"
            // test before sle_url is filled in.
            if (rb_other.Checked != true)
            {
                rb_other.Checked = true;
            }
            sle_url.Text = ddlb_other.Text;
            ib_setupDirty = true;
        }

        /// <summary>
        /// Each of the four alt dropdowns only marks the setup dirty; their values are read later
        /// by other code.
        /// </summary>
        private void ddlb_alt1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        private void ddlb_alt2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        private void ddlb_alt3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        private void ddlb_alt4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        /// <summary>
        /// Stops rb_other from staying checked when ddlb_other has nothing usable, by checking
        /// rb_custom instead. This applies when the user clicks the radio button before picking a
        /// value.
        /// </summary>
        private void rb_other_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }

            if (rb_other.Checked == true)
            {
                if (ddlb_other.Text == "" || ddlb_other.Text == "None")
                {
                    rb_custom.Checked = true;
                    return;
                }
                rb_other.Checked = true;
            }
        }

        /// <summary>
        /// Closes the SW panel. When ib_setupDirty is set, the user is asked first, and the default
        /// button is Cancel (Button3).
        /// </summary>
        private void btn_setupSW_close_Click(object sender, EventArgs e)
        {
            if (ib_setupDirty == true)
            {
                var response = MessageBox.Show("You have made changes." + "\n\n" +
                                               "Press YES to apply changes, NO to ignore changes, CANCEL to not close setup",
                    "SETUP CHANGES NOT SAVED", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button3);
                // Cancel leaves the panel open and keeps its edits and the dirty flag.
                if (response == DialogResult.Cancel)
                {
                    return;
                }
                // Yes hands off to apply, which slides the panel away and saves, so this method
                // must return rather than run the slide-out a second time.
                if (response == DialogResult.Yes)
                {
                    btn_setupSW_apply_Click(sender, e);
                    return;
                }
                //reset values
                cf_setupReset(ii_setupChannel, m_sourceName);
                // No reloads the panel fields by calling cf_setupReset with the channel and source
                // name, then clears the flag so the edits are dropped.
                ib_setupDirty = false;
            }
            // Slides the panel out and parks it to the right of the form's width. Example: Width
            // 800 and panel width 300 put it at x = 1100. Focus then moves back to btn_finished.
            Util.AnimateWindow(panel_swSetup.Handle, 500, 0x50001);
            panel_swSetup.Location = new Point(Width + panel_swSetup.Width, panel_swSetup.Location.Y);

            btn_finished.Focus();
        }

        /// <summary>
        /// Saves the SW panel. The panel slides away and the flags are set before the values are
        /// written. m_sourceName picks which of the four gx_encoder_sw records is filled; any other
        /// name writes no record, though saveREG still runs.
        /// </summary>
        private void btn_setupSW_apply_Click(object sender, EventArgs e)
        {
            Util.AnimateWindow(panel_swSetup.Handle, 500, 0x50001);
            panel_swSetup.Location = new Point(Width + panel_swSetup.Width, panel_swSetup.Location.Y);
            ib_setupDirty = false;
            m_updated = true;

            switch (m_sourceName)
            {
                case "SW1":
                    // The SW1 record gets the default url (also passed to ipFromUrl for
                    // ipAddress), a fixed sourceType, four alternate urls, four aspect ratios and
                    // four title overrides. An alt shown as "None" is stored as "".
                    ix_options.gx_encoder_sw1.ipAddress = ipFromUrl(ddlb_sw_default.Text);
                    ix_options.gx_encoder_sw1.sourceType = "GENERIC RTSP - USER SPECIFIED";
                    ix_options.gx_encoder_sw1.url = ddlb_sw_default.Text;
                    ix_options.gx_encoder_sw1.url1 = (ddlb_sw_alt1.Text == "None" ? "" : ddlb_sw_alt1.Text);
                    ix_options.gx_encoder_sw1.url2 = (ddlb_sw_alt2.Text == "None" ? "" : ddlb_sw_alt2.Text);
                    ix_options.gx_encoder_sw1.url3 = (ddlb_sw_alt3.Text == "None" ? "" : ddlb_sw_alt3.Text);
                    ix_options.gx_encoder_sw1.url4 = (ddlb_sw_alt4.Text == "None" ? "" : ddlb_sw_alt4.Text);
                    // Each input's aspect ratio is stored as the text "16x9" when its checkbox is
                    // ticked and "4x3" otherwise.
                    ix_options.gx_encoder_sw1.aspectRatio1 = (cbx_16x9_swIn1.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw1.aspectRatio2 = (cbx_16x9_swIn2.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw1.aspectRatio3 = (cbx_16x9_swIn3.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw1.aspectRatio4 = (cbx_16x9_swIn4.Checked ? "16x9" : "4x3");
                    // Title override rule, used for every input in every case: "" or "-" stores 0,
                    // a number stores its value, and text Convert.ToInt32 rejects (non-numeric, or
                    // too large for an int) is caught and also stores 0. For example, "3" gives 3
                    // and "abc" gives 0.
                    if (ddlb_titleLayer1.Text == "" || ddlb_titleLayer1.Text == "-")
                    {
                        ix_options.gx_encoder_sw1.url1_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw1.url1_titleOverride = Convert.ToInt32(ddlb_titleLayer1.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw1.url1_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer2.Text == "" || ddlb_titleLayer2.Text == "-")
                    {
                        ix_options.gx_encoder_sw1.url2_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw1.url2_titleOverride = Convert.ToInt32(ddlb_titleLayer2.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw1.url2_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer3.Text == "" || ddlb_titleLayer3.Text == "-")
                    {
                        ix_options.gx_encoder_sw1.url3_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw1.url3_titleOverride = Convert.ToInt32(ddlb_titleLayer3.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw1.url3_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer4.Text == "" || ddlb_titleLayer4.Text == "-")
                    {
                        ix_options.gx_encoder_sw1.url4_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw1.url4_titleOverride = Convert.ToInt32(ddlb_titleLayer4.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw1.url4_titleOverride = 0;
                        }
                    }
                    // The record is saved before the parent is told about the new url. The cast
                    // assumes the parent form is a DVCi2HDmain, and the parent is only updated
                    // when one was set.
                    ix_options.gx_encoder_sw1.save();
                    if (m_parentMasterForm != null)
                    {
                        ((DVCi2HDmain) m_parentMasterForm).m_captureSW1 = ix_options.gx_encoder_sw1.url;
                    }
                    break;
                // SW2 uses the same mapping as SW1, written into gx_encoder_sw2 and the parent's
                // m_captureSW2; only the order of assignments differs.
                case "SW2":
                    ix_options.gx_encoder_sw2.ipAddress = ipFromUrl(ddlb_sw_default.Text);
                    ix_options.gx_encoder_sw2.sourceType = "GENERIC RTSP - USER SPECIFIED";
                    ix_options.gx_encoder_sw2.aspectRatio1 = (cbx_16x9_swIn1.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw2.aspectRatio2 = (cbx_16x9_swIn2.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw2.aspectRatio3 = (cbx_16x9_swIn3.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw2.aspectRatio4 = (cbx_16x9_swIn4.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw2.url = ddlb_sw_default.Text;
                    ix_options.gx_encoder_sw2.url1 = (ddlb_sw_alt1.Text == "None" ? "" : ddlb_sw_alt1.Text);
                    ix_options.gx_encoder_sw2.url2 = (ddlb_sw_alt2.Text == "None" ? "" : ddlb_sw_alt2.Text);
                    ix_options.gx_encoder_sw2.url3 = (ddlb_sw_alt3.Text == "None" ? "" : ddlb_sw_alt3.Text);
                    ix_options.gx_encoder_sw2.url4 = (ddlb_sw_alt4.Text == "None" ? "" : ddlb_sw_alt4.Text);
                    if (ddlb_titleLayer1.Text == "" || ddlb_titleLayer1.Text == "-")
                    {
                        ix_options.gx_encoder_sw2.url1_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw2.url1_titleOverride = Convert.ToInt32(ddlb_titleLayer1.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw2.url1_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer2.Text == "" || ddlb_titleLayer2.Text == "-")
                    {
                        ix_options.gx_encoder_sw2.url2_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw2.url2_titleOverride = Convert.ToInt32(ddlb_titleLayer2.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw2.url2_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer3.Text == "" || ddlb_titleLayer3.Text == "-")
                    {
                        ix_options.gx_encoder_sw2.url3_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw2.url3_titleOverride = Convert.ToInt32(ddlb_titleLayer3.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw2.url3_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer4.Text == "" || ddlb_titleLayer4.Text == "-")
                    {
                        ix_options.gx_encoder_sw2.url4_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw2.url4_titleOverride = Convert.ToInt32(ddlb_titleLayer4.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw2.url4_titleOverride = 0;
                        }
                    }
                    ix_options.gx_encoder_sw2.save();
                    if (m_parentMasterForm != null)
                    {
                        ((DVCi2HDmain) m_parentMasterForm).m_captureSW2 = ix_options.gx_encoder_sw2.url;
                    }
                    break;
                // SW3 uses the same mapping, written into gx_encoder_sw3 and m_captureSW3.
                case "SW3":
                    ix_options.gx_encoder_sw3.ipAddress = ipFromUrl(ddlb_sw_default.Text);
                    ix_options.gx_encoder_sw3.sourceType = "GENERIC RTSP - USER SPECIFIED";
                    ix_options.gx_encoder_sw3.aspectRatio1 = (cbx_16x9_swIn1.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw3.aspectRatio2 = (cbx_16x9_swIn2.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw3.aspectRatio3 = (cbx_16x9_swIn3.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw3.aspectRatio4 = (cbx_16x9_swIn4.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw3.url = ddlb_sw_default.Text;
                    ix_options.gx_encoder_sw3.url1 = (ddlb_sw_alt1.Text == "None" ? "" : ddlb_sw_alt1.Text);
                    ix_options.gx_encoder_sw3.url2 = (ddlb_sw_alt2.Text == "None" ? "" : ddlb_sw_alt2.Text);
                    ix_options.gx_encoder_sw3.url3 = (ddlb_sw_alt3.Text == "None" ? "" : ddlb_sw_alt3.Text);
                    ix_options.gx_encoder_sw3.url4 = (ddlb_sw_alt4.Text == "None" ? "" : ddlb_sw_alt4.Text);
                    if (ddlb_titleLayer1.Text == "" || ddlb_titleLayer1.Text == "-")
                    {
                        ix_options.gx_encoder_sw3.url1_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw3.url1_titleOverride = Convert.ToInt32(ddlb_titleLayer1.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw3.url1_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer2.Text == "" || ddlb_titleLayer2.Text == "-")
                    {
                        ix_options.gx_encoder_sw3.url2_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw3.url2_titleOverride = Convert.ToInt32(ddlb_titleLayer2.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw3.url2_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer3.Text == "" || ddlb_titleLayer3.Text == "-")
                    {
                        ix_options.gx_encoder_sw3.url3_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw3.url3_titleOverride = Convert.ToInt32(ddlb_titleLayer3.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw3.url3_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer4.Text == "" || ddlb_titleLayer4.Text == "-")
                    {
                        ix_options.gx_encoder_sw3.url4_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw3.url4_titleOverride = Convert.ToInt32(ddlb_titleLayer4.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw3.url4_titleOverride = 0;
                        }
                    }
                    ix_options.gx_encoder_sw3.save();
                    if (m_parentMasterForm != null)
                    {
                        ((DVCi2HDmain) m_parentMasterForm).m_captureSW3 = ix_options.gx_encoder_sw3.url;
                    }
                    break;
                // SW4 uses the same mapping, written into gx_encoder_sw4 and m_captureSW4.
                case "SW4":
                    ix_options.gx_encoder_sw4.ipAddress = ipFromUrl(ddlb_sw_default.Text);
                    ix_options.gx_encoder_sw4.sourceType = "GENERIC RTSP - USER SPECIFIED";
                    ix_options.gx_encoder_sw4.aspectRatio1 = (cbx_16x9_swIn1.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw4.aspectRatio2 = (cbx_16x9_swIn2.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw4.aspectRatio3 = (cbx_16x9_swIn3.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw4.aspectRatio4 = (cbx_16x9_swIn4.Checked ? "16x9" : "4x3");
                    ix_options.gx_encoder_sw4.url = ddlb_sw_default.Text;
                    ix_options.gx_encoder_sw4.url1 = (ddlb_sw_alt1.Text == "None" ? "" : ddlb_sw_alt1.Text);
                    ix_options.gx_encoder_sw4.url2 = (ddlb_sw_alt2.Text == "None" ? "" : ddlb_sw_alt2.Text);
                    ix_options.gx_encoder_sw4.url3 = (ddlb_sw_alt3.Text == "None" ? "" : ddlb_sw_alt3.Text);
                    ix_options.gx_encoder_sw4.url4 = (ddlb_sw_alt4.Text == "None" ? "" : ddlb_sw_alt4.Text);
                    if (ddlb_titleLayer1.Text == "" || ddlb_titleLayer1.Text == "-")
                    {
                        ix_options.gx_encoder_sw4.url1_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw4.url1_titleOverride = Convert.ToInt32(ddlb_titleLayer1.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw4.url1_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer2.Text == "" || ddlb_titleLayer2.Text == "-")
                    {
                        ix_options.gx_encoder_sw4.url2_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw4.url2_titleOverride = Convert.ToInt32(ddlb_titleLayer2.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw4.url2_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer3.Text == "" || ddlb_titleLayer3.Text == "-")
                    {
                        ix_options.gx_encoder_sw4.url3_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw4.url3_titleOverride = Convert.ToInt32(ddlb_titleLayer3.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw4.url3_titleOverride = 0;
                        }
                    }
                    if (ddlb_titleLayer4.Text == "" || ddlb_titleLayer4.Text == "-")
                    {
                        ix_options.gx_encoder_sw4.url4_titleOverride = 0;
                    }
                    else
                    {
                        try
                        {
                            ix_options.gx_encoder_sw4.url4_titleOverride = Convert.ToInt32(ddlb_titleLayer4.Text);
                        }
                        catch
                        {
                            ix_options.gx_encoder_sw4.url4_titleOverride = 0;
                        }
                    }
                    ix_options.gx_encoder_sw4.save();
                    if (m_parentMasterForm != null)
                    {
                        ((DVCi2HDmain) m_parentMasterForm).m_captureSW4 = ix_options.gx_encoder_sw4.url;
                    }
                    break;
            }

            // Runs after the switch whatever case matched, including when no case did.
            ix_options.saveREG();
            btn_finished.Focus();
        }

        /// <summary>
        /// A choice from the list marks the setup dirty.
        /// </summary>
        private void ddlb_sw_default_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        /// <summary>
        /// Typing into the default box also counts as an edit, so a hand-entered url triggers the
        /// save prompt on close.
        /// </summary>
        private void ddlb_sw_default_TextChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupDirty = true;
        }

        /// <summary>
        /// Rebuilds the default-url list from the four alt dropdowns, taking every non-empty text
        /// (including "None") in order 1 to 4. groundUrl becomes the first of them. The default is
        /// filled in only when it was empty before the rebuild.
        /// </summary>
        private void cf_setupSW_rebuildDefaultList()
        {
            // Save current to move over
            var currentDefault = ddlb_sw_default.Text;

            var groundUrl = "";
            ddlb_sw_default.Items.Clear();
            if (ddlb_sw_alt1.Text != "")
            {
                if (groundUrl == "")
                {
                    groundUrl = ddlb_sw_alt1.Text;
                }
                ddlb_sw_default.Items.Add(ddlb_sw_alt1.Text);
            }

            if (ddlb_sw_alt2.Text != "")
            {
                if (groundUrl == "")
                {
                    groundUrl = ddlb_sw_alt2.Text;
                }
                ddlb_sw_default.Items.Add(ddlb_sw_alt2.Text);
            }

            if (ddlb_sw_alt3.Text != "")
            {
                if (groundUrl == "")
                {
                    groundUrl = ddlb_sw_alt3.Text;
                }
                ddlb_sw_default.Items.Add(ddlb_sw_alt3.Text);
            }

            if (ddlb_sw_alt4.Text != "")
            {
                if (groundUrl == "")
                {
                    groundUrl = ddlb_sw_alt4.Text;
                }
                ddlb_sw_default.Items.Add(ddlb_sw_alt4.Text);
            }

            // Example: default "", alt1 "", alt2 "IP A", alt3 "IP B", alt4 "" gives the items "IP
            // A","IP B" and the default "IP A". A default that was already set is not replaced,
            // even when it is no longer in the list.
            if (currentDefault == "")
            {
                ddlb_sw_default.Text = groundUrl;
            }
        }

        /// <summary>
        /// A new alt 1 source resets its title layer to "-", which apply stores as 0 unless another
        /// value is picked. The per-input config button shows only for texts starting with "IP",
        /// and the default list is rebuilt so it tracks the alts. The handlers for alts 2 to 4
        /// below do the same for their own input.
        /// </summary>
        private void ddlb_sw_alt1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ddlb_titleLayer1.Text = "-";
            ib_setupDirty = true;

            if (ddlb_sw_alt1.Text.StartsWith("IP"))
            {
                btn_config_swInput1.Visible = true;
            }
            else
            {
                btn_config_swInput1.Visible = false;
            }
            cf_setupSW_rebuildDefaultList();
        }

        private void ddlb_titleLayer1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same steps as alt 1, for input 2 with ddlb_titleLayer2 and btn_config_swInput2.
        /// </summary>
        private void ddlb_sw_alt2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ddlb_titleLayer2.Text = "-";
            ib_setupDirty = true;

            if (ddlb_sw_alt2.Text.StartsWith("IP"))
            {
                btn_config_swInput2.Visible = true;
            }
            else
            {
                btn_config_swInput2.Visible = false;
            }
            cf_setupSW_rebuildDefaultList();
        }

        private void ddlb_titleLayer2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same steps as alt 1, for input 3.
        /// </summary>
        private void ddlb_sw_alt3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ddlb_titleLayer3.Text = "-";
            ib_setupDirty = true;

            if (ddlb_sw_alt3.Text.StartsWith("IP"))
            {
                btn_config_swInput3.Visible = true;
            }
            else
            {
                btn_config_swInput3.Visible = false;
            }
            cf_setupSW_rebuildDefaultList();
        }

        private void ddlb_titleLayer3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same steps as alt 1, for input 4.
        /// </summary>
        private void ddlb_sw_alt4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ddlb_titleLayer4.Text = "-";
            ib_setupDirty = true;

            if (ddlb_sw_alt4.Text.StartsWith("IP"))
            {
                btn_config_swInput4.Visible = true;
            }
            else
            {
                btn_config_swInput4.Visible = false;
            }
            cf_setupSW_rebuildDefaultList();
        }

        private void ddlb_titleLayer4_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared click handler for the four per-input config buttons. The input number comes from
        /// the last character of the button's Name, for example a name ending in "3" gives 3 and
        /// ddlb_sw_alt3. It opens a setup panel for that input's current source.
        /// </summary>
        private void btn_config_swInput_Click(object sender, EventArgs e)
        {
            var tmpBtn = (Button) sender;
            var name = tmpBtn.Name;
            ComboBox currentSettingsBox = null;
            var currentSetting = "";

            try
            {
                // A last character that is not a digit makes Convert.ToInt32 throw, and the catch
                // returns with nothing changed. A digit outside 1 to 4 falls to default and uses
                // alt 1, while ii_setupChannel keeps the parsed digit.
                ii_setupChannel = Convert.ToInt32(name.Substring(name.Length - 1));
                switch (ii_setupChannel)
                {
                    case 4:
                        currentSettingsBox = ddlb_sw_alt4;
                        break;
                    case 3:
                        currentSettingsBox = ddlb_sw_alt3;
                        break;
                    case 2:
                        currentSettingsBox = ddlb_sw_alt2;
                        break;
                    case 1:
                    default:
                        currentSettingsBox = ddlb_sw_alt1;
                        break;
                }
            }
            catch
            {
                return;
            }

            currentSetting = currentSettingsBox.Text;

            // A panel opens only when the alt's text starts with "IP", the same test that decides
            // whether the button is shown. cf_setupReset first fills the panel for this channel
            // and source text.
            if (currentSetting != "" && currentSetting.StartsWith("IP"))
            {
                cf_setupReset(ii_setupChannel, currentSetting);
                // A source named "SW..." uses panel_swSetup, and others use panel_setup. Both are
                // placed at x = Width minus panel width (800 minus 300 gives 500), with the Y
                // taken from panel_setup in both branches, then animated in on their handle.
                if (m_sourceName.StartsWith("SW"))
                {
                    panel_swSetup.Visible = true;
                    panel_swSetup.Hide();
                    panel_swSetup.Location = new Point(Width - panel_swSetup.Width, panel_setup.Location.Y);
                    Util.AnimateWindow(panel_swSetup.Handle, 500, 0x60002);
                }
                else
                {
                    panel_setup.Visible = true;
                    panel_setup.Hide();
                    panel_setup.Location = new Point(Width - panel_setup.Width, panel_setup.Location.Y);
                    Util.AnimateWindow(panel_setup.Handle, 500, 0x60002);
                }
            }

            // Set even when no panel was opened, for example when the alt does not start with
            // "IP".
            m_updated = true;
        }

        /// <summary>
        /// Polled by a timer. Each time m_updateCheckFlag is set, this recomputes the conflict
        /// captions once and then clears the flag, and it does nothing unless m_isMulti is true. It
        /// looks for SW slots whose saved urls name another source that is currently in one of the
        /// slots.
        /// </summary>
        private void timer_updatedCheck_Tick(object sender, EventArgs e)
        {
            if (!m_updateCheckFlag)
            {
                return;
            }
            m_updateCheckFlag = false;
            if (m_isMulti != true)
            {
                return;
            }

            tbl_rtspConfig tmpConfig = null;

            // Slot names indexed 0 to 3. Empty and "BNK" slots stay "", and since every url is
            // checked to be non-empty before it is compared, empty slots never match.
            var currentInputs = new[] {"", "", "", ""};
            // matchingList[j] collects the SW references that point at slot j's source. One list
            // is made per slot so that each group box gets its own caption.
            var matchingList = new List<string>[4];

            for (var i = 0; i < 4; i++)
            {
                matchingList[i] = new List<string>();
            }


            // Get our current list
            if (st_name1.Text != "" && st_name1.Text != "BNK")
            {
                currentInputs[0] = st_name1.Text;
            }
            if (st_name2.Text != "" && st_name2.Text != "BNK")
            {
                currentInputs[1] = st_name2.Text;
            }
            if (st_name3.Text != "" && st_name3.Text != "BNK")
            {
                currentInputs[2] = st_name3.Text;
            }
            if (st_name4.Text != "" && st_name4.Text != "BNK")
            {
                currentInputs[3] = st_name4.Text;
            }

            // Now check EACH SW input and see IF they point to one of the currently chosen inputs
            for (var ii = 0; ii < 4; ii++)
            {
                // Only slots holding a name starting with "SW" are checked. A name like "SW5"
                // reaches the default branch, gets a null config and adds nothing.
                if (currentInputs[ii] == "" || currentInputs[ii].StartsWith("SW") == false)
                {
                    continue;
                }

                switch (currentInputs[ii])
                {
                    case "SW1":
                        tmpConfig = ix_options.gx_encoder_sw1;
                        break;
                    case "SW2":
                        tmpConfig = ix_options.gx_encoder_sw2;
                        break;
                    case "SW3":
                        tmpConfig = ix_options.gx_encoder_sw3;
                        break;
                    case "SW4":
                        tmpConfig = ix_options.gx_encoder_sw4;
                        break;
                    default:
                        tmpConfig = null;
                        break;
                }

                if (tmpConfig != null)
                {
                    // Each non-empty url of the SW record is compared with every slot's name. A
                    // match adds the SW name plus "(D)" for the default url, or "(1)" to "(4)" for
                    // the alternates, to that slot's list. Example: slots "SW1","CAM","","" with
                    // url2 of gx_encoder_sw1 equal to "CAM" add "SW1(2)" to matchingList[1].
                    if (tmpConfig.url != "")
                    {
                        for (var jj = 0; jj < 4; jj++)
                        {
                            if (currentInputs[jj] == tmpConfig.url)
                            {
                                matchingList[jj].Add(currentInputs[ii] + "(D)");
                            }
                        }
                    }
                    if (tmpConfig.url1 != "")
                    {
                        for (var jj = 0; jj < 4; jj++)
                        {
                            if (currentInputs[jj] == tmpConfig.url1)
                            {
                                matchingList[jj].Add(currentInputs[ii] + "(1)");
                            }
                        }
                    }
                    if (tmpConfig.url2 != "")
                    {
                        for (var jj = 0; jj < 4; jj++)
                        {
                            if (currentInputs[jj] == tmpConfig.url2)
                            {
                                matchingList[jj].Add(currentInputs[ii] + "(2)");
                            }
                        }
                    }
                    if (tmpConfig.url3 != "")
                    {
                        for (var jj = 0; jj < 4; jj++)
                        {
                            if (currentInputs[jj] == tmpConfig.url3)
                            {
                                matchingList[jj].Add(currentInputs[ii] + "(3)");
                            }
                        }
                    }
                    if (tmpConfig.url4 != "")
                    {
                        for (var jj = 0; jj < 4; jj++)
                        {
                            if (currentInputs[jj] == tmpConfig.url4)
                            {
                                matchingList[jj].Add(currentInputs[ii] + "(4)");
                            }
                        }
                    }
                }
            }

            // Every box is rewritten on each run, so a caption goes back to "Channel N" once its
            // conflict is gone. Continuing the example, gb_2 reads "CONFLICT: SW1(2)", and several
            // matches are joined with commas.
            if (matchingList[0].Count > 0)
            {
                gb_1.Text = "CONFLICT: " + string.Join(",", matchingList[0].ToArray());
            }
            else
            {
                gb_1.Text = "Channel 1";
            }


            if (matchingList[1].Count > 0)
            {
                gb_2.Text = "CONFLICT: " + string.Join(",", matchingList[1].ToArray());
            }
            else
            {
                gb_2.Text = "Channel 2";
            }


            if (matchingList[2].Count > 0)
            {
                gb_3.Text = "CONFLICT: " + string.Join(",", matchingList[2].ToArray());
            }
            else
            {
                gb_3.Text = "Channel 3";
            }

            if (matchingList[3].Count > 0)
            {
                gb_4.Text = "CONFLICT: " + string.Join(",", matchingList[3].ToArray());
            }
            else
            {
                gb_4.Text = "Channel 4";
            }
        }

        /// <summary>
        /// Uses its own flag, ib_setupTitleLayerDirty, separate from ib_setupDirty, so this change
        /// does not trigger the close prompt in btn_setupSW_close_Click.
        /// </summary>
        private void ddlb_src_titleLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            ib_setupTitleLayerDirty = true;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose (disposing true), then
        /// passes the call to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
