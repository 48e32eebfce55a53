/*
 * Reports whether clip, record and bounding-box tasks are running, and routes per-input callbacks
 * from the capture layer to the form's status controls. Each helper reads ii_captureMode to choose
 * between four per-input slots and one single slot, and treats a nonzero task id as a running
 * task. cf_captCallback uses isCaptureSourceIP and getSourceDevice to pick its path. For inputs
 * whose device name starts with "IP" or "SW", it drains and logs media events or shows system
 * events in st_debug and btn_ipsrc_closed. For all other inputs, it records video-standard codes
 * in m_videoSourceStandard, and those codes drive btn_videoMismatch.
 */
using System;
using System.Web;
using System.Management;
using System.Windows.Forms;
using PelnoVo.DVCiHD;
using PelnoVo.HDEncoder;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        #region cf_clipActive

        /// <summary>
        /// Returns true if any clip task id is nonzero; zero means no task in that slot.
        /// </summary>
        private bool cf_clipActive()
        {
            // Any nonzero mode is treated as multi-input, so only the four multi slots are checked
            // and the single slot is ignored, and vice versa.
            if (ii_captureMode != 0)
            {
                // Stops at the first nonzero slot; with slots {0, 0, 7, 0} it returns true at i =
                // 2.
                for (int i = 0; i < 4; i++)
                {
                    if (m_multiClipTaskIds[i] != 0)
                        return true;
                }
                return false;
            }
            else
            {
                if (m_singleClipTaskId != 0)
                    return true;
                return false;
            }
        }

        #endregion

        #region cf_recordActive

        /// <summary>
        /// Same slot rule as cf_clipActive, applied to the record task ids.
        /// </summary>
        private bool cf_recordActive()
        {
            if (ii_captureMode != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_multiRecordTaskIds[i] != 0)
                        return true;
                }
                return false;
            }
            else
            {
                if (m_singleRecordTaskId != 0)
                    return true;
                return false;
            }
        }

        #endregion

        #region cf_bboxActive

        /// <summary>
        /// Same slot rule as cf_clipActive, applied to the bounding-box task ids.
        /// </summary>
        private bool cf_bboxActive()
        {
            if (ii_captureMode != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_multiBBoxTaskIds[i] != 0)
                        return true;
                }
                return false;
            }
            else
            {
                if (m_singleBBoxTaskId != 0)
                    return true;
                return false;
            }
        }

        #endregion

        #region isCaptureSourceIP

        /// <summary>
        /// In multi mode id indexes m_multiDevice, so it must be a valid index there; in single
        /// mode id is ignored. An empty slot or empty device returns false.
        /// </summary>
        private bool isCaptureSourceIP(int id)
        {
            if (ii_captureMode != 0)
            {
                if (m_multiDevice[id] != null)
                {
                    // The prefix test is case-sensitive: "IPcam" matches, "ipcam" does not.
                    if (m_multiDevice[id].inputDeviceName.StartsWith("IP") || m_multiDevice[id].inputDeviceName.StartsWith("SW"))
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (m_singleDevice != null)
                {
                    if (m_singleDevice.inputDeviceName.StartsWith("IP") || m_singleDevice.inputDeviceName.StartsWith("SW"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region getSourceDevice

        /// <summary>
        /// May return null when the slot or single device is unset; callers check for that.
        /// </summary>
        private dvrOS_instance getSourceDevice(int id)
        {
            if (ii_captureMode != 0)
            {
                return m_multiDevice[id];
            }
            else
            {
                return m_singleDevice;
            }
        }

        #endregion

        #region cf_captCallback

        /// <summary>
        /// Central callback for all inputs: captId selects the input, wParam carries the event
        /// kind, and lParam carries an extra value such as an attempt count.
        /// </summary>
        private void cf_captCallback(int captId, int wParam, int lParam)
        {
            dvrOS_instance dvc;

            // Devices named "IP…" or "SW…" use the event scheme below; every other input uses the
            // 100/101/102 video-standard codes further down.
            if (isCaptureSourceIP(captId))
            {
                dvc = getSourceDevice(captId);

                if (dvc != null)
                {
                    // This exact wParam/lParam pair signals that media events are queued on the
                    // device; any other pair is handled as a system event.
                    if (wParam == 0 && lParam == 666)
                    {
                        // DirectShow MediaEvent
                        // (IMediaEventEx) ~ EC_* ORG Event Parameter Specification:
                        // http://msdn.microsoft.com/en-us/library/windows/desktop/dd693366(v=vs.85).aspx
                        int mEvCode = 0;
                        int mEvParm1 = 0;
                        int mEvParm2 = 0;
                        string mEvName = "";
                        // These seed values are passed by ref, and getNextEvent overwrites them
                        // with each dequeued event.
                        mEvCode = wParam;
                        mEvParm1 = lParam;
                        mEvParm2 = 0;

                        // Loops until getNextEvent returns zero or less, so one callback can log
                        // several queued events.
                        while (dvc.getNextEvent(ref mEvCode, ref mEvParm1, ref mEvParm2) > 0)
                        {
                            // A zero event code ends the whole callback, not just the loop, so
                            // anything left in the queue is not read in this call.
                            if (mEvCode == 0)
                                return;

                            // Only maps a code to a name for the log line; no event code changes
                            // any state here.
                            switch (mEvCode)
                            {
                                case 1: mEvName = "EC_COMPLETE"; break;
                                case 17: mEvName = "EC_BUFFERING_DATA"; break;
                                case 2: mEvName = "EC_USERABORT"; break;
                                case 3: mEvName = "EC_ERRORABORT"; break;
                                case 19: mEvName = "EC_ACTIVATE"; break;
                                case 31: mEvName = "EC_DEVICE_LOST"; break;
                                case 22: mEvName = "EC_DISPLAY_CHANGED"; break;
                                case 8: mEvName = "EC_FILE_CLOSED"; break;
                                case 20: mEvName = "EC_NEED_RESTART"; break;
                                case 9: mEvName = "EC_PALLET_CHANGED"; break;
                                case 10: mEvName = "EC_VIDEO_SIZE_CHANGED"; break;
                                case 11: mEvName = "EC_QUALITY_CHANGE"; break;
                                case 13: mEvName = "EC_CLOCK_CHANGED"; break;
                                case 14: mEvName = "EC_PAUSED"; break;
                                case 16: mEvName = "EC_PLEASE_REOPEN"; break;
                                case 50: mEvName = "EC_STATE_CHANGE"; break;
                                case 12: mEvName = "EC_SHUTTING_DOWN"; break;
                                default: mEvName = "UNKNOWN"; break;
                            }

                            //------------------------------------------------------------------------------
                            Console.WriteLine("{0} cf_captCallback: MEDIA({1},{2},{3}) = {4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), mEvCode, mEvParm1, mEvParm2, mEvName);
                            //------------------------------------------------------------------------------
                        }
                    }
                    else
                    {
                        // SYSTEM EVENT
                        switch (wParam)
                        {
                            case 0:
                                // Ignore
                                break;
                            // On open, the reopen button is hidden only if this source owns it, so
                            // another source's pending prompt is left alone.
                            case 1:
                                st_debug.Text = "IP" + captId.ToString() + " OPENED (#" + lParam.ToString() + ")";
                                if (btn_ipsrc_closed.Visible)
                                {
                                    // Tag holds the owning source as captId + 1, with 0 meaning no
                                    // owner; the cast requires Tag to hold a boxed int.
                                    if ((int)btn_ipsrc_closed.Tag == (captId + 1))
                                    {
                                        btn_ipsrc_closed.Tag = 0;
                                        btn_ipsrc_closed.Visible = false;
                                    }
                                }
                                break;
                            // st_debug shows the zero-based captId, while the button uses captId +
                            // 1: for captId 2 it shows "IP2 CLOSED", and the button reads "IP3
                            // CLOSED. REOPEN?" with Tag 3.
                            case 2:
                                st_debug.Text = "IP" + captId.ToString() + " CLOSED";
                                // The reopen prompt is offered only while an encoder exists;
                                // otherwise only the status text changes.
                                if (ix_encoder != null)
                                {
                                    btn_ipsrc_closed.Text = "IP" + (captId + 1).ToString() + " CLOSED. REOPEN?";
                                    btn_ipsrc_closed.Tag = captId + 1;
                                    btn_ipsrc_closed.Visible = true;
                                }
                                break;
                            case 3:
                                st_debug.Text = "IP" + captId.ToString() + " OPEN-RETRYING (Attempt" + lParam.ToString() + ")";
                                // The button is taken over only if it is hidden or already owned
                                // by this source, so a retry on one source does not overwrite
                                // another source's prompt.
                                if ((int)btn_ipsrc_closed.Tag == (captId + 1) || !btn_ipsrc_closed.Visible)
                                {
                                    btn_ipsrc_closed.Tag = captId + 1;
                                    btn_ipsrc_closed.Text = "IP" + (captId + 1).ToString() + " RETRY #" + lParam.ToString();
                                    btn_ipsrc_closed.Visible = true;
                                }
                                break;
                            // Same ownership rule as the retry case, with a signal-loss label.
                            case 4:
                                st_debug.Text = "IP" + captId.ToString() + " SIGNAL LOSS";
                                if ((int)btn_ipsrc_closed.Tag == (captId + 1) || !btn_ipsrc_closed.Visible)
                                {
                                    btn_ipsrc_closed.Tag = captId + 1;
                                    btn_ipsrc_closed.Text = "IP" + (captId + 1).ToString() + " SIG-LOSS";
                                    btn_ipsrc_closed.Visible = true;
                                }
                                break;
                            // Open errors and shutdowns update only the status text and leave the
                            // button as it is.
                            case 5:
                                st_debug.Text = "IP" + captId.ToString() + " OPENERROR (Attempt" + lParam.ToString() + ")";
                                break;
                            case 99:
                                st_debug.Text = "IP" + captId.ToString() + " SHUTDOWN (#" + lParam.ToString() + ")";
                                break;
                            // Unlisted codes are shown raw, for example "IP1 ID=7".
                            default:
                                st_debug.Text = "IP" + captId.ToString() + " ID=" + wParam.ToString();
                                break;
                        }
                    }
                }
                else
                {
                    st_debug.Text = "IP" + captId.ToString() + " UnknownDev " + wParam.ToString();
                }
            }
            else
            {
                //----------------------------------------------------------------------------------
                try
                {
                    // Exceptions on this path, such as a captId outside m_videoSourceStandard, are
                    // logged by the catch below. The IP path above has no such handler.
                    switch (wParam)
                    {
                        // System Event
                        case 100:
                            setTitle("INPUT[" + captId.ToString() + "] OK ");
                            // 100 marks this input's standard as matching; 101 and 102 mark a
                            // mismatch, which the title labels NTSC or PAL.
                            m_videoSourceStandard[captId] = 100;
                            // All 16 entries are scanned, so the mismatch button hides only when
                            // every input has reported 100. An input that has never reported keeps
                            // whatever value it started with.
                            for (int i = 0; i < 16; i++)
                            {
                                if (m_videoSourceStandard[i] != 100)
                                {
                                    // Leaves the whole callback early, so btn_videoMismatch stays
                                    // visible while any input is not yet 100.
                                    return;
                                }
                            }
                            // Reached only when all 16 entries equal 100.
                            btn_videoMismatch.Visible = false;
                            break;

                        // A single mismatching input shows the button at once, without checking
                        // the others.
                        case 101:
                            setTitle("INPUT[" + captId.ToString() + "] NTSC [ERR]");
                            m_videoSourceStandard[captId] = 101;
                            btn_videoMismatch.Visible = true;
                            break;

                        case 102:
                            setTitle("INPUT[" + captId.ToString() + "] PAL [ERR]");
                            m_videoSourceStandard[captId] = 102;
                            btn_videoMismatch.Visible = true;
                            break;

                        case 0:
                            // Ignore
                            break;

                        // Unknown codes are logged only; they change no UI state.
                        default:
                            //DEBUG - UNKNOWN CALLBACK -------------------------------------------------
                            Console.WriteLine("{0} cf_captCallback: W={1} L={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), wParam, lParam);
                            //--------------------------------------------------------------------------
                            break;
                    }
                }
                catch (Exception ex)
                {
                    //DEBUG - CALLBACK TRAPERROR ------------------------------------------------
                    Console.WriteLine("CB TRAPERROR E=" + captId.ToString() + " L=" + lParam.ToString() + " W=" + wParam.ToString() + " M=" + ex.Message + " T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    //----------------------------------------------------------------------------
                }
                //----------------------------------------------------------------------------------
            }
        }

        #endregion
    }
}
