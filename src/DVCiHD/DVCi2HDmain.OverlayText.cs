/*
 * Takes overlay commands (text, image, region, clear-all, on/off, show-event) and turns them into
 * calls to cf_send2overlayEx or cf_send2overlay. Text can instead go out over an external serial
 * link, and logo position is kept in m_appOptions. It also starts and stops black-box recordings,
 * on one encoder or on up to four channel encoders, and keeps shared state in step: ib_bboxActive,
 * the task ids, the file names, the start times and mediaTimer. It also includes a disk free-space
 * status update and two small string splitters. The public pcf_ methods marshal onto the form's
 * thread before calling their private cf_ worker, which does the parsing and state changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Text;
using System.Windows.Forms;

using System.IO;

namespace PelnoVo.DVCiHD {
    public partial class DVCi2HDmain : System.Windows.Forms.Form {

        #region public_commands

        // TEXT OVERLAY METHODS
        // Simple (golden rule) but in it pass the call upstream this methid calls itself on the desired thread
        // the invoke property is a hidden member of framework controls
        public bool pcf_setOverlayText(string overlayText, int aX = -1, int aY = -1) {
            // Invoke blocks until the delegate has run on the UI thread and returns its result as
            // object, hence the cast back to bool; on the UI thread the worker is called directly.
            if (this.InvokeRequired) {
                return (bool)this.Invoke(new cf_setOverlayTextDelegate(cf_setOverlayText), new object[] { overlayText, aX, aY });
            } else
                return cf_setOverlayText(overlayText, aX, aY);
        }
        private bool cf_setOverlayText(string overlayText, int aX = -1, int aY = -1) {
            string sendmsg;

            // In external mode nothing reaches the internal overlay. The result is false only when
            // no serial object exists; a closed port still returns true even though nothing is
            // written.
            if (m_appOptions.gb_overlayUseExternal) {
                if (m_overlayExternalSerial != null) {
                    // The serial side receives the raw text, prefix included, ended by CR LF.
                    sendmsg = overlayText + "\r\n";
                    if (m_overlayExternalSerial.isOpen)
                        m_overlayExternalSerial.serialWrite(sendmsg);
                    return true;
                } else {
                    return false;
                }
            }
            int ox = 0, oy = 0;
            string message = overlayText;
            // The first-character test on an empty string would throw, so the length check must
            // come first.
            if (message.Length>0 && message[0] == '@') {
                // syntax is '@xx,yy:mesg' where xx is x, yy is y and presentation 'mesg'
                int i = message.IndexOf(',');
                int j = message.IndexOf(':');

                // The colon must come after the comma and sit within the first eight characters,
                // so the two numbers and the comma together fit in six characters. For example,
                // "@12,34:Hello" gives i=3 and j=6, so ax="12", ay="34" and the text is "Hello".
                // In "@1234,5678:Hi" the colon is at 10, so the whole string, '@' included, is
                // shown at 0,0.
                if (i > 0 && j > 0 && j > i && j < 8) {
                    string ax = message.Substring(1, i - 1);
                    string ay = message.Substring(i + 1, j - (i + 1));
                    // A comma right after '@' gives an empty x string, and Convert.ToInt32 on it
                    // throws, which lands in the fallback below.
                    try {
                        ox = Convert.ToInt32(ax);
                        oy = Convert.ToInt32(ay);
                    } catch (Exception ) {
                        // If a number is bad, the position falls back to 0,0, but the text after
                        // the colon is still used, because the strip below runs either way.
                        ox = 0; oy = 0;
                        message = overlayText;
                    }
                    // When the colon is the last character, as in "@5,5:", the message becomes
                    // empty and the caller clears that spot.
                    if (message.Length > j + 1) {
                        message = message.Substring(j + 1);
                    } else
                        message = "";
                }
            }
            if (message == "") {
                cf_send2overlayEx("clearText", ox, oy, "");
                Console.WriteLine("cf_clrOverlayText({0}, {1}) OK", ox, oy);
            } else {
                cf_send2overlayEx("setText", ox, oy, message);
                Console.WriteLine("cf_setOverlayText({1},{2}) msg={0}", message, ox, oy);
            }
            return true;
        }
        /// <summary>
        /// Uses the same prefix parser as cf_setOverlayText, but only for the coordinates. Whatever
        /// text follows is thrown away and a clear is sent. In external mode it returns false
        /// without sending anything.
        /// </summary>
        private bool cf_clrOverlayText(string overlayText, int aX = -1, int aY = -1) {
            if (m_appOptions.gb_overlayUseExternal) {
                return false;
            }
            int ox = 0, oy = 0;
            string message = overlayText;
            if (message.Length > 0 && message[0] == '@') {
                // syntax is '@xx,yy:mesg' where xx is x, yy is y and presentation 'mesg'
                int i = message.IndexOf(',');
                int j = message.IndexOf(':');

                if (i > 0 && j > 0 && j > i && j < 8) {
                    string ax = message.Substring(1, i - 1);
                    string ay = message.Substring(i + 1, j - (i + 1));
                    try {
                        ox = Convert.ToInt32(ax);
                        oy = Convert.ToInt32(ay);
                    } catch (Exception ) {
                        ox = 0; oy = 0;
                        message = overlayText;
                    }
                    if (message.Length > j + 1) {
                        message = message.Substring(j + 1);
                    } else
                        message = "";
                }
            }
            // A string with no valid prefix clears at 0,0.
            cf_send2overlayEx("clearText", ox, oy, "");
            Console.WriteLine("cf_clrOverlayText({0}, {1}) OK", ox, oy);
            return true;
        }

        // IMG OVERLAY METHODS
        public bool pcf_setOverlayImage(string overlayText, int aX = -1, int aY = -1) {
            // The same marshalling pattern as pcf_setOverlayText.
            if (this.InvokeRequired) {
                return (bool)this.Invoke(new cf_setOverlayImageDelegate(cf_setOverlayImage), new object[] { overlayText, aX, aY });
            } else
                return cf_setOverlayImage(overlayText, aX, aY);
        }
        private bool cf_setOverlayImage(string overlayText, int aX = -1, int aY = -1) {
            if (m_appOptions.gb_overlayUseExternal) {
                return false;
            }
            // Here -1 means no position given, so 0 is used. Any other value, negative ones
            // included, is passed through.
            int ox = (aX != -1) ? aX : 0;
            int oy = (aY != -1) ? aY : 0;

            string message = overlayText;
            if (message.Length > 0 && message[0] == '@') {
                // syntax is '@xx,yy:mesg' where xx is x, yy is y and image address 'mesg'
                int i = message.IndexOf(',');
                int j = message.IndexOf(':');

                if (i > 0 && j > 0 && j > i && j < 8) {
                    string ax = message.Substring(1, i - 1);
                    string ay = message.Substring(i + 1, j - (i + 1));
                    try {
                        ox = Convert.ToInt32(ax);
                        oy = Convert.ToInt32(ay);
                    } catch (Exception ) {
                        // A bad prefix number resets the position to 0,0, discarding any aX and aY
                        // that were passed in.
                        ox = 0; oy = 0;
                        message = overlayText;
                    }
                    if (message.Length > j + 1) {
                        message = message.Substring(j + 1);
                    } else
                        message = "";
                }
            }

            // An empty image name clears the spot. The logo fields in m_appOptions are left as
            // they were.
            if (message == "") {
                cf_send2overlayEx("clearText", ox, oy, "");
                Console.WriteLine("cf_clrOverlayImage({0}) OK", oy);
            } else {
                cf_send2overlayEx("setText", ox, oy, "img://" + message);
                // Keeps the logo name and position in the options, so the image can be known or
                // re-applied apart from this call. cf_clrOverlayImage later turns overlayAddLogo
                // back off.
                m_appOptions.overlayAddLogo = true;
                m_appOptions.overlayLogoName = message;
                m_appOptions.overlayLogoX = ox;
                m_appOptions.overlayLogoY = oy;
                Console.WriteLine("cf_setOverlayImage({1},{2}) msg={0}", message, ox, oy);
            }
            return true;
        }

        // OVERLAY REGION METHOD
        public bool pcf_setOverlayRegion(string aOverlayText, int aX = -1, int aY = -1) {
            // The same marshalling pattern as pcf_setOverlayText.
            if (this.InvokeRequired) {
                return (bool)this.Invoke(new cf_setOverlayRegionDelegate(cf_setOverlayRegion), new object[] { aOverlayText, aX, aY });
            } else
                return cf_setOverlayRegion(aOverlayText, aX, aY);
        }
        private bool cf_setOverlayRegion(string overlayText, int aX = -1, int aY = -1) {
            if (m_appOptions.gb_overlayUseExternal) {
                return false;
            }
            int ox = (aX != -1) ? aX : 0;
            int oy = (aY != -1) ? aY : 0;

            string message = overlayText;
            if (message.Length > 0 && message[0] == '@') {
                // syntax is '@xx,yy:mesg' where xx is x, yy is y and image address 'mesg'
                int i = message.IndexOf(',');
                int j = message.IndexOf(':');

                if (i > 0 && j > 0 && j > i && j < 8) {
                    string ax = message.Substring(1, i - 1);
                    string ay = message.Substring(i + 1, j - (i + 1));
                    try {
                        ox = Convert.ToInt32(ax);
                        oy = Convert.ToInt32(ay);
                    } catch (Exception ) {
                        ox = 0; oy = 0;
                        message = overlayText;
                    }
                    if (message.Length > j + 1) {
                        message = message.Substring(j + 1);
                    } else
                        message = "";
                }
            }

            if (message == "") {
                cf_send2overlayEx("clearText", ox, oy, "");
                Console.WriteLine("cf_clrOverlayRegion({0}) OK", oy);
            } else {
                cf_send2overlayEx("setText", ox, oy, "rgn://" + message);
                m_appOptions.overlayAddLogo = true;
                m_appOptions.overlayLogoName = message;
                m_appOptions.overlayLogoX = ox;
                m_appOptions.overlayLogoY = oy;
                Console.WriteLine("cf_setOverlayRegion({1},{2}) msg={0}", message, ox, oy);
            }
            return true;
        }

        // OVERLAY MAIN
        public bool pcf_clearOverlay() {
            // Marshals onto the UI thread. Invoke is called with no argument array because the
            // clear-all worker takes no parameters.
            if (this.InvokeRequired) {
                return (bool)this.Invoke(new cf_clearOverlayDelegate(cf_clrOverlayAll));
            } else
                return cf_clrOverlayAll();
        }
        /// <summary>
        /// One "clearAll" command at 0,0 removes everything. It is skipped, returning false, when
        /// output goes to the external serial device.
        /// </summary>
        private bool cf_clrOverlayAll() {
            if (m_appOptions.gb_overlayUseExternal) {
                return false;
            }
            cf_send2overlayEx("clearAll", 0, 0, "");
            return true;
        }
        /// <summary>
        /// The logo name argument is not used. The clear is addressed only by position, so the
        /// coordinates must match those used when the image was set.
        /// </summary>
        private bool cf_clrOverlayImage(string aOverlayLogoName, int aOverlayLogoX, int aOverlayLogoY) {
            if (m_appOptions.gb_overlayUseExternal) {
                return false;
            }
            cf_send2overlayEx("clearText", aOverlayLogoX, aOverlayLogoY, "");
            m_appOptions.overlayAddLogo = false;
            return true;
        }

        /// <summary>
        /// The same marshalling pattern as the other public wrappers.
        /// </summary>
        public bool pcf_setOverlayState(bool switchOn) {
            if (this.InvokeRequired) {
                return (bool)this.Invoke(new cf_setOverlayStateDelegate(cf_setOverlayState), new object[] { switchOn });
            } else
                return cf_setOverlayState(switchOn);
        }
        /// <summary>
        /// The return value is the requested state, not whether anything changed: switching on
        /// gives true and switching off gives false, even when already in that state.
        /// </summary>
        private bool cf_setOverlayState(bool switchOn) {
            if (switchOn) {
                // Only a real change sets overlayDirty and reconnects, so repeated calls with the
                // same state do not restart the pipeline.
                if (!m_appOptions.overlayEnable) {
                    bool lastState = m_appOptions.useFullScreen;

                    // turn it on
                    m_appOptions.overlayEnable = true;
                    m_appOptions.overlayDirty = true;

                    // The new overlayEnable value takes effect through the reconnect; setting the
                    // flag alone does not add or remove the overlay.
                    DVCiHDmain_ReConnect();
                    return (true);
                } else {
                    return (true);
                }
            } else {
                if (m_appOptions.overlayEnable) {
                    m_appOptions.overlayEnable = false;
                    m_appOptions.overlayDirty = true;

                    DVCiHDmain_ReConnect();
                    return (false);
                }
                return (false);
            }
        }

        /// <summary>
        /// Forwards the flag as 1 or 0 on "show.event". iSetData is not used, and unlike the pcf_
        /// wrappers this method does not marshal to the UI thread.
        /// </summary>
        public bool cf_OverlayShowEvent(bool bShowEvent, int iSetData) {
            if (bShowEvent ) { 
                cf_send2overlay("show.event", 1);
            } else {
                cf_send2overlay("show.event", 0);
            }

            return true;
        }

        // end of overlay routines

        #endregion public_commands

        #region private_methods

        private bool cf_diskUpdate() {
            // Recomputes the free-space figures and status colour for the drive behind
            // gs_file_base. It returns false with no options, an empty base, or any error from
            // DriveInfo.
            if( m_appOptions == null ) {
                return (false);
            }
            if( m_appOptions.gs_file_base.Length == 0 ) {
                return( false );
            }
            // "D" becomes "D:", and "D:\rec" becomes "D:". Anything whose second character is not
            // a colon, such as a UNC path, is passed whole to DriveInfo.
            string diskDrive = "";
            if (m_appOptions.gs_file_base.Length < 2) {
                diskDrive = m_appOptions.gs_file_base + ":";
            } else if( m_appOptions.gs_file_base.Substring(1, 1) == ":" ) {
                diskDrive = m_appOptions.gs_file_base.Substring(0, 2);
            } else {
                diskDrive = m_appOptions.gs_file_base;
            }
            // A drive that is not present or not ready, or a path DriveInfo rejects, throws and is
            // caught below, returning false.
            try {
                System.IO.DriveInfo diskDriveInfo = new System.IO.DriveInfo(diskDrive);
                id_store_remaining = diskDriveInfo.AvailableFreeSpace;
                long store_used = diskDriveInfo.TotalSize - diskDriveInfo.TotalFreeSpace;
                id_store_capacity = diskDriveInfo.TotalSize;
                double store_percent;
                // The percentage is of available free space over total size. A zero capacity is
                // guarded so no division by zero happens.
                if (id_store_capacity > 0) {
                    store_percent = id_store_remaining / id_store_capacity * 100;
                } else {
                    store_percent = 0;
                }
                // ib_storeShowUsed only changes what is displayed, used or free. For example, 4
                // percent free shows as "96.0%" used. The "##.0" format drops a leading zero, so
                // 0.5 shows as ".5%".
                if (ib_storeShowUsed) {
                    st_store_Value = (int) (100 - store_percent);
                    st_storeValue_Text = (100 - store_percent).ToString("##.0") + "%";
                } else {
                    st_store_Value = (int)store_percent;
                    st_storeValue_Text = (store_percent).ToString("##.0") + "%";
                }
                // The colour always follows the free percentage, whichever figure is displayed:
                // under 1 is red, under 5 is yellow and the rest is lime. With 4 percent free the
                // colour is yellow even though "96.0%" used is shown.
                if (store_percent < 1) {
                    st_store_ForeColor = System.Drawing.Color.Red;
                } else if (store_percent < 5) {
                    st_store_ForeColor = System.Drawing.Color.Yellow;
                } else {
                    st_store_ForeColor = System.Drawing.Color.Lime;
                }
                return (true);
            } catch {
                // e.g. no hart drive in desktop machine
            }
            return (false);
        }

        /// <summary>
        /// Removes the first line from aLine, passed by ref, and returns it without its '\n'. A
        /// '\r' before the '\n' stays in the result, so "a\r\nb" returns "a\r". Text with no
        /// newline is returned whole and aLine becomes empty.
        /// </summary>
        private string cf_getLine(ref string aLine) {
            string result;
            int pos = aLine.IndexOf('\n');
            if (pos == -1) {
                result = aLine;
                aLine = "";
                return result;
            } else {
                result = aLine.Substring(0, pos);
                try {
                    // A second '\n' right after the first is skipped too, so "a\n\nb" leaves "b".
                    // When the newline is the last character, Substring throws and the catch
                    // empties aLine; "a\n" returns "a".
                    if (aLine.Substring(pos + 1, 1) == "\n") {
                        pos++;
                    }
                    aLine = aLine.Substring(pos + 1, aLine.Length - pos - 1);
                } catch {
                    aLine = "";
                }
                return result;
            }

        }
        private bool cf_getAtrVal(string pBlock, ref string sAtr, ref string sVal) {
            // Splits at the first '=' only, so "k=v=w" gives attribute "k" and value "v=w". With
            // no '=', both outputs are cleared and false is returned.
            int pos = pBlock.IndexOf("=");
            if (pos == -1) {
                sAtr = "";
                sVal = "";
                return (false);
            } else {
                sAtr = pBlock.Substring(0, pos);
                sVal = pBlock.Substring(pos + 1, pBlock.Length - pos - 1);
            }
            return (true);
        }

        /// <summary>
        /// Starts a black-box task on each selected open channel encoder (capture mode not 0) or on
        /// the single encoder (mode 0). Paths are built from a name template and checked by
        /// creating and deleting a probe file first. On success it sets ib_bboxActive, the start
        /// times and mediaTimer; on failure the status text says why.
        /// </summary>
        private bool startBlackBoxRecording() {
            // A second start while active is refused rather than adding another task.
            if(ib_bboxActive ) {
                Console.WriteLine("startBlackBoxRecording() blackbox already active TaskID=" + m_singleBBoxTaskId);
                st_filename_Text = "ERR: BBOX: Already Recording";
                return (false);
            }

            // Any non-zero capture mode takes the multichannel path, where up to four encoders
            // each get their own task.
            if (ii_captureMode != 0) {
                // multichannel capture
                Console.WriteLine("{0} BBOX MultiCaptureMode", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                id_BBoxTimecode = 0;

                // The property bag supplies the values that fentaVex.parseTemplateEx fills into
                // the template. fileno is 1, formatted with the configured number format.
                qsrPropertyBag qpp = new qsrPropertyBag();
                qpp.add("numberFormat", m_appOptions.numberFormat);
                qpp.add("fileDateFormat", m_appOptions.fileDateFormat);
                qpp.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                // query on the bag reads numberFormat with "000" as its second argument.
                qpp.add("fileno", (1).ToString(qpp.query("numberFormat", "000")));
                string apdir = m_appOptions.gs_bbox_folder;
                string apfilenomedia;
                string apfilenomedia_n;
                // The "record" template is used only when both routine naming and pipeline naming
                // are on; otherwise the "blackbox" template is used.
                if (m_appOptions.bbRecordUseRoutineNaming && m_appOptions.usePipelineNaming) {
                    apfilenomedia_n = apdir + ((apdir != "")  ? "\\" : "") + cf_makeFileTemplate("record");
                } else {
                    apfilenomedia_n = apdir + ((apdir != "")  ? "\\" : "") + cf_makeFileTemplate("blackbox");
                }

                
                // does the folder exist?
                if (!Directory.Exists(apdir)) {
                    // In this branch an empty folder setting is not rejected up front.
                    // CreateDirectory throws on an empty path, so it fails here with the error
                    // text.
                    try {
                        Directory.CreateDirectory(apdir);
                    } catch (Exception ee) {
                        ib_bboxActive = false;
                        id_BBoxTimecode = 0;
                        st_filename_Text = "ERR: BBOX Failed '" + apdir + "' : " + ee.Message;
                        Console.WriteLine("startBlackBoxRecording() ERR blackbox folder BAD PATH="+apdir);
                        setTitle("");
                        return (false);
                    }
                }

                // does the fileno exist?
                apfilenomedia = fentaVex.parseTemplateEx(apfilenomedia_n, qpp);
                string apfilenoextn;
                // An empty base name means the template expanded to a folder, so "noname-000" is
                // added as the file stem with .mp4. The unexpanded name gets a ${fileno:Z3}
                // placeholder in its place.
                if (fentaVex.basename(apfilenomedia) == "") {
                    apfilenoextn = ".mp4";
                    apfilenomedia_n = apfilenomedia + "\\noname-${fileno:Z3}";
                    apfilenomedia += "\\noname-000";
                } else if (apfilenomedia.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase)) {
                    // A known extension is cut from both the expanded name and the template so a
                    // channel suffix can go before it. For example, "D:\bb\bb-001.mp4" gives the
                    // stem "D:\bb\bb-001" and ".mp4". Any other extension is kept in the name and
                    // ".ts" is added after the suffix.
                    apfilenoextn = ".mpg";
                    apfilenomedia = apfilenomedia.Substring(0, apfilenomedia.Length - 4);
                    apfilenomedia_n = apfilenomedia_n.Substring(0, apfilenomedia_n.Length - 4);
                } else if (apfilenomedia.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase)) {
                    apfilenoextn = ".mp4";
                    apfilenomedia = apfilenomedia.Substring(0, apfilenomedia.Length - 4);
                    apfilenomedia_n = apfilenomedia_n.Substring(0, apfilenomedia_n.Length - 4);
                } else if (apfilenomedia.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase)) {
                    apfilenoextn = ".ts";
                    apfilenomedia = apfilenomedia.Substring(0, apfilenomedia.Length - 3);
                    apfilenomedia_n = apfilenomedia_n.Substring(0, apfilenomedia_n.Length - 3);
                } else {
                    apfilenoextn = ".ts";
                }
                // make and test the file system
                is_singleBBoxAudioFilename = apfilenomedia + ".wav";
                // Slot i of ap_Filename holds the unexpanded template for channel i (the task's
                // origin), while is_multiBBoxFilenames[i] holds the expanded target.
                string[] ap_Filename = new string[4];
                {
                    int i;
                    int testCount = 0;
                    int runIdentity = 0;

                    // All three per-channel name arrays are cleared first, so a channel skipped
                    // this time carries no stale name into the add loop.
                    for (i = 0; i < 4; i++) {
                        ap_Filename[i] = "";
                        is_multiBBoxFilenames[i] = "";
                        is_multiBBoxAudioFilenames[i] = "";
                        if (m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1) {
                            // A channel whose non-empty sourceToken is in bbDeSelectionList is
                            // left out and does not count towards runIdentity.
                            if (m_multiEncoder[i].sourceToken != "" && m_appOptions.bbDeSelectionList.Contains(m_multiEncoder[i].sourceToken)) {
                                Console.WriteLine("{0} BBOX CH{1}={2} DeSelected", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, m_multiEncoder[i].sourceToken);
                            } else {
                                // runIdentity counts the channels meant to record and testCount
                                // counts those whose path passed. Comparing the two separates
                                // total failure from partial failure.
                                runIdentity++;
                                ap_Filename[i] = apfilenomedia_n + m_appOptions.channelName("-", i) + ".ts";

                                //  this is where the file type is set based upon the program
                                is_multiBBoxFilenames[i] = apfilenomedia + m_appOptions.channelName("-", i) + apfilenoextn;
                                // special: we add audio files for backward compatability
                                is_multiBBoxAudioFilenames[i] = is_singleBBoxAudioFilename;
                                // Creating and then deleting an empty file proves the target path
                                // is writable before the encoder is asked to record there. A
                                // failure clears both names, so the add loop skips that channel.
                                try {
                                    FileStream fs = System.IO.File.Create(is_multiBBoxFilenames[i]);
                                    fs.Close();
                                    System.IO.File.Delete(is_multiBBoxFilenames[i]);
                                    testCount++;
                                } catch (Exception ie) {
                                    st_filename.Text = "ERR: BLACKBOX: BAD-PATH File="+  is_multiBBoxFilenames[i]+" : "+ie.Message;
                                    is_multiBBoxFilenames[i] = "";
                                    ap_Filename[i] = "";
                                }
                            }
                        }
                    }
                    // With no writable channel, nothing is started and the method stops here.
                    if (testCount == 0) {
                        st_filename_Text = "ERR: BBOX START Failed CHECK PATHS";
                        ib_bboxActive = false;
                        return (false);
                    }
                    // A partial failure only sets a warning; the writable channels still go on to
                    // start.
                    if (testCount != runIdentity) {
                        st_filename_Text = "ERR: RECORD: Some Recordings Failed CHECK PATHS";
                    }

                    testCount = 0;

                    // testCount is reused here to count channels whose add call returned a
                    // positive task id, meaning the task started.
                    for (i = 0; i < 4; i++) {
                        if (is_multiBBoxFilenames[i] != "") {
                            Console.WriteLine("{0} ADD#{1} T({2}) as {3} audio {4} ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, ap_Filename[i], is_multiBBoxFilenames[i], is_multiBBoxAudioFilenames[i]);
                            try {
                                int apXpos = 0;
                                int apDuration = m_appOptions.gl_bbox_duration;
                                int apX = 1;
                                int apMXBR = -1;
                                int apMNBR = -1;
                                string apOriginFile = ap_Filename[i];
                                string apDestinationFile = is_multiBBoxFilenames[i];
                                // "B" is the task type used for black-box tasks on both paths. The
                                // duration comes from gl_bbox_duration and the bit-rate limits are
                                // passed as -1.
                                m_multiBBoxTaskIds[i] = m_multiEncoder[i].add("B", apXpos, apDuration, apX, apMXBR, apMNBR, apOriginFile, apDestinationFile);
                                if (m_multiBBoxTaskIds[i] > 0) {
                                    Console.WriteLine("{0} ADDED#{1} TaskID={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, m_multiBBoxTaskIds[i]);
                                    testCount++;
                                }
                            } catch (Exception errblackbox) {
                                Console.WriteLine("{0} ERR#{1} T({2}) F({3}) err={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, ap_Filename[i], is_multiBBoxFilenames[i], errblackbox.Message);
                                st_filename_Text = "ERR: BBOX START Failed File=" + is_multiBBoxFilenames[i];
                            }
                        }
                    }
                    // If no task started, state is rolled back and false is returned.
                    if (testCount == 0) {
                        id_BBoxTimecode = 0;
                        ib_bboxActive = false;
                        st_filename_Text = "ERR: BBOX START : ALL Failed";
                        setTitle("");
                        return (ib_bboxActive);
                    }
                    if (testCount != runIdentity) {
                        st_filename_Text = "WARN BBOX START : Not All Channels Started";
                        Console.WriteLine("{0} BBOX Not All Channels Started", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    }
                }
                // Every channel shares one audio file name, is_singleBBoxAudioFilename, which the
                // separate ix_encoder, when present, is started with.
                ib_bboxActive = true;
                if (ix_encoder != null) {
                    ix_encoder.bboxStart(is_singleBBoxAudioFilename);
                }

                // Both start times take the same clock value here; mediaTimer then drives the
                // running recording.
                il_BBoxStartTime = PelnoVoMNET.GetTime();
                il_BBoxFileStartTime = il_BBoxStartTime;
                mediaTimer.Enabled = true;
                setTitle("");
                return (ib_bboxActive);
            } else {
                // Mode 0 needs the single encoder; without it the call returns false before any
                // path work.
                if (m_singleEncoder == null) {
                    return (false);
                }
                try {
                    string apdir = m_appOptions.gs_bbox_folder;
                    // An empty folder is rejected here, before CreateDirectory is reached.
                    if (m_appOptions.gs_bbox_folder == "") {
                        Console.WriteLine("startBlackBoxRecording() ERR blackbox folder NOT SET");
                        return (false);
                    }
                    if (!Directory.Exists(apdir)) {
                        try {
                            Directory.CreateDirectory(apdir);
                        } catch (Exception ie) {
                            ib_bboxActive = false;
                            id_BBoxTimecode = 0;
                            st_filename_Text = "ERR: BBOX Failed '" + apdir + "' : " + ie.Message;
                            Console.WriteLine("startBlackBoxRecording() ERR blackbox folder BAD PATH="+apdir);
                            setTitle("");
                            return (false);
                        }
                    }

                    qsrPropertyBag qpp = new qsrPropertyBag();
                    qpp.add("numberFormat", m_appOptions.numberFormat);
                    qpp.add("fileDateFormat", m_appOptions.fileDateFormat);
                    qpp.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                    qpp.add("fileno", (1).ToString(qpp.query("numberFormat", "000")));
                    string fn;
                    if (m_appOptions.bbRecordUseRoutineNaming && m_appOptions.usePipelineNaming) {
                        fn = apdir + ((apdir != "") ? "\\" : "") + cf_makeFileTemplate("record");
                    } else {
                        fn = apdir + ((apdir != "") ? "\\" : "") + cf_makeFileTemplate("blackbox");
                    }
                    // The file is forced to a transport-stream name: .mpg, .asf and .avi are
                    // replaced by .ts, and any other ending gets .ts added. The later audio name
                    // depends on this three-character ending.
                    if (fn.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase)) {
                        fn = fn.Substring(0, fn.Length - 4) + ".ts";
                    } else if (fn.EndsWith(".asf", StringComparison.CurrentCultureIgnoreCase)) {
                        fn = fn.Substring(0, fn.Length - 4) + ".ts";
                    } else if (fn.EndsWith(".avi", StringComparison.CurrentCultureIgnoreCase)) {
                        fn = fn.Substring(0, fn.Length - 4) + ".ts";
                    } else if (!fn.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase)) {
                        fn = fn += ".ts";
                    }

                    // The expanded name is the destination, while fn stays unexpanded as the
                    // task's origin argument.
                    is_singleBBoxFilename = fentaVex.parseTemplateEx(fn, qpp);
                    string fbase = fentaVex.basename(is_singleBBoxFilename); 
                    // An empty base name means the expansion gave a folder, so "noname.ts" is
                    // added inside it.
                    if (fbase == "") {
                        is_singleBBoxFilename += "\\noname.ts";
                        fbase = "noname.ts";
                    }

                    // Swaps the last three characters, ".ts", for ".wav". For example,
                    // "D:\bb\bb-001.ts" becomes "D:\bb\bb-001.wav".
                    is_singleBBoxAudioFilename = is_singleBBoxFilename.Substring(0, is_singleBBoxFilename.Length - 3) + ".wav"; 
                    // The same probe-file check as the multichannel path, so a bad target fails
                    // before any encoder task is created.
                    try {
                        FileStream fs = System.IO.File.Create(is_singleBBoxFilename);
                        fs.Close();
                        System.IO.File.Delete(is_singleBBoxFilename);
                    } catch (Exception) {
                        st_filename_Text = "ERR: BBOX: Recording Failed BAD-PATH File=" + is_singleBBoxFilename;
                        Console.WriteLine("startBlackBoxRecording() ERR blackbox folder BAD PATH="+is_singleBBoxFilename);
                        ib_bboxActive = false;
                        return (false);
                    }

                    int blackbox_XPos = 0;
                    int blackbox_Duration = m_appOptions.gl_bbox_duration;
                    int blackbox_X = 1;
                    int blackbox_MXBR = -1;
                    int blackbox_MNBR = -1;
                    string blackbox_OriginFile = fn;
                    string blackbox_DestinationFile = is_singleBBoxFilename;
                    // A task id of 0 or less means the encoder did not start the task, and the
                    // else branch rolls state back.
                    m_singleBBoxTaskId = m_singleEncoder.add("B", blackbox_XPos, blackbox_Duration, blackbox_X, blackbox_MXBR, blackbox_MNBR, blackbox_OriginFile, blackbox_DestinationFile);
                    if (m_singleBBoxTaskId > 0) {
                        Console.WriteLine("{0} BBOX START ({1}, {2}) ID={3} DUR={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), is_singleBBoxFilename, is_singleBBoxAudioFilename, m_singleBBoxTaskId, blackbox_Duration);
                    } else {
                        ib_bboxActive = false;
                        id_BBoxTimecode = 0;
                        st_filename_Text = "ERR: BBOX: Recording Failed File=" + is_singleBBoxFilename;
                        Console.WriteLine("{0} BBOX START-ERR ({1}, {2})", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), is_singleBBoxFilename, is_singleBBoxAudioFilename);
                        setTitle("");
                        return (ib_bboxActive);
                    }

                    // The last timecode is reset only on this path, before the start times are
                    // taken.
                    il_BBoxLastTimecode = 0;
                    il_BBoxStartTime = PelnoVoMNET.GetTime();
                    il_BBoxFileStartTime = il_BBoxStartTime;
                    ib_bboxActive = true;
                    mediaTimer.Enabled = true;
                } catch (Exception ie) {
                    // Anything thrown inside the block leaves the recording marked inactive; the
                    // title is still refreshed below.
                    Console.WriteLine("startBlackBoxRecording() ERR blackbox addTask Failed (" + is_singleBBoxFilename + ") ERR=" + ie.Message);
                    st_filename_Text = "ERR: BBOX: Recording Failed File=" + is_singleBBoxFilename;
                    ib_bboxActive = false;
                    id_BBoxTimecode = 0;
                }
                setTitle("");
                return(ib_bboxActive);
            }
        }
        private bool stopBlackBoxRecording(int aCaptureMode) {
            // Stopping when nothing is active returns false with only a console message.
            if (!ib_bboxActive) {
                Console.WriteLine("stopBlackBoxRecording() blackbox not active");
                return (false);
            }
            Console.WriteLine("{0} stopBlackBoxRecording:", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            // The caller passes the mode, so it must match the mode used at start for the right
            // encoders to be stopped.
            if (aCaptureMode != 0) {
                // multichannel capture
                bool encoderRunning = false;
                int ia;
                // At least one open encoder with a positive task id must exist before anything is
                // stopped; otherwise the recording stays marked active and the status reports not
                // recording.
                for (ia = 0; ia < 4; ia++) {
                    if (m_multiEncoder[ia] != null && m_multiEncoder[ia].isOpen() == 1 && m_multiBBoxTaskIds[ia] > 0) {
                        encoderRunning = true;
                        break;
                    }
                }
                if (!encoderRunning) {
                    st_filename_Text = "ERR: BBOX: Not Recording";
                    return (false);
                }

                // With preview inactive the encoders are not stopped and ib_bboxActive stays true.
                if (!ib_previewActive) {
                    st_filename_Text = "ERR: BBOX: Encoder is not initialised";
                    return (false);
                }
                // Each open encoder with a task id gets stop with that id. The ids are left in
                // m_multiBBoxTaskIds after stopping.
                for (ia = 0; ia < 4; ia++) {
                    if (m_multiEncoder[ia] != null && m_multiEncoder[ia].isOpen() == 1 && m_multiBBoxTaskIds[ia] > 0) {
                        m_multiEncoder[ia].stop(m_multiBBoxTaskIds[ia], 0);
                    }
                }
                ib_bboxActive = false;
                st_filename_Text = "BBOX: [" + is_singleBBoxFilename + "] Stopping";
                Console.WriteLine("{0} stopBlackBoxRecording: marked inactive", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                // mediaTimer is shared with normal recording and clips, so it is turned off only
                // when neither of those is active.
                if (!(ib_recordActive || ib_clipActive)) {
                    mediaTimer.Enabled = false;
                }
                return (true);
            } else {
                // A missing task id means the active flag has no task behind it, so the flag is
                // dropped to bring state back in line.
                if (m_singleBBoxTaskId <= 0) {
                    Console.WriteLine("stopBlackBoxRecording() blackbox active but no TASKID set");
                    ib_bboxActive = false;
                    st_filename_Text = "ERR: BBOX: Not Recording";
                    return (false);
                }
                // Only with preview active is the encoder asked to stop the task. The task id is
                // kept after this call.
                if (ib_previewActive) {
                    Console.WriteLine("stopBlackBoxRecording() blackbox TASKID=" + m_singleBBoxTaskId + " stopping");
                    m_singleEncoder.stop(m_singleBBoxTaskId, 0);
                    ib_bboxActive = false;
                    st_filename_Text = "BBOX: [" + is_singleBBoxFilename + "] Stopping";

                    if (!(ib_recordActive || ib_clipActive)) {
                        mediaTimer.Enabled = false;
                    }
                    return (true);
                } else {
                    // Without preview, the state is cleared and the task id set to 0 without
                    // calling stop on the encoder.
                    Console.WriteLine("stopBlackBoxRecording() blackbox Preview NotActive TaskID=" + m_singleBBoxTaskId);
                    ib_bboxActive = false;
                    m_singleBBoxTaskId = 0;
                    st_filename_Text = "ERR: BBOX: Encoder is not initialised";
                    return (false);
                }
            }
        }
        #endregion private_methods
    }
}
