/*
 * Lets the user place video sources into up to four channel slots, or one slot when m_isMulti is
 * false, and edit the RTSP settings of IP sources in a sliding setup panel. Pool labels held in
 * m_sourceChannels reach the slot labels st_name1 to st_name4 (or st_name1Single) by drag and
 * drop, double click or the context menu. Each placement hides the placed pool label, makes the
 * slot's previous occupant visible again and keeps the "" and "BNK" rules for slot text. The setup
 * panel is opened by showConfig or the single-mode config button. Its apply path writes the panel
 * fields into the matching ix_options RTSP config through updateIPconfigFromForm, refreshes the
 * parent form's capture source and saves the options. Close asks for confirmation while
 * ib_setupDirty is set, and btn_finishedSingle_Click checks and stores the channel names before
 * the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using PelnoVoIPCCU;
using Microsoft.Win32;
using System.Management.Automation;

namespace PelnoVo.DVCiHD
{
    public partial class setup_ipsrc2 : System.Windows.Forms.Form
    {
        private string ipFromUrl(string aUrl)
        {
            string mProtocol = "";
            string mIP = "";

            string mUrl = aUrl;

            // This check must come first, because IndexOf with a count of 6 throws when the string
            // has fewer than six characters.
            if(mUrl.Length < 6)
            {
                return "0.0.0.0";
            }

            // Only positions 0 to 5 are searched, so protocols of up to five letters such as
            // "rtsp" or "http" are found. A six-letter protocol puts its colon at position 6,
            // which is not searched, and the URL is rejected.
            int iPos = mUrl.IndexOf(':',0, 6);
            
            if(iPos == -1)
            {
                return "0.0.0.0";
            }

            mProtocol = mUrl.Substring(0, iPos);

            // A colon at position 0 or 1 leaves a protocol shorter than two characters, so text
            // such as "c:/clip.mp4" is rejected here.
            if(mProtocol.Length < 2)
            {
                return "0.0.0.0";
            }

            try
            {
                mUrl = mUrl.Substring(iPos + 3);
            }
            catch
            {
                mUrl = "";
            }

            if(mUrl == "")
            {
                return "0.0.0.0";
            }

            // The first '@' anywhere in the remainder ends the credentials part. The text before
            // it is split at ':' into user name and password, but neither is returned or stored.
            iPos = mUrl.IndexOf('@');

            if(iPos != -1)
            {
                string mAuth = mUrl.Substring(0, iPos);
                int iAuthPos = mAuth.IndexOf(':');
                if(iAuthPos != -1)
                {
                    try
                    {
                        string mUsername = mAuth.Substring(0, iAuthPos);
                    }
                    catch
                    {

                    }
                    try
                    {
                        string mPassword = mAuth.Substring(iAuthPos + 1);
                    }
                    catch
                    {

                    }
                }

                try
                {
                    mUrl = mUrl.Substring(iPos + 1);
                }
                catch
                {
                    mUrl = "";
                }
            }

            // The host runs up to the first '/', or to the end of the text when there is no path.
            iPos = mUrl.IndexOf('/');

            if (iPos != -1)
            {
                mIP = mUrl.Substring(0, iPos);
            }
            else
            {
                mIP = mUrl;
            }

            // A port after the host is dropped, with or without a path after it.
            int iPortPos = mIP.IndexOf(':');
            if(iPortPos != -1)
            {
                mIP = mIP.Substring(0, iPortPos);
            }

            return mIP;
        }

        /// <summary>
        /// Copies the setup panel fields into aConfig, refreshes the tooltip of the pool label
        /// whose text is src, and saves aConfig unless bSave is false. The apply handler passes
        /// ix_options.gx_encoder_rtspN together with the matching name "IPN". In that case aConfig
        /// and the cfg looked up below are the same object, so the tooltip already shows the
        /// friendly name just typed.
        /// </summary>
        private void updateIPconfigFromForm(tbl_rtspConfig aConfig, string src, bool bSave = true)
        {
            aConfig.ipAddress = sle_srcIPAddress.Text;

            if (rb_custom.Checked)
            {
                aConfig.ipAddress = ipFromUrl(sle_url.Text);
                aConfig.sourceType = "GENERIC RTSP - USER SPECIFIED";
            }
            else if (rb_dvci.Checked)
            {
                // For the DVCi and DVR types the typed address is kept, and only the source type
                // text differs.
                aConfig.sourceType = "PelnoVo DVCi";
            }
            else if (rb_dvri.Checked)
            {
                aConfig.sourceType = "PelnoVo DVR";
            }
            else
            {
                // When no type radio button is checked, the source is handled exactly like the
                // custom type.
                aConfig.ipAddress = ipFromUrl(sle_url.Text);
                aConfig.sourceType = "GENERIC RTSP - USER SPECIFIED";
            }

            aConfig.url = sle_url.Text;

            // Choosing "None" in an alternate URL list stores an empty string. Any other text,
            // including typed text, is stored as it is.
            aConfig.url1 = (ddlb_alt1.Text == "None") ? "" : ddlb_alt1.Text;
            aConfig.url2 = (ddlb_alt2.Text == "None") ? "" : ddlb_alt2.Text;
            aConfig.url3 = (ddlb_alt3.Text == "None") ? "" : ddlb_alt3.Text;
            aConfig.url4 = (ddlb_alt4.Text == "None") ? "" : ddlb_alt4.Text;

            aConfig.friendlyName = sle_friendlyName.Text;

            // Only the first pool label whose text equals src is updated, because of the break
            // below.
            for (int i = 0; i < m_sourceChannels.Count(); i++)
            {
                if (m_sourceChannels[i].Text == src)
                {
                    // The tooltip starts as the capture device string for src. For IP sources the
                    // friendly name is put directly in front of it, with nothing between the two.
                    string captui = getCaptureDeviceFromSource(src);
                    if (src.StartsWith("IP"))
                    {
                        tbl_rtspConfig cfg = null;
                        // Names outside IP1 to IP12 leave cfg null. Those names, and configs with
                        // an empty friendly name, get the device string alone as the tooltip.
                        switch (src)
                        {
                            case "IP1":
                                cfg = ix_options.gx_encoder_rtsp1;
                                break;
                            case "IP2":
                                cfg = ix_options.gx_encoder_rtsp2;
                                break;
                            case "IP3":
                                cfg = ix_options.gx_encoder_rtsp3;
                                break;
                            case "IP4":
                                cfg = ix_options.gx_encoder_rtsp4;
                                break;
                            case "IP5":
                                cfg = ix_options.gx_encoder_rtsp5;
                                break;
                            case "IP6":
                                cfg = ix_options.gx_encoder_rtsp6;
                                break;
                            case "IP7":
                                cfg = ix_options.gx_encoder_rtsp7;
                                break;
                            case "IP8":
                                cfg = ix_options.gx_encoder_rtsp8;
                                break;
                            case "IP9":
                                cfg = ix_options.gx_encoder_rtsp9;
                                break;
                            case "IP10":
                                cfg = ix_options.gx_encoder_rtsp10;
                                break;
                            case "IP11":
                                cfg = ix_options.gx_encoder_rtsp11;
                                break;
                            case "IP12":
                                cfg = ix_options.gx_encoder_rtsp12;
                                break;
                        }
                        if (cfg != null && cfg.friendlyName != "")
                        {
                            captui = cfg.friendlyName + captui;
                        }
                    }
                    // When src currently sits in one of the four channel slots, only the tooltip
                    // changes and the label's visibility is left alone, since placing a source
                    // hides its pool label. Otherwise the label is also made visible so the source
                    // shows in the pool.
                    if (src == st_name1.Text || 
                        src == st_name2.Text || 
                        src == st_name3.Text ||
                        src == st_name4.Text)
                    {
                        tt_helper.SetToolTip(m_sourceChannels[i], captui);
                    }
                    else
                    {
                        tt_helper.SetToolTip(m_sourceChannels[i], captui);
                        m_sourceChannels[i].Visible = true;
                    }
                    break;
                }

            }
            // This saves only the one config. The apply handler saves all options separately
            // through ix_options.saveREG.
            if (bSave)
            {
                aConfig.save();
            }
        }

        /// <summary>
        /// Commits the setup panel. It slides the panel out, writes the edited source's RTSP
        /// config, hands a rebuilt capture source to the parent main form, saves any pending
        /// title-layer overlay and then saves all options. Source names other than IP1 to IP12,
        /// such as SW sources, match no case, so no RTSP config is written for them.
        /// </summary>
        private void btn_setup_apply_Click(object sender, EventArgs e)
        {
            // Slides the panel out to the right with the hide flag, then parks it beyond the
            // form's right edge at form width plus panel width. The open paths move it back to
            // form width minus panel width.
            Util.AnimateWindow(panel_setup.Handle, 500, Util.AW_SLIDE | Util.AW_HIDE | Util.AW_HOR_POSITIVE);
            panel_setup.Location = new Point(this.Width + panel_setup.Width, panel_setup.Location.Y);

            // Clearing the dirty flag stops the close handler from prompting again. m_updated is
            // also set by every slot assignment.
            ib_setupDirty = false;
            m_updated = true;
            
            switch (m_sourceName)
            {
                // Each case writes the form into the matching config, then, if a parent form is
                // set, stores the parent's rebuilt capture source in its matching m_captureIPn
                // field. The order matters: getDeviceSrcFromIPconfig must read the config after
                // updateIPconfigFromForm has changed it. Without a parent form, only the config is
                // written and saved.
                case "IP1":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp1, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP1 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp1);
                        }
                        break;
                    }
                case "IP2":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp2, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP2 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp2);
                        }
                        break;
                    }
                case "IP3":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp3, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP3 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp3);
                        }
                        break;
                    }
                case "IP4":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp4, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP4 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp4);
                        }
                        break;
                    }
                case "IP5":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp5, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP5 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp5);
                        }
                        break;
                    }
                case "IP6":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp6, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP6 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp6);
                        }
                        break;
                    }
                case "IP7":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp7, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP7 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp7);
                        }
                        break;
                    }
                case "IP8":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp8, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP8 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp8);
                        }
                        break;
                    }
                case "IP9":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp9, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP9 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp9);
                        }
                        break;
                    }
                case "IP10":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp10, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP10 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp10);
                        }
                        break;
                    }
                case "IP11":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp11, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP11 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp11);
                        }
                        break;
                    }
                case "IP12":
                    {
                        updateIPconfigFromForm(ix_options.gx_encoder_rtsp12, m_sourceName);
                        if (m_parentMasterForm != null)
                        {
                            (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).m_captureIP12 = (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).getDeviceSrcFromIPconfig(ix_options.gx_encoder_rtsp12);
                        }
                        break;
                    }
            }

            // The overlay file is saved only when the title layer was edited and a file name is
            // pending. Clearing the name stops a later apply from writing it again. The dirty flag
            // is cleared even when there is no file name or parent form, so that edit is not kept
            // for a later apply.
            if (ib_setupTitleLayerDirty)
            {
                ib_setupTitleLayerDirty = false;

                if (m_sourceConfigFile != "" && m_parentMasterForm != null)
                {
                    (m_parentMasterForm as PelnoVo.DVCiHD.DVCi2HDmain).saveOverlayConfigFile(
                        m_sourceConfigFile, m_sourceServiceSHM, m_sourceOverlaySHM, m_sourceTitleLayer);
                    m_sourceConfigFile = "";
                }

            }
            // Options are saved on every apply, whichever source was edited.
            ix_options.saveREG();
            btn_finished.Focus();
        }

        /// <summary>
        /// When there are unapplied edits, the user is asked first. Cancel is the default button,
        /// so Enter keeps the panel open. Yes runs the apply handler, which hides the panel itself,
        /// hence the return. No calls cf_setupReset for the channel and source being edited, then
        /// clears the dirty flags and the pending overlay file so a later apply does not save them.
        /// </summary>
        private void btn_setup_close_Click(object sender, EventArgs e)
        {
            if (ib_setupDirty)
            {
                DialogResult res = MessageBox.Show(
                    "You have made changes.\n\n"
                    + "Press YES to apply changes, NO to ignore changes, CANCEL to not close setup",
                    "SETUP CHANGES NOT SAVED", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button3);

                if (res == DialogResult.Cancel)
                {
                    return;
                }
                else if (res == DialogResult.Yes)
                {
                    btn_setup_apply_Click(sender, e);
                    return;
                }
                else
                {
                    cf_setupReset(ii_setupChannel, m_sourceName);
                    ib_setupDirty = false;
                    m_sourceConfigFile = "";
                    ib_setupTitleLayerDirty = false;
                }
            }

            // Slides the panel out and parks it off the right edge, in the same way as the apply
            // handler.
            Util.AnimateWindow(panel_setup.Handle, 500, Util.AW_SLIDE | Util.AW_HIDE | Util.AW_HOR_POSITIVE);
            panel_setup.Location = new Point(this.Width + panel_setup.Width, panel_setup.Location.Y);
            btn_finished.Focus();
        }

        /// <summary>
        /// Changes made while ib_formLoading is set are ignored, so filling the name boxes on load
        /// does not count as an edit. The handlers for all four name boxes follow this rule.
        /// </summary>
        private void sle_channelName1_TextChanged(object sender, EventArgs e)
        {
            if (ib_formLoading) return;

            ib_channelNamesChanged = true;
        }

        private void sle_channelName2_TextChanged(object sender, EventArgs e)
        {
            if (ib_formLoading) return;

            ib_channelNamesChanged = true;
        }

        private void sle_channelName4_TextChanged(object sender, EventArgs e)
        {
            if (ib_formLoading) return;

            ib_channelNamesChanged = true;
        }

        private void sle_channelName3_TextChanged(object sender, EventArgs e)
        {
            if (ib_formLoading) return;

            ib_channelNamesChanged = true;
        }

        /// <summary>
        /// m_ident is rebuilt from the visual layout every time, whether or not the names changed.
        /// The four boxes are copied into gs_channelNames 0 to 3 only after checkChannelNames
        /// passes. When the check fails, an error is shown and the form stays open, with m_ident
        /// already updated.
        /// </summary>
        private void btn_finishedSingle_Click(object sender, EventArgs e)
        {
            m_ident = getIdentStringFromVisual();

            if (ib_channelNamesChanged)
            {
                if (checkChannelNames())
                {
                    ix_options.gs_channelNames[0] = sle_channelName1.Text;
                    ix_options.gs_channelNames[1] = sle_channelName2.Text;
                    ix_options.gs_channelNames[2] = sle_channelName3.Text;
                    ix_options.gs_channelNames[3] = sle_channelName4.Text;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Some or all of your active channel names are identical." +
                        "\n\nThis is not allowed." +
                        "\n\nYou must use unique channel names.",
                        "IDENTICAL CHANNEL NAMES", MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            this.Close();
        }

        /// <summary>
        /// Opens a setup panel for the source in the single-mode slot, passing channel 1 to
        /// cf_setupReset. The panel is chosen from m_sourceName, not from aSource, so the choice
        /// depends on the value m_sourceName holds after cf_setupReset.
        /// </summary>
        private void btn_configSource1single_Click(object sender, EventArgs e)
        {
            Button me = (Button)btn_configSource1;
            string meName = me.Name;

            Label source = st_name1Single;

            string aSource = source.Text;

            cf_setupReset(1, aSource);

            // SW sources get panel_swSetup and all others get panel_setup. The chosen panel is
            // hidden, placed flush with the form's right edge at panel_setup's vertical position,
            // and brought in leftward by the slide animation with the activate flag.
            if (m_sourceName.StartsWith("SW"))
            {
                panel_swSetup.Visible = true;
                panel_swSetup.Hide();
                panel_swSetup.Location = new Point(this.Width - panel_swSetup.Width, panel_setup.Location.Y);
                Util.AnimateWindow(panel_swSetup.Handle, 500, Util.AW_SLIDE | Util.AW_ACTIVATE | Util.AW_HOR_NEGATIVE);
            }
            else
            {
                panel_setup.Visible = true;
                panel_setup.Hide();
                panel_setup.Location = new Point(this.Width - panel_setup.Width, panel_setup.Location.Y);
                Util.AnimateWindow(panel_setup.Handle, 500, Util.AW_SLIDE | Util.AW_ACTIVATE | Util.AW_HOR_NEGATIVE);
            }

        }

        /// <summary>
        /// Works like the single-mode config button, but passes channel 0 to cf_setupReset and
        /// chooses the panel from aSource. The context menu's Edit item calls it.
        /// </summary>
        private void showConfig(string aSource)
        {
            cf_setupReset(0, aSource);
            if (aSource.StartsWith("SW"))
            {
                panel_swSetup.Visible = true;
                panel_swSetup.Hide();
                panel_swSetup.Location = new Point(this.Width - panel_swSetup.Width, panel_setup.Location.Y);
                Util.AnimateWindow(panel_swSetup.Handle, 500, Util.AW_SLIDE | Util.AW_ACTIVATE | Util.AW_HOR_NEGATIVE);
            }
            else
            {
                panel_setup.Visible = true;
                panel_setup.Hide();
                panel_setup.Location = new Point(this.Width - panel_setup.Width, panel_setup.Location.Y);
                Util.AnimateWindow(panel_setup.Handle, 500, Util.AW_SLIDE | Util.AW_ACTIVATE | Util.AW_HOR_NEGATIVE);
            }
        }

        /// <summary>
        /// The menu handlers find the clicked source label through the Tag that st_src_MouseDown
        /// stores on cms_config before showing it. GetCurrentParent returns the strip that holds
        /// the clicked item, which is that menu.
        /// </summary>
        private void tsmi_edit_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)(sender);
            var s = clickedItem.GetCurrentParent();

            Label source = (Label)s.Tag;

            string aSource = source.Text;

            showConfig(aSource);

        }

        /// <summary>
        /// Puts the source into channel slot 1. Across all placement paths, "" marks a slot with no
        /// used slot after it and "BNK" marks a blank slot that has a used slot after it. Each
        /// st_nameHolderN follows its st_nameN but is set to "" when that slot is blanked.
        /// </summary>
        private void tsmi_assign_c1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)(sender);
            var s = clickedItem.GetCurrentParent();

            Label source = (Label)s.Tag;

            string aSource = source.Text;

            // If the source already sits in another slot, it is first removed from the first slot
            // where it is found. Slot 2 becomes "" only when slots 3 and 4 are empty, slot 3
            // becomes "" only when slot 4 is empty, and slot 4 always becomes "".
            if (st_name2.Text == aSource)
            {
                if (st_name3.Text == "" && st_name4.Text == "")
                {
                    st_name2.Text = "";
                }
                else
                {
                    st_name2.Text = "BNK";
                }
                st_nameHolder2.Text = "";
            }

            else if (st_name3.Text == aSource)
            {
                if (st_name4.Text == "")
                {
                    st_name3.Text = "";
                }
                else
                {
                    st_name3.Text = "BNK";
                }
                st_nameHolder3.Text = "";
            }

            else if (st_name4.Text == aSource)
            {
                st_name4.Text = "";
                st_nameHolder4.Text = "";
            }

            // The source that slot 1 held, if any, has its pool label shown again so it can be
            // placed elsewhere. "" and "BNK" have no pool label to restore.
            if (st_name1.Text != "" && st_name1.Text != "BNK")
            {
                for (int i = 0; i < m_sourceChannels.Length; i++)
                {
                    if (m_sourceChannels[i].Text == st_name1.Text)
                    {
                        m_sourceChannels[i].Visible = true;
                        break;
                    }

                }
            }
            m_updated = true;
            st_name1.Text = aSource;
            st_nameHolder1.Text = aSource;
            source.Visible = false;

            // The slot's config button is shown only for IP and SW sources. The drag and
            // double-click paths also show it when ib_showAllSetup is set.
            btn_configSource1.Visible = (aSource.StartsWith("IP") || aSource.StartsWith("SW"));
        }

        /// <summary>
        /// Puts the source into slot 2. Removing it from slot 1 always leaves "BNK", because slot 2
        /// will be used. Example: slots ["", "", "", ""] with IP3 assigned here become ["BNK",
        /// "IP3", "", ""].
        /// </summary>
        private void tsmi_assign_c2_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)(sender);
            var s = clickedItem.GetCurrentParent();

            Label source = (Label)s.Tag;

            string aSource = source.Text;

            if (st_name1.Text == aSource)
            {
                st_name1.Text = "BNK";
                st_nameHolder1.Text = "";
            }

            else if (st_name3.Text == aSource)
            {
                if (st_name4.Text == "")
                {
                    st_name3.Text = "";
                }
                else
                {
                    st_name3.Text = "BNK";
                }
                st_nameHolder3.Text = "";
            }

            else if (st_name4.Text == aSource)
            {
                st_name4.Text = "";
                st_nameHolder4.Text = "";
            }

            if (st_name2.Text != "" && st_name2.Text != "BNK")
            {
                for (int i = 0; i < m_sourceChannels.Length; i++)
                {
                    if (m_sourceChannels[i].Text == st_name2.Text)
                    {
                        m_sourceChannels[i].Visible = true;
                        break;
                    }

                }
            }

            m_updated = true;
            st_name2.Text = aSource;
            st_nameHolder2.Text = aSource;
            source.Visible = false;

            if (st_name1.Text == "")
            {
                st_name1.Text = "BNK";
            }

            btn_configSource2.Visible = (aSource.StartsWith("IP") || aSource.StartsWith("SW"));
        }

        /// <summary>
        /// Puts the source into slot 3. Removing it from slot 1 or 2 leaves "BNK", while removing
        /// it from slot 4 leaves "". Afterwards, empty slots 1 and 2 become "BNK".
        /// </summary>
        private void tsmi_assign_c3_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)(sender);
            var s = clickedItem.GetCurrentParent();

            Label source = (Label)s.Tag;

            string aSource = source.Text;

            if (st_name2.Text == aSource)
            {
                st_name2.Text = "BNK";
                st_nameHolder2.Text = "";
            }

            else if (st_name1.Text == aSource)
            {
                st_name1.Text = "BNK";
                st_nameHolder1.Text = "";
            }

            else if (st_name4.Text == aSource)
            {
                st_name4.Text = "";
                st_nameHolder4.Text = "";
            }

            if (st_name3.Text != "" && st_name3.Text != "BNK")
            {
                for (int i = 0; i < m_sourceChannels.Length; i++)
                {
                    if (m_sourceChannels[i].Text == st_name3.Text)
                    {
                        m_sourceChannels[i].Visible = true;
                        break;
                    }

                }
            }
            m_updated = true;
            st_name3.Text = aSource;
            st_nameHolder3.Text = aSource;
            source.Visible = false;

            if (st_name1.Text == "")
            {
                st_name1.Text = "BNK";
            }

            if (st_name2.Text == "")
            {
                st_name2.Text = "BNK";
            }

            btn_configSource3.Visible = (aSource.StartsWith("IP") || aSource.StartsWith("SW"));
        }

        /// <summary>
        /// Puts the source into slot 4, so any earlier slot it leaves becomes "BNK". Example: slots
        /// ["IP1", "IP2", "", ""] with IP2 assigned here: slot 2 becomes "BNK", no label is
        /// restored because slot 4 was "", slot 4 becomes "IP2" and slot 3 becomes "BNK", giving
        /// ["IP1", "BNK", "BNK", "IP2"].
        /// </summary>
        private void tsmi_assign_c4_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)(sender);
            var s = clickedItem.GetCurrentParent();

            Label source = (Label)s.Tag;

            string aSource = source.Text;

            if (st_name2.Text == aSource)
            {
                st_name2.Text = "BNK";
                st_nameHolder2.Text = "";
            }

            else if (st_name3.Text == aSource)
            {
                st_name3.Text = "BNK";
                st_nameHolder3.Text = "";
            }

            else if (st_name1.Text == aSource)
            {
                st_name1.Text = "BNK";
                st_nameHolder1.Text = "";
            }

            if (st_name4.Text != "" && st_name4.Text != "BNK")
            {
                for (int i = 0; i < m_sourceChannels.Length; i++)
                {
                    if (m_sourceChannels[i].Text == st_name4.Text)
                    {
                        m_sourceChannels[i].Visible = true;
                        break;
                    }

                }
            }

            m_updated = true;
            st_name4.Text = aSource;
            st_nameHolder4.Text = aSource;
            source.Visible = false;

            if (st_name1.Text == "")
            {
                st_name1.Text = "BNK";
            }

            if (st_name2.Text == "")
            {
                st_name2.Text = "BNK";
            }

            if (st_name3.Text == "")
            {
                st_name3.Text = "BNK";
            }

            btn_configSource4.Visible = (aSource.StartsWith("IP") || aSource.StartsWith("SW"));
        }

        /// <summary>
        /// Runs each time the context menu opens, for the label stored in its Tag. Edit is enabled
        /// for IP and SW sources, or for any source when ib_showAllSetup is set. Each assign item
        /// is enabled only while its slot reads "" or "BNK", so the menu never replaces an occupied
        /// slot, although the assign handlers would restore an occupant if one were there.
        /// </summary>
        private void cms_config_Opening(object sender, CancelEventArgs e)
        {
            ToolStrip cms_clickedMenu = (ToolStrip)sender;

            Label source = (Label)cms_clickedMenu.Tag;

            string aSource = source.Text;

            tsmi_setup_title.Text = "SETUP SOURCE " + aSource;

            if (aSource.StartsWith("IP") || aSource.StartsWith("SW") || ib_showAllSetup)
            {
                tsmi_edit.Enabled = true;
            }
            else
            {
                tsmi_edit.Enabled = false;
            }

            if (st_name1.Text == "" || st_name1.Text == "BNK")
            {
                tsmi_assign_c1.Enabled = true;
            }
            else
            {
                tsmi_assign_c1.Enabled = false;
            }

            if (st_name2.Text == "" || st_name2.Text == "BNK")
            {
                tsmi_assign_c2.Enabled = true;
            }
            else
            {
                tsmi_assign_c2.Enabled = false;
            }

            if (st_name3.Text == "" || st_name3.Text == "BNK")
            {
                tsmi_assign_c3.Enabled = true;
            }
            else
            {
                tsmi_assign_c3.Enabled = false;
            }

            if (st_name4.Text == "" || st_name4.Text == "BNK")
            {
                tsmi_assign_c4.Enabled = true;
            }
            else
            {
                tsmi_assign_c4.Enabled = false;
            }

        }

        /// <summary>
        /// A left press starts a drag only on labels whose BackColor equals m_sourceOKColour. It
        /// records the press point in the label's own coordinates and the label's start location,
        /// which MouseMove uses and MouseUp snaps back to. BringToFront keeps the dragged label
        /// drawn above the others.
        /// </summary>
        private void st_src_MouseDown(object sender, MouseEventArgs e)
        {
            Label st_source = (Label)sender;
            if (e.Button == MouseButtons.Left)
            {

                st_source.BringToFront();

                if (st_source.BackColor == m_sourceOKColour)
                {
                    gx_MouseDown = true;
                    gx_MouseDownLocation = e.Location;
                    gx_ObjectLocation = st_source.Location;
                }
                else
                {
                    gx_MouseDown = false;
                }

            }
            else if (e.Button == MouseButtons.Right)
            {
                gx_MouseDown = false;
                if (
                    st_source.BackColor == m_sourceOKColour ||
                    (st_source.BackColor == m_sourceHWFaultColour && ib_showAllSetup))
                {
                    cms_config.Tag = st_source;
                    cms_config.Show(((Control)(sender)), st_source.Width, st_source.Height);
                }
            }
            else
            {
                gx_MouseDown = false;
            }
        }

        /// <summary>
        /// e.X and e.Y are relative to the label, so adding their distance from the press point
        /// keeps the grabbed spot under the pointer. Example: pressed at (10, 5), a move event at
        /// (25, 5) adds 15 to Left and leaves Top unchanged. Labels reading "" or "BNK" do not
        /// move, and any button other than left ends the drag.
        /// </summary>
        private void st_src_MouseMove(object sender, MouseEventArgs e)
        {
            if (!gx_MouseDown) return;

            if (e.Button == MouseButtons.Left)
            {
                Label st_source = (Label)sender;
                if (st_source.Text != "" && st_source.Text != "BNK")
                {
                    st_source.Left = e.X + st_source.Left - gx_MouseDownLocation.X;
                    st_source.Top = e.Y + st_source.Top - gx_MouseDownLocation.Y;
                }
            }
            else
            {
                gx_MouseDown = false;
            }
        }

        /// <summary>
        /// Handles the drop of a drag that MouseDown started on an OK-coloured label. bVisible
        /// decides whether the target slot's config button is shown: always when ib_showAllSetup is
        /// set, otherwise only for IP and SW sources.
        /// </summary>
        private void st_src_MouseUp(object sender, MouseEventArgs e)
        {
            if (!gx_MouseDown) return;
            gx_MouseDown = false;


            Label st_source = (Label)sender;

            string aName = st_source.Name;
            string aSource = st_source.Text;
            bool bVisible = (ib_showAllSetup || aSource.StartsWith("IP") || aSource.StartsWith("SW")) ? true : false; 

            if (st_source.Text != "")
            {
                // In single mode the only drop target is gb_s1, tested with the label's top-left
                // corner. The previous single-slot source is made visible again. The label is then
                // moved back to its start location before returning: if it was placed it is hidden
                // there, otherwise it simply snaps back.
                if (!m_isMulti)
                {
                    if (isInsideBox(st_source.Location, gb_s1))
                    {
                        m_updated = true;
                        if (st_name1Single.Text != "" && st_name1Single.Text != "BNK")
                        {
                            for (int i = 0; i < m_sourceChannels.Length; i++)
                            {
                                if (m_sourceChannels[i].Text == st_name1Single.Text)
                                {
                                    m_sourceChannels[i].Visible = true;
                                    break;
                                }

                            }
                        }
                        st_name1Single.Text = aSource;

                        btn_configSource1single.Visible = bVisible;
                        btn_clearSingle1.Visible = true;

                        st_source.Visible = false;
                    }
                    st_source.Location = gx_ObjectLocation;
                    return;
                }
                // In multi mode, gb_1 to gb_4 are each tested in turn with the label's top-left
                // corner. Each block does what the matching tsmi_assign_cN handler does, but also
                // shows the slot's clear button and uses bVisible for the config button.
                if (isInsideBox(st_source.Location, gb_1))
                {
                    if (st_name2.Text == aSource)
                    {
                        if (st_name3.Text == "" && st_name4.Text == "")
                        {
                            st_name2.Text = "";
                        }
                        else
                        {
                            st_name2.Text = "BNK";
                        }
                        st_nameHolder2.Text = "";
                    }
                    else if (st_name3.Text == aSource)
                    {
                        if (st_name4.Text == "")
                        {
                            st_name3.Text = "";
                        }
                        else
                        {
                            st_name3.Text = "BNK";
                        }
                        st_nameHolder3.Text = "";
                    }
                    else if (st_name4.Text == aSource)
                    {
                        st_name4.Text = "";
                        st_nameHolder4.Text = "";
                    }

                    if (st_name1.Text != "" && st_name1.Text != "BNK")
                    {
                        for (int i = 0; i < m_sourceChannels.Length; i++)
                        {
                            if (m_sourceChannels[i].Text == st_name1.Text)
                            {
                                m_sourceChannels[i].Visible = true;
                                break;
                            }

                        }
                    }
                    m_updated = true;
                    st_name1.Text = aSource;
                    st_nameHolder1.Text = aSource;

                    st_source.Visible = false;

                    btn_configSource1.Visible = bVisible;
                    btn_clearSource1.Visible = true;
                }

                if (isInsideBox(st_source.Location, gb_2))
                {
                    if (st_name1.Text == aSource)
                    {
                        st_name1.Text = "BNK";
                        st_nameHolder1.Text = "";
                    }
                    else if (st_name3.Text == aSource)
                    {
                        if (st_name4.Text == "")
                        {
                            st_name3.Text = "";
                        }
                        else
                        {
                            st_name3.Text = "BNK";
                        }
                        st_nameHolder3.Text = "";
                    }
                    else if (st_name4.Text == aSource)
                    {
                        st_name4.Text = "";
                        st_nameHolder4.Text = "";
                    }

                    if (st_name2.Text != "" && st_name2.Text != "BNK")
                    {
                        for (int i = 0; i < m_sourceChannels.Length; i++)
                        {
                            if (m_sourceChannels[i].Text == st_name2.Text)
                            {
                                m_sourceChannels[i].Visible = true;
                                break;
                            }

                        }
                    }
                    m_updated = true;
                    st_name2.Text = aSource;
                    st_nameHolder2.Text = aSource;
                    st_source.Visible = false;

                    if (st_name1.Text == "")
                    {
                        st_name1.Text = "BNK";
                    }

                    btn_configSource2.Visible = bVisible;
                    btn_clearSource2.Visible = true;
                }

                if (isInsideBox(st_source.Location, gb_3))
                {
                    if (st_name2.Text == aSource)
                    {
                        st_name2.Text = "BNK";
                        st_nameHolder2.Text = "";
                    }
                    else if (st_name1.Text == aSource)
                    {
                        st_name1.Text = "BNK";
                        st_nameHolder1.Text = "";
                    }
                    else if (st_name4.Text == aSource)
                    {
                        st_name4.Text = "";
                        st_nameHolder4.Text = "";
                    }

                    if (st_name3.Text != "" && st_name3.Text != "BNK")
                    {
                        for (int i = 0; i < m_sourceChannels.Length; i++)
                        {
                            if (m_sourceChannels[i].Text == st_name3.Text)
                            {
                                m_sourceChannels[i].Visible = true;
                                break;
                            }

                        }
                    }
                    m_updated = true;
                    st_name3.Text = aSource;
                    st_nameHolder3.Text = aSource;

                    st_source.Visible = false;

                    if (st_name1.Text == "")
                    {
                        st_name1.Text = "BNK";
                    }

                    if (st_name2.Text == "")
                    {
                        st_name2.Text = "BNK";
                    }

                    btn_configSource3.Visible = bVisible;
                    btn_clearSource3.Visible = true;
                }

                if (isInsideBox(st_source.Location, gb_4))
                {
                    if (st_name2.Text == aSource)
                    {
                        st_name2.Text = "BNK";
                        st_nameHolder2.Text = "";
                    }
                    else if (st_name3.Text == aSource)
                    {
                        st_name3.Text = "BNK";
                        st_nameHolder3.Text = "";
                    }
                    else if (st_name1.Text == aSource)
                    {
                        st_name1.Text = "BNK";
                        st_nameHolder1.Text = "";
                    }

                    if (st_name4.Text != "" && st_name4.Text != "BNK")
                    {
                        for (int i = 0; i < m_sourceChannels.Length; i++)
                        {
                            if (m_sourceChannels[i].Text == st_name4.Text)
                            {
                                m_sourceChannels[i].Visible = true;
                                break;
                            }

                        }
                    }
                    m_updated = true;
                    st_name4.Text = aSource;
                    st_nameHolder4.Text = aSource;
                    st_source.Visible = false;

                    if (st_name1.Text == "")
                    {
                        st_name1.Text = "BNK";
                    }

                    if (st_name2.Text == "")
                    {
                        st_name2.Text = "BNK";
                    }

                    if (st_name3.Text == "")
                    {
                        st_name3.Text = "BNK";
                    }

                    btn_configSource4.Visible = bVisible;
                    btn_clearSource4.Visible = true;
                }

                // The label goes back to where the drag began, placed or not, so a label made
                // visible again later reappears in its pool position.
                st_source.Location = gx_ObjectLocation;
            }
        }

        /// <summary>
        /// Places the source in the first free slot without a drag. In single mode this happens
        /// only when st_name1Single is "", so no previous source needs restoring. In multi mode the
        /// first of slots 1 to 4 that reads "" or "BNK" is used. Every earlier slot is then
        /// occupied, so no "BNK" fill-ins are needed. When all four slots are occupied, nothing
        /// changes and the label stays in the pool.
        /// </summary>
        private void st_src_DoubleClick(object sender, EventArgs e)
        {
            Label st_source = (Label)sender;

            string aName = st_source.Name;
            string aSource = st_source.Text;
            bool bVisible = (ib_showAllSetup || aSource.StartsWith("IP") || aSource.StartsWith("SW")) ? true : false; 

            if (st_source.Text != "")
            {
                if (!m_isMulti)
                {
                    if (st_name1Single.Text == "")
                    {
                        st_name1Single.Text = aSource;
                        st_source.Visible = false;

                        btn_configSource1single.Visible = bVisible;
                        btn_clearSingle1.Visible = true;

                        m_updated = true;
                        return;
                    }
                }
                else
                {
                    if (st_name1.Text == "" || st_name1.Text == "BNK")
                    {
                        st_name1.Text = aSource;
                        st_nameHolder1.Text = aSource;

                        st_source.Visible = false;

                        btn_configSource1.Visible = bVisible;
                        btn_clearSource1.Visible = true;

                        m_updated = true;
                        return;
                    }

                    if (st_name2.Text == "" || st_name2.Text == "BNK")
                    {
                        st_name2.Text = aSource;
                        st_nameHolder2.Text = aSource;

                        st_source.Visible = false;

                        btn_configSource2.Visible = bVisible;
                        btn_clearSource2.Visible = true;

                        m_updated = true;
                        return;
                    }

                    if (st_name3.Text == "" || st_name3.Text == "BNK")
                    {
                        st_name3.Text = aSource;
                        st_nameHolder3.Text = aSource;

                        st_source.Visible = false;

                        btn_configSource3.Visible = bVisible;
                        btn_clearSource3.Visible = true;

                        m_updated = true;
                        return;
                    }

                    if (st_name4.Text == "" || st_name4.Text == "BNK")
                    {
                        st_name4.Text = aSource;
                        st_nameHolder4.Text = aSource;

                        st_source.Visible = false;

                        btn_configSource4.Visible = bVisible;
                        btn_clearSource4.Visible = true;

                        m_updated = true;
                        return;
                    }

                }
            }

        }


    }
}
