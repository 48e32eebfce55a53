/*
 * Event handlers and helpers for a partial setup form that govern the auto-delete/blackbox
 * checkboxes, overlay launching, recording file naming, source selection and capture audio volume.
 * Most handlers return early while ib_formLoading is set and otherwise mark ib_dirty, so only user
 * edits count as changes. The two auto-delete checkbox handlers both end in cf_bbda_check, which
 * re-derives checkbox visibility and the warning colours on the clip, still and store path fields
 * from the licence flags. The source buttons open a setup_ipsrc2 dialog and, when it reports an
 * update, set ib_requireEncoderRestart. The audio methods look up the device named by
 * is_defaultAudioDevice among active NAudio capture endpoints to read or write its master volume.
 */
using System;
using System.Management;
using System.Management.Automation;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using NAudio.CoreAudioApi;
using PelnoVo;

namespace PelnoVo.DVCiHD
{
    public partial class setup : Form
    {
        /// <summary>
        /// Recomputes which auto-delete checkboxes are visible and recolours the path fields from
        /// ib_bboxLicensed, ib_isDedicatedBlackBox, ib_deleteLicensed and
        /// ix_options.showBBoxOptions. A path is flagged with a yellow label and red text box, and
        /// unflagged by restoring AppWorkspace and Black only if it still shows those flag colours,
        /// so any other colour is left alone. It makes no prompts and does not touch ib_dirty, so
        /// it can be called after any change.
        /// </summary>
        private void cf_bbda_check()
        {
            // Blackbox mode applies when the blackbox licence is present or the machine is a
            // dedicated blackbox.
            if (ib_bboxLicensed || ib_isDedicatedBlackBox)
            {
                cbx_bbda_enable.Visible = true;

                // Reached only as a dedicated but unlicensed blackbox: recording follows
                // auto-delete and every path flag is cleared.
                if (!ib_bboxLicensed)
                {
                    cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;

                    if (st_clipPath.BackColor == Color.Yellow) st_clipPath.BackColor = SystemColors.AppWorkspace;
                    if (sle_clipPath.BackColor == Color.Red)   sle_clipPath.BackColor = Color.Black;

                    if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                    if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                    if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                    if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;

                    return;
                }

                // By this point ib_bboxLicensed is true, so this branch is a licensed dedicated
                // blackbox and the one after it is a licensed ordinary machine.
                if (ib_isDedicatedBlackBox)
                {   // Dedicated Blackbox
                    cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;

                    if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                    if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

                    if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                    if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                    if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                    if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;

                    return;
                }

                // With blackbox options shown, the separate record checkbox appears only while
                // auto-delete is on.
                if (ix_options.showBBoxOptions)
                	{
                        if (cbx_bbda_enable.Checked)
                        {
                            cbx_bbRecord_enable.Visible = true;

                            // Path warnings apply only when auto-delete is on without blackbox
                            // recording.
                            if (cbx_bbRecord_enable.Checked == false)
		                    {
                                // The clip path is flagged when it is empty or identical to the
                                // store path. For example, clip "D:\rec" and store "D:\rec" gives
                                // yellow/red, while clip "D:\clips" clears the flag.
                                if (sle_clipPath.Text == sle_storePath.Text || sle_clipPath.Text == "")
                                {
                                    st_clipPath.BackColor  = Color.Yellow;
                                    sle_clipPath.BackColor = Color.Red;
                                }
                                else
                                {
                                    if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                                    if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;
                                }

                                if (sle_stillPath.Text == sle_storePath.Text || sle_stillPath.Text == "")
                                {
                                    st_stillPath.BackColor  = Color.Yellow;
                                    sle_stillPath.BackColor = Color.Red;
                                }
                                else
                                {
                                    if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                                    if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;
                                }
                            }
                            else
                            {
                                // Blackbox recording on clears all three path flags, including the
                                // store path, which this method never flags.
                                if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                                if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

                                if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                                if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                                if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                                if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;
                            }
		                }
                        else
                        {
	                        // Turning auto-delete off also forces recording off, which raises that
	                        // checkbox's CheckedChanged if the value changes.
	                        cbx_bbRecord_enable.Visible = false;
                            cbx_bbRecord_enable.Checked = false;

                            if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                            if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

                            if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                            if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                            if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                            if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;
                        }
                	}
                else
                	{
	                    // Options hidden: recording silently follows auto-delete.
	                    cbx_bbRecord_enable.Visible = false;
                        cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;

                        if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                        if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

                        if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                        if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                        if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                        if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;
                	}

                return;
            }

            // Delete-only licence: the auto-delete checkbox is offered but the blackbox record
            // checkbox never is.
            if (ib_deleteLicensed)
            {
                cbx_bbda_enable.Visible     = true;
                cbx_bbRecord_enable.Visible = false;

                if (cbx_bbda_enable.Checked)
                {
                    // Same clip and still path rules as the blackbox branch: flag when empty or
                    // equal to the store path.
                    if (sle_clipPath.Text == sle_storePath.Text || sle_clipPath.Text == "")
                    {
                        st_clipPath.BackColor  = Color.Yellow;
                        sle_clipPath.BackColor = Color.Red;
                    }
                    else
                    {
                        if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor = SystemColors.AppWorkspace;
                        if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;
                    }

                    if (sle_stillPath.Text == sle_storePath.Text || sle_stillPath.Text == "")
                    {
                        st_stillPath.BackColor  = Color.Yellow;
                        sle_stillPath.BackColor = Color.Red;
                    }
                    else
                    {
                        if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                        if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;
                    }
                }
                else
                {
                    if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
                    if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

                    if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
                    if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

                    if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
                    if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;
                }

                return;

            }

            // No applicable licence: hide both checkboxes and clear every flag.
            cbx_bbda_enable.Visible     = false;
            cbx_bbRecord_enable.Visible = false;

            if (st_clipPath.BackColor == Color.Yellow)  st_clipPath.BackColor  = SystemColors.AppWorkspace;
            if (sle_clipPath.BackColor == Color.Red)    sle_clipPath.BackColor = Color.Black;

            if (st_stillPath.BackColor == Color.Yellow) st_stillPath.BackColor = SystemColors.AppWorkspace;
            if (sle_stillPath.BackColor == Color.Red)   sle_stillPath.BackColor = Color.Black;

            if (st_storePath.BackColor == Color.Yellow) st_storePath.BackColor = SystemColors.AppWorkspace;
            if (sle_storePath.BackColor == Color.Red)   sle_storePath.BackColor = Color.Black;
        }

