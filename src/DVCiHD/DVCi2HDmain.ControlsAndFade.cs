/*
 * Handles the main form's control events: a clip button that starts, pauses, resumes or stops clip
 * recording behind a licence check, a lamp slider reduced to 16 levels, camera source and colour
 * toggles, and timers for VU silence detection, GPIO record input and the transcode queue display.
 * The form and the full-screen status bar fade in when the cursor moves and fade out after an idle
 * count. The cursor timer starts fade_in and fade_out on worker threads, which marshal to the UI
 * thread and coordinate through the bFading and bFadedIn flags in the shared m_cursorInfo. A fade
 * setup window previews and saves those fade limits through two callbacks. Messages to an external
 * process named bbda are posted to the ID held in ix_hWnd_BBDA, which is set by the agent's open
 * notification or by a process lookup, and configuration passes through a shared-memory wrapper
 * created on that notification.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.Threading;
using System.IO.Pipes;
using System.Timers;
using System.Net.Sockets;
using System.Windows.Forms;
using NAudio.CoreAudioApi;
using PelnoVo.AudioDevice;


namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        //  message id and "getconfig" request sent to the delete agent
        private const uint BBDA_UM_MSG = 1084;
        private const int BBDA_UM_GETCONFIG = 9;

        //                  ****** EVENTS ******

        //  CLIP
        public void cb_clip_Click(object sender, System.EventArgs e)
        {
            // Holding CTRL at click time changes what the button does: with a paused clip it
            // cancels instead of resuming, and with a running clip it pauses (or ends the clip)
            // instead of stopping it normally.
            bool aShowCancel = (Control.ModifierKeys == Keys.Control);

            // The start/resume branch runs when the label reads CLIP or PAUSED, or when no clip is
            // active and none is stopping (ib_clipStopping == 0); any other state falls through to
            // the pause/stop branch at the bottom.
            if ((this.cb_clip.Text == "CLIP") || (this.cb_clip.Text == "PAUSED") || 
                    (!ib_clipActive && (ib_clipStopping == 0)))
            {
                PelnoVoLicense aLicense = new PelnoVoLicense();
                // Access is granted if any one of five feature names is licensed; the || chain
                // stops at the first check that returns 1, so later names are not queried once one
                // passes.
                if ((aLicense.cf_checkLicense(ref m_licenseInfo, "CLIP", false) == 1) ||
                    (aLicense.cf_checkLicense(ref m_licenseInfo, "COABIS", false) == 1) ||
                    (aLicense.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) == 1) ||
                    (aLicense.cf_checkLicense(ref m_licenseInfo, "DDL", false) == 1) ||
                    (aLicense.cf_checkLicense(ref m_licenseInfo, "DDLR", false) == 1))
                {
                    if (this.ib_clipPaused)       // if not CNTL key pressed, then attempt to "RESUME Paused clip
                    {
                        if (aShowCancel)
                        {
                            if (ix_clipResumeMedia != null)
                            {
                                // Cancelling a paused clip: with fewer than two entries in
                                // ix_clipResumeMedia the pause file is deleted, and with two or
                                // more cf_clipFinish(null) is called instead. Either way the pause
                                // state is then cleared and the button goes back to its idle
                                // label.
                                if (ix_clipResumeMedia.count() < 2)
                                    ix_clipResumeMedia.deletePauseFile();
                                else
                                    cf_clipFinish(null);
                            }
                            ib_clipPaused = false;
                            ib_clipPauseEnding = false;
                            ib_clipResumed = false;
                            ix_clipResumeMedia = null;

                            this.cb_clip.Text = "CLIP";
                            this.toolTip1.SetToolTip(this.cb_clip, "PRESS to START CLIP recording");
                        }
                        else if (cf_clipResume(""))
                        {
                            ib_clipRemoteStarted = false;       //- so if BB Connects we know its local record
                            ib_clipPauseEnding = true;
                        }
                        // if we failed to "RESUME" then reset and "PAUSE" button
                        else
                        {
                            // A failed resume drops all pause state, so the next click starts a
                            // fresh clip rather than retrying the resume.
                            ib_clipPaused = false;
                            ib_clipResumed = false;
                            ib_clipPauseEnding = false;
                            ix_clipResumeMedia = null;

                            this.cb_clip.Text = "CLIP";
                            this.toolTip1.SetToolTip(this.cb_clip, "PRESS to START CLIP recording");
                        }
                    }
                    else        // else "START" a new clip... clear PAUSE flags 
                    {
                        // Pause state is cleared before starting, whether or not cf_clipStart
                        // succeeds; ib_clipRemoteStarted is cleared only when the start succeeds.
                        ib_clipPaused = false;
                        ib_clipResumed = false;
                        ib_clipPauseEnding = false;
                        ix_clipResumeMedia = null;

                        this.cb_clip.Text = "CLIP";
                        this.toolTip1.SetToolTip(this.cb_clip, "PRESS to START CLIP recording");

                        if (cf_clipStart("", 0, true))
                        {
                            ib_clipRemoteStarted = false;       //- so if BB Connects we know its local record
                        }
                    }
                }
                else
                {
                    // Shown when none of the five licence checks returned 1; no clip state is
                    // changed.
                    MessageBox.Show("This option is not currently activated.\n\nPlease check your licensing.", "LICENSE ACTIVATION REQUIRED",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

            }
            else                    // else "PAUSE" or stop the current clip
            {
                if (aShowCancel)        // CTRL: pause if allowed, else end it now
                {
                    // With CTRL, a pause is tried only when ib_clipPauseAllowed is set. A refused
                    // or failed pause clears every pause flag and ends the clip outright through
                    // cf_clipStop(true).
                    if (ib_clipPauseAllowed)
                    {
                        ib_clipPauseEnding = false;
                        if (cf_clipPause(false))
                        {
                            ib_clipPaused = true;
                            this.cb_clip.Text = "PAUSED";
                            this.toolTip1.SetToolTip(this.cb_clip, "PRESS to RESUME paused recording. PRESS with CTRL KEY to END CLIP NOW");
                        }
                        else
                        {
                            ib_clipPauseEnding = false;
                            ib_clipPaused = false;
                            ib_clipResumed = false;
                            ix_clipResumeMedia = null;
                            cf_clipStop(true);
                        }
                    }
                    else
                    {
                        ib_clipPauseEnding = false;
                        ib_clipPaused = false;
                        ib_clipResumed = false;
                        ix_clipResumeMedia = null;
                        cf_clipStop(true);
                    }
                }
                else
                {
                    // Without CTRL, a clip that was resumed from a pause is ended by forcing the
                    // pause end with cf_clipPause(true), and the button returns to CLIP; a clip
                    // that was never paused is stopped with cf_clipStop(true).
                    if (ib_clipResumed)
                    {
                        ib_clipPauseEnding = true;
                        cf_clipPause(true);         //- force pause EnD

                        this.cb_clip.Text = "CLIP";
                        ib_clipPaused = false;
                        this.toolTip1.SetToolTip(this.cb_clip, "PRESS to start CLIP recording");
                    }
                    else
                    {
                        cf_clipStop(true);
                    }
                }
            }

            // Every path ends by moving focus to the controls group box, as the other handlers in
            // this file do.
            this.gb_controls.Focus();
        }

        private void pb_status_Click(object sender, System.EventArgs e)
        {
            // The group box caption changes only when tooltips are enabled.
            if (m_appOptions.showTooltips) this.gb_controls.Text = "Clicked Video";
            this.gb_controls.Focus();
        }

        private void cbx_aspect_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling the aspect checkbox reruns the form's resize handler, so the layout is
            // recomputed at once.
            DVCi2HDmain_Resize(sender, e);
            this.gb_controls.Focus();
        }

        private void gb_controls_DoubleClick(object sender, EventArgs e)
        {
            // A double-click toggles the extended controls. When either the lamp button or the
            // aspect checkbox is showing, the window size is handled first: with the aspect
            // checkbox visible, the current size is persisted and the checkbox hidden; otherwise
            // the window snaps to 1234 x 748 and that size is persisted. When neither is showing,
            // the size is left alone.
            if (this.btn_toggleLamp.Visible || this.cbx_aspect.Visible)
            {
                if (this.cbx_aspect.Visible)
                {
                    m_appOptions.gl_startHeight = this.Height;
                    m_appOptions.gl_startWidth = this.Width;

                    m_appOptions.saveOption("startHeight");
                    m_appOptions.saveOption("startWidth");

                    this.cbx_aspect.Visible = false;
                    this.gb_controls.Text = "CONTROLS";
                }
                else
                {
                    // Restore compact mode controls (CONTROLS + VIDEO)
                    this.Height = 748;      //- 735 + 13 spacing for title bar
                    this.Width = 1234;
                    m_appOptions.gl_startHeight = this.Height;
                    m_appOptions.gl_startWidth = this.Width;

                    m_appOptions.saveOption("startHeight");
                    m_appOptions.saveOption("startWidth");
                }
            }

            // The lamp button's visibility flips on each double-click. Showing it also shows the
            // input selector, raised to the front when the box-active checkbox is visible; hiding
            // it hides the selector.
            this.btn_toggleLamp.Visible = !this.btn_toggleLamp.Visible;

            if (this.btn_toggleLamp.Visible)
            {
                wf_inputSelectorShow();
                if (this.cbx_bboxActive.Visible)
                    this.gb_inputSelect.BringToFront();
            }
            else
                wf_inputSelectorShow(false, "");

        }

        private void gb_controls_Click(object sender, System.EventArgs e)
        {
            // A single click toggles the aspect checkbox only when tooltips are enabled; that
            // checkbox's visibility then decides which branch the double-click handler takes.
            if (m_appOptions.showTooltips == true)
                this.cbx_aspect.Visible = !this.cbx_aspect.Visible;
        }

        //  MultiCast STATUS bar stuff 
        public void showFadeControls()
        {
            // Only one fade setup window exists at a time; while one is live and not disposed this
            // call does nothing, so the existing window is never replaced.
            if ((iw_FadeSetup != null) && (iw_FadeSetup.IsDisposed == false))
                return;

            // The shared cursor info is created lazily here and in the cursor timer; the callbacks
            // below use it without a null check, and it is in place before the setup window
            // exists.
            if (m_cursorInfo == null)
                m_cursorInfo = new fullScreenCursorInfo(ref m_appOptions);

            iw_FadeSetup = null;
            iw_FadeSetup = new setupFade(ref m_appOptions, m_cursorInfo);

            // Both handlers check InvokeRequired and re-dispatch to the UI thread before they
            // touch either window.
            iw_FadeSetup.testCallback += new fadeSettingsTest(cb_fadeSettingsTest);
            iw_FadeSetup.closeCallback += new fadeSettingsClose(cb_fadeSettingsClose);

            iw_FadeSetup.Show();


        }

        public void cb_fadeSettingsTest(fullScreenCursorInfo aCursorInfo, Boolean testMax)
        {
            // Re-dispatches itself onto the UI thread with the same arguments and returns, so the
            // opacity changes below run only on the thread that owns the forms.
            if (InvokeRequired)
            {
                this.Invoke(new fadeSettingsTest(cb_fadeSettingsTest), new object[] { aCursorInfo, testMax });
                return;
            }

            // Previews apply only when the full-screen status bar exists; without it the edited
            // values are not copied into m_cursorInfo either.
            if (m_FS_StatusBar != null)
            {
                m_cursorInfo.updateFromFadeInfo(aCursorInfo);

                // testMax previews the faded-in look (max opacities) and otherwise the faded-out
                // look (min opacities), set separately for the status bar and for this form.
                if (testMax)
                {
                    m_FS_StatusBar.Opacity = aCursorInfo.statusMaxFade;
                    m_FS_StatusBar.Refresh();
                    this.Opacity = aCursorInfo.controlsMaxFade;
                    this.Refresh();
                }
                else
                {
                    m_FS_StatusBar.Opacity = aCursorInfo.statusMinFade;
                    m_FS_StatusBar.Refresh();
                    this.Opacity = aCursorInfo.controlsMinFade;
                    this.Refresh();
                }

            }
        }

        public void cb_fadeSettingsClose(fullScreenCursorInfo aCursorInfo, Boolean bSaveSettings)
        {
            if (InvokeRequired)
            {
                this.Invoke(new fadeSettingsClose(cb_fadeSettingsClose), new object[] { aCursorInfo, bSaveSettings });
                return;
            }

            // Save copies the edited values into m_cursorInfo, writes them into the options and
            // persists the "fade" option. Cancel reloads m_cursorInfo from the stored options,
            // discarding any values copied in by test previews.
            if (bSaveSettings)
            {
                m_cursorInfo.updateFromFadeInfo(aCursorInfo);
                m_cursorInfo.saveToOptions(ref m_appOptions);
                m_appOptions.saveOption("fade");

                if (m_FS_StatusBar != null)
                {
                    // After either path the opacity is set to match the current fade state: the
                    // max values while faded in, the min values while faded out.
                    if (m_cursorInfo.bFadedIn)
                    {
                        m_FS_StatusBar.Opacity = aCursorInfo.statusMaxFade;
                        this.Opacity = aCursorInfo.controlsMaxFade;
                    }
                    else
                    {
                        m_FS_StatusBar.Opacity = aCursorInfo.statusMinFade;
                        this.Opacity = aCursorInfo.controlsMinFade;
                    }
                    m_FS_StatusBar.Refresh();

                    this.Refresh();
                }
            }
            else            // laod original settings
            {
                m_cursorInfo.loadFromOptions(m_appOptions);

                if (m_FS_StatusBar != null)
                {
                    if (m_cursorInfo.bFadedIn)
                    {
                        m_FS_StatusBar.Opacity = aCursorInfo.statusMaxFade;
                        this.Opacity = aCursorInfo.controlsMaxFade;
                    }
                    else
                    {
                        m_FS_StatusBar.Opacity = aCursorInfo.statusMinFade;
                        this.Opacity = aCursorInfo.controlsMinFade;
                    }
                    m_FS_StatusBar.Refresh();

                    this.Refresh();
                }
            }
        }

        public void fade_in()
        {
            // The cursor timer starts fade_in on worker threads; this Invoke makes the whole fade
            // loop, sleeps included, run on the UI thread.
            if (InvokeRequired)
            {
                this.Invoke(new fadeInDelegate(fade_in));
                return;
            }

            this.BringToFront();

            // bFading with bFadedIn false means a fade-in is already under way, so this request
            // returns. bFading with bFadedIn true means a fade-out is running; clearing bFadedIn
            // makes fade_out's loop condition fail at its next test, so it stops.
            if (m_cursorInfo.bFading)
            {
                // already fading in, nothing more to do
                if (!m_cursorInfo.bFadedIn)
                    return;

                // else bounced during fade_out, force bFadedIn to false so it aborts, give a little sleep 
                //  to let the aborting thread catch up, then do our own fading in.
                else
                {
                    m_cursorInfo.bFadedIn = false;
                    System.Threading.Thread.Sleep(10);
                }
            }

            m_cursorInfo.bFading = true;

            // Steps ix up from 0 by FadeInIncrement until it passes .99. For example, with an
            // increment of 0.25 the steps are 0, .25, .5, .75, and then 1.0, which is clamped to
            // .99.
            for (double ix = 0; ix < (.99 + m_cursorInfo.FadeInIncrement); ix += m_cursorInfo.FadeInIncrement)
            {
                if (ix >= 1)        // .99 + .009 could end up > 1.00 which won't work for OPACITY
                    ix = .99;

                // A step is applied only inside the controls min..max window and only if it raises
                // the current opacity, so the form never gets dimmer during a fade-in. With min
                // .2, max .8 and the steps above, .25, .5 and .75 are applied and the form ends at
                // .75.
                if (ix >= m_cursorInfo.controlsMinFade && ix <= m_cursorInfo.controlsMaxFade)
                    if (ix >= this.Opacity)
                    {
                        this.Opacity = ix;
                        this.Refresh();
                    }

                // The status bar follows the same rule with its own min..max window, is written
                // through FS_Opacity, and is skipped if the bar does not exist.
                if ((ix >= m_cursorInfo.statusMinFade && ix <= m_cursorInfo.statusMaxFade) &&
                    (m_FS_StatusBar != null))
                    if (ix >= m_FS_StatusBar.Opacity)
                        m_FS_StatusBar.FS_Opacity = ix;

                System.Threading.Thread.Sleep(m_cursorInfo.FadeInSleep);
            }

            // bFadedIn is set only after the loop, so the cursor timer starts its idle countdown
            // only once the fade has finished.
            m_cursorInfo.bFadedIn = true;
            m_cursorInfo.bFading = false;
        }

        public void fade_out()
        {
            if (InvokeRequired)
            {
                this.Invoke(new fadeOutDeligate(fade_out));
                return;
            }

            // if we are already in process of fading out, just bail out
            if (m_cursorInfo.bFading == true)
                return;

            // bFading is set before the fade_enable check, so even with fading disabled the state
            // passes through fading and ends as faded out.
            m_cursorInfo.bFading = true;

            if (m_appOptions.fade_enable)
            {
                // Steps ix down from .99 by FadeOutDecrement while bFadedIn stays true; a fade-in
                // request or cursor movement clears bFadedIn to end this loop early. Once ix is
                // clamped to 0, the next subtraction gives exactly -decrement and the loop ends.
                for (double ix = .99; ix > -(m_cursorInfo.FadeOutDecrement) && m_cursorInfo.bFadedIn; ix -= m_cursorInfo.FadeOutDecrement)
                {
                    // rounding can take ix below 0, but opacity wants strict 0-1 values
                    if (ix < 0)
                        ix = 0;

                    // Mirrors fade_in: a step is applied only inside each window's min..max range
                    // and only if it lowers the current opacity.
                    if (ix >= m_cursorInfo.controlsMinFade && ix <= m_cursorInfo.controlsMaxFade)
                        if (ix < this.Opacity)
                        {
                            this.Opacity = ix;
                            this.Refresh();
                        }

                    if ((ix <= m_cursorInfo.statusMaxFade && ix >= m_cursorInfo.statusMinFade) &&
                        (m_FS_StatusBar != null))
                        if (ix < m_FS_StatusBar.Opacity)
                            m_FS_StatusBar.FS_Opacity = ix;

                    System.Threading.Thread.Sleep(m_cursorInfo.FadeOutSleep);
                }
            }

            // With fade_enable false the loop is skipped and the opacities stay as they were, but
            // the flags still record the windows as faded out.
            m_cursorInfo.bFadedIn = false;
            m_cursorInfo.bFading = false;
        }

        private void timerFullScreenCursor_Tick(object sender, System.EventArgs e)
        {
            // The first tick creates the cursor info and raises this form, the status bar and any
            // fade setup window to the front.
            if (m_cursorInfo == null)
            {
                m_cursorInfo = new fullScreenCursorInfo(ref m_appOptions);

                this.BringToFront();
                if (m_FS_StatusBar != null)
                    m_FS_StatusBar.BringToFront();
                if (iw_FadeSetup != null)
                    iw_FadeSetup.BringToFront();
            }

            // windowed mode... stop the timer and force fade-in to stay that way
            if (!m_appOptions.useFullScreen)
            {
                // In windowed mode the timer switches itself off on its first tick and starts one
                // fade-in thread, so the controls end fully visible.
                timerFullScreenCursor.Enabled = false;

                {
                    Thread fadeThread = new Thread(() =>
                    {
                        fade_in();
                    });
                    fadeThread.Start();
                }
                return;
            }

            // The fade setup window is raised on every tick so the full-screen windows stay behind
            // it.
            if (iw_FadeSetup != null)
                iw_FadeSetup.BringToFront();

            var pp = System.Windows.Forms.Cursor.Position;

            // Check for movement on any of the X/Y param combinations we have
            if (m_cursorInfo.lastMouseX != pp.X || m_cursorInfo.lastMouseY != pp.Y)
            {
                // Any cursor movement stores the new position and resets the idle count to 50
                // ticks.
                m_cursorInfo.lastMouseX = pp.X;
                m_cursorInfo.lastMouseY = pp.Y;

                // Yep, motion, so restart *InActive Time count down
                m_cursorInfo.iFadeCount = 50;

                // if not in the process of fading or active...
                if (m_cursorInfo.bFadedIn == false && m_cursorInfo.bFading == false)
                {
                    // Movement while fully faded out and not fading starts a fade-in on its own
                    // thread, which leaves the timer free to keep ticking. Movement during a
                    // fade-out (bFading and bFadedIn both true) clears bFadedIn, which ends
                    // fade_out's loop; a later tick with movement then starts the fade-in.
                    Thread fadeThread = new Thread(() =>
                    {
                        fade_in();
                    });
                    fadeThread.Start();
                }

                // fading and we are active.. parameter condition should behavior like timerAppCursor
                else if (m_cursorInfo.bFading == true && m_cursorInfo.bFadedIn == true)
                    m_cursorInfo.bFadedIn = false;

            }
            else if (m_cursorInfo.bFadedIn == true && m_cursorInfo.bFading == false)
            {
                // go to slaver *InActive time if needed
                m_cursorInfo.iFadeCount -= 1;

                // Check for whether time to fade out
                if (m_cursorInfo.iFadeCount < 0)
                {
                    // Idle ticks count down only while the windows are fully faded in and not
                    // fading. From 50, the count reaches -1 on the 51st idle tick, which starts
                    // fade_out on a worker thread; fade_out then sets bFading, and that stops
                    // further countdown.
                    Thread fadeThread = new Thread(() =>
                    {
                        fade_out();
                    });
                    fadeThread.Start();
                }

            }
        }
        //

        //  VIDEO display
        private void dvcLamp_Scroll(object sender, System.EventArgs e)
        {
            string lampOut;
            // The slider value is reduced to one of 16 levels by dividing by 16; for example, 200
            // gives level 12, sent as hex "C". Values that give a level outside 0..15 are ignored.
            int iLamp = (dvcLamp.Value / 16);

            if (iLamp < 0 || iLamp > 15)
                return;

            // Repeated scroll events within the same level are dropped. ii_lampLast is updated
            // before the mouse-down check, so it also tracks the level during a drag.
            if (iLamp == ii_lampLast)
                return;

            ii_lampLast = iLamp;
            lampOut = iLamp.ToString("X");

            if (!ib_lamp_MouseDown)
            {
                if (m_appOptions.enableLampDIO)
                {
                    // Each of the four fields shows one bit of the level: "\" when the bit is
                    // clear and "/" when it is set. Level 12 (binary 1100) gives 1:\ 2:\ 3:/ 4:/.
                    string d1 = @"1:\";
                    string d2 = @"2:\";
                    string d3 = @"3:\";
                    string d4 = @"4:\";

                    if ((iLamp & 1) == 1) d1 = @"1:/";
                    if ((iLamp & 2) == 2) d2 = @"2:/";
                    if ((iLamp & 4) == 4) d3 = @"3:/";
                    if ((iLamp & 8) == 8) d4 = @"4:/";

                    Console.WriteLine("{0} LAMP DIO Request SENT for [{1}] {2} {3} {4} {5} {6}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dvcLamp.Value.ToString(), lampOut,
                        d1, d2, d3, d4);
                }
            }
            else
            {
                // While the mouse button is held on the slider, the level is recorded and the lamp
                // icon updated, but only an "ignored" line is logged.
                Console.WriteLine("{0} LAMP Request Ignored for {1}", 
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                    dvcLamp.Value.ToString());
            }

            // The icon index runs opposite to the level: level 12 shows image 3, and level 0 shows
            // image 15.
            cb_lampControl.ImageIndex = 15 - iLamp;
        }

        private void dvcLamp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Set so that scroll events during a drag are logged as ignored; MouseUp clears it
            // again before the final scroll is processed.
            ib_lamp_MouseDown = true;
        }

        private void dvcLamp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
            // Maps the release X onto 0..255 across the track, leaving out 12 pixels at each end,
            // then clamps the result. With a slider 279 pixels wide and a release at X = 140: (140
            // - 12) * 255 / 255 = 128, which is level 8.
            int iLamp = 0;
            
            
            //  "space" 12 pixels at each end of the track, scaled to 0->255
            iLamp = e.X - 12;
            iLamp *= 255;
            iLamp = iLamp / (dvcLamp.Width - 24);
            if (iLamp < 0)
                iLamp = 0;
            else if (iLamp > 255)
                iLamp = 255;

            dvcLamp.Value = iLamp;
            // The level is only logged here; dvcLamp_Scroll works it out again from dvcLamp.Value.
            iLamp = iLamp /= 16;

            Console.WriteLine("{0} Lamp [{1}] to Request={2}",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                dvcLamp.Value.ToString(), iLamp.ToString());

            // The flag is cleared before dvcLamp_Scroll is called, so that call takes the request
            // branch rather than the ignored branch.
            ib_lamp_MouseDown = false;
            dvcLamp_Scroll(sender, e);
        }

        private void cb_lampControl_Click(object sender, System.EventArgs e)
        {
            // Works as an on/off toggle: levels 8..15 go to 0, and levels 0..7 go to 255 (level
            // 15). dvcLamp_Scroll is then called directly, so the new value is handled the same
            // way as a slider move.
            if (ii_lampLast > 7)
            {
                dvcLamp.Value = 0;
            }
            else
            {
                dvcLamp.Value = 255;
            }
            dvcLamp_Scroll(sender, e);

            this.gb_controls.Focus();
        }

        //

        //  SOFT FUNCS - directly called by UI
        
        //  this.btn_toggleLamp_Click has been totally overridden to host Property/Settings calls
        //  without refactoring all the UI code and other entry points to change...
        private void btn_toggleLamp_Click(object sender, System.EventArgs e)
        {
            // Capture mode 0 uses a single device, so its properties open directly; the other
            // modes pick an entry from m_multiDevice.
            if (ii_captureMode == 0)        // MultiCast mode
                m_singleDevice.showProperties();
            else
            {
                // Display mode 2 uses the selected slot as it is and does nothing when that slot
                // holds no device.
                if (ii_displayMode == 2)        // single selected

                {
                    if (m_multiDevice[m_multiSelectedSingle] != null)
                    {
                        //  acount for all the movement needed between AB/CD and 1/2/3/4 and SDI/DOC modes..
                        if (m_multiSourceEncodeSlotIdent[m_multiSelectedSingle] != null)
                            m_multiDevice[m_multiSelectedSingle].showProperties();
                        else
                            m_multiDevice[m_multiSelectedSingle].showProperties();

                    }

                }
                else
                {
                    // selections 4..7 map to device slots 12..15 when that capture IP is in use
                    int iDeviceID = m_multiSelectedSingle;

                    // For example, selection 5 opens device 13 when m_captureIP2 is anything other
                    // than "n/a", and device 5 when it is "n/a". Selections outside 4..7 are used
                    // unchanged.
                    switch (m_multiSelectedSingle)
                    {
                        case 4:
                            if (m_captureIP1 != "n/a")
                                iDeviceID = m_multiSelectedSingle + 8;
                            break;

                        case 5:
                            if (m_captureIP2 != "n/a")
                                iDeviceID = m_multiSelectedSingle + 8;
                            break;

                        case 6:
                            if (m_captureIP3 != "n/a")
                                iDeviceID = m_multiSelectedSingle + 8;
                            break;

                        case 7:
                            if (m_captureIP4 != "n/a")
                                iDeviceID = m_multiSelectedSingle + 8;
                            break;
                    }

                    if (m_multiDevice[iDeviceID] != null)
                        m_multiDevice[iDeviceID].showProperties();
                }


            }
            
            
            this.gb_controls.Focus();
        }

        private void vuTimer_Tick(object sender, System.EventArgs e)
        {
            if (ix_encoder != null)
            {
                // VUmeterValue 127 and 0 both give level 0; any value in between gives 127 -
                // value, so 100 gives 27, and smaller raw values give higher levels.
                int iChannel = 0;       // essentially we are using lowest VU from either channel

                // if we are not 127 (no audio) and we are not zero (not encoding)
                if (ix_encoder.VUmeterValue < 127 && ix_encoder.VUmeterValue > 0)
                    iChannel = 127 - ix_encoder.VUmeterValue;

                volMeter_Level = iChannel;


                // Silence detection runs until audio has been detected once; after
                // ib_audio_detected is set these checks stop. ii_audio_maxLevel keeps the peak
                // level and is not reset here between windows.
                if (!ib_audio_detected && m_appOptions.audioSilenceDetection)
                {
                    if (iChannel > ii_audio_maxLevel)
                        ii_audio_maxLevel = iChannel;

                    // Counts down ii_audio_sampleWindow ticks; when the count reaches zero the
                    // window restarts from its default and the peak is judged. If the window
                    // starts at 0, no counting happens.
                    if (ii_audio_sampleWindow > 0)
                    {
                        ii_audio_sampleWindow -= 1;

                        if (ii_audio_sampleWindow == 0)
                        {
                            ii_audio_sampleWindow = ii_audio_sampleWindowDefault;

                            if (btn_toggleLamp.Visible == true && m_appOptions.audioSilenceDetection)
                                gb_controls.Text = "CONTROLS [V=" + ii_audio_maxLevel + "]";

                            // Audio counts as detected only when the peak is above
                            // ii_audio_minThreshold and the encoder also reports audio active.
                            // Otherwise the meter background switches between red and yellow at
                            // the end of each window to show silence.
                            if (ii_audio_maxLevel > ii_audio_minThreshold && ix_encoder.isAudioActive)
                            {
                                ib_audio_detected = true;
                                this.volMeter_BackColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                if (this.volMeter_BackColor != System.Drawing.Color.Red)
                                    this.volMeter_BackColor = System.Drawing.Color.Red;
                                else
                                    this.volMeter_BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                    }

                }
            }
        }

        private void cbx_videoColour_CheckedChanged(object sender, System.EventArgs e)
        {
            // During form load the checkbox state is not copied into the options. Checked means
            // colour, so gb_videoForceBW is always the opposite of Checked.
            if (!ib_formLoading)
            {
                if (this.cbx_videoColour.Checked)
                {
                    this.cbx_videoColour.ImageIndex = 1;
                    m_appOptions.gb_videoForceBW = false;
                }
                else
                {
                    this.cbx_videoColour.ImageIndex = 0;
                    m_appOptions.gb_videoForceBW = true;
                }
            }

            this.gb_controls.Focus();
        }

        private void timerGPIO_Tick(object sender, EventArgs e)
        {
            // Record intent starts as false, so with no GPIO device the stop path below can still
            // run.
            Boolean ab_recordControl = false;
            if (ix_gpio != null)
            {
                // gpio return int with 16bit flags for the 13 Outputs (upper value) & 3-wire Inputs (lower value)
                int aResult = ix_gpio.pollInputs();

                // right now just looking at edge of input[0] (the "record" button) to know intent
                // Over the wire we are Logic 0=CLEARed, and 1=SET==echoed back
                if ((aResult & 1) == 1)
                {
                    // Only bit 0 of the polled value is used here.
                    ab_recordControl = true;
                }

                //  3-wire protocol periodically wants a "heartbeat" of the clock line... checking to do
                //  so this scaled by tick Frequency in cf_onShowSettings
                ii_gpio_heartbeatTic--;
                // ii_gpio_heartbeatTic counts ticks down; when it reaches 0 or below, a heartbeat
                // is sent and the counter reloads from ii_gpio_heartbestFreq.
                if (ii_gpio_heartbeatTic <= 0)
                {
                    ix_gpio.heartbeat();
                    ii_gpio_heartbeatTic = ii_gpio_heartbestFreq;
                }
            }

            if (ab_recordControl)
            {
                // An asserted input starts recording only when neither a GPIO-started recording
                // nor another recording is active, so holding the input down does not restart
                // recording on each tick.
                if (!gpio_recordActive && !ib_recordActive)
                {
                    cf_record("");
                    gpio_recordActive = true;
                }
            }
            else
            {
                // A released input stops recording only when ib_gpio_recordActive is set.
                if (ib_gpio_recordActive)
                {
                    gpio_recordActive = false;
                    cf_stop();
                }
            }
        }

        private void cbx_cameraSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_formLoading)
                return;

            // A camera change is refused while a clip or recording is active: the checkbox is set
            // back to match the stored selection, since Checked is the opposite of
            // gb_cameraAltSelected.
            if (ib_clipActive || ib_recordActive)
            {
                this.cbx_cameraSelect.Checked = !m_appOptions.gb_cameraAltSelected;
                il_lastTimeSync = 0;
                this.gb_controls.Focus();
                return;
            }

            Boolean recordRefresh = false;
            // Only a checkbox state that disagrees with gb_cameraAltSelected triggers a swap.
            // Checked while the alternate camera is selected switches back to the main camera: the
            // saved SHM encoder is restored, the current overlay setting is stored as the SD one,
            // and the HD one is loaded.
            if ((this.cbx_cameraSelect.Checked == true) && m_appOptions.gb_cameraAltSelected)
            {
                this.cbx_cameraSelect.ImageIndex = 1;
                m_appOptions.gb_cameraAltSelected = false;

                //  Swap SHM encoder for settings, swap overlay per camera
                m_appOptions.gx_encoder_dvcihd.encoderSHM = m_appOptions.gs_cameraSavedSHM;
                m_appOptions.gb_cameraSDOverlay = m_appOptions.gb_overlayEnable;
                m_appOptions.gb_overlayEnable = m_appOptions.gb_cameraHDOverlay;
                m_appOptions.gs_cameraSavedSHM = "";
                m_appOptions.saveREG();

                recordRefresh = true;
            }

            else if (this.cbx_cameraSelect.Checked == false && m_appOptions.gb_cameraAltSelected == false)
            {
                // Unchecked while the main camera is selected switches to the alternate: the
                // current overlay is stored as the HD one and the SD one loaded, and the main SHM
                // encoder is saved before the alternate SHM replaces it. Both swaps write the
                // options with saveREG.
                this.cbx_cameraSelect.ImageIndex = 0;
                m_appOptions.gb_cameraAltSelected = true;

                //  Swap SHM encoder, swap local camera variable based on SD/HD Selection
                m_appOptions.gb_cameraHDOverlay = m_appOptions.gb_overlayEnable;
                m_appOptions.gb_overlayEnable = m_appOptions.gb_cameraSDOverlay;
                m_appOptions.gs_cameraSavedSHM = m_appOptions.gx_encoder_dvcihd.encoderSHM;
                m_appOptions.gx_encoder_dvcihd.encoderSHM = m_appOptions.gs_cameraAltSHM;
                m_appOptions.saveREG();

                recordRefresh = true;
            }

            // After a swap, the source is disconnected and reconnected so the new settings take
            // effect; the DoEvents calls between steps let the status text repaint while this
            // handler holds the UI thread.
            if (recordRefresh)
            {
                //  instead *cease* with shutdowns and reopoens and just get to the new settings....
                st_filename_Text = "Switching Camera Source...";

                Application.DoEvents();
                st_filename_Text = "Switching Camera Source...Disconnecting...";
                Application.DoEvents();

                DVCiHDmain_Disconnect();

                st_filename_Text = "Switching Camera Source...ReConnecting...";
                Application.DoEvents();

                DVCiHDmain_Connect();
            }

            // il_lastTimeSync is cleared on both the refused path and the accepted path.
            il_lastTimeSync = 0;
            this.gb_controls.Focus();

        }

        private void timerTranscodeQ_Tick(object sender, System.EventArgs e)
        {
            if (ix_encoder != null)
            {
                // transcodeQlength reports the queue state: a positive count means active work (3
                // shows "JOBQ: 3 active"), 0 means idle, and a negative value switches this timer
                // off.
                int iQ = ix_encoder.transcodeQlength();
                if (iQ > 0)
                {
                    this.st_transcodeQ_Text = "JOBQ: " + iQ + " active";
                    m_bTranscoding = true;
                }
                else if (iQ == 0)
                {
                    this.st_transcodeQ_Text = "JOBQ: IDLE";         // IDLE is still "0" but we got something...
                    m_bTranscoding = false;
                    if (!m_recordActive)
                        p_spaz.Image = ix_spaz_stopImage;
                }
                else
                {
                    this.st_transcodeQ_Text = "JOBQ: OFF";          // -1 failure, not hooked up, etc...
                    timerTranscodeQ.Enabled = false;
                    m_bTranscoding = false;
                    if (!m_recordActive)
                        p_spaz.Image = ix_spaz_stopImage;

                }

                // bb spaz "transcode" state animation 
                if (!m_recordActive && m_bTranscoding)
                {
                    // This final block decides the image and overrides any image set above. While
                    // transcoding and not recording, it switches between the two wait images on
                    // each tick; recording shows the record image, and anything else shows the
                    // stop image.
                    if (p_spaz.Image != ix_spaz_transWaitImage)
                        p_spaz.Image = ix_spaz_transWaitImage;
                    else
                        p_spaz.Image = ix_spaz_transWait2Image;
                }
                else if (m_recordActive)
                    p_spaz.Image = ix_spaz_recImage;
                else
                    p_spaz.Image = ix_spaz_stopImage;

            }
            else
            {
                // With no encoder the status reads OFF, and the timer stays stopped until it is
                // enabled again.
                this.st_transcodeQ_Text = "JOBQ: OFF";
                timerTranscodeQ.Enabled = false;        // don't waste time for disconnected case...
                m_bTranscoding = false;
            }
        }

        public void cf_send2deleteAgent(string msg, int data)
        {
            // Widens the int to a native-sized value and forwards it to the keyword overload.
            cf_send2deleteAgent(msg, (IntPtr) data);
        }

        public void cf_send2deleteAgent(string msg, nint data)
        {
            // If no agent target is known yet, the first process named "bbda" is looked up and the
            // ID of its first thread is stored, since PostThreadMessage addresses a thread. With
            // no such process, the message is dropped and only logged.
            if (ix_hWnd_BBDA == IntPtr.Zero)      // we assume this is in error, foudn BBDA where subscribing
            {
                Process[] bbdaProcess = Process.GetProcessesByName("bbda");

                if (bbdaProcess.Length > 0)
                {
                    ix_hWnd_BBDA = (IntPtr)bbdaProcess[0].Threads[0].Id;

                    Console.WriteLine("cf_send2deleteAgent(BBDA FoundByProcess)={0}", ix_hWnd_BBDA.ToString());
                }
                else
                {
                    Console.WriteLine("cf_send2deleteAgent(BBDA NOT FOUND!) ABORTED SEND");
                    return;
                }
            }

            // Each keyword maps to a fixed code, posted as wParam under BBDA_UM_MSG with data as
            // lParam; "show"/"main.open" and "hide"/"main.close" share codes. Unknown keywords
            // post nothing, and the match is case-sensitive.
            switch (msg)
            {
                case "quit":
                    PostThreadMessage((uint) (nint) ix_hWnd_BBDA, BBDA_UM_MSG, (nint) 666, data);
                    break;

                case "attach":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x7, data);
                    break;

                case "detach":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x8, data);
                    break;

                case "show":
                case "main.open":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x1, data);
                    break;
                case "hide":
                case "main.close":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x2, data);
                    break;

                case "setfolder":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0xA, data);
                    break;
                case "setmonitor":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0xB, data);
                    break;
                case "settypes":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0xC, data);
                    break;
                case "getconfig":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0xD, data);
                    break;
                case "status":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0xE, data);
                    break;

                case "start":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x14, data);
                    break;

                case "stop":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x28, data);
                    break;
                case "pause":
                    PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)0x1E, data);
                    break;
            }
        }

        /// <summary>
        /// Posts a raw code with no keyword mapping, after the same target lookup as the keyword
        /// overload; the open handler below calls it with BBDA_UM_GETCONFIG (9) and the agent ID as
        /// lParam.
        /// </summary>
        public void cf_send2deleteAgent(int wParam_msg, int lParam_data)
        {
            if (ix_hWnd_BBDA == IntPtr.Zero)      // we assume this is in error, found BBDA where subscribing
            {
                Process[] bbdaProcess = Process.GetProcessesByName("bbda");

                if (bbdaProcess.Length > 0)
                {
                    ix_hWnd_BBDA = (IntPtr)bbdaProcess[0].Threads[0].Id;

                    Console.WriteLine("cf_send2deleteAgent(BBDA FoundByProcess)={0}", ix_hWnd_BBDA.ToString());
                }
                else
                {
                    Console.WriteLine("cf_send2deleteAgent(BBDA NOT FOUND!) ABORTED SEND");
                    return;
                }
            }

            PostThreadMessage((uint)(nint)ix_hWnd_BBDA, BBDA_UM_MSG, (nint)wParam_msg, (nint)lParam_data);

        }

        /// <summary>
        /// Handles notifications from the agent, keyed by wParam; lParam carries an ID or a value
        /// passed to the shared-memory reader, and ilParam carries a status word. Any exception is
        /// swallowed by the empty catch, and unknown codes are ignored.
        /// </summary>
        private void cf_deleteAgentCallback(int wParam, nint lParam, int ilParam)
        {
            String val;

            try
            {

                switch (wParam)
                {
                    case 100:           // BBDA opened
                        // On open, a non-zero lParam is taken as the agent's ID; zero falls back
                        // to the process lookup, and if that also fails, the break skips the
                        // shared-memory setup below.
                        if (lParam != IntPtr.Zero)
                        {
                            ix_hWnd_BBDA = lParam;
                            Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_OPENED)={0}", (long)ix_hWnd_BBDA);
                        }
                        else
                        {
                            Process[] bbdaProcess = Process.GetProcessesByName("bbda");

                            if (bbdaProcess.Length > 0)
                            {
                                ix_hWnd_BBDA = (IntPtr)bbdaProcess[0].Threads[0].Id;

                                Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_OPENED)=NULL FoundByProcess[bbda]={0}", ix_hWnd_BBDA.ToString());
                            }
                            else
                            {
                                Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_OPENED)=NULL BBDA process not found.");
                                break;
                            }
                        }

                        if (m_FS_StatusBar != null)
                            FocusWindow(this.Handle);

                        // Each open notification creates a new shared-memory wrapper for the
                        // agent, replacing any earlier one.
                        ix_shm_BBDA = new bbdaSHM(ix_hWnd_BBDA);

                        //  to be sure we set right from outset, in case we get hide/show this will remain as folder appOptions wants...
                        if (m_appOptions.bbRecordEnable)
                        {
                            // The config string quotes folder, extensions and method. With
                            // recording enabled, transcoding on, output type "mpg", folder F and
                            // method M, it reads path='F' extn='mpg,ts,wav' how='M'; any other
                            // output type gives mp4 in place of mpg, and no transcoding gives
                            // ts,wav. Without recording, gs_file_base and bbda_extensions are
                            // used.
                            if (m_appOptions.bbRecordTranscodeEnable)
                            {
                                // new feature changed to "mp4" for BB "2.5"...
                                if (m_appOptions.gx_encoder_dvcihd.outputFileType == "mpg")
                                    val = "path='" + m_appOptions.gs_bbox_folder 
                                        + "' extn='" + "mpg,ts,wav"
                                        + "' how='" + m_appOptions.bbda_method + "'";
                                else
                                    val = "path='" + m_appOptions.gs_bbox_folder
                                        + "' extn='" + "mp4,ts,wav"
                                        + "' how='" + m_appOptions.bbda_method + "'";
                            }
                            else
                                val = "path='" + m_appOptions.gs_bbox_folder
                                    + "' extn='" + "ts,wav"
                                    + "' how='" + m_appOptions.bbda_method + "'";
                        }
                        else 
                        {
                            val = "path='"  + m_appOptions.gs_file_base
                                    + "' extn='" + m_appOptions.bbda_extensions 
                                    + "' how='" + m_appOptions.bbda_method + "'";
                        }
                            

                        // The string is written to shared memory before the config request is
                        // posted, and the stored agent status is then reset to 0.
                        ix_shm_BBDA.setString((int)ix_hWnd_BBDA, false, val);
                        cf_send2deleteAgent(BBDA_UM_GETCONFIG, (int)ix_hWnd_BBDA);

                        ii_BBDAstatus = 0;

                        break;

                    case 101:           // config
                        // Codes 101, 103, 104 and 105 read a string from shared memory using
                        // lParam and only log it; "SHM-NOTOPEN" is logged when no open
                        // notification has set up the memory.
                        if (ix_shm_BBDA != null)
                            val = ix_shm_BBDA.getString((int)lParam, true, "");
                        else
                            val = "SHM-NOTOPEN";

                        Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_CONFIG)={0}", val);
                        break;

                    case 103:           // folder
                        if (ix_shm_BBDA != null)
                            val = ix_shm_BBDA.getString((int)lParam, true, "");
                        else
                            val = "SHM-NOTOPEN";

                        Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_FOLDER)={0}", val);
                        break;
                    case 104:           // file types
                        if (ix_shm_BBDA != null)
                            val = ix_shm_BBDA.getString((int)lParam, true, "");
                        else
                            val = "SHM-NOTOPEN";

                        Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_FTYPES)={0}", val);
                        break;
                    case 105:           // method
                        if (ix_shm_BBDA != null)
                            val = ix_shm_BBDA.getString((int)lParam, true, "");
                        else
                            val = "SHM-NOTOPEN";

                        Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_METHOD)={0}", val);
                        break;

                    case 102:           // status
                        // Status keeps only the low 16 bits of ilParam; for example, 0x12345
                        // stores 0x2345.
                        ii_BBDAstatus = (ilParam & 0xFFFF);
                        break;

                    case 107:           // BBDA sends this back when it is coming to the foreground
                        FocusWindow(this.Handle);
                        break;

                    case 109:           // we know BBDA is closing itself
                        // On close, the ID, the shared memory and the status are cleared, so the
                        // next send does a fresh process lookup.
                        ix_hWnd_BBDA = IntPtr.Zero;
                        ix_shm_BBDA = null;
                        ii_BBDAstatus = 0;
                        FocusWindow(this.Handle);
                        Console.WriteLine("cf_deleteAgentCallback(DNG_CB_BBDA_CLOSED)");

                        break;
                }
            }
            catch { }

        }

    }
}
