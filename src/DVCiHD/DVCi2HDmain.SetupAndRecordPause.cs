/*
 * Handles the setup dialog and the pause, resume and finish steps of segmented recordings.
 * cb_setup_Click records the options, license states and control states, shows the setup dialog
 * modally, and then compares old and new values. From that comparison it decides which features,
 * buttons, encoders, black-box recording and delete-agent runs to stop, restart or show.
 * resumeCheck looks for the first *.rpi (record) or *.cpi (clip) resume-info file. Depending on a
 * mode code, it reports it, deletes it, processes it through cf_recordFinish or loads it as the
 * pending resume. cf_recordPause, cf_recordResume and cf_recordFinish share ix_recordResumeMedia,
 * ib_recordPaused and ib_recordResumed. Each pause or resume writes a segment entry through
 * cf_resumeFile_addCurrentRecord, and finishing hands the collected segments to the encoder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.DirectoryServices;

using System.Web;
using System.Management.Automation;

using System.Management;

using PelnoVo.DVCiHD;
using PelnoVo.HDEncoder;
using PelnoVo.MediaResume;
using NAudio.CoreAudioApi;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {

        #region SETUP
        /// <summary>
        /// Refuses to open setup while a clip or a recording is running. Otherwise it snapshots
        /// every value that later steps compare against, runs the modal dialog, and reconciles the
        /// form with whatever the dialog changed.
        /// </summary>
        private void cb_setup_Click(object sender, EventArgs e)
        {
            if ((ib_clipActive)
                || (ib_recordActive))
            {

                // Only informs the user. No state is touched on this path, so the running clip or
                // recording continues.
                MessageBox.Show("Setup is not available while recording\n\n"
                                  + "Please stop RECORDING and/or CLIPS and try again",
                                    "SETUP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            }
            else
            {

                // Every license test in this method goes through this instance, and a return of 1
                // from cf_checkLicense is treated as the feature being licensed.
                PelnoVoLicense licManager = new PelnoVoLicense();

                // m_appOptions, m_licenseInfo and ix_gpio are passed by ref, so after ShowDialog
                // they may hold new values. The snapshots below must therefore be taken before the
                // dialog is shown.
                setup frmSetup = new setup(ref m_appOptions, ref m_licenseInfo, ref ix_gpio, ib_isDedicatedBlackBox, this);

                // Values captured before the dialog. Each one is compared after ShowDialog to
                // decide whether something must be stopped, restarted or saved, so a new setting
                // that needs a restart also needs a snapshot here.
                string previousIdent = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                string previousType = m_appOptions.gx_encoder_dvcihd.encoderType;
                string previousFileType = m_appOptions.gx_encoder_dvcihd.outputFileType;
                string previousOvl = m_appOptions.overlayTextDynamic;
                bool previousFS = m_appOptions.useFullScreen;
                bool previousClipVisible = cb_clip.Visible;
                bool previousOverlayVisible = gb_overlay.Visible;
                bool previousIsolRemote = m_appOptions.isolatedRemote;
                int previousCaptureMode = m_appOptions.captureMode;
                string previousBase = m_appOptions.gs_file_base;
                string previousClipPathOverride = m_appOptions.gx_encoder_dvcihd.clipPathOverride;
                bool previousDA = m_appOptions.deleteAgentEnable;
                // License states are snapshotted as well, because m_licenseInfo can change in the
                // dialog. A STOREMGR or BLACKBOX license that is newly present later counts as a
                // reason to start the delete agent or black-box recording.
                bool previousStoreMgr = ((licManager.cf_checkLicense(ref m_licenseInfo, "STOREMGR", false) == 1) ? true : false);
                bool previousRecordEnable = m_appOptions.bbRecordEnable;
                bool previousBBox = ((licManager.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1) ? true : false);
                bool prevUsePipelinenaming = m_appOptions.usePipelineNaming;
                string prevBBoxRecordTemplate = m_appOptions.gx_encoder_dvcihd.recordFileTemplate;

                // TopMost is cleared so the modal setup window is not held behind this form. It is
                // set again from gb_alwaysOnTop further down.
                this.TopMost = false;
                // Blocks until the dialog closes. The dialog result is not checked, so everything
                // below runs after both confirming and cancelling.
                frmSetup.ShowDialog();

                // Acts only when isolatedRemote goes from off to on. The options are then saved
                // under "REMOTE" and the remote options reloaded. Switching it off does nothing
                // here.
                if ((previousIsolRemote != m_appOptions.isolatedRemote)
                    && (m_appOptions.isolatedRemote == true))
                {
                    m_appOptions.saveREG("REMOTE");
                    m_appRemoteOptions.loadREG();
                }

                // Becomes true only when pipeline naming and routine naming are both on now, and
                // either pipeline naming was just switched on or recordFileTemplate changed. For
                // example, if pipeline naming was already on and the template is unchanged, it
                // stays false and no black-box restart is forced.
                bool prevBBoxRecordTemplateChang = false;
                if (m_appOptions.usePipelineNaming && m_appOptions.bbRecordUseRoutineNaming)
                {
                    if (prevUsePipelinenaming == false)
                    {
                        prevBBoxRecordTemplateChang = true;
                    }
                    else
                    {
                        if (prevBBoxRecordTemplate != m_appOptions.gx_encoder_dvcihd.recordFileTemplate)
                        {
                            prevBBoxRecordTemplateChang = true;
                        }
                    }
                }



                // The clip button is shown when any of CLIP, COABIS or IMREMOTE is licensed, and
                // hidden only when none of them is. Visibility is changed only when it differs
                // from the state before the dialog.
                if (licManager.cf_checkLicense(ref m_licenseInfo, "CLIP", false) != 1)
                {
                    if (licManager.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1)
                    {
                        if (licManager.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1)
                        {
                            if (previousClipVisible == true)
                            {
                                cb_clip.Visible = false;
                            }
                        }
                        else
                        {
                            if (previousClipVisible == false)
                            {
                                cb_clip.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        if (previousClipVisible == false)
                        {
                            cb_clip.Visible = true;
                        }
                    }
                }
                else
                {
                    if (previousClipVisible == false)
                    {
                        cb_clip.Visible = true;
                    }

                }
                // On a dedicated black box, the clip button is hidden when it was visible before
                // the dialog.
                if (ib_isDedicatedBlackBox)
                {
                    if (previousClipVisible == true) cb_clip.Visible = false;
                }


                // With RECPAUSE licensed, pause handling is revisited only when the allowed state
                // no longer matches gb_joinerEnable, or when gs_file_base moved. resumeCheck looks
                // for record resume files under gs_file_base.
                if (licManager.cf_checkLicense(ref m_licenseInfo, "RECPAUSE", false) == 1)
                {
                    if (ib_recordPauseAllowed != m_appOptions.gb_joinerEnable
                        || previousBase != m_appOptions.gs_file_base)
                    {
                        // The joiner was switched off while pausing was allowed. Any paused or
                        // resumed sequence is abandoned in memory, the record button shows REC
                        // again, stop is disabled, and pausing is disallowed.
                        if ((ib_recordPauseAllowed == true)
                            && (m_appOptions.gb_joinerEnable == false))
                        {
                            if (ib_recordPaused) /// full stop
                            {
                                // Only the in-memory resume info is dropped here. The .rpi file on
                                // disk is not deleted on this path.
                                ix_recordResumeMedia = null;
                                ib_recordPauseEnding = false;
                                ib_recordPaused = false;

                                cb_rec.Text = "REC";
                                cb_stop.Enabled = false;
                                cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_DISABLED;

                            }
                            else if (ib_recordResumed) /// full stop
                            {
                                ix_recordResumeMedia = null;
                                ib_recordPaused = false;
                                ib_recordPauseEnding = false;

                                cb_rec.Text = "REC";
                                cb_stop.Enabled = false;
                                cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_DISABLED;

                            }
                            ib_recordPauseAllowed = false;
                        }
                        else if (m_appOptions.gb_joinerEnable)
                        {
                            ib_recordPauseAllowed = true;

                            if (ix_recordResumeMedia != null)
                            {
                                ix_recordResumeMedia = null;
                                ib_recordPaused = false;
                                ib_recordResumed = false;
                            }

                            // Mode 4 for records and -1 to skip clips. A nonzero result means an
                            // .rpi file was read, ix_recordResumeMedia was loaded and
                            // ib_recordPaused set, so the button offers RESUME. Both branches
                            // leave record and stop enabled.
                            if (resumeCheck(4, -1) != 0)
                            {
                                cb_rec.Text = "RESUME";
                                cb_rec.Enabled = true;
                                cb_rec.ImageIndex = (int)eRecordButtonState.RECORD_BUTTON_READY;
                                cb_stop.Enabled = true;
                                cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_READY;
                            }
                            else
                            {
                                cb_rec.Text = "REC";
                                cb_rec.Enabled = true;
                                cb_rec.ImageIndex = (int)eRecordButtonState.RECORD_BUTTON_READY;
                                cb_stop.Enabled = true;
                                cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_READY;
                            }
                        }


                    }
                }
                else
                {
                    // RECPAUSE is not licensed (any more). If pausing was allowed, any paused or
                    // resumed sequence is abandoned the same way as when the joiner is switched
                    // off, and pausing is disallowed.
                    if (ib_recordPauseAllowed) /// full stop
                    {
                        if (ib_recordPaused) /// full stop
                        {
                            ix_recordResumeMedia = null;
                            ib_recordPauseEnding = false;
                            ib_recordPaused = false;

                            cb_rec.Text = "REC";
                            cb_stop.Enabled = false;
                            cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_DISABLED;

                        }
                        else if (ib_recordResumed) /// full stop
                        {
                            ix_recordResumeMedia = null;
                            ib_recordPaused = false;
                            ib_recordPauseEnding = false;

                            cb_rec.Text = "REC";
                            cb_stop.Enabled = false;
                            cb_stop.ImageIndex = (int)eStopButtonState.STOP_BUTTON_DISABLED;

                        }
                        ib_recordPauseAllowed = false;
                    }
                }




                // Mirrors the record-pause logic for clips under the CLIPPAUSE license. Here the
                // trigger is a change of clipPathOverride, because resumeCheck looks for .cpi
                // files in that folder.
                if (licManager.cf_checkLicense(ref m_licenseInfo, "CLIPPAUSE", false) == 1)
                {
                    if (ib_clipPauseAllowed != m_appOptions.gb_joinerEnable
                        || previousClipPathOverride != m_appOptions.gx_encoder_dvcihd.clipPathOverride)
                    {
                        // The joiner was switched off while clip pausing was allowed. The clip
                        // resume info and all clip pause flags are cleared, and the button returns
                        // to CLIP with its start tooltip.
                        if ((ib_clipPauseAllowed == true)
                            && (m_appOptions.gb_joinerEnable == false))
                        {
                            if (ib_clipPaused) /// full stop
                            {
                                ix_clipResumeMedia = null;
                                ib_clipPaused = false;
                                ib_clipResumed = false;
                                ib_clipPauseEnding = false;

                                cb_clip.Text = "CLIP";
                                toolTip1.SetToolTip(cb_clip, "PRESS to START CLIP recording");
                            }
                            else if (ib_clipResumed) /// full stop
                            {
                                ix_clipResumeMedia = null;
                                ib_clipPaused = false;
                                ib_clipResumed = false;
                                ib_clipPauseEnding = false;

                                cb_clip.Text = "CLIP";
                                toolTip1.SetToolTip(cb_clip, "PRESS to START CLIP recording");
                            }
                            ib_clipPauseAllowed = false;
                        }
                        else if (m_appOptions.gb_joinerEnable)
                        {
                            // Any clip resume loaded earlier is discarded, so that only a .cpi
                            // file found in the current clip folder can set the paused state
                            // again.
                            ib_clipPauseAllowed = true;

                            if (ix_clipResumeMedia != null)
                            {
                                ix_clipResumeMedia = null;
                                ib_clipPaused = false;
                                ib_clipResumed = false;
                                ib_clipPauseEnding = false;
                            }

                            // Skips records (-1) and loads clips (4). A nonzero result means bit 2
                            // was set: ix_clipResumeMedia now holds the file's data and
                            // ib_clipPaused is true, so the button shows PAUSED and CTRL+click
                            // ends the clip.
                            if (resumeCheck(-1, 4) != 0)
                            {
                                cb_clip.Text = "PAUSED";
                                toolTip1.SetToolTip(cb_clip, "PRESS to RESUME paused recording. PRESS with CTRL KEY to END CLIP NOW");
                            }
                            else
                            {
                                cb_clip.Text = "CLIP";
                            }
                        }


                    }
                }
                else
                {
                    // CLIPPAUSE is not licensed. Any paused or resumed clip sequence is abandoned
                    // in memory, and clip pausing is disallowed.
                    if (ib_clipPauseAllowed) /// full stop
                    {
                        if (ib_clipPaused) /// full stop
                        {
                            ix_clipResumeMedia = null;
                            ib_clipPauseEnding = false;
                            ib_clipPaused = false;

                            cb_clip.Text = "CLIP";
                            toolTip1.SetToolTip(cb_clip, "PRESS to START CLIP recording");
                        }
                        else if (ib_clipResumed) /// full stop
                        {
                            ix_clipResumeMedia = null;
                            ib_clipPauseEnding = false;
                            ib_clipPaused = false;

                            cb_clip.Text = "CLIP";
                            toolTip1.SetToolTip(cb_clip, "PRESS to START CLIP recording");

                        }
                        ib_clipPauseAllowed = false;
                    }
                }


                // Either license turns undocking on. Nothing in this method turns it off again.
                if (licManager.cf_checkLicense(ref m_licenseInfo, "UNDOCK", false) == 1 || licManager.cf_checkLicense(ref m_licenseInfo, "PIPDOCK", false) == 1)
                {
                    m_appOptions.enableUnDock = true;
                }

                //
                // OVERLAY STUFF
                //
                if (licManager.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false) != 1
                    && licManager.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1
                    && licManager.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1
                    && licManager.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1
                    && licManager.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1)
                {
                    // None of the five overlay-related licenses is present. If the overlay group
                    // was showing, MST is stopped and the group hidden.
                    if (previousOverlayVisible == true)
                    {
                        stopMST();
                        gb_overlay.Visible = false;
                    }
                }
                else if (m_appOptions.gb_overlayEnable)
                {
                    // The overlay is licensed and enabled. When the group becomes visible, MST is
                    // started, and the set of buttons depends on which license grants the overlay.
                    if (previousOverlayVisible == false)
                    {
                        gb_overlay.Visible = true;
                        startMST(true, true);


                        // OVERLAY, COABIS or IMREMOTE gives the typewriter and preset buttons.
                        // When only DDL or DDLR is licensed, these are hidden and the DDL status
                        // label is shown.
                        if (licManager.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false) == 1
                            || licManager.cf_checkLicense(ref m_licenseInfo, "COABIS", false) == 1
                            || licManager.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) == 1)
                        {
                            btn_typewriter_open.Visible = true;
                            st_ddlRemote.Visible = false;

                            btn_mst_ovl0.Visible = true;
                            btn_mst_ovl1.Visible = true;
                            btn_mst_ovl2.Visible = true;
                            btn_mst_ovl3.Visible = true;

                            btn_mst_ovl4.Visible = true;
                        }
                        else
                        {
                            btn_typewriter_open.Visible = false;
                            btn_mst_ovl0.Visible = false;
                            btn_mst_ovl1.Visible = false;
                            btn_mst_ovl2.Visible = false;
                            btn_mst_ovl3.Visible = false;

                            btn_mst_ovl4.Visible = false;


                            st_ddlRemote.Visible = true;
                            st_ddlRemote.Text = "DDL MODE AVAILABLE";
                        }

                    }
                    else
                    {
                        // The group was already visible, so MST is restarted to pick up changed
                        // overlay settings.
                        startMST(true, true); /// Restart with new settings
                    }
                }
                else
                {
                    // Licensed but disabled in options, so the group is hidden and MST stopped.
                    gb_overlay.Visible = false;
                    stopMST();
                }

                //
                // END OVERLAY STUFF
                //

                if (licManager.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) != 1)
                {
                    // Without a BLACKBOX license, the delete agent is stopped if it was enabled
                    // before the dialog and now either STOREMGR is missing or the agent is
                    // disabled.
                    if (licManager.cf_checkLicense(ref m_licenseInfo, "STOREMGR", false) != 1 || m_appOptions.deleteAgentEnable == false)
                    {
                        if (previousDA == true)
                        {
                            stopDeleteAgent();
                        }
                    }


                    // Stopped with the capture mode from before the dialog, because that is the
                    // mode the running black-box recording was started in.
                    if (ib_bboxActive)
                    {
                        stopBlackBoxRecording(previousCaptureMode);
                    }
                    // else BBox not active and start/stop not needed.
                }
                else
                {
                    // CHECK FOR PREVIOUS MODE

                    if (ib_bboxActive)
                    {
                        // A running black-box recording is stopped for three reasons: recording or
                        // the delete agent is now disabled, the capture mode changed, or the
                        // naming template forces a restart. The BLACKBOX block further down
                        // decides whether to start it again.
                        if ((m_appOptions.bbRecordEnable == false) ||
                            (m_appOptions.deleteAgentEnable == false))
                        {
                            stopBlackBoxRecording(previousCaptureMode);
                            System.Console.WriteLine("{0} STOPPED BlackBox RecEnable or DeleteAgent", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        }
                        else if (m_appOptions.captureMode != previousCaptureMode)
                        {
                            stopBlackBoxRecording(previousCaptureMode);
                            System.Console.WriteLine("{0} STOPPED BlackBox ModeChange", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        }
                        else if (prevBBoxRecordTemplateChang == true)
                        {
                            stopBlackBoxRecording(previousCaptureMode);
                            System.Console.WriteLine("{0} STOPPED BlackBox ForcedRestart", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        }



                    }
                    //else BBox not active and start/stop not needed.
                }


                // The lamp indicator follows enableLamp on every pass.
                if (m_appOptions.enableLamp)
                {
                    lampBox.Visible = true;
                }
                else
                {
                    lampBox.Visible = false;
                }



                // Restores the z-order that was cleared before the dialog opened.
                if (m_appOptions.gb_alwaysOnTop)
                {
                    TopMost = true;
                }
                else
                {
                    TopMost = false;
                }

                // Leaving a multi-source mode without any of DUALENC, TRIENC or QUADENC falls back
                // to mode 0. ii_captureMode and the display mode are reset, and the "captureMode"
                // option is saved.
                if (previousCaptureMode != 0)
                {
                    if (licManager.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) != 1
                        && licManager.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) != 1
                        && licManager.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) != 1
                        )
                    {
                        ii_captureMode = 0;
                        m_appOptions.saveOption("captureMode");
                        ii_displayMode = 0;
                    }
                }
                // The encoder restarts when its ident, capture mode or type changed, or when the
                // dialog asked for it. Disconnecting uses the previous capture mode, so the old
                // topology is torn down before the new one is built.
                if ((previousIdent != m_appOptions.gx_encoder_dvcihd.encoderIdent)
                    || (previousCaptureMode != m_appOptions.captureMode)
                    || (previousType != m_appOptions.gx_encoder_dvcihd.encoderType)
                    || frmSetup.restartEncoderRequired == true)
                {
                    // Mode 0 uses the single-encoder disconnect. Any other mode uses the multi
                    // disconnect, and mode 3 only gets a different status text.
                    if (previousCaptureMode == 0)
                    {
                        st_filename_Text = "Restarting Encoder after Setup";
                        DVCiHDmain_Disconnect();
                    }
                    else
                    {
                        if (previousCaptureMode == 3)
                        {
                            st_filename_Text = "Restarting MonitorALL-Encoders(" + m_appOptions.gx_encoder_dvcihd.encoderIdent + ") after Setup";
                        }
                        else
                        {
                            st_filename_Text = "Restarting Multi-Encoders(" + m_appOptions.gx_encoder_dvcihd.encoderIdent + ") after Setup";
                        }
                        DVCiHDmain_MultiDisconnect();
                    }
                    // A multi display layout cannot remain once capture is single-source.
                    if (ii_displayMode != 0 && m_appOptions.captureMode == 0)
                    {
                        ii_displayMode = 0;

                    }
                    // A source string that is not "n/a" and is shorter than 6 characters is
                    // treated as an ident and replaced by its URL. For example, a 4-character
                    // ident is resolved, while "n/a" or a full address is kept as it is.
                    if (m_captureIP1 != "n/a" && m_captureIP1.Length < 6)
                    {
                        m_captureIP1 = getSourceURLFromIdent(m_captureIP1, true);
                    }
                    if (m_captureIP2 != "n/a" && m_captureIP2.Length < 6)
                    {
                        m_captureIP2 = getSourceURLFromIdent(m_captureIP2, true);
                    }
                    if (m_captureIP3 != "n/a" && m_captureIP3.Length < 6)
                    {
                        m_captureIP3 = getSourceURLFromIdent(m_captureIP3, true);
                    }
                    if (m_captureIP4 != "n/a" && m_captureIP4.Length < 6)
                    {
                        m_captureIP4 = getSourceURLFromIdent(m_captureIP4, true);
                    }
                    if (m_captureIP5 != "n/a" && m_captureIP5.Length < 6)
                    {
                        m_captureIP5 = getSourceURLFromIdent(m_captureIP5, true);
                    }
                    if (m_captureIP6 != "n/a" && m_captureIP6.Length < 6)
                    {
                        m_captureIP6 = getSourceURLFromIdent(m_captureIP6, true);
                    }
                    if (m_captureIP7 != "n/a" && m_captureIP7.Length < 6)
                    {
                        m_captureIP7 = getSourceURLFromIdent(m_captureIP7, true);
                    }
                    if (m_captureIP8 != "n/a" && m_captureIP8.Length < 6)
                    {
                        m_captureIP8 = getSourceURLFromIdent(m_captureIP8, true);
                    }
                    if (m_captureIP9 != "n/a" && m_captureIP9.Length < 6)
                    {
                        m_captureIP9 = getSourceURLFromIdent(m_captureIP9, true);
                    }
                    if (m_captureIP10 != "n/a" && m_captureIP10.Length < 6)
                    {
                        m_captureIP10 = getSourceURLFromIdent(m_captureIP10, true);
                    }
                    if (m_captureIP11 != "n/a" && m_captureIP11.Length < 6)
                    {
                        m_captureIP11 = getSourceURLFromIdent(m_captureIP11, true);
                    }
                    if (m_captureIP12 != "n/a" && m_captureIP12.Length < 6)
                    {
                        m_captureIP12 = getSourceURLFromIdent(m_captureIP12, true);
                    }

                    if ((m_captureSW1 != "n/a" && m_captureSW1.Length < 6) || m_captureSW1.ToLower().StartsWith("file://"))
                    {
                        m_captureSW1 = getSourceURLFromIdent(m_captureSW1, true);
                    }
                    if ((m_captureSW2 != "n/a" && m_captureSW2.Length < 6) || m_captureSW2.ToLower().StartsWith("file://"))
                    {
                        m_captureSW2 = getSourceURLFromIdent(m_captureSW2, true);
                    }
                    if ((m_captureSW3 != "n/a" && m_captureSW3.Length < 6) || m_captureSW3.ToLower().StartsWith("file://"))
                    {
                        m_captureSW3 = getSourceURLFromIdent(m_captureSW3, true);
                    }
                    if ((m_captureSW4 != "n/a" && m_captureSW4.Length < 6) || m_captureSW4.ToLower().StartsWith("file://"))
                    {
                        m_captureSW4 = getSourceURLFromIdent(m_captureSW4, true);
                    }
                    //
                    //Update Overlay if dirty
                    if (m_appOptions.overlayDirty)
                    {
                        // The dirty flag is cleared before the registry save, so the saved state
                        // does not mark the overlay as still needing a save.
                        m_appOptions.overlayDirty = false;
                        m_appOptions.saveREG();
                    }

                    //
                    //Update fullscreen
                    if (m_appOptions.useFullScreen != previousFS)
                    {
                        // Resize windows for full screen.
                        if (m_appOptions.useFullScreen)
                        {
                            // Full screen always forces TopMost. Leaving full screen returns to
                            // the gb_alwaysOnTop choice. The form is then resized, and the cursor
                            // timer is switched on in both cases.
                            TopMost = true;
                        }
                        else
                        {
                            if (m_appOptions.gb_alwaysOnTop) TopMost = true;
                            else TopMost = false;
                        }

                        DVCi2HDmain_Resize(sender, e);
                        timerFullScreenCursor.Enabled = true;
                    }
                    //
                    //Start Encoder
                    //
                    if (m_appOptions.captureMode == 0)
                    {
                        // In single mode the mode selector holds only SINGLE and is hidden, and
                        // the single encoder is connected.
                        ddlb_mode.Items.Clear();
                        ddlb_mode.Items.Add("SINGLE");
                        ddlb_mode.Text = "SINGLE";
                        ddlb_mode.Visible = false;


                        DVCiHDmain_Connect();
                    }
                    else
                    {
                        // In multi mode the selector offers SINGLE and QUAD, plus THUMB only for
                        // capture mode 3.
                        ddlb_mode.Visible = true;
                        ddlb_mode.Items.Clear();
                        ddlb_mode.Items.Add("SINGLE");
                        ddlb_mode.Items.Add("QUAD");

                        // The selector text follows ii_displayMode. 0 gives SINGLE and 2 gives
                        // QUAD, and any other value gives THUMB in capture mode 3 and QUAD
                        // otherwise.
                        if (ii_displayMode == 0)
                        {
                            ddlb_mode.Text = "SINGLE";
                        }
                        else if (ii_displayMode == 2)
                        {
                            ddlb_mode.Text = "QUAD";
                        }
                        else
                        {
                            if (m_appOptions.captureMode == 3)
                            {
                                ddlb_mode.Text = "THUMB";
                            }
                            else ddlb_mode.Text = "QUAD";
                        }

                        if (m_appOptions.captureMode == 3)
                        {

                            ddlb_mode.Items.Add("THUMB");


                            // Capture mode 3 connects all encoders through MultiConnectAll. Any
                            // other multi mode uses MultiConnect.
                            DVCiHDmain_MultiConnectAll();
                        }
                        else
                        {
                            DVCiHDmain_MultiConnect();
                        }
                    }
                }

                //
                //Update typewriterOverlayText            
                if (previousOvl != m_appOptions.overlayTextDynamic)
                {
                    // Outside the encoder-restart block, so a changed dynamic overlay text is
                    // saved even when no encoder restarts.
                    m_appOptions.saveREG();
                }

                // The video target and status bar are switched only when the dialog requested a
                // preview restart and the full-screen setting actually changed.
                if (frmSetup.restartPreviewRequired == true && m_appOptions.useFullScreen != previousFS)
                {
                    // Change the z-level of the images.
                    if (m_appOptions.useFullScreen)
                    {
                        TopMost = true;

                        // The full-screen status bar is created only once per full-screen session.
                        // A later pass only brings the existing bar to the front.
                        if (m_FS_StatusBar == null)
                        {
                            m_FS_StatusBar = new FS_statusBar(m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS);
                            // Matched by the unsubscribe before ForceClose when leaving full
                            // screen, so a closed bar no longer raises store clicks on this form.
                            m_FS_StatusBar.storeClickEvent += st_store_Click;

                            m_FS_StatusBar.Show();
                            m_FS_StatusBar.BringToFront();
                        }
                        else
                        {
                            m_FS_StatusBar.BringToFront();
                        }

                        // Change target IMAGE/File
                        if (m_appOptions.captureMode == 0)
                        {
                            if (m_singleDevice != null)
                            {
                                // In full screen, video renders to the desktop window. In multi
                                // mode only the currently selected device is redirected.
                                m_singleDevice.setWindow(PelnoVoEncoder.GetDesktopWindow());
                            }
                        }
                        else
                        {
                            if (m_multiDevice[m_multiSelectedSingle] != null)
                            {
                                m_multiDevice[m_multiSelectedSingle].setWindow(PelnoVoEncoder.GetDesktopWindow());
                            }
                        }

                        // ALWAYs KEEP in focus

                        this.BringToFront();

                        DVCi2HDmain_Resize(sender, e);
                        timerFullScreenCursor.Enabled = true;
                    }
                    else
                    {
                        // The bar is unsubscribed, closed and set to null, so the next switch into
                        // full screen builds a new one.
                        if (m_FS_StatusBar != null)
                        {
                            m_FS_StatusBar.storeClickEvent -= st_store_Click;

                            m_FS_StatusBar.ForceClose();
                            m_FS_StatusBar = null;
                        }


                        if (m_appOptions.gb_alwaysOnTop) TopMost = true;
                        else TopMost = false;

                        DVCi2HDmain_Resize(sender, e);
                        // make into an image
                        if (m_appOptions.captureMode == 0)
                        {
                            if (m_singleDevice != null)
                            {
                                // Leaving full screen sends video back into the pb_status picture
                                // box, after the resize has laid the form out again.
                                m_singleDevice.setWindow(pb_status.Handle);
                            }
                        }
                        else
                        {
                            if (m_multiDevice[m_multiSelectedSingle] != null)
                            {
                                m_multiDevice[m_multiSelectedSingle].setWindow(pb_status.Handle);
                            }
                        }
                        timerFullScreenCursor.Enabled = false;
                    }
                }


                // With BLACKBOX licensed, the delete agent is restarted when it was off, when the
                // license is new, when record-enable changed, or when the template forces a
                // restart.
                if (licManager.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1)
                {
                    //
                    // BLACKBOX and delete agent now
                    //
                    if (m_appOptions.deleteAgentEnable)
                    {
                        if ((previousDA == false) || (previousBBox == false) || (previousRecordEnable != m_appOptions.bbRecordEnable) || (prevBBoxRecordTemplateChang == true))
                        {
                            startDeleteAgent(true, true);
                        }
                        // && binds tighter than ||, so this reads: record-enable changed, or
                        // recording is inactive but enabled. If record-enable went from on to off,
                        // this branch is taken but nothing starts, because the stop already
                        // happened above.
                        if (previousRecordEnable != m_appOptions.bbRecordEnable
                            || ib_bboxActive == false && m_appOptions.bbRecordEnable == true)
                        {
                            //Just changed
                            if (m_appOptions.bbRecordEnable)
                            {
                                System.Console.WriteLine("{0} START BlackBox - RecModeChange or InActive", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                startBlackBoxRecording();
                            }
                        }
                        else
                        {
                            //Could have been just DA changed
                            if (m_appOptions.bbRecordEnable)
                            {
                                // Recording is enabled and was not just toggled. It starts only
                                // when the agent or license is new, or when the template forced
                                // the earlier stop. For example, with nothing changed, "ALREADY
                                // STARTED" is logged.
                                if ((previousDA == false) || (previousBBox == false) || (prevBBoxRecordTemplateChang == true))
                                {
                                    System.Console.WriteLine("{0} START BlackBox", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    startBlackBoxRecording();
                                }
                                else
                                {
                                    System.Console.WriteLine("{0} BlackBox - ALREADY STARTED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }
                            }
                            else
                            {
                                //
                                // STOP IT
                                //
                                stopBlackBoxRecording(ii_captureMode);
                                System.Console.WriteLine("{0} BlackBox - STOP bbox not enabled", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            }
                        }
                    }
                    else
                    {
                        // The delete agent is stopped whenever it is disabled under a BLACKBOX
                        // license.
                        stopDeleteAgent();
                    }
                }
                else if (licManager.cf_checkLicense(ref m_licenseInfo, "STOREMGR", false) == 1)
                {
                    // Just Delete Agent and NO BBOX #124
                    if (m_appOptions.deleteAgentEnable)
                    {
                        // Under STOREMGR alone, the delete agent runs without black-box recording.
                        // It starts only when it was just enabled or the license was just added.
                        if ((previousDA == false) || (previousStoreMgr == false))
                        {
                            System.Console.WriteLine("{0} START STOREMGR", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            startDeleteAgent(true, true);
                        }
                    }
                    else
                    {
                        stopDeleteAgent();
                    }
                }

                ////
                //// Shows Mute Button
                ////
                if (m_appOptions.showMute)
                {
                    // The showMute option is saved whatever its value.
                    m_appOptions.saveOption("showMute");
                }
                else
                {
                    m_appOptions.saveOption("showMute");
                }

                ////
                //// Main Window resize
                ////
                if (m_appOptions.allowResize)
                {
                    // In WinForms a size of 0,0 means no limit, so both bounds are lifted.
                    // Maximize is offered only outside full screen.
                    this.MaximumSize = new Size(0, 0);
                    this.MinimumSize = new Size(0, 0);
                    if (!m_appOptions.useFullScreen)
                    {
                        MaximizeBox = true;
                    }
                    else
                    {
                        MaximizeBox = false;
                    }
                    m_appOptions.saveOption("allowResize");
                }
                else
                {
                    // Setting the minimum and maximum size to the current size locks the window at
                    // its present dimensions.
                    this.MaximumSize = new Size(this.Width, this.Height);
                    this.MinimumSize = new Size(this.Width, this.Height);
                    MaximizeBox = false;
                    m_appOptions.saveOption("allowResize");
                }

                //
                //Load new Cursors
                //
                if (m_cursorInfo != null)
                {
                    // Cursors are reloaded from the new options only when cursor info exists.
                    m_cursorInfo.loadFromOptions(m_appOptions);
                }

                //
                // Is Canvas - Reset with latest options
                //
                if (ix_encoder != null)
                {
                    // Only the peak-metering flag is pushed to a live encoder. Other encoder
                    // settings take effect through the restart above.
                    ix_encoder.peakAudioMetering = m_appOptions.gb_vu_peakMeter;
                }

                //
                // Display vu-meter
                //
                if (m_appOptions.gb_vu_show == false)
                {
                    // Hiding the VU meter applies to both the main window and the full-screen bar.
                    if (vuMeter1.Visible == true)
                    {
                        vuMeter1.Visible = false;
                    }
                    if (m_FS_StatusBar != null) m_FS_StatusBar.vu_Show = false;
                }
                else
                {
                    // The VU meter is shown in the main window only outside full screen. Otherwise
                    // the full-screen bar shows it, if that bar exists.
                    if (vuMeter1.Visible == false && m_appOptions.useFullScreen == false)
                    {
                        vuMeter1.Visible = true;
                    }
                    else if (m_FS_StatusBar != null)
                    {
                        m_FS_StatusBar.vu_Show = true;
                    }
                    //
                    //inital focus to stop key press problems
                    //
                    gb_controls.Focus();
                }


                //
                // Check for overlay outputs
                //
                if (m_appOptions.gb_overlayUseExternal == true)
                {
                    // The serial port is created once, at 9600 baud, 8 data bits, 1 stop bit, no
                    // parity and no handshake, with the port name taken at creation time. A failed
                    // first open is only logged.
                    if (m_overlayExternalSerial == null)
                    {
                        m_overlayExternalSerial = new serialOutput(m_appOptions.gs_overlayExternalPort, "9600", "8", "1", "N", "None");
                        if (m_overlayExternalSerial.Open() != serialOutput.serialResult.Success)
                        {
                            System.Console.WriteLine("{0} ERR: Opening COM port {1} for Overlay", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_appOptions.gs_overlayExternalPort);
                        }
                    }
                    else
                    {
                        // An existing port object is reopened on every setup pass while the
                        // external overlay is enabled.
                        m_overlayExternalSerial.Open();
                    }
                }
                else
                {
                    if (m_overlayExternalSerial != null)
                    {
                        // The port is closed but the object kept, so enabling again reopens it
                        // through the branch above.
                        m_overlayExternalSerial.Close();
                    }
                }
                //
                // Check for DUAL overlay OUPUT
                //
                if (licManager.cf_checkLicense(ref m_licenseInfo, "DUALOVERLAY", false) == 1)
                {
                    // DUALOVERLAY shows the second typewriter button and narrows the first from
                    // 111 to 88 pixels to make room. The width is changed only when visibility
                    // actually changes.
                    ib_MST_isDualOutput = true;

                    if (btn_typewriter2_open.Visible == false)
                    {
                        btn_typewriter2_open.Visible = true;
                        btn_typewriter_open.Width = 88;
                    }
                }
                else
                {
                    ib_MST_isDualOutput = false;

                    if (btn_typewriter2_open.Visible == true)
                    {
                        btn_typewriter2_open.Visible = false;
                        btn_typewriter_open.Width = 111;
                    }

                }
                //
                // Check for advanced overlay
                //
                if (licManager.cf_checkLicense(ref m_licenseInfo, "ADVOVERLAY", false) == 1)
                {
                    // ADVOVERLAY alone decides whether MST may use multiple overlays.
                    ib_MST_allowMultiOverlay = true;
                }
                else
                {
                    ib_MST_allowMultiOverlay = false;
                }


                ///
                /////////////////////////////////
                ///
                /// WATERFALL STUFF
                /// Update Text Boxes
                //
                ii_audio_maxLevel = 0;
                // Audio detection restarts from zero with the default sample window, and
                // wf_DVRinfo_set refreshes the DVR info display.
                ii_audio_sampleWindow = ii_audio_sampleWindowDefault;
                ib_audio_detected = false;

                wf_DVRinfo_set(0, true);

            }

        }

        #endregion
        // <summary>
        // Resumption files last record
        // </summary>
        // <param name="bResetProcessOrResumeRecord">0=none, 1=process, 2=Reset,4=Enable</param>
        // <param name="bResetProcessOrResumeClip">0=none, 1=process, 2=Reset,4=Enable</param>
        // <returns></returns>
        private int resumeCheck(int bResetProcessOrResumeRecord, int bResetProcessOrResumeClip)
        {
            // Result bits: 1 means a record resume file was found in mode 0 or 4, and 2 means a
            // clip resume file was found in mode 0 or 4. For example, with both files present,
            // resumeCheck(0,0) returns 3, and -1 skips that kind entirely.
            int bIsInPause = 0;
            string dir = m_appOptions.gs_file_base;
            // A missing base folder returns 0 before the clip section runs, even when the clip
            // folder comes from clipPathOverride.
            if (Directory.Exists(dir) == false)
            {
                return 0;
            }

            // Only Files[0] is examined. Directory.GetFiles gives no order guarantee, so with
            // several .rpi files, which one is used is not defined.
            if (bResetProcessOrResumeRecord != -1)
            {
                // Every exception in the record scan is swallowed. Bits already set are kept, and
                // the clip scan still runs.
                try
                {
                    string[] Files = Directory.GetFiles(dir, "*.rpi");
                    if (Files.Length > 0)
                    {
                        sMediaResume fr = new sMediaResume();
                        // Mode 0 only reports, 2 deletes through deleteInfoFile, 1 finishes the
                        // sequence through cf_recordFinish, and 4 loads it as the pending resume.
                        // Any other mode reads the file and does nothing with it.
                        if (sMediaResume.readInfoFile(Files[0], fr))
                        {
                            if (bResetProcessOrResumeRecord == 0)
                            {
                                // Do Nothing
                                bIsInPause |= 1;
                            }
                            else if (bResetProcessOrResumeRecord == 2)
                            {
                                // DELETE  Files[0]
                                sMediaResume.deleteInfoFile(Files[0], fr);
                            }
                            else if (bResetProcessOrResumeRecord == 1)
                            {
                                // PROCESS Files[0]
                                cf_recordFinish(fr);
                            }
                            else if (bResetProcessOrResumeRecord == 4)
                            {
                                // RESUME Files[0]
                                bIsInPause |= 1;
                                // Loading in mode 4 makes the form look paused: the record button
                                // later offers RESUME, and cf_recordFinish can use this object.
                                ix_recordResumeMedia = fr;
                                ib_recordPaused = true;
                            }
                        }
                        else
                        {
                            // An .rpi file that readInfoFile cannot read is deleted, so it is not
                            // found again on the next check.
                            if (File.Exists(Files[0])) File.Delete(Files[0]);
                        }
                    }
                }
                catch
                {
                }
            }

            if (bResetProcessOrResumeClip != -1)
            {
                // The clip folder is clipPathOverride when that folder exists. A missing override
                // folder is cleared in the options and the base folder used instead.
                if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                {
                    if (Directory.Exists(m_appOptions.gx_encoder_dvcihd.clipPathOverride) == false)
                    {
                        m_appOptions.gx_encoder_dvcihd.clipPathOverride = "";
                    }
                    else
                    {
                        dir = m_appOptions.gx_encoder_dvcihd.clipPathOverride;
                    }
                }
                try
                {
                    // Same mode handling as for records, but for *.cpi files, setting bit 2 and
                    // the clip fields. Mode 1 also goes through cf_recordFinish.
                    string[] Files = Directory.GetFiles(dir, "*.cpi");
                    if (Files.Length > 0)
                    {
                        sMediaResume fr = new sMediaResume();
                        if (sMediaResume.readInfoFile(Files[0], fr))
                        {
                            if (bResetProcessOrResumeClip == 0)
                            {
                                // Do Nothing
                                bIsInPause |= 2;
                            }
                            else if (bResetProcessOrResumeClip == 2)
                            {
                                // DELETE  Files[0]
                                sMediaResume.deleteInfoFile(Files[0], fr);
                            }
                            else if (bResetProcessOrResumeClip == 1)
                            {
                                // PROCESS Files[0]
                                cf_recordFinish(fr);
                            }
                            else if (bResetProcessOrResumeClip == 4)
                            {
                                // RESUME Files[0]
                                bIsInPause |= 2;
                                ix_clipResumeMedia = fr;
                                ib_clipPaused = true;
                            }
                        }
                        else
                        {
                            // An unreadable .cpi file is deleted, just like an unreadable .rpi
                            // file.
                            if (File.Exists(Files[0])) File.Delete(Files[0]);
                        }
                    }
                }
                catch
                {
                }
            }

            return bIsInPause;
        }

        /// <summary>
        /// Writes the current segment into the record resume info and saves it. The info object is
        /// created on first use and named after is_singleRecordFilename. For example, "a.ts"
        /// becomes "a.rpi", and any other name gets ".rpi" appended.
        /// </summary>
        private bool cf_resumeFile_addCurrentRecord()
        {
            if (ix_recordResumeMedia == null)
            {
                string as_filenameRTI;
                if (is_singleRecordFilename.EndsWith(".ts") == true)
                {
                    as_filenameRTI = is_singleRecordFilename.Substring(0, is_singleRecordFilename.Length - 3) + ".rpi";
                }
                else
                {
                    as_filenameRTI = is_singleRecordFilename + ".rpi";
                }
                ix_recordResumeMedia = new sMediaResume(as_filenameRTI);
                ix_recordResumeMedia.mediaType = m_appOptions.gx_encoder_dvcihd.outputFileType;
            }
            // While a resumed segment is running, the existing info is updated with the current
            // id_videoTimecode and -1 instead of adding an entry. Trace: first pause adds segment
            // 1, resume adds segment 2, the next pause updates it.
            if (ib_recordResumed)
            {
                ix_recordResumeMedia.update(id_videoTimecode, -1);
            }
            else
            {
                // Otherwise one entry is added. The recorded names have their extension replaced
                // by outputFileType: ".ts" drops 3 characters, ".mpg" and ".mp4" drop 4, and other
                // names get the extension appended. For example, "a.mpg" with mp4 output becomes
                // "a.mp4".
                if (ii_captureMode == 0)
                {
                    string ls_filenameOut = is_singleRecordFilename;
                    if (ls_filenameOut.EndsWith(".ts"))
                    {
                        ls_filenameOut = ls_filenameOut.Substring(0, ls_filenameOut.Length - 3) + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                    }
                    else if (ls_filenameOut.EndsWith(".mpg") || ls_filenameOut.EndsWith(".mp4"))
                    {
                        ls_filenameOut = ls_filenameOut.Substring(0, ls_filenameOut.Length - 4) + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                    }
                    else
                    {
                        ls_filenameOut = ls_filenameOut + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                    }

                    ix_recordResumeMedia.add(1, new string[] { ls_filenameOut }, "", id_videoTimecode);

                }
                else
                {
                    // Multi-source mode applies the same extension rule to each of the first
                    // m_multiNoSource record filenames and adds them as one entry.
                    string ls_ext = "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                    string[] ls_filenameArray = new string[m_multiNoSource];

                    for (int i = 0; i < m_multiNoSource; i++)
                    {
                        string ls_val = is_multiRecordFilenames[i];

                        if (ls_val.EndsWith(".ts"))
                        {
                            ls_val = ls_val.Substring(0, ls_val.Length - 3) + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                        }
                        else if (ls_val.EndsWith(".mpg") || ls_val.EndsWith(".mp4"))
                        {
                            ls_val = ls_val.Substring(0, ls_val.Length - 4) + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                        }
                        else
                        {
                            ls_val = ls_val + "." + m_appOptions.gx_encoder_dvcihd.outputFileType;
                        }
                        ls_filenameArray[i] = ls_val;
                    }
                    ix_recordResumeMedia.add(m_multiNoSource, ls_filenameArray, "", id_videoTimecode);
                }

            }

            // The info is saved on every call, and the method always returns true.
            ix_recordResumeMedia.save("");

            return true;
        }

        /// <summary>
        /// When pausing is allowed, the segment is written to the resume info before cf_stop.
        /// ib_recordPaused is set again after cf_stop, so it is true whatever cf_stop does with it.
        /// Without pause permission this is a plain stop returning false.
        /// </summary>
        private bool cf_recordPause(bool bSignalEnding = false)
        {
            if (this.ib_recordPauseAllowed)
            {
                ib_recordPaused = true;
                cf_resumeFile_addCurrentRecord();
                cf_stop();
                ib_recordPaused = true;
                ib_recordResumed = false;
                return true;
            }
            else
            {
                cf_stop(); //As this was previously behaver
                return false;
            }
        }

        /// <summary>
        /// When pausing is allowed, a new segment is recorded. Only after cf_record succeeds is it
        /// added (ib_recordResumed is still false here, so an entry is added), and then it is
        /// marked resumed. If cf_record fails, the whole pause sequence is dropped.
        /// </summary>
        private bool cf_recordResume(string as_alternateFilename)
        {
            if (this.ib_recordPauseAllowed)
            {
                if (cf_record(as_alternateFilename))
                {
                    cf_resumeFile_addCurrentRecord();
                    ib_recordResumed = true;
                    ib_recordPaused = false;
                    return true;
                }
                else
                {
                    ix_recordResumeMedia = null;
                    ib_recordPaused = false;
                    ib_recordResumed = false;
                    return false;
                }
            }
            else
            {
                // Without pause permission, any pause state is discarded and a normal recording
                // starts. The method returns false even when that recording starts.
                ix_recordResumeMedia = null;
                ib_recordPaused = false;
                ib_recordResumed = false;
                cf_record(as_alternateFilename); //As this was previously behaver
                return false;
            }
        }

        /// <summary>
        /// With no argument, it finishes the in-memory resume info, or returns false when none
        /// exists.
        /// </summary>
        private bool cf_recordFinish(sMediaResume ax_MediaResume = null)
        {
            if (ax_MediaResume == null)
            {
                if (ix_recordResumeMedia == null)
                {
                    return false;
                }
                else
                {
                    return cf_recordFinish(ix_recordResumeMedia);
                }
            }

            // The encoder joins the segments through recordPauseStop, and the transcode queue
            // timer is started. ix_recordResumeMedia is not cleared here. Without an encoder, only
            // the paused flag is cleared and false is returned.
            if (ix_encoder != null)
            {
                ix_encoder.recordPauseStop(ax_MediaResume, m_appOptions.gx_encoder_dvcihd.outputFileType);
                timerTranscodeQ.Enabled = true;
                m_bTranscoding = true;
                ib_recordPaused = false;
                return true;
            }
            else
            {
                ib_recordPaused = false;
                return false;
            }
        }
    }
}