        /// <summary>
        /// Handles a toggle of the auto-delete checkbox: it may ask for confirmation, undo the tick
        /// when unlicensed or declined, sync the record checkbox, and finally calls cf_bbda_check.
        /// Unchecking cbx_bbda_enable from inside raises this handler again, so the second pass
        /// runs through the unchecked branches.
        /// </summary>
        private void cbx_autodel_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;

            ib_dirty = true;

            // The warnings and confirmations below apply only when turning auto-delete on.
            if (cbx_bbda_enable.Checked)
            {
                if (ib_bboxLicensed || ib_isDedicatedBlackBox)
                {
                    // Asks only while ib_askBlackBoxEnable is set and not on a dedicated blackbox,
                    // and once the flag is cleared below, later ticks skip the prompt.
                    if (ib_askBlackBoxEnable && !(ib_isDedicatedBlackBox))
                    {
                        // With blackbox options hidden, recording is tied to auto-delete before
                        // the warning text is built.
                        if (ix_options.showBBoxOptions == false)
                            cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;

                        String ls_warning = "";

                        // The prompt and the clearing of ib_askBlackBoxEnable happen only when
                        // recording is off, because that is when clip and still paths can be
                        // deleted from.
                        if (cbx_bbRecord_enable.Checked == false)
                        {
                            // The warning prefix collects up to two lines with the same empty or
                            // same-as-store test cf_bbda_check uses for colouring.
                            if (sle_clipPath.Text == sle_storePath.Text || sle_clipPath.Text == "")
                                ls_warning = "WARNING: CLIP path should be changed - DANGER OF UNWANTED DELETIONS\n\n";

                            if (sle_stillPath.Text == sle_storePath.Text || sle_stillPath.Text == "")
                                ls_warning += "WARNING: STILL path should be changed\n\n";

                            ib_askBlackBoxEnable = false;

                        // Cancel is the default button; any result but OK unticks auto-delete,
                        // which re-enters this handler.
                        if (MessageBox.Show("You are about to enable the Auto-Delete Mode.\n\n" + ls_warning +
                                "Enabling this mode causes recorded media to be automatically deleted\n" +
                                "when a media storage device fills above a specififed high water mark.\n" +
                                "DO NOT enable this option if the target folder contains valuable saved\n" +
                                "content as deletion is performed on an oldest first basis.\n\n" +
                                "Are you sure you wish to enable Auto-Delete mode ?",
                                "ENABLE STOREMGR AUTO-DELETE MODE", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) != DialogResult.OK)
                                cbx_bbda_enable.Checked = false;
                        }
                    }
                    else if (ib_isDedicatedBlackBox && ib_bboxLicensed == false)
                    {
                        // A dedicated blackbox without its licence cannot enable the mode: warn
                        // and force both checkboxes off and hide recording.
                        MessageBox.Show("This BLACKBOX RECORDER can not function without a license.\n\n" +
                            "Check your licenses and if necessary contact customer support to renew/extend",
                            "BLACKBOX/AUTO-DELETE MODE UNLICENSED", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);

                        cbx_bbda_enable.Checked     = false;
                        cbx_bbRecord_enable.Checked = false;
                        cbx_bbRecord_enable.Visible = false;
                    }
                    else if(ib_isDedicatedBlackBox || ix_options.showBBoxOptions == false)
                    {
                        // Dedicated blackbox, or options hidden without a prompt: recording
                        // follows auto-delete and stays hidden.
                        cbx_bbRecord_enable.Visible = false;
                        cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;
                    }
                }
                else if (ib_deleteLicensed)
                {
                    // The delete-only licence never allows blackbox recording, so it is forced off
                    // before asking.
                    cbx_bbRecord_enable.Visible = false;
                    cbx_bbRecord_enable.Checked = false;

                    // The same one-time confirmation as above; here the warnings always apply,
                    // since recording cannot be on.
                    if (ib_askBlackBoxEnable)
                    {
                        String ls_warning = "";

                        if (sle_clipPath.Text == sle_storePath.Text || sle_clipPath.Text == "")
                            ls_warning = "WARNING: CLIP path should be changed - DANGER OF UNWANTED DELETIONS\n\n";

                        if (sle_stillPath.Text == sle_storePath.Text || sle_stillPath.Text == "")
                            ls_warning += "WARNING: STILL path should be changed\n\n";

                        ib_askBlackBoxEnable = false;

                        if (MessageBox.Show("You are about to enable the STOREMGR Auto-Delete Mode.\n\n" + ls_warning +
	                            "Enabling this mode causes routine recorded media to be automatically deleted\n" +
	                            "when the media storage device fills above a specififed high water mark.\n" +
	                            "DO NOT enable this option if the target folder contains valuable saved\n" +
	                            "content as deletion is performed on an oldest first basis.\n\n" +
	                            "Are you sure you wish to enable Auto-Delete mode ?",
	                            "ENABLE STOREMGR AUTO-DELETE MODE", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
	                            MessageBoxDefaultButton.Button2) != DialogResult.OK)
                            cbx_bbda_enable.Checked = false;
                    }
                }
                else
                {
                    // No licence at all: hide the checkboxes and revert the tick, which re-enters
                    // this handler in the unchecked branch.
                    cbx_bbda_enable.Visible     = false;
                    cbx_bbRecord_enable.Visible = false;
                    cbx_bbRecord_enable.Checked = false;
                    cbx_bbda_enable.Checked     = false;
                }
            }
            else if (ib_isDedicatedBlackBox || (ib_bboxLicensed && ix_options.showBBoxOptions == false))
            {
                // Turning auto-delete off on a dedicated blackbox, or a licensed one with hidden
                // options, also turns recording off.
                cbx_bbRecord_enable.Checked = cbx_bbda_enable.Checked;
                cbx_bbRecord_enable.Visible = false;
            }
            else if (ib_bboxLicensed && ix_options.showBBoxOptions)
            {
                cbx_bbRecord_enable.Visible = false;
            }
            else if (ib_deleteLicensed)
            {
                cbx_bbRecord_enable.Visible = false;
            }
            else
            {
                cbx_bbda_enable.Visible     = false;
                cbx_bbRecord_enable.Visible = false;
            }

