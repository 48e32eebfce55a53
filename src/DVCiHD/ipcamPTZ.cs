/*
 * Drives a network camera's zoom, focus and colour settings over HTTP GET requests, and fades a
 * parent form in and out with mouse activity. Control handlers map slider positions to the
 * camera's zoom range of 1 to 9999 and pass a ptzOption to cf_ptzSendCommand, which looks up the
 * command name. cf_SendCommand builds the URL with cf_makeEncoderURL and cf_addEncoderProtocol and
 * returns the reply text, or a string beginning "# ERROR". cf_ptzUpdate polls the position query,
 * splits the reply into attr=value lines, writes focus and zoom back to the controls, and retries
 * zoom requests that did not land exactly. timerPTZ runs that poll while a zoom or focus box has
 * focus. timerFullScreenCursor counts idle ticks and starts fade_out or fade_in on a new thread,
 * and Invoke moves each fade back to the form's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fullScreenCursorInfo = PelnoVo.DVCiHD.DVCi2HDmain.fullScreenCursorInfo;
using fadeInDelegate = PelnoVo.DVCiHD.DVCi2HDmain.fadeInDelegate;
using fadeOutDeligate = PelnoVo.DVCiHD.DVCi2HDmain.fadeOutDeligate;


namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// Holds the camera connection settings, the focus and zoom controls it updates, and the fade
    /// state of its parent form, all as instance fields shared by UI handlers, background workers
    /// and fade threads.
    /// </summary>
    internal class IPcamPTZ
    {
        /// <summary>
        /// Commands this class sends; cf_ptzOption2String turns each into the command name that
        /// cf_makeEncoderURL recognises, and the numeric values themselves are never sent.
        /// </summary>
        private enum ptzOption
        {
            PtzPosition = 1,
            PtzFocus = 2,
            PtzZoom = 3,
            PtzFocusEnable = 4,
            PtzAutoFocus = 5,
            PtzGetMinFocus = 6,
            PtzSetMinFocus = 7,
            PtzGetColour = 8,
            PtzSetColour = 9,
            PtzDevAutoFocus = 10
        }


        /// <summary>
        /// Cleared by cf_ptzUpdate when the position query returns 404; nothing in this class sets
        /// it back, so polling stops for the life of the object.
        /// </summary>
        private bool ib_ptzSupported = true;

        /// <summary>
        /// While true, cf_ptzUpdate leaves the focus slider and caption alone so a poll does not
        /// move the slider under the user.
        /// </summary>
        private bool ib_focus_MouseDown = false;
        /// <summary>
        /// Set while a focus move is awaited; cf_ptzUpdate clears it once the reported focus is
        /// within 4 of il_lastFocus, and the focus buttons ignore clicks while it is set.
        /// </summary>
        private bool focusInProgress = false;
        /// <summary>
        /// Focus stepping bounds and step size used by cb_focusIn_Click and cb_focusOut_Click;
        /// cf_updateFocusSettings resets them to 0, 9999 and 25 before each step.
        /// </summary>
        private int m_focusMin = 0;
        /// <summary>
        /// Focus value recorded when manual focus is switched on or when a focus step is clamped to
        /// a limit.
        /// </summary>
        private int ii_focusLastAuto;
        /// <summary>
        /// Last focus value sent or reported; dvcFocus_Scroll compares against it, so an unchanged
        /// slider sends nothing.
        /// </summary>
        private int il_lastFocus;

        /// <summary>
        /// Zoom counterpart of ib_focus_MouseDown: while true, polls leave the zoom slider alone
        /// and dvcZoom_Scroll2 only updates the label.
        /// </summary>
        private bool ib_zoom_MouseDown = false;
        /// <summary>
        /// Set while a zoom move is awaited; cf_ptzUpdate keeps it until the reported zoom matches
        /// il_lastZoom or the retry budget runs out.
        /// </summary>
        private bool zoomInProgress = false;
        /// <summary>
        /// Last zoom in slider steps 0 to 10, not camera units; it is set before a request goes
        /// out, so repeated scroll events at the same step send nothing.
        /// </summary>
        private int il_lastZoom;
        /// <summary>
        /// Remaining retries for a zoom that did not land exactly; reset to 3 whenever the retry
        /// loop ends.
        /// </summary>
        private int il_zoomRequestCount;
        /// <summary>
        /// Time of the last foreground zoom request as returned by PelnoVoMNET.GetTime; a retry
        /// goes out only once the counter has moved on by more than 2.
        /// </summary>
        private int il_lastZoomRequestTime = 0;

        /// <summary>
        /// Credentials that cf_addEncoderProtocol puts into command URLs and that cf_SendCommand
        /// also sends as request credentials.
        /// </summary>
        private string encoderUser = "Admin";
        private string encoderPasswd = "ENCODER_PASSWORD";
        /// <summary>
        /// Host used as the base of every command URL.
        /// </summary>
        private string encoderIP = "203.0.113.10";
        /// <summary>
        /// Empty means no port is added to the URL.
        /// </summary>
        private string encoderVideoPort = "";
        private int m_focusMax = 9999;
        private int m_focusClick = 25;


        /// <summary>
        /// Focus slider, manual-focus check box, and the group box whose caption shows the focus
        /// mode and value.
        /// </summary>
        private System.Windows.Forms.TrackBar dvcFocus;
        private System.Windows.Forms.CheckBox cbx_manualFocus;
        private System.Windows.Forms.GroupBox focusBox;

        /// <summary>
        /// Zoom slider in steps 0 to 10, and the label that shows the current factor.
        /// </summary>
        private TrackBar dvcZoom;
        private Label st_zoom;

        /// <summary>
        /// Chooses whether zoom requests run on a BackgroundWorker, so the UI thread does not wait
        /// up to the 750 ms request timeout.
        /// </summary>
        private bool ib_useAsyncZoom = true;

        /// <summary>
        /// Form whose opacity the fade methods change and which they bring to the front.
        /// </summary>
        private Form m_parentForm;

        private Timer timerFullScreenCursor;

        private Timer timerPTZ;

        /// <summary>
        /// When false, the cursor timer stops itself and fades the form in once, so the form stays
        /// visible.
        /// </summary>
        private bool m_fade_enable = true;

        /// <summary>
        /// Created on the first cursor timer tick; it holds the fade flags, the limits, the last
        /// mouse position and the idle countdown.
        /// </summary>
        private fullScreenCursorInfo m_cursorInfo = null;


        /// <summary>
        /// Creates both timers disabled; nothing in the constructor starts them.
        /// </summary>
        public IPcamPTZ()
        {
            timerPTZ = new System.Windows.Forms.Timer();
            // While enabled, polls the camera position every 5 seconds.
            timerPTZ.Interval = 5000;
            timerPTZ.Tick += new EventHandler(timerPTZ_Tick);

            timerFullScreenCursor = new System.Windows.Forms.Timer();
            // One tick per second, so iFadeCount counts idle seconds.
            timerFullScreenCursor.Interval = 1000;
            timerFullScreenCursor.Tick += new EventHandler(timerFullScreenCursor_Tick);
        }

        /// <summary>
        /// Raises the form's opacity in FadeInIncrement steps, sleeping FadeInSleep between steps.
        /// It never lowers it, so a partly faded form resumes from its current level.
        /// </summary>
        public void fade_in()
        {
            // Called from worker threads; Invoke reruns the whole fade on the form's thread and
            // blocks the caller until it ends.
            if (m_parentForm.InvokeRequired)
            {
                m_parentForm.Invoke(new fadeInDelegate(fade_in));
                return;
            }

            m_parentForm.BringToFront();
            // If a fade is running and bFadedIn is already false, it is a fade-in and is left
            // alone. Otherwise a fade-out is running; clearing bFadedIn makes its loop stop at the
            // next check, and the 10 ms sleep comes before this fade starts.
            if (m_cursorInfo.bFading)
            {
                if (!m_cursorInfo.bFadedIn) return;
                m_cursorInfo.bFadedIn = false;
                System.Threading.Thread.Sleep(10);
            }

            m_cursorInfo.bFading = true;
            // For an increment of 0.25 the loop visits 0, 0.25, 0.5 and 0.75. Then 1.0 is clamped
            // to 0.99, and the next value, 0.99 + 0.25, fails the test and ends the loop, so the
            // last step lands on 0.99 and never on 1.
            for (double d = 0; d < .99 + m_cursorInfo.FadeInIncrement; d += m_cursorInfo.FadeInIncrement)
            {
                if (d >= 1)
                {
                    d = .99;
                }
                // Opacity changes only inside the controlsMinFade to controlsMaxFade window and
                // never downward; steps below the current opacity just sleep.
                if (d >= m_cursorInfo.controlsMinFade && d <= m_cursorInfo.controlsMaxFade && d >= m_parentForm.Opacity)
                {
                    m_parentForm.Opacity = d;
                    m_parentForm.Refresh();
                }
                System.Threading.Thread.Sleep(m_cursorInfo.FadeInSleep);
            }
            // Marks the form as shown and releases the fade lock for the cursor timer.
            m_cursorInfo.bFadedIn = true;
            m_cursorInfo.bFading = false;
        }
        /// <summary>
        /// Lowers opacity from 0.99 towards 0 in FadeOutDecrement steps. It returns at once if any
        /// fade is running, and with fading disabled it only resets the flags.
        /// </summary>
        public void fade_out()
        {
            if (m_parentForm.InvokeRequired)
            {
                m_parentForm.Invoke(new fadeOutDeligate(fade_out));
                return;
            }
            if (m_cursorInfo.bFading) return;

            m_cursorInfo.bFading = true;
            if (m_fade_enable)
            {
                // For a decrement of 0.25 the loop visits 0.99, 0.74, 0.49 and 0.24. Then -0.01 is
                // clamped to 0, and the next value, -0.25, fails the test and ends the loop.
                for (double d = 0.99; d > -m_cursorInfo.FadeOutDecrement; d -= m_cursorInfo.FadeOutDecrement)
                {
                    // A fade_in or a cursor move clears bFadedIn to cancel the fade part way.
                    if (!m_cursorInfo.bFadedIn)
                    {
                        break;
                    }
                    if (d < .0f)
                    {
                        d = 0;
                    }

                    // Mirrors the fade-in window: only values inside the limits and below the
                    // current opacity are applied.
                    if (d >= m_cursorInfo.controlsMinFade && d <= m_cursorInfo.controlsMaxFade && d < m_parentForm.Opacity)
                    {
                        m_parentForm.Opacity = d;
                        m_parentForm.Refresh();
                    }
                    System.Threading.Thread.Sleep(m_cursorInfo.FadeOutSleep);
                }
            }
            // Even a cancelled fade ends marked as faded out, which lets a later cursor move start
            // fade_in.
            m_cursorInfo.bFadedIn = false;
            m_cursorInfo.bFading = false;
        }

        /// <summary>
        /// Runs once a second. A moved cursor restarts a 50-tick idle count and either fades the
        /// form in or cancels a fade-out. A still cursor counts down and fades the form out once
        /// the count goes below zero, that is on the 51st idle tick, about 51 seconds.
        /// </summary>
        private void timerFullScreenCursor_Tick(object sender, EventArgs e)
        {
            if (m_cursorInfo == null)
            {
                m_cursorInfo = new fullScreenCursorInfo();
                // The first tick also raises the form, so it starts on top.
                m_parentForm.BringToFront();
            }

            // With fading off, the timer stops for good and the form is faded in once on a new
            // thread.
            if (m_fade_enable == false)
            {
                timerFullScreenCursor.Enabled = false;
                // Fades run on a new thread so the tick returns at once; fade_in marshals back
                // with Invoke.
                new System.Threading.Thread(
                    delegate ()
                    {
                        fade_in();
                    }
                ).Start();
                return;
            }

            Point mp = default(Point);
            mp = Cursor.Position;
            if (m_cursorInfo.lastMouseX != mp.X || m_cursorInfo.lastMouseY != mp.Y)
            {
                m_cursorInfo.lastMouseX = mp.X;
                m_cursorInfo.lastMouseY = mp.Y;
                // Any movement restarts the idle countdown.
                m_cursorInfo.iFadeCount = 50;
                if (!m_cursorInfo.bFadedIn && !m_cursorInfo.bFading)
                {
                    new System.Threading.Thread(
                        delegate ()
                        {
                            fade_in();
                        }
                    ).Start();
                    return;
                }
                // A fade-out is running; clearing bFadedIn stops its loop, and the next tick that
                // sees the cursor move, finding neither flag set, starts fade_in.
                if (m_cursorInfo.bFading && m_cursorInfo.bFadedIn)
                {
                    m_cursorInfo.bFadedIn = false;
                    return;
                }
            }
            else if (m_cursorInfo.bFadedIn && !m_cursorInfo.bFading)
            {
                m_cursorInfo.iFadeCount--;
                if (m_cursorInfo.iFadeCount < 0)
                {
                    new System.Threading.Thread(
                        delegate ()
                        {
                            fade_out();
                        }
                    ).Start();
                }
                return;
            }
        }

        /// <summary>
        /// Maps each command to the name that cf_makeEncoderURL switches on; any other value yields
        /// an empty string, which cf_ptzSendCommand treats as an error.
        /// </summary>
        private string cf_ptzOption2String(ptzOption axOption)
        {
            string lsRval = "";

            switch (axOption)
            {
                case ptzOption.PtzPosition:
                    lsRval = "ptz-position";
                    break;

                case ptzOption.PtzFocus:
                    lsRval = "ptz-focus";
                    break;

                case ptzOption.PtzFocusEnable:
                    lsRval = "ptz-focusEnable";
                    break;

                case ptzOption.PtzDevAutoFocus:
                    lsRval = "ptz-autoDevFocus";
                    break;

                case ptzOption.PtzAutoFocus:
                    lsRval = "ptz-autoFocus";
                    break;

                case ptzOption.PtzZoom:
                    lsRval = "ptz-zoom";
                    break;

                case ptzOption.PtzGetColour:
                    lsRval = "ptz-GetColour";
                    break;

                case ptzOption.PtzSetColour:
                    lsRval = "ptz-SetColour";
                    break;

                case ptzOption.PtzGetMinFocus:
                    lsRval = "ptz-focusGetMinLimit";
                    break;

                case ptzOption.PtzSetMinFocus:
                    lsRval = "ptz-focusSetMinLimit";
                    break;
            }
            return lsRval;
        }

        /// <summary>
        /// Sends a command with its argument URL-encoded. When the command has no name it returns
        /// "# ERROR" without sending a request; otherwise it returns whatever cf_SendCommand
        /// returns.
        /// </summary>
        private string cf_ptzSendCommand(ptzOption axOption, string asArguments)
        {
            string lsRval = "# ERROR";
            string lsCommand = "";

            lsCommand = cf_ptzOption2String(axOption);
            if (lsCommand == "")
            {
                return lsRval;
            }

            lsRval = cf_SendCommand(lsCommand, asArguments, false);

            return lsRval;
        }

        /// <summary>
        /// Builds the command URL without a scheme: base host, optional port and slash, then the
        /// path for the command type. For host h, no port and "ptz-zoom" it gives
        /// "h/axis-cgi/com/ptz.cgi?zoom=", and cf_SendCommand then appends the value, for example
        /// 5000.
        /// </summary>
        private string cf_makeEncoderURL(string theMediaURL, string theMediaPort, string theMediaType)
        {
            string rv;

            rv = theMediaURL;
            // A base that already ends in a slash gets no port, even when one is given.
            if (!rv.EndsWith("/"))
            {
                if (theMediaPort != "")
                {
                    rv = rv + ":" + theMediaPort + "/";
                }
                else
                {
                    rv = rv + "/";
                }
            }

            // Media types are compared case-insensitively here, but the command families below
            // test the lowercase prefix and then match exact, case-sensitive names.
            if (theMediaType.ToLower() == "mjpeg")
            {
                rv = rv + "axis-cgi/mjpg/video.cgi";
            }
            else if (theMediaType.ToLower() == "mpeg4")
            {
                rv = rv + "mpeg4/media.amp";
            }
            else if (theMediaType.ToLower() == "h264")
            {
                rv = rv + "axis-media/media.amp?videocodec=h264";
            }
            else if (theMediaType.ToLower() == "mpeg2-unicast")
            {
                rv = rv + "axis-cgi/mpeg2/video.cgi";
            }
            else if (theMediaType.ToLower() == "mpeg2-multicast")
            {
                rv = rv + "axis-cgi/mpeg2/video.cgi";
            }
            else if (theMediaType.ToLower().Contains("ptz-"))
            {
                if (theMediaType == "ptz-focus")
                {
                    rv = rv + "axis-cgi/com/ptz.cgi?focus=";
                }
                else if (theMediaType == "ptz-focusEnable")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.PTZ.Various.V1.FocusEnabled=";
                }
                else if (theMediaType == "ptz-GetColour")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.PTZ.Various.V1.IrCutFilter";
                }
                else if (theMediaType == "ptz-SetColour")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.PTZ.Various.V1.IrCutFilter=";
                }
                else if (theMediaType == "ptz-focusGetMinLimit")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.PTZ.Limit.L1.MinFocus";
                }
                else if (theMediaType == "ptz-focusSetMinLimit")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.PTZ.Limit.L1.MinFocus=";
                }
                else if (theMediaType == "ptz-autoFocus")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.PTZ.Various.V1.AutoFocus=";
                }
                else if (theMediaType == "ptz-autoDevFocus")
                {
                    rv = rv + "axis-cgi/com/ptz.cgi?camera=1&autofocus=";
                }
                else if (theMediaType == "ptz-zoom")
                {
                    rv = rv + "axis-cgi/com/ptz.cgi?zoom=";
                }
                else if (theMediaType == "ptz-position")
                {
                // Query position of camera focus and zoom ==== 
                    rv = rv + "axis-cgi/com/ptz.cgi?query=position";
                }
                else
                {
                    // An unknown PTZ name keeps the base URL with no path and shows the name in a
                    // modal message box, which blocks the calling thread until it is dismissed.
                    rv = rv ?? "";
                    MessageBox.Show("Unknown MediaType = " + theMediaType);
                }
            }
            else if (theMediaType.ToLower().Contains("overlay-"))
            {
                // Paths ending in '=' or '&' expect the caller's value or parameter list to be
                // appended; the get paths are complete as they stand.
                if (theMediaType == "overlay-setTime")
                {
                    rv = rv + "axis-cgi/date.cgi?action=set&";
                }
                else if (theMediaType == "overlay-getTime")
                {
                    rv = rv + "axis-cgi/date.cgi?action=get";
                }
                else if (theMediaType == "overlay-setDynamicText")
                {
                    rv = rv + "axis-cgi/operator/dynamicoverlay.cgi?action=settext&text=";
                }
                else if (theMediaType == "overlay-setStaticText")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.Image.I0.Text.String=";
                }
                else if (theMediaType == "overlay-setTextPosition")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.Image.I0.Text.Position=";
                }
                else if (theMediaType == "overlay-setTextColour")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.Image.I0.Text.Color=";
                }
                else if (theMediaType == "overlay-setTextTransparency")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.Image.I0.Text.BGColor=";
                }
                else if (theMediaType == "overlay-setTextEnable")
                {
                    rv = rv + "axis-cgi/param.cgi?action=update&root.Image.I0.Text.TextEnabled=";
                }
                else if (theMediaType == "overlay-setLogoPath")
                {
                    rv = rv + "axis-cgi/admin/param.cgi?action=update&root.Image.OverlayPath=";
                }
                else if (theMediaType == "overlay-setLogoEnable")
                {
                    rv = rv + "axis-cgi/admin/param.cgi?action=update&root.Image.I0.Overlay.Enabled=";
                }
                else if (theMediaType == "overlay-setLogoX")
                {
                    rv = rv + "axis-cgi/admin/param.cgi?action=update&root.Image.I0.Overlay.XPos=";
                }
                else if (theMediaType == "overlay-setLogoY")
                {
                    rv = rv + "axis-cgi/admin/param.cgi?action=update&root.Image.I0.Overlay.YPos=";
                }
                else if (theMediaType == "overlay-setLogoTransparency")
                {
                    rv = rv + "axis-cgi/admin/param.cgi?action=update&root.Image.I0.Overlay.Transparency=";
                }
                else if (theMediaType == "overlay-getTextInfo")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.Image.I0.Text";
                }
                else if (theMediaType == "overlay-getLogoInfo")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.Image.I0.Overlay";
                }
                else if (theMediaType == "overlay-getLogoPath")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.Image.OverlayPath";
                }
                else if (theMediaType == "overlay-getSerialNumber")
                {
                    rv = rv + "axis-cgi/param.cgi?action=list&group=root.Properties.System.SerialNumber";
                }
                else
                {
                    rv = rv + "axis-cgi/operator/dynamicoverlay.cgi?";
                    MessageBox.Show("Unknown MediaType = " + theMediaType);
                }
            }
            else if (theMediaType.ToLower().Contains("enc-"))
            {
            // Setup encoder - update command group
                if (theMediaType == "enc-config")
                {
                    // The trailing '&' lets cf_setColourLevel append its already joined parameter
                    // list without encoding.
                    rv = rv + "axis-cgi/param.cgi?action=update&";
                }
                else
                {
                    rv = rv + "axis-cgi/param.cgi?action=update";
                    MessageBox.Show("Unknown MediaType = " + theMediaType);
                }
            }
            else if (theMediaType.ToLower().Contains("serial-"))
            {
                if (theMediaType == "serial-read")
                {
                    rv = rv + "axis-cgi/com/serial.cgi?read=6&timeout=250";
                }
                else if (theMediaType == "serial-write")
                {
                    rv = rv + "axis-cgi/com/serial.cgi?writestring=";
                }
                else
                {
                    MessageBox.Show("Unknown MediaType = " + theMediaType);
                }
            }
            else if (theMediaType.ToLower().Contains("dio-"))
            {
                if (theMediaType == "dio-write")
                {
                    rv = rv + "axis-cgi/io/port.cgi?action=";
                }
                else
                {
                    MessageBox.Show("Unknown MediaType = " + theMediaType);
                }
            }
            // The scheme and credentials are added last, after the type path.
            rv = cf_addEncoderProtocol(rv, theMediaType);
            return rv;
        }

        /// <summary>
        /// Adds a scheme, and for streaming and command types also the user and password, unless
        /// the URL already contains "://". Types not listed here come back unchanged, without a
        /// scheme.
        /// </summary>
        private string cf_addEncoderProtocol(string theMediaURL, string theMediaType)
        {
            if (theMediaURL.IndexOf("://") >= 0) return theMediaURL;

            string rv;

            rv = theMediaURL;
            if (theMediaType == "mjpeg")
            {
                rv = "http://" + rv;
            }
            else if (theMediaType == "mpeg4" || theMediaType == "h264")
            {
                rv = "axrtsphttp://" + encoderUser + ":" + encoderPasswd + "@" + rv;
            }
            else if (theMediaType == "mpeg2-unicast")
            {
                rv = "http://" + rv;
            }
            else if (theMediaType == "mpeg2-multicast")
            {
                rv = "axsdp://" + rv;
            }
            else if (
                theMediaType.Contains("overlay-") ||
                theMediaType.Contains("ptz-") ||
                theMediaType.Contains("enc-") ||
                theMediaType.Contains("serial-") ||
                theMediaType.Contains("dio-")
            )
            {
                // Command families carry the credentials in the URL as well as in
                // request.Credentials.
                rv = "http://" + encoderUser + ":" + encoderPasswd + "@" + rv;
            }

            return rv;
        }

        /// <summary>
        /// Sends one GET for a command name and argument and returns the reply text. Every failure
        /// is caught and returned as "# ERROR" followed by the exception message. A message
        /// containing 404 becomes exactly "# ERROR 404", which cf_ptzUpdate tests for.
        /// </summary>
        private string cf_SendCommand(string asCommand, string asArguments, bool noUrlEncode)
        {
            string lsRval = "# ERROR";
            string sType = asCommand;
            string myUri = "";

            if (sType == "") return lsRval;

            try
            {
                // Arguments are URL-encoded unless noUrlEncode is set. Callers that pass a
                // ready-made name=value&... list set it so the '&' and '=' survive.
                if (asArguments != "" && !noUrlEncode)
                {
                    string enc2 = System.Web.HttpUtility.UrlEncode(asArguments);
                    myUri = cf_makeEncoderURL(encoderIP, encoderVideoPort, sType) + enc2;
                }
                else
                {
                    myUri = cf_makeEncoderURL(encoderIP, encoderVideoPort, sType) + asArguments;
                }

                try
                {
                    var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(myUri);
                    request.Method = "GET";
                    request.KeepAlive = false;
                    // The 750 ms timeout bounds how long a call on the UI thread blocks when the
                    // camera does not answer.
                    request.Timeout = 750;

                    request.Credentials = new System.Net.NetworkCredential(this.encoderUser, this.encoderPasswd);
                    // With no proxy, the request goes straight to the camera.
                    request.Proxy = null;

                    try
                    {
                        var response = (System.Net.HttpWebResponse)request.GetResponse();
                        try
                        {
                            var stream = response.GetResponseStream();
                            try
                            {
                                // A single Read of at most 4096 bytes: the result is whatever
                                // arrives in that one call, decoded as ASCII.
                                byte[] bytes = new byte[4096];
                                int numBytesRead = stream.Read(bytes, 0, 4096);

                                lsRval = System.Text.Encoding.ASCII.GetString(bytes, 0, numBytesRead).ToString();
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("{0} cf_SendCommand: stream.Read {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                                lsRval = "# ERROR " + e.Message;
                            }
                            stream.Close();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("{0} cf_SendCommand: stream.GetResponseStream {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                            lsRval = "# ERROR " + e.Message;
                        }
                        response.Close();
                    }
                    catch (Exception e)
                    {
                        // An HTTP error status surfaces as a WebException whose message carries
                        // the code, so the check is made on the message text.
                        if (e.Message.Contains("404"))
                        {
                            Console.WriteLine("{0} cf_SendCommand: stream.GetResponse {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                            lsRval = "# ERROR 404";
                        }
                        else
                        {
                            Console.WriteLine("{0} cf_SendCommand: stream.GetResponse {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                            lsRval = "# ERROR " + e.Message;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("{0} cf_SendCommand: WebRequest.Create {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                    lsRval = "# ERROR " + e.Message;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} cf_SendCommand: UrlEncode {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sType, e.Message);
                lsRval = "# ERROR " + e.Message;
            }
            return lsRval;
        }

        /// <summary>
        /// Removes and returns the first line of aLine, without its '\n'. One more '\n' straight
        /// after it is also dropped, so a single blank line is skipped. For "focus=10\n\nzoom=5000"
        /// it returns "focus=10" and leaves "zoom=5000". With no '\n' it returns the whole text and
        /// leaves aLine empty.
        /// </summary>
        private string cf_getLine(ref string aLine)
        {
            string lrVal;
            int n;

            n = aLine.IndexOf('\n');
            if (n == -1)
            {
                lrVal = aLine;
                aLine = "";
                return lrVal;
            }

            lrVal = aLine.Substring(0, n);

            // When '\n' is the last character, Substring(n + 1, 1) throws and the catch empties
            // the buffer, which ends the caller's loop.
            try
            {
                if (aLine.Substring(n + 1, 1) == "\n")
                {
                    n++;
                }

                aLine = aLine.Substring(n + 1, aLine.Length - n - 1);
            }
            catch
            {
                aLine = "";
            }

            return lrVal;
        }

        /// <summary>
        /// Splits at the first '=': "zoom=5000" gives attribute "zoom" and value "5000", and the
        /// value may itself contain '='. With no '=' both outputs are cleared and false is
        /// returned.
        /// </summary>
        private bool cf_getAtrVal(string pBlock, ref string sAtr, ref string sVal)
        {
            int n;

            n = pBlock.IndexOf("=");
            if (n == -1)
            {
                sAtr = "";
                sVal = "";
                return false;
            }

            sAtr = pBlock.Substring(0, n);
            sVal = pBlock.Substring(n + 1, pBlock.Length - n - 1);

            return true;
        }

        /// <summary>
        /// Sends a camera zoom value (1 to 9999) and logs the reply. It blocks until the request
        /// finishes, which is why the UI path goes through a BackgroundWorker when ib_useAsyncZoom
        /// is set.
        /// </summary>
        private void cf_zoomTo(int ai_zoom, bool ab_force)
        {
            string ls_result = cf_ptzSendCommand(ptzOption.PtzZoom, ai_zoom.ToString());
            Console.WriteLine("{0} cf_zoomTo RVAL={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ls_result);
        }

        /// <summary>
        /// Sends the focus value as given; the reply is not checked.
        /// </summary>
        private void cf_focusTo(int ai_focus, bool ab_force)
        {
            // Manual focus control...
            string ls_result = cf_ptzSendCommand(ptzOption.PtzFocus, ai_focus.ToString());
        }

        /// <summary>
        /// Maps the slider step to a camera zoom value: 0 gives 1, 10 gives 9999, and any other
        /// step n gives n*1000, so 4 gives 4000. The request is sent only when the step differs
        /// from il_lastZoom.
        /// </summary>
        private void dvcZoom_Scroll2(object sender, EventArgs e)
        {
            int li_zoom = dvcZoom.Value;
            int li_internalZoom;
            switch (li_zoom)
            {
                case 0:
                    li_internalZoom = 1;
                    break;

                case 10:
                    li_internalZoom = 9999;
                    break;

                default:
                    li_internalZoom = li_zoom * 1000;
                    break;
            }

            // While the slider is held, only the label follows it and nothing is sent.
            if (this.ib_zoom_MouseDown)
            {
                Console.WriteLine("{0} Zoom Request Ignored for {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dvcZoom.Value.ToString());
                this.st_zoom.Text = "[ " + li_zoom.ToString() + "x ]";
                return;
            }

            Console.WriteLine("{0} Zoom Execute To {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dvcZoom.Value.ToString());
            this.st_zoom.Text = "[ " + li_zoom.ToString() + "x ]";
            if (li_zoom != this.il_lastZoom)
            {
                // il_lastZoom is updated before the request starts, so scrolling back to the same
                // step while the request runs sends nothing.
                if (this.ib_useAsyncZoom)
                {
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    this.il_lastZoom = li_zoom;
                    bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bgw_zoom);
                    bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgw_finished);
                    // The camera value travels as the worker argument, which bgw_zoom casts back
                    // to int.
                    bw.RunWorkerAsync(li_internalZoom);
                }
                else
                {
                    this.il_lastZoom = li_zoom;
                    cf_zoomTo(li_internalZoom, false);
                    // Timestamp used by the retry rule in cf_ptzUpdate.
                    this.il_lastZoomRequestTime = PelnoVoMNET.GetTime();
                    Console.WriteLine("{0} Zoom FgExec Completed to {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.il_lastZoom.ToString());
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread when the worker was started from it, so the label can be set
        /// here. It shows il_lastZoom, which may already be a newer step than the one just sent.
        /// </summary>
        private void bgw_finished(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine("{0} Zoom BGEXEC Completed to {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.il_lastZoom.ToString());
            st_zoom.Text = this.il_lastZoom.ToString() + "x";
        }

        /// <summary>
        /// Runs on a pool thread; it only sends the request and touches no controls.
        /// </summary>
        private void bgw_zoom(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int li_zoom = (int)e.Argument;
            cf_zoomTo(li_zoom, false);
            Console.WriteLine("{0} Zoom bgw_zoom Finished @ {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), li_zoom.ToString());
        }

        /// <summary>
        /// Switches the colour setting on or off, then sets the saturation and colour levels to 50
        /// or 0 to match.
        /// </summary>
        private void videoColour(bool bOn)
        {
            if (bOn)
            {
                cf_ptzSendCommand(ptzOption.PtzSetColour, "on");
                cf_setColourLevel(50);
            }
            else
            {
                cf_ptzSendCommand(ptzOption.PtzSetColour, "off");
                cf_setColourLevel(0);
            }
        }

        /// <summary>
        /// Sets saturation and the colour level of four image sources in one request. For level 50
        /// the argument begins
        /// "root.ImageSource.I0.Video.Saturation=50&amp;root.ImageSource.I0.Sensor.ColorLevel=50&amp;"
        /// and is appended to the "enc-config" URL, which already ends in '&amp;'; noUrlEncode
        /// keeps the separators intact.
        /// </summary>
        private string cf_setColourLevel(int cLevel)
        {
            string lsRval = "# ERROR";
            string sType = "";
            string sArg = "";

            sType = "enc-config";
            sArg =
                "root.ImageSource.I0.Video.Saturation=" + cLevel.ToString() + "&" +
                "root.ImageSource.I0.Sensor.ColorLevel=" + cLevel.ToString() + "&" +
                "root.ImageSource.I1.Sensor.ColorLevel=" + cLevel.ToString() + "&" +
                "root.ImageSource.I2.Sensor.ColorLevel=" + cLevel.ToString() + "&" +
                "root.ImageSource.I3.Sensor.ColorLevel=" + cLevel.ToString()
                ;

            lsRval = cf_SendCommand(sType, sArg, true);
            return lsRval;
        }

        /// <summary>
        /// Reads the camera's current focus and zoom and copies them into the controls unless the
        /// user or an awaited move owns them. Returns false when PTZ is unsupported and true
        /// otherwise, even when the reply was some other error.
        /// </summary>
        private bool cf_ptzUpdate()
        {
            string lsBuffer;
            string[] larBlock;
            string vAtr = "";
            string vVal = "";
            string line;

            if (this.ib_ptzSupported == false) return false;

            lsBuffer = cf_ptzSendCommand(ptzOption.PtzPosition, "");
            // Only an exact 404 disables PTZ; timeouts and other errors leave it enabled for the
            // next poll.
            if (lsBuffer == "# ERROR 404")
            {
                this.ib_ptzSupported = false;
                return false;
            }

            // cf_getLine shortens the buffer on each pass and empties it on the last line, which
            // ends the loop; lines without '=' are skipped.
            while (lsBuffer != "")
            {
                line = cf_getLine(ref lsBuffer);
                if (cf_getAtrVal(line, ref vAtr, ref vVal))
                {
                    switch (vAtr)
                    {
                        case "focus":
                            try
                            {
                                // A non-numeric value, or one outside the slider's range, throws
                                // and is ignored by the empty catch.
                                int li_focus = Convert.ToInt32(vVal);
                                if (!ib_focus_MouseDown && !focusInProgress)
                                {
                                    this.dvcFocus.Value = li_focus;
                                    this.il_lastFocus = li_focus;
                                    if (!cbx_manualFocus.Checked)
                                    {
                                        this.focusBox.Text = "FOCUS AUTO [" + this.il_lastFocus.ToString() + "]";
                                    }
                                    else
                                    {
                                        this.focusBox.Text = "FOCUS MAN [" + this.il_lastFocus.ToString() + "]";
                                    }
                                }
                                // An awaited focus move counts as done when the report is within 4
                                // of the last requested value, for example 1003 against 1000.
                                if (focusInProgress && Math.Abs(li_focus - this.il_lastFocus) < 5)
                                {
                                    focusInProgress = false;
                                }
                            }
                            catch
                            {

                            }
                            break;

                        case "zoom":
                            try
                            {
                                // internal value is 1 ~ 9999, with 9999 being max zoom
                                int li_internalZoom = Convert.ToInt32(vVal);
                                // Inverse of the slider mapping: 9999 gives 10, 1 gives 0, and
                                // anything else is divided by 1000 and truncated, so 4321 gives 4
                                // and 999 gives 0.
                                int li_zoom = li_internalZoom == 9999 ? 10 :
                                    li_internalZoom == 1 ? 0 : li_internalZoom / 1000;

                                if (!ib_zoom_MouseDown && !zoomInProgress)
                                {
                                    this.dvcZoom.Value = li_zoom;
                                    this.st_zoom.Text = li_zoom.ToString() + "x";
                                    this.il_lastZoom = li_zoom;
                                }

                                if (zoomInProgress)
                                {
                                    if (li_zoom == this.il_lastZoom)
                                    {
                                        // An exact match! No need to refine more
                                        // Note: this tend to match late after the zoom has been moved at Slow/Fresh settings.
                                        zoomInProgress = false;
                                        il_zoomRequestCount = 3;
                                    }
                                    else
                                    {
                                        // A match which is not exact
                                        if (PelnoVoMNET.GetTime() - il_lastZoomRequestTime > 2)
                                        {
                                            // Each retry spends one unit of the budget, and a
                                            // retry goes out only while the budget stays above
                                            // zero. A budget of 3 therefore allows two retries
                                            // before the camera's value is accepted.
                                            il_zoomRequestCount--;
                                            if (il_zoomRequestCount > 0)
                                            {
                                                // Another NOT exact match. Keep trying 3 times after waiting at least 2 seconds since last request
                                                int li_newRequest = il_lastZoom == 0 ? 1 :
                                                    il_lastZoom == 10 ? 9999 : il_lastZoom * 1000;

                                                // The retry resends il_lastZoom, converted back to
                                                // camera units with the same mapping as
                                                // dvcZoom_Scroll2.
                                                if (this.ib_useAsyncZoom)
                                                {
                                                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                                                    bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bgw_zoom);
                                                    bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgw_finished);
                                                    bw.RunWorkerAsync(li_newRequest);
                                                }
                                                else
                                                {
                                                    cf_zoomTo(li_newRequest, false);
                                                    this.st_zoom.Text = il_lastZoom.ToString() + "x";
                                                    this.il_lastZoomRequestTime = PelnoVoMNET.GetTime();
                                                    Console.WriteLine("{0} Zoom FgExec Completed to {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.il_lastZoom.ToString());
                                                }
                                            }
                                            else
                                            {
                                                // No exact matches. Time to stop refining.
                                                this.dvcZoom.Value = li_zoom;
                                                // The label and il_lastZoom follow the slider, so
                                                // later scrolls compare against where the camera
                                                // actually is.
                                                this.st_zoom.Text = li_zoom.ToString() + "x";
                                                this.il_lastZoom = li_zoom;
                                                zoomInProgress = false;
                                                il_zoomRequestCount = 3;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resets focus stepping to 0 to 9999 in steps of 25, whatever the zoom level.
        /// </summary>
        private void cf_updateFocusSettings(int zoomLevel)
        {
            // Not supported on iPCam and maybe other fixed lense cams.
            // Always .PTZ.Various.V1.Magnification = 1
            m_focusMin = 0;
            m_focusMax = 9999;
            m_focusClick = 25;
        }

        /// <summary>
        /// Checked means manual focus. Each branch turns autofocus off before it changes the
        /// manual-focus setting, and the switch to auto turns device autofocus off and then on. The
        /// commands go out one after another on the UI thread, each waiting for its reply.
        /// </summary>
        private void cbx_autofocus_CheckedChanged(object sender, EventArgs e)
        {
            if (cbx_manualFocus.Checked)
            {
                cbx_manualFocus.ImageIndex = 1;
                cf_ptzSendCommand(ptzOption.PtzAutoFocus, "false");     // <= Do not use PtzFocus + AutoFocus at the same time!
                cf_ptzSendCommand(ptzOption.PtzDevAutoFocus, "off");
                cf_ptzSendCommand(ptzOption.PtzFocusEnable, "true");    // <= Enable manual focus of camera
                // Polls right away so the slider starts from the camera's current focus before the
                // user moves it.
                cf_ptzUpdate();

                ii_focusLastAuto = dvcFocus.Value;
                focusBox.Text = "FOCUS MAN [" + dvcFocus.Value.ToString() + "]";
            }
            else
            {
                cbx_manualFocus.ImageIndex = 0;
                // Clearing it lets the focus buttons work again and stops cf_ptzUpdate waiting for
                // a manual move.
                focusInProgress = false;
                cf_ptzSendCommand(ptzOption.PtzAutoFocus, "false");     // <= Do not use PtzFocus + AutoFocus at the same time!
                cf_ptzSendCommand(ptzOption.PtzFocusEnable, "false");   // <= Disable manual focus of camera
                cf_ptzSendCommand(ptzOption.PtzDevAutoFocus, "off");
                cf_ptzSendCommand(ptzOption.PtzAutoFocus, "true");
                cf_ptzSendCommand(ptzOption.PtzDevAutoFocus, "on");

                focusBox.Text = "FOCUS AUTO [" + dvcFocus.Value.ToString() + "]";
            }
        }

        /// <summary>
        /// Sends the slider's focus value only when it changed. The button handlers also call it
        /// directly after moving the slider, because setting Value in code does not raise Scroll.
        /// </summary>
        private void dvcFocus_Scroll(object sender, EventArgs e)
        {
            int li_focus = dvcFocus.Value;

            if (li_focus != il_lastFocus)
            {
                il_lastFocus = li_focus;
                cf_focusTo(il_lastFocus, false);
            }
        }

        private void btn_focusFineMinus_Click(object sender, EventArgs e)
        {
            if (focusInProgress) return;

            // Steps down by 50 only when the value is above 50, so the lowest it reaches is 1 (51
            // minus 50).
            if (dvcFocus.Value > 50)
            {
                dvcFocus.Value -= 50;
                dvcFocus_Scroll(sender, e);
            }
        }

        private void btn_focusFinePlus_Click(object sender, EventArgs e)
        {
            if (focusInProgress) return;

            // Steps up by 50 only below 9949, so the highest it reaches is 9998.
            if (dvcFocus.Value < (9999 - 50))
            {
                dvcFocus.Value += 50;
                dvcFocus_Scroll(sender, e);
            }
        }

        /// <summary>
        /// Sends the same command sequence as switching the check box to auto, without touching the
        /// controls.
        /// </summary>
        private void autoFocus()
        {
            focusInProgress = false;
            cf_ptzSendCommand(ptzOption.PtzAutoFocus, "false");     // <= Do not use PtzFocus + AutoFocus at the same time!
            cf_ptzSendCommand(ptzOption.PtzFocusEnable, "false");   // <= Disable manual focus of camera
            cf_ptzSendCommand(ptzOption.PtzDevAutoFocus, "off");
            cf_ptzSendCommand(ptzOption.PtzAutoFocus, "true");
            cf_ptzSendCommand(ptzOption.PtzDevAutoFocus, "on");
        }

        /// <summary>
        /// Moves focus in by m_focusClick, so 100 goes to 75. Values from m_focusMin up to
        /// m_focusMin + 24 are left as they are, and a value above m_focusMax is pulled down to it
        /// instead of stepping.
        /// </summary>
        private void cb_focusIn_Click(object sender, EventArgs e)
        {
            if (focusInProgress) return;

            cf_updateFocusSettings(dvcZoom.Value);
            if (dvcFocus.Value >= m_focusMin + m_focusClick)     // was dvcFocus.Minimum
            {
                if (dvcFocus.Value > m_focusMax) dvcFocus.Value = m_focusMax;
                else dvcFocus.Value -= m_focusClick;

                dvcFocus_Scroll(sender, e);
                focusBox.Text = "FOCUS MAN [" + dvcFocus.Value.ToString() + "]";
            }
            else if (dvcFocus.Value < m_focusMin)
            {
                // Not supposed to occur anymore since manual focus can be always changed when zooming.
                dvcFocus.Value = m_focusMin;
                dvcFocus_Scroll(sender, e);
                ii_focusLastAuto = m_focusMin;
                focusBox.Text = "FOCUS MAN [" + dvcFocus.Value.ToString() + "]";
            }
        }

        /// <summary>
        /// Moves focus out by m_focusClick while there is room: 9974 goes to 9999, while 9975 to
        /// 9999 stay where they are.
        /// </summary>
        private void cb_focusOut_Click(object sender, EventArgs e)
        {
            if (focusInProgress) return;

            cf_updateFocusSettings(dvcZoom.Value);
            if (dvcFocus.Value <= m_focusMax - m_focusClick)      // was dvcFocus.Maximum
            {
                dvcFocus.Value += m_focusClick;
                dvcFocus_Scroll(sender, e);
                focusBox.Text = "FOCUS MAN [" + dvcFocus.Value.ToString() + "]";
            }
            else if (dvcFocus.Value > m_focusMax)
            {
                // Not supposed to occur anymore since manual focus can be always changed when zooming.
                dvcFocus.Value = m_focusMax;
                dvcFocus_Scroll(sender, e);
                ii_focusLastAuto = m_focusMax;
                focusBox.Text = "FOCUS MAN [" + dvcFocus.Value.ToString() + "]";
            }
        }

        /// <summary>
        /// Steps the zoom slider up, capped at 10, then calls the scroll handler directly because
        /// setting Value in code does not raise Scroll.
        /// </summary>
        private void cb_zoomIn_Click(object sender, EventArgs e)
        {
            if (this.dvcZoom.Value < 10) this.dvcZoom.Value += 1;

            Console.WriteLine("{0} ZoomScroll to {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.dvcZoom.Value.ToString());
            this.st_zoom.Text = "[ " + this.dvcZoom.Value.ToString() + "x ]";
            dvcZoom_Scroll2(sender, e);
        }
        /// <summary>
        /// Steps down with a floor of 0; like cb_zoomIn_Click it calls dvcZoom_Scroll2, which sends
        /// only if the step changed.
        /// </summary>
        private void cb_zoomOut_Click(object sender, EventArgs e)
        {
            if (this.dvcZoom.Value > 0) this.dvcZoom.Value -= 1;

            Console.WriteLine("{0} ZoomScroll to {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.dvcZoom.Value.ToString());
            this.st_zoom.Text = "[ " + this.dvcZoom.Value.ToString() + "x ]";
            dvcZoom_Scroll2(sender, e);
        }

        /// <summary>
        /// Periodic poll while a zoom or focus box is active.
        /// </summary>
        private void timerPTZ_Tick(object sender, EventArgs e)
        {
            cf_ptzUpdate();
        }
        /// <summary>
        /// Entering either box starts polling and refreshes at once; leaving it stops polling after
        /// one last refresh.
        /// </summary>
        private void zoomBox_Enter(object sender, EventArgs e)
        {
            this.timerPTZ.Enabled = true;
            cf_ptzUpdate();
        }

        private void zoomBox_Leave(object sender, EventArgs e)
        {
            this.timerPTZ.Enabled = false;
            cf_ptzUpdate();
        }

        private void focusBox_Enter(object sender, EventArgs e)
        {
            timerPTZ.Enabled = true;
            cf_ptzUpdate();
        }

        private void focusBox_Leave(object sender, EventArgs e)
        {
            timerPTZ.Enabled = false;
            cf_ptzUpdate();
        }

        /// <summary>
        /// Uses reflection to set the private useUnsafeHeaderParsing field on System.Net's internal
        /// settings instance, which changes HTTP response header parsing for every request in the
        /// process. Returns true only when the assembly, type, instance and field are all found and
        /// the value is set; otherwise it returns false and changes nothing.
        /// </summary>
        public static bool setUnsafeHeaderParsing(bool enable)
        {
            System.Reflection.Assembly httpAssembly = 
                System.Reflection.Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if (httpAssembly != null)
            {
                Type settingsSectionType = httpAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (settingsSectionType != null)
                {
                    // Section is a static non-public property, so it is invoked with no target and
                    // returns the shared settings instance.
                    object anInstance = settingsSectionType.InvokeMember("Section",
                        System.Reflection.BindingFlags.Static |
                            System.Reflection.BindingFlags.NonPublic |
                            System.Reflection.BindingFlags.GetProperty, null, null, new object[] { });
                    if (anInstance != null)
                    {
                        System.Reflection.FieldInfo useUnsafeHeaderParsing = settingsSectionType.GetField("useUnsafeHeaderParsing",
                            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        if (useUnsafeHeaderParsing != null)
                        {
                            useUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
