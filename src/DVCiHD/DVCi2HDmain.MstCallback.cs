/*
 * Dispatches numeric messages from the MST side to the DVR form: the first value picks a handler
 * and the second carries its argument, such as a stop/start flag, an info index or a window
 * handle. Handlers act on the form's record, clip, still and preview state and on the shared
 * ix_MSTinfo object. ix_MSTinfo is refreshed with syncFromSHM before its fields are read and, for
 * overlay events, written back with syncToSHM. Command handlers reply through
 * wf_DVRinfo_setCmdReturn or wf_DVRinfo_setEventReturn with a status code and a text line. Each
 * call is logged on entry with a millisecond timestamp, and most cases log again after acting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;
using NAudio.Wave;
using System.Collections.Concurrent;
using System.Management.Instrumentation;
using PelnoVoIPCCU;



namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// Capture Frame.
    /// </summary>
    public partial class DVCi2HDmain : System.Windows.Forms.Form
    {

        /// <summary>
        /// Message codes received as the first callback value; codes with no matching case fall to
        /// the default branch and are ignored.
        /// </summary>
        private enum Dng //Enum cf_mstCallback messages: msg_types
        {
            /// <summary>
            /// lParam 0 reloads shared memory; a positive value requests an info entry offset by
            /// one.
            /// </summary>
            DNG_CB_DVR_DATA = 0,
            DNG_CB_DVR_EVENT = 3,
            DNG_CB_SHOW_TWRITER = 13,
            DNG_CB_APP_SETEVENT = 16,
            /// <summary>
            /// Codes 220 to 222 only reload ix_MSTinfo from shared memory and log; no reply is
            /// sent.
            /// </summary>
            DNG_CB_LINK_DATE = 220,
            DNG_CB_LINK_VALUE = 221,
            DNG_CB_LINK_DESC = 222,
            /// <summary>
            /// Codes 300 and 301 treat lParam 0 as stop and a positive value as start, and every
            /// reply echoes lParam as its request value.
            /// </summary>
            DNG_CB_DVR_REC = 300,
            DNG_CB_DVR_CLIP = 301,
            DNG_CB_DVR_STILL = 302,
            /// <summary>
            /// lParam is 0 to release remote preview, otherwise a window handle that video is
            /// rendered into.
            /// </summary>
            DNG_CB_DVR_PREVIEW = 310,
            DNG_CB_DVR_GET = 322,
            DNG_CB_DVR_STATUS = 323,
            DNG_CB_DVR_SETEVENT = 326
        };


        // MST -> DVR message
        private void cf_mstCallback(IntPtr a_wParam, IntPtr a_lParam)
        {
            // Both values are widened to long so a pointer-sized window handle keeps its full
            // value in the preview case; replies narrow lParam back to int.
            long lwParam = (long)a_wParam;
            long llParam = (long)a_lParam;
            Console.WriteLine("{0} cf_mstCallback: w={1} l={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);

            // Cases are matched on the message code; the case labels mix int and long casts, which
            // compare equally against the long switch value.
            switch (lwParam)
            {

                // lParam goes straight through as the info index with no offset or range check,
                // unlike DNG_CB_DVR_DATA.
                case (long)Dng.DNG_CB_DVR_GET:
                    wf_DVRinfo_get((int)(llParam));
                    break;


                // MST is started only when it is absent and the overlay group box is visible; if
                // ix_MST is still null afterwards the Offline error below is returned.
                case (int)Dng.DNG_CB_DVR_SETEVENT:    /* dvr-inspection event changed */
                    if (ix_MST == null && gb_overlay.Visible)
                        startMST(false, true);
                    // Refresh first so the values copied below, and handed to
                    // getDVRInspectionEvent, are the latest shared-memory ones.
                    if (ix_MST != null)
                        ix_MSTinfo.syncFromSHM();
                    if (ix_MST != null)
                    {
                        // lParam 0 clears the event: the overlay event is hidden and status 1 is
                        // replied. setEventReturn takes the status first and the request value
                        // last, the reverse order of setCmdReturn.
                        if (llParam == 0)
                        {
                            cf_OverlayShowEvent(false, 0);
                            wf_DVRinfo_setEventReturn(1, "OK SETEVENT CLEARED", (int)llParam);
                        }
                        else
                        {
                            // Locals mirror the ix_MSTinfo fields so they can be passed by ref;
                            // the two boolean flags travel as 0/1 ints.
                            int iEventShowRemaining;
                            long lEventDisplayedAt;
                            int iEventDisplayMs;
                            int bShowEvent;
                            string szEvent;
                            int bShowComment;
                            string szComment;

                            bool bReval;
                            int iOptions = 0;
                            iEventShowRemaining = ix_MSTinfo.iEventShowRemaining;
                            lEventDisplayedAt = ix_MSTinfo.lEventDisplayedAt;
                            iEventDisplayMs = ix_MSTinfo.iEventDisplayMs;
                            bShowEvent = (ix_MSTinfo.bShowEvent) ? 1 : 0;
                            szEvent = ix_MSTinfo.szEvent;
                            bShowComment = (ix_MSTinfo.bShowComment) ? 1 : 0;
                            szComment = ix_MSTinfo.szComment;

                            // On true the ref values hold the new event state and are stored back;
                            // on false they are not written to ix_MSTinfo.
                            bReval = ix_MSTinfo.getDVRInspectionEvent(ref iEventShowRemaining, ref lEventDisplayedAt, ref iEventDisplayMs, ref bShowEvent, ref szEvent, ref bShowComment, ref szComment);
                            if (bReval)
                            {
                                ix_MSTinfo.iEventShowRemaining = iEventShowRemaining;
                                ix_MSTinfo.lEventDisplayedAt = lEventDisplayedAt;
                                ix_MSTinfo.iEventDisplayMs = iEventDisplayMs;
                                // Any non-zero int maps back to true, so a returned 2 is stored as
                                // true.
                                ix_MSTinfo.bShowEvent = (bShowEvent == 0) ? false : true;
                                ix_MSTinfo.szEvent = szEvent;
                                ix_MSTinfo.bShowComment = (bShowComment == 0) ? false : true;
                                ix_MSTinfo.szComment = szComment;

                                // The four ORed values combine to 247 (0x80 | 0x11 | 0x22 | 0x44 =
                                // 0xF7); the same mask goes to shared memory and to the overlay.
                                iOptions = 128;
                                iOptions |= 17;
                                iOptions |= 34;
                                iOptions |= 68;
                                ix_MSTinfo.syncToSHM(iOptions);

                                // The overlay is shown only after the new values have been written
                                // to shared memory.
                                cf_OverlayShowEvent(true, iOptions);

                                // Reply echoes the applied values, e.g. "OK SETEVENT SET tR=5 tS=0
                                // tD=3000ms bE=1 E=abc bC=0 C=" when no comment text is set.
                                wf_DVRinfo_setEventReturn(1, "OK SETEVENT SET " +
                                   "tR=" + iEventShowRemaining.ToString() +
                                   " tS=" + lEventDisplayedAt.ToString() +
                                   " tD=" + iEventDisplayMs.ToString() + "ms" +
                                   " bE=" + bShowEvent.ToString() +
                                   " E=" + szEvent +
                                   " bC=" + bShowComment.ToString() +
                                   " C=" + szComment, (int)llParam);
                                Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_SETEVENT w={1} l={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                            }
                            else
                            {
                                // Status -1 reports the read failure; ix_MSTinfo keeps the values
                                // loaded by syncFromSHM.
                                wf_DVRinfo_setEventReturn(-1, "ERR SETEVENT Overlay getDVRInspectionEvent() failed", (int)llParam);
                                Console.WriteLine("{0} cf_mstCallback: ERR DNG_CB_DVR_SETEVENT w={1} l={2} getDVRInspectionEvent() FAILED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                            }
                        }
                    }
                    else
                    {
                        // Reached when MST is not running, including when startMST above left
                        // ix_MST null.
                        wf_DVRinfo_setEventReturn(-1, "ERR SETEVENT Overlay Offline", (int)llParam);
                        Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_SETEVENT w={1} l={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    }
                    break;

                // These cases dereference ix_MSTinfo without testing ix_MST, so they require it to
                // exist, unlike the two SETEVENT handlers.
                case (int)Dng.DNG_CB_LINK_DATE:     /* dvr-inspection date changed */
                    ix_MSTinfo.syncFromSHM();
                    Console.WriteLine("{0} cf_mstCallback: SHOWDATE w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

                case (int)Dng.DNG_CB_LINK_VALUE:    /* dvr-inspection event changed */
                    ix_MSTinfo.syncFromSHM();
                    Console.WriteLine("{0} cf_mstCallback: SHOWEVENT w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

                case (int)Dng.DNG_CB_LINK_DESC:     /* dvr-inspection description changed */
                    ix_MSTinfo.syncFromSHM();
                    Console.WriteLine("{0} cf_mstCallback: SETVALUE w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;



// === GENERAL DVR CONTROL =====================================================
                case (int)Dng.DNG_CB_DVR_DATA:
                    // 0 reloads shared memory; a positive value is an info index plus one, e.g.
                    // lParam 1 requests entry 0 and 2097152 requests entry 2097151. Larger and
                    // negative values are ignored, and no reply is sent in any branch.
                    if (llParam == 0)
                    {
                        ix_MSTinfo.syncFromSHM();
                    }
                    else if (llParam > 0)
                    {
                        llParam -= 1;
                        if (llParam < 2097152)
                            wf_DVRinfo_get((int)llParam);
                    }
                    break;

                case (int)Dng.DNG_CB_DVR_STATUS:
                    // Percentage of storage remaining, e.g. 50 remaining of 200 capacity gives 25,
                    // printed as 25.00; a zero or negative capacity reports 0 so no division by it
                    // occurs.
                    double dStorePercent;
                    if (id_store_capacity > 0)
                        dStorePercent = 100 * id_store_remaining / id_store_capacity;
                    else
                        dStorePercent = 0;
                    // Status -4 means preview off, 2 recording or clip running, 1 idle. In the
                    // busy reply state is 2 only while recording and cState is 2 only while a clip
                    // runs, each followed by its timecode to two decimals.
                    if (!ib_previewActive)
                        wf_DVRinfo_setCmdReturn((int)llParam, -4, "ERR DVR state=-4 tc=0.0 cState=-4 cTc=0.0 store=" + dStorePercent.ToString("F2"));
                    else if (ib_recordActive || ib_clipActive)
                        wf_DVRinfo_setCmdReturn((int)llParam, 2, "OK DVR state=" + (ib_recordActive ? "2" : "1") +
                            " tc=" + id_videoTimecode.ToString("F2") +
                            " cState=" + (ib_clipActive ? "2" : "1") +
                            " cTc=" + id_clipTimecode.ToString("F2") +
                            " store=" + dStorePercent.ToString("F2"));
                    else
                        wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK DVR state=1 tc=0.0 cState=1 cTc=0.0 store=" + dStorePercent.ToString("F2"));
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_STATUS w={1} l={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;
// === RECORDING MODE ==========================================================
                case (int)Dng.DNG_CB_DVR_REC:
                    // Reply 1 if cf_stop reported a stop, 0 if nothing was recording.
                    if (llParam == 0)        /* Stop Record */
                    {
                        if (cf_stop())
                            wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK RECORD STOPPED");
                        else
                            wf_DVRinfo_setCmdReturn((int)llParam, 0, "ERR RECORD NOT RECORDING");
                    }
                    else if (llParam > 0)    /* Start */
                    {
                        // The start is licensed if any of the five feature names returns 1; the OR
                        // short-circuits, so checks stop at the first one granted. m_licenseInfo
                        // is passed by ref to each check.
                        PelnoVoLicense licenseRecord = new PelnoVoLicense();
                        if ((licenseRecord.cf_checkLicense(ref m_licenseInfo, "RECORD", false) == 1) 
                               || (licenseRecord.cf_checkLicense(ref m_licenseInfo, "COABIS", false) == 1) 
                               || (licenseRecord.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) == 1)
                               || (licenseRecord.cf_checkLicense(ref m_licenseInfo, "DDL", false) == 1)
                               || (licenseRecord.cf_checkLicense(ref m_licenseInfo, "DDLR", false) == 1))
                        {
                            // Start is refused with status 0 while a stop is still in progress or
                            // a recording is active.
                            if (ib_recordStopping == 0 && !ib_recordActive)            /* not already recording */
                            {
                                // An info request with this fixed index is issued before recording
                                // starts.
                                wf_DVRinfo_get(245760);
                                
                                // Both branches call cf_record with an empty name and then read
                                // ib_recordActive, so the reply reports whether recording actually
                                // began.
                                if (llParam == 1)
                                {                             /* start record immediate */

                                    cf_record("");
                                    
                                    if (ib_recordActive)
                                        wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK RECORD STARTED");
                                    else
                                        wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR RECORD NOT STARTED");
                                }
                                else
                                {
                                    cf_record("");

                                    if (ib_recordActive)
                                        wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK RECORD STARTED");
                                    else
                                        wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR RECORD NOT STARTED");
                                }
                            }
                            else
                            {
                                wf_DVRinfo_setCmdReturn((int)llParam, 0, "ERR RECORD ALREADY STARTED");
                            }
                        }
                        else
                        {
                            // Reply codes: 1 done, 0 wrong state, -1 start failed, -2 no license.
                            wf_DVRinfo_setCmdReturn((int)llParam, -2, "ERR RECORD NOT LICENSED");
                        }
                    }
                    // A negative lParam matches neither branch and gets no reply, only this log
                    // line.
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_REC w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

// === CLIP MODE ===============================================================
                case (int)Dng.DNG_CB_DVR_CLIP:
                    // Reply 1 if cf_clipStop reported a stop, 0 if no clip was running.
                    if (llParam == 0)        /* Stop Clip */
                    {
                        if (cf_clipStop(false))
                            wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK CLIP STOPPED");
                        else
                            wf_DVRinfo_setCmdReturn((int)llParam, 0, "ERR CLIP NOT RECORDING");
                    }
                    else if (llParam > 0)    /* Start */
                    {
                        // Same five-way license test as recording, with CLIP in place of RECORD.
                        PelnoVoLicense licenseClip = new PelnoVoLicense();
                        if ((licenseClip.cf_checkLicense(ref m_licenseInfo, "CLIP", false) == 1) 
                               || (licenseClip.cf_checkLicense(ref m_licenseInfo, "COABIS", false) == 1) 
                               || (licenseClip.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) == 1)
                               || (licenseClip.cf_checkLicense(ref m_licenseInfo, "DDL", false) == 1)
                               || (licenseClip.cf_checkLicense(ref m_licenseInfo, "DDLR", false) == 1))
                        {
                            // Start is refused with status 0 while a clip stop is in progress or a
                            // clip is active.
                            if (ib_clipStopping == 0 && !ib_clipActive)            /* not already recording */
                            {
                                wf_DVRinfo_get(245760);

                                string lpC;
                                // lParam 1 starts with an empty name; any larger value uses the
                                // first-file name held in ix_MSTinfo.
                                if (llParam == 1)
                                {                             /* start clip immediate */
                                    lpC = "";
                                }
                                else
                                {
                                    lpC = ix_MSTinfo.szClipFirstFile;
                                }
                                // ib_clipRemoteStarted is set only after a successful start,
                                // marking the clip as begun by this message.
                                if (cf_clipStart(lpC, 0, false))
                                {
                                    ib_clipRemoteStarted = true;
                                    wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK CLIP STARTED");
                                }
                                else
                                {
                                    wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR CLIP NOT STARTED");
                                }
                            }
                            else
                            {
                                wf_DVRinfo_setCmdReturn((int)llParam, 0, "ERR CLIP ALREADY RECORDING");
                            }
                        }
                        else
                        {
                            wf_DVRinfo_setCmdReturn((int)llParam, -2, "ERR CLIP NOT LICENSED");
                        }
                    }
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_CLIP w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

// === STILL MODE ==============================================================
                case (int)Dng.DNG_CB_DVR_STILL:
                    // Stills need an active preview; otherwise status -1 is replied.
                    if (!ib_previewActive)
                    {
                        wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR STILL NOT TAKEN");
                    }
                    else
                    {
                        string lpC="";
                        // lParam 0 or 1 uses an empty name, above 1 the stored first-file name;
                        // the format is always jpg.
                        if (llParam > 1)
                        {
                            lpC = ix_MSTinfo.szStillFirstFile;
                        }
                        cf_still(lpC, "jpg");
                        // The reply does not depend on cf_still; every request made while preview
                        // is active gets status 1.
                        wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK STILL OK");
                    }
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_STILL w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

// === PREVIEW MODE ============================================================
                case (int)Dng.DNG_CB_DVR_PREVIEW:
                    // lParam 0 releases remote control. Remote values 0 and 1 only need a reset;
                    // any other value means the pop-out window for il_previewRemoteChannel is
                    // closed first. OK is replied even when preview was not active.
                    if (llParam == 0)           /* Null Hanlde, Switch off */
                    {
                        if (ib_previewActive)
                        {
                            if ((il_previewRemote == 1) || (il_previewRemote == 0)) /* set by GUI */
                            {
                                il_previewRemote = 0;    /* set back to local */
                                il_signalRemote = 0;
                            }
                            else    /* close the remote channel window */
                            {
                                wf_videoWindowClose(null, il_previewRemoteChannel);

                                il_previewRemote = 0;    /* set back to local */
                                il_previewRemoteChannel = 0;
                                il_signalRemote = 0;
                            }
                        }
                        wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK PREVIEW OFF");
                        // Status texts are reset and, with minimiseOnRemote, the form is restored
                        // from its minimised remote state.
                        st_filename_Text = "REMOTE CONTROL RELEASED";
                        if (m_appOptions.minimiseOnRemote)
                            WindowState = FormWindowState.Normal; ;
                        st_ddlRemote.Text = "DDL MODE AVAILABLE";
                    }
                    else if (ib_previewActive)   /* HANDLE OVER */
                    {
                        String cX;

                        // A non-zero lParam is a target window handle. An empty string from
                        // fw32_checkWindowEx accepts it, or ib_allowAnyRemote skips the check; the
                        // returned text cX appears in the failure status.
                        if(((cX=PelnoVoMNET.fw32_checkWindowEx(llParam, "PelnoVo Marine Digital Dive Log")) == "") || ib_allowAnyRemote )
                        {
                            // Both are set to 0 here, so the range check and array lookups below
                            // work on channel 0 and m_multiDevice index 0.
                            il_previewRemoteChannel = 0;
                            il_previewRemote = 0;
                            if ((il_previewRemoteChannel >= 0) && (il_previewRemoteChannel < 16))
                            {    /* find multi or channel number */
                                // The request is vetoed if a pop-out window already occupies the
                                // channel.
                                if (iw_PopOutVideoWindow[il_previewRemoteChannel] == null)
                                {
                                    // The OK reply is sent before the device is attached; later
                                    // failures in this branch only change status text and console
                                    // output.
                                    wf_DVRinfo_setCmdReturn((int)llParam, 1, "OK REMOTE PREVIEW ACTIVATED " + llParam.ToString());
                                    st_filename_Text = "REMOTE CONTROL ACTIVATED [" + llParam.ToString() + "]";
                                    // A non-zero captureMode selects the multi-device arrays, 0
                                    // the single device.
                                    if (m_appOptions.captureMode != 0)
                                    {
                                        if (m_multiDevice[il_previewRemote] != null)
                                        {    /* is local m_multiDevice */
                                            if (m_multiDevice[il_previewRemote].isOpen())
                                            {
                                                // il_previewRemote now holds the handle, which is
                                                // cast back to IntPtr and given to the device so
                                                // video renders in the remote window.
                                                il_previewRemote = llParam;    /* set window remote */
                                                m_multiDeviceWindow[il_previewRemoteChannel] = (IntPtr)il_previewRemote;
                                                m_multiDevice[il_previewRemoteChannel].setWindow(m_multiDeviceWindow[il_previewRemoteChannel]);
                                                st_ddlRemote.Text = "REMOTE ACTIVE";
                                                Console.WriteLine("DDL-REMOTE: OPEN CH[{0}] OK", (Object)il_previewRemoteChannel);
                                                if (m_appOptions.minimiseOnRemote)
                                                    WindowState = FormWindowState.Minimized; ;
                                            }
                                            else
                                            {
                                                st_filename_Text = "REMOTE CONTROL FAILED [" + llParam.ToString() + "]";
                                                Console.WriteLine("DDL-REMOTE: ERR CH[{0}] device not open", (Object)il_previewRemoteChannel);
                                            }
                                        }
                                        else
                                        {
                                            st_filename_Text = "REMOTE CONTROL FAILED [" + llParam.ToString() + "]";
                                            Console.WriteLine("DDL-REMOTE: ERR CH[{0}] no device", (Object)il_previewRemoteChannel);
                                        }
                                    }
                                    else
                                    {                                                    /* is local m_singleDevice */
                                        if (m_singleDevice != null)
                                        {
                                            if (m_singleDevice.isOpen())
                                            {
                                                // Same hand-over for the single device: the handle
                                                // becomes the device's output window.
                                                il_previewRemote = llParam;    /* set window remote */
                                                m_singleDeviceWindow = (IntPtr)il_previewRemote;
                                                m_singleDevice.setWindow(m_singleDeviceWindow);
                                                // The local status box is repainted with a note that
                                                // video is shown remotely.
                                                pb_status.Image = ix_preview_image;
                                                drawStatusOnImage(ref ix_preview_image, ref pb_status, 0, "Displayed on REMOTE", true);
                                                st_ddlRemote.Text = "REMOTE ACTIVE";
                                                Console.WriteLine("DDL-REMOTE: OPEN CH[{0}] OK", (Object)il_previewRemoteChannel);
                                                if (m_appOptions.minimiseOnRemote)
                                                    WindowState = FormWindowState.Minimized; ;
                                            }
                                            else
                                            {
                                                st_filename_Text = "REMOTE CONTROL FAILED [" + llParam.ToString() + "]";
                                                Console.WriteLine("DDL-REMOTE: ERR CH[{0}] device not open", (Object)il_previewRemoteChannel);
                                            }
                                        }
                                        else
                                        {
                                            st_filename_Text = "REMOTE CONTROL FAILED [" + llParam.ToString() + "]";
                                            Console.WriteLine("DDL-REMOTE: ERR CH[{0}] no device", (Object)il_previewRemoteChannel);
                                        }
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("DDL-REMOTE: DDL set preview ERR CH[{0}] WindowAlready Open", (Object)il_previewRemoteChannel);
                                    st_filename_Text = "REMOTE CONTROL VETOD [" + llParam.ToString() + "]";
                                    wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR REMOTE PREVIEW ALREADY OPEN " + il_previewRemoteChannel.ToString());
                                }
                            }
                            else
                            {
                                // For an out-of-range channel, status -1 is replied and the
                                // channel is reset to 0.
                                Console.WriteLine("DDL-REMOTE: ERR OPEN CH[{0}] out of range", (Object)il_previewRemoteChannel);
                                st_filename_Text = "REMOTE CONTROL INVALID CHANNEL [" + il_previewRemoteChannel.ToString() + "]";
                                wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR REMOTE PREVIEW INVALID CHANNEL " + il_previewRemoteChannel.ToString());
                                il_previewRemoteChannel = 0;
                            }
                        }
                        else
                        {
                            // The window check rejected the handle: status -1 is replied and the
                            // check's text is shown.
                            wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR REMOTE PREVIEW FAILED " + llParam.ToString());
                            st_filename_Text = "REMOTE CONTROL FAILED [" + llParam.ToString() + " : " + cX + "]";
                        }
                    }
                    else
                    {
                        // A non-zero handle is refused while preview is off.
                        wf_DVRinfo_setCmdReturn((int)llParam, -1, "ERR REMOTE PREVIEW FAILED DVR NOT READY " + llParam.ToString());
                    }
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_DVR_PREVIEW w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;

                // Code 3 toggles the first typewriter window: 0 closes it, any other value opens
                // it; the click handlers get null sender and arguments.
                case (int)Dng.DNG_CB_DVR_EVENT:
                    if (llParam == 0) 
                       btn_typewriter_close_Click(null, null);
                    else
                       btn_typewriter_open_Click(null, null);
                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_SHOW_TWRITER w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;
                // Code 13 does the same for the second typewriter window.
                case (int)Dng.DNG_CB_SHOW_TWRITER:
                    if (llParam == 0)
                       btn_typewriter2_close_Click(null, null);
                    else
                       btn_typewriter2_open_Click(null, null);

                    Console.WriteLine("{0} cf_mstCallback: DNG_CB_SHOW_TWRITER w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                    break;


                // Works like DNG_CB_DVR_SETEVENT but never starts MST, touches the overlay or
                // writes shared memory; it signals the DVR client with event 16 instead.
                case (int)Dng.DNG_CB_APP_SETEVENT:
                    if (ix_MST != null)
                        ix_MSTinfo.syncFromSHM();
                    // When MST is not running no reply is sent at all.
                    if (ix_MST != null)
                        if (llParam == 0)
                        {
                            // Clearing signals event 16 with value 0 before replying.
                            ix_MSTinfo.signal_DVRClient_Event(16, 0);
                            wf_DVRinfo_setEventReturn(1, "OK SETEVENT CLEARED", (int)llParam);
                        }
                        else
                        {
                            int iEventShowRemaining;
                            long lEventDisplayedAt;
                            int iEventDisplayMs;
                            int bShowEvent;
                            string szEvent;
                            int bShowComment;
                            string szComment;

                            bool bReval;
                            iEventShowRemaining = ix_MSTinfo.iEventShowRemaining;
                            lEventDisplayedAt = ix_MSTinfo.lEventDisplayedAt;
                            iEventDisplayMs = ix_MSTinfo.iEventDisplayMs;
                            bShowEvent = (ix_MSTinfo.bShowEvent) ? 1 : 0;
                            szEvent = ix_MSTinfo.szEvent;
                            bShowComment = (ix_MSTinfo.bShowComment) ? 1 : 0;
                            szComment = ix_MSTinfo.szComment;


                            // On failure nothing is replied or logged for this request.
                            bReval = ix_MSTinfo.getDVRInspectionEvent(ref iEventShowRemaining, ref lEventDisplayedAt, ref iEventDisplayMs, ref bShowEvent, ref szEvent, ref bShowComment, ref szComment);
                            if(bReval)
                            {
                                // The signal carries the remaining-show count and is sent before
                                // the fields are stored back.
                                ix_MSTinfo.signal_DVRClient_Event(16, iEventShowRemaining);

                                ix_MSTinfo.iEventShowRemaining = iEventShowRemaining;
                                ix_MSTinfo.lEventDisplayedAt = lEventDisplayedAt;
                                ix_MSTinfo.iEventDisplayMs = iEventDisplayMs;
                                ix_MSTinfo.bShowEvent = (bShowEvent == 0) ? false : true;
                                ix_MSTinfo.szEvent = szEvent;
                                ix_MSTinfo.bShowComment = (bShowComment == 0) ? false : true;
                                ix_MSTinfo.szComment = szComment;

                                Console.WriteLine("{0} cf_mstCallback: MSTSET_SHOWEVENT w={1} l={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lwParam, llParam);
                            }
                        }

                    break;
                // Unlisted codes are ignored and get no reply beyond the entry log line.
                default:
                    break;
            }

        }
    }
}