            // Always runs last so visibility and path colours match the final checkbox states,
            // including after a revert above.
            cf_bbda_check();
        }


        /// <summary>
        /// A toggle of blackbox recording only marks the form dirty and refreshes the path warnings
        /// through cf_bbda_check.
        /// </summary>
        private void cbx_bbRecord_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;

            ib_dirty = true;
            cf_bbda_check();
        }

        /// <summary>
        /// Opens the overlay typewriter through the parent DVCi2HDmain form, sending "show",
        /// "typewriter.open" with this form's Handle, then "hide", and finally calling
        /// ix_MSTinfo.syncFromSHM.
        /// </summary>
        private void btn_overlay_typewriter_Click(object sender, EventArgs e)
        {
            // A non-null ix_MST means the overlay was started before; if it has exited, it is
            // cleared and started again before sending commands.
            if (((DVCi2HDmain)m_parentForm).ix_MST != null)
            {
                if (((DVCi2HDmain)m_parentForm).ix_MST.HasExited)
                {
                    ((DVCi2HDmain)m_parentForm).ix_MST = null;
                    ((DVCi2HDmain)m_parentForm).startMST(false, true);
                }

                ((DVCi2HDmain)m_parentForm).cf_send2overlay("show", 0);
                ((DVCi2HDmain)m_parentForm).cf_send2overlay("typewriter.open", Handle);
                ((DVCi2HDmain)m_parentForm).cf_send2overlay("hide", 0);
                ((DVCi2HDmain)m_parentForm).ix_MSTinfo.syncFromSHM();
                return;
            }

            // With no ix_MST yet, the "OVERLAY" licence is checked first and only a status of 1
            // lets the overlay start.
            PelnoVoLicense px_attempt = new PelnoVoLicense();
            int          licensestat;

            licensestat = px_attempt.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false);
            if (licensestat == 1)
            {
                // Even when licensed, nothing starts unless gb_overlayEnable is set.
                if (ix_options.gb_overlayEnable == false) return;

                ((DVCi2HDmain)m_parentForm).startMST(false, true);

                ((DVCi2HDmain)m_parentForm).cf_send2overlay("show", 0);
                ((DVCi2HDmain)m_parentForm).cf_send2overlay("typewriter.open", Handle);
                ((DVCi2HDmain)m_parentForm).cf_send2overlay("hide", 0);
                ((DVCi2HDmain)m_parentForm).ix_MSTinfo.syncFromSHM();
            }
        }

        /// <summary>
        /// Same start-or-restart logic as the typewriter button, but only sends "show" to bring up
        /// the overlay.
        /// </summary>
        private void btn_overlay_setup_Click(object sender, EventArgs e)
        {
            if (((DVCi2HDmain)m_parentForm).ix_MST != null)
            {
                if (((DVCi2HDmain)m_parentForm).ix_MST.HasExited)
                {
                    ((DVCi2HDmain)m_parentForm).ix_MST = null;
                    ((DVCi2HDmain)m_parentForm).startMST(false, true);
                }

                ((DVCi2HDmain)m_parentForm).cf_send2overlay("show", 0);
                return;
            }

            PelnoVoLicense px_attempt = new PelnoVoLicense();
            int licensestat = px_attempt.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false);
            if (licensestat == 1)
            {
                if (ix_options.gb_overlayEnable == false) return;

                ((DVCi2HDmain)m_parentForm).startMST(false, true);

                ((DVCi2HDmain)m_parentForm).cf_send2overlay("show", 0);
            }
        }

        /// <summary>
        /// Changes while ib_formLoading is set are ignored, so filling controls does not set
        /// ib_dirty; later clicks do.
        /// </summary>
        private void rb_saveAsMPG_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;
            ib_dirty = true;
        }

        private void rb_saveAsMP4_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;
            ib_dirty = true;
        }

        /// <summary>
        /// Ticking unlimited recording sets the segment size field to "0"; unticking restores the
        /// stored recordDuration, or "300" when the stored value is 0.
        /// </summary>
        private void cbx_recUnlimited_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;

            ib_dirty = true;

            if (cbx_recUnlimited.Checked)
            {
                sle_segSIZE.Text = "0";
                return;
            }

            if (ix_options.gx_encoder_dvcihd.recordDuration == 0)
                sle_segSIZE.Text = "300";
            else
                sle_segSIZE.Text = ix_options.gx_encoder_dvcihd.recordDuration.ToString();
        }

        /// <summary>
        /// Switches file naming between normal and pipeline mode by swapping the template, the
        /// date/time/file-number flags and the four channel names between their saved and pipeline
        /// copies in ix_options. It writes ix_options directly rather than waiting for a save.
        /// </summary>
        private void cbx_pipelineMode_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;

            if (cbx_pipelineMode.Checked)
            {
                // The usePipelineNaming test makes the swap run once per real mode change, so a
                // repeated event cannot overwrite the saved copies with pipeline values.
                if (ix_options.usePipelineNaming == false)
                {
                    ix_options.usePipelineNaming = true;

                    // Keeps the current normal-mode template and flags so switching back can
                    // restore them.
                    ix_options.gx_encoder_dvcihd.recordFileTemplateSaved  = sle_storeTemplate.Text;
                    ix_options.gx_encoder_dvcihd.recordAddDateSaved       = cbx_storeAddDate.Checked;
                    ix_options.gx_encoder_dvcihd.recordAddTimeSaved       = cbx_storeAddTime.Checked;
                    ix_options.gx_encoder_dvcihd.recordAddFileNumberSaved = cbx_storeAddFileNo.Checked;

                    // Channel names are copied for indices 0 to 3 only.
                    ix_options.gs_channelNamesSaved[0] = ix_options.channelName(0);
                    ix_options.gs_channelNamesSaved[1] = ix_options.channelName(1);
                    ix_options.gs_channelNamesSaved[2] = ix_options.channelName(2);
                    ix_options.gs_channelNamesSaved[3] = ix_options.channelName(3);

                    // Pipeline naming loads its own template and turns off the date, time and file
                    // number suffixes.
                    sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplatePipeline;
                    cbx_storeAddDate.Checked     = false;
                    cbx_storeAddTime.Checked     = false;
                    cbx_storeAddFileNo.Checked   = false;
                    // The stored template is the pipeline text with a fixed ${...} date-time
                    // prefix followed by "-000-", while the text box keeps only the pipeline part.
                    ix_options.gx_encoder_dvcihd.recordFileTemplate             = "${year}-${mon:Z2}${day:Z2}-${hr:Z2}${min:Z2}${sec:Z2}-000-" + sle_storeTemplate.Text;
                    ix_options.gx_encoder_dvcihd.recordAddDate            = cbx_storeAddDate.Checked;
                    ix_options.gx_encoder_dvcihd.recordAddTime            = cbx_storeAddTime.Checked;
                    ix_options.gx_encoder_dvcihd.recordAddFileNumber      = cbx_storeAddFileNo.Checked;

                    ix_options.gs_channelNames[0] = ix_options.channelNamePipeline(0);
                    ix_options.gs_channelNames[1] = ix_options.channelNamePipeline(1);
                    ix_options.gs_channelNames[2] = ix_options.channelNamePipeline(2);
                    ix_options.gs_channelNames[3] = ix_options.channelNamePipeline(3);
                }

                // The suffix options and file-number controls are hidden in pipeline mode, even
                // when no swap was needed.
                cbx_storeAddDate.Visible   = false;
                cbx_storeAddTime.Visible   = false;
                cbx_storeAddFileNo.Visible = false;
                cb_resetStoreFileNo.Visible = false;
                cbx_trackRecordFileno.Visible = false;
                return;
            }

            if (ix_options.usePipelineNaming == true)
            {
                ix_options.usePipelineNaming = false;

                // Leaving pipeline mode first saves the edited pipeline template and current
                // channel names for the next switch.
                ix_options.gx_encoder_dvcihd.recordFileTemplatePipeline = sle_storeTemplate.Text;

                ix_options.gs_channelNamesPipeline[0] = ix_options.channelName(0);
                ix_options.gs_channelNamesPipeline[1] = ix_options.channelName(1);
                ix_options.gs_channelNamesPipeline[2] = ix_options.channelName(2);
                ix_options.gs_channelNamesPipeline[3] = ix_options.channelName(3);

                // Restores the normal-mode template and flags into both the controls and the live
                // recording options.
                sle_storeTemplate.Text     = ix_options.gx_encoder_dvcihd.recordFileTemplateSaved;
                cbx_storeAddDate.Checked   = ix_options.gx_encoder_dvcihd.recordAddDateSaved;
                cbx_storeAddTime.Checked   = ix_options.gx_encoder_dvcihd.recordAddTimeSaved;
                cbx_storeAddFileNo.Checked = ix_options.gx_encoder_dvcihd.recordAddFileNumberSaved;

                ix_options.gx_encoder_dvcihd.recordFileTemplate      = sle_storeTemplate.Text;
                ix_options.gx_encoder_dvcihd.recordAddDate     = cbx_storeAddDate.Checked;
                ix_options.gx_encoder_dvcihd.recordAddTime     = cbx_storeAddTime.Checked;
                ix_options.gx_encoder_dvcihd.recordAddFileNumber   = cbx_storeAddFileNo.Checked;

                ix_options.gs_channelNames[0] = ix_options.channelNameSaved(0);
                ix_options.gs_channelNames[1] = ix_options.channelNameSaved(1);
                ix_options.gs_channelNames[2] = ix_options.channelNameSaved(2);
                ix_options.gs_channelNames[3] = ix_options.channelNameSaved(3);
            }

            // Normal mode shows the suffix and file-number controls again.
            cbx_storeAddDate.Visible      = true;
            cbx_storeAddTime.Visible      = true;
            cbx_storeAddFileNo.Visible    = true;
            cb_resetStoreFileNo.Visible   = true;
            cbx_trackRecordFileno.Visible = true;
        }

        /// <summary>
        /// Opens the setup_ipsrc2 dialog for the current single or multi-source selection, and on
        /// an update stores the returned encoder list, saves it, calls cf_reset and requires an
        /// encoder restart.
        /// </summary>
        private void btn_configSource_Click(object sender, EventArgs e)
        {
            setup_ipsrc2 form = new setup_ipsrc2();

            // need to set captureMode first before passing copy of options, may add a single source which could change the mode
            if (rb_mode_single.Checked)
            {
                // Capture modes map as single 0, quad 1, multi 3; the option is saved only when
                // the value actually changes.
                if (ix_options.captureMode != 0)
                {
                    ix_options.captureMode = 0;
                    ix_options.saveOption("captureMode");
                }
            }
            else if (rb_mode_quad.Checked)
            {
                if (ix_options.captureMode != 1)
                {
                    ix_options.captureMode = 1;
                    ix_options.saveOption("captureMode");
                }
            }
            else if (rb_mode_multi.Checked)
            {
                if (ix_options.captureMode != 3)
                {
                    ix_options.captureMode = 3;
                    ix_options.saveOption("captureMode");
                }
            }

            form.ix_options             = ix_options;
            // Channel names may be edited in the dialog only outside pipeline naming, where they
            // come from the pipeline copies.
            form.allowChannelNameEdit   = (cbx_pipelineMode.Checked == true) ? false : true;

            if (ddlb_sourceSingle.Visible)
            {
		        // extract IPSRC format ...
		        string selectedEncoder = ddlb_sourceSingle.Text;
		
		        // Text from the colon on is dropped, along with the character just before it, and
		        // then spaces are trimmed. For example, "cam1 : x" has the colon at 5,
		        // Substring(0, 4) gives "cam1". With no colon, or one at position 0, the text is
		        // kept whole.
		        int IPSRCPos = selectedEncoder.IndexOf(':');
		        if (IPSRCPos > 0)
			        selectedEncoder = selectedEncoder.Substring(0, IPSRCPos-1).Trim();

                form.isMultiChannel     = false;
                form.selectedEncoders   = selectedEncoder;
            }
            else
            {
                form.isMultiChannel   = true;
                form.selectedEncoders = btn_multiSelect.Text;
            }

            form.noEncodeChannels   = il_maxEncoders;
            form.availableSources   = ddlb_sourceSingle.Items;
            form.parentMasterForm   = m_parentForm;
            form.ShowDialog();

            // Without an update, nothing chosen in the dialog is applied.
            if (form.updated)
            {
                is_encoderIdent                                          = form.selectedEncoders;
                btn_multiSelect.Text                               = form.selectedEncoders;
                ix_options.gx_encoder_dvcihd.encoderIdent = is_encoderIdent;
                ix_options.gx_encoder_dvcihd.saveOption("encoderIdent");

                // cf_reset runs after the new encoder list is saved, so it works from the updated
                // selection.
                cf_reset();

                ib_requireEncoderRestart = true;
            }
        }

        /// <summary>
        /// Shares the source configuration dialog; the sender and args are not used there, so null
        /// is passed.
        /// </summary>
        private void btn_multiSelect_Click(object sender, EventArgs e)
        {
            btn_configSource_Click(null, null);
        }

        /// <summary>
        /// Recounts the multi-source selection and, when it holds more analog entries than
        /// il_maxEncoders, warns and trims it. Any change also sets ib_requireEncoderRestart.
        /// </summary>
        private void ddlb_sourceMulti_CheckBoxSelectionChanged(object sender, EventArgs e)
        {
            int analogSelectionNo = 0;
            int ipSelectionNo     = 0;
            
            if (ib_formLoading)
                return;
            
            ib_dirty                 = true;
            ib_requireEncoderRestart = true;
            // Spaces are removed before splitting on commas, so "A, IP1" becomes entries "A" and
            // "IP1". An empty text still splits into one empty entry, which counts as analog.
            is_encoderIdent          = btn_multiSelect.Text.Replace(" ", "");

            string[] selectedSources = is_encoderIdent.Split(',');

            // Any entry containing "IP" in any letter case counts as an IP source; all others
            // count as analog.
            for (int i = 0; i < selectedSources.Length; i++)
			{
			    if (selectedSources[i].ToUpper().Contains("IP"))
			        ipSelectionNo++;
			    else
			        analogSelectionNo++;
			}
            
            // IP sources are not limited; only analog entries are checked against il_maxEncoders.
            if (analogSelectionNo > il_maxEncoders)
            {
                string ls_warning = "You have selected " + analogSelectionNo.ToString() + " out of " + il_maxEncoders.ToString() + " Analog/Digital Sources\n";

                ls_warning += "\n";
                ls_warning += "The first " + il_maxEncoders.ToString() + " Analog/Digital Sources have been selected\n";
                ls_warning += "\n";

                MessageBox.Show(ls_warning, "EXCEEDED LICENSED ENCODER LIMIT");

                String[] ss_outcomes;
                String ls_list = "";
                int analogKept = 0;

                ss_outcomes = is_encoderIdent.Split(',');
                foreach (String ls_outcome in ss_outcomes)
                {
                    // Keeps every IP entry and the first il_maxEncoders analog ones in their
                    // original order; the counter increments only for analog entries because of
                    // the short-circuit. With a limit of 2, "A,IP1,B,C" becomes "A,IP1,B".
                    if (!ls_outcome.ToUpper().Contains("IP") && ++analogKept > il_maxEncoders)
                        continue;

                    if (ls_list == "")
                        ls_list = ls_outcome;
                    else
                        ls_list = ls_list + "," + ls_outcome;
                }

                // The trimmed list replaces both is_encoderIdent and the button text before
                // cf_refreshSelectedEncoder runs with it.
                is_encoderIdent = ls_list;

                btn_multiSelect.Text = is_encoderIdent;
                cf_refreshSelectedEncoder(is_encoderIdent);
            }
        }

        private void cbx_adhoc_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;
        }

        /// <summary>
        /// Segment size edits for the blackbox set both the general and the blackbox-specific dirty
        /// flags.
        /// </summary>
        private void sle_BBOXsegSIZE_TextChanged(object sender, EventArgs e)
        {
            if (!ib_formLoading)
            {
                ib_dirty = true;
                ib_dirtyBBox = true;
            }
        }

        /// <summary>
        /// Opens the same setup_ipsrc2 dialog for advanced settings without changing captureMode or
        /// passing the multi-channel and encoder count fields.
        /// </summary>
        private void btn_advancedConfiguration_Click(object sender, EventArgs e)
        {
            setup_ipsrc2 px_setupSrc = new setup_ipsrc2();

            px_setupSrc.ix_options      = ix_options;

            if (ddlb_sourceSingle.Visible)
            {
		        // extract IPSRC format ...
		        string selectedEncoder = ddlb_sourceSingle.Text;
		        int IPSRCPos = selectedEncoder.IndexOf(':');
		        if (IPSRCPos > 0)
			        selectedEncoder = selectedEncoder.Substring(0, IPSRCPos-1).Trim();

                px_setupSrc.selectedEncoders = selectedEncoder;
            }
            else
            {
                px_setupSrc.selectedEncoders = btn_multiSelect.Text;
            }

            px_setupSrc.availableSources = ddlb_sourceSingle.Items;
            px_setupSrc.parentMasterForm = m_parentForm;

            px_setupSrc.ShowDialog();

            // The dialog's selection is not copied back here; an update only requires an encoder
            // restart and marks the form dirty.
            if (px_setupSrc.updated)
            {
                ib_requireEncoderRestart = true;
                ib_dirty = true;
            }
        }

        private void rb_numberFormat_padded_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;
            ib_dirty = true;
        }

        private void rb_numberFormat_notpadded_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;
            ib_dirty = true;
        }

        /// <summary>
        /// Fills the audio controls: the device name, a marker placed at the reset volume along the
        /// trackbar, and the trackbar value from the device's current master volume.
        /// </summary>
        private void wf_setupAudio()
        {
            

            // Values "N/A" and "" mean there is no device to query, so only the reset volume is
            // shown.
            if (is_defaultAudioDevice != "N/A" && is_defaultAudioDevice != "")
            {
                this.sle_audio_currentDevice.Text = is_defaultAudioDevice;
                this.tb_audio_masterVolume.Value  = 0;

                // Converts the 0 to 100 reset percentage to the 0 to 1 scale NAudio uses; it is
                // also the fallback if no device matches.
                float resetFloat = ((float)ix_options.audioResetVolume) / 100;
                float currentFloat = resetFloat;

                // Only active capture endpoints are searched, and the first whose friendly name
                // contains the stored name is used.
                var enumerator = new MMDeviceEnumerator();
                var devices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);
                if (devices.Count > 0)
                {
                    foreach (var device in devices)
                    {
                        if (device.FriendlyName.Contains(is_defaultAudioDevice))
                        {
                            currentFloat = device.AudioEndpointVolume.MasterVolumeLevelScalar;
                            break;
                        }
                    }
                }
                // The marker's x offset scales the reset percentage over the trackbar width minus
                // 27, plus 7. With width 227 and a reset of 50 it is 50 * 200 / 100 = 100, so the
                // marker sits at X + 107.
                int position = ix_options.audioResetVolume;
                double scale = (position) * (tb_audio_masterVolume.Width - 27d) / 100d;
                this.rb_audio_defaultVolume.Location = new Point(tb_audio_masterVolume.Location.X + 7 + (int)scale, rb_audio_defaultVolume.Location.Y);
                // The scalar is converted to a percentage and truncated, so 0.755 shows as 75.
                this.tb_audio_masterVolume.Value  = (int)(currentFloat * 100d);
            }
            else
            {
                // With no device, the marker is placed the same way and the trackbar shows the
                // reset volume itself.
                int position = ix_options.audioResetVolume;
                double scale = (position) * (tb_audio_masterVolume.Width - 27d) / 100d;
                this.rb_audio_defaultVolume.Location = new Point(tb_audio_masterVolume.Location.X + 7 + (int)scale, rb_audio_defaultVolume.Location.Y);
                this.tb_audio_masterVolume.Value  = this.ix_options.audioResetVolume;
            }
        }

        /// <summary>
        /// Sets the matched capture device's master volume to the reset percentage and moves the
        /// trackbar to match. If no active device matches the name, neither the device nor the
        /// trackbar changes.
        /// </summary>
        private void btn_audio_setDefault_Click(object sender, EventArgs e)
        {
            if (is_defaultAudioDevice != "N/A" && is_defaultAudioDevice != "")
            {
                // For example, a reset volume of 80 becomes the scalar 0.8.
                float resetFloat = ((float)ix_options.audioResetVolume) / 100;
                var enumerator = new MMDeviceEnumerator();
                var devices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);
                if (devices.Count > 0)
                {
                    foreach (var device in devices)
                    {
                        // Only the first matching endpoint is changed; the loop stops after it.
                        if (device.FriendlyName.Contains(is_defaultAudioDevice))
                        {
                            device.AudioEndpointVolume.MasterVolumeLevelScalar = resetFloat;
                            tb_audio_masterVolume.Value = ix_options.audioResetVolume;
                            break;
                        }
                    }
                }
            }
        }
    }
}
