/*
 * Shows one channel's video in a top-most window whose picture box handle (pb_ch1) is handed to a
 * dvrOS_instance, so the video draws inside it. SetMonitors and w_VideoPreview_init (or the
 * channel property) must run before the form is shown, because Load restores the saved geometry
 * for m_channel and checks it against the monitor rectangles. Resize does all layout. A maximise
 * request becomes a borderless full-monitor view with optional letterboxing, and each resize
 * re-binds the video window. FormClosing writes the geometry back and notifies the owner through
 * icb_CloseEvent. A 500 ms timer polls the cursor to show or hide overlay buttons and a slide-in
 * record panel that mirrors the main window's state. In PIP mode the timer and WndProc share a
 * drag anchor to move the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using NAudio.Wave;
using NAudio.CoreAudioApi;
using PelnoVoIPCCU;


namespace PelnoVo.DVCiHD
{
    public partial class w_VideoPreview : Form
    {
        /// <summary>
        /// Win32 message codes. WndProc compares the low 32 bits of a WM_PARENTNOTIFY wParam
        /// against the left-button codes.
        /// </summary>
        public const int WM_PARENTNOTIFY = 0x210;
        public const int WM_CHAR = 0x0102;
        public const int WM_SETTEXT = 0x000C;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_CLOSE = 0x0010;
        public const int WM_COMMAND = 0x0111;
        public const int WM_CLEAR = 0x0303;
        public const int WM_DESTROY = 0x0002;   // Destroy() message - used to kill window
        public const int WM_GETTEXT = 0x000D;
        public const int WM_GETTEXTLENGTH = 0x000E;
        public const int WM_LBUTTONDBLCLK = 0x0203;

        public const int MK_CONTROL = 0x8;
        public const int MK_SHIFT = 0x4;

        // AnimateWindow flags
        private const int AW_HOR_POSITIVE = 0x00000001;
        private const int AW_HOR_NEGATIVE = 0x00000002;
        private const int AW_HIDE = 0x00010000;
        private const int AW_ACTIVATE = 0x00020000;
        private const int AW_SLIDE = 0x00040000;

        /// <summary>
        /// Direction passed to fade(): OUT hides the overlays, IN shows them.
        /// </summary>
        private enum VPFADE_method_e
        {
            VPFADE_OUT,
            VPFADE_IN
        };

        /// <summary>
        /// Bit flags that can be combined: INFOnWINDOW is INFO|WINDOW (1|2=3) and VFFADE_ALL is all
        /// three bits (1|2|4=7). fade() tests each bit with vpf_isSet.
        /// </summary>
        private enum VPFADE_element_e
        {
            VPFADE_INFO = 0x01,
            VPFADE_WINDOW = 0x02,
            VPFADE_INFOnWINDOW = 0x03,
            VPFADE_CONTROLS = 0x04,
            VPFADE_VFFADE_ALL = 0x07
        };

        /// <summary>
        /// Ticks the overlays stay visible after the cursor stops moving inside the window or
        /// leaves it. At the designer's 500 ms timer interval, 20 ticks is about ten seconds.
        /// </summary>
        private const int C_FadeCount = 20;
        /// <summary>
        /// Countdown reset to C_FadeCount whenever the cursor moves inside the window. Fade-out
        /// happens when it drops below zero, so 21 decrements after a reset.
        /// </summary>
        private int m_iFadeCount = 0;
        /// <summary>
        /// True while the info label and window buttons are brought in front of the video. PIP mode
        /// sets it so the first timer pass does not fade them in again.
        /// </summary>
        private bool m_bFadedIn = false;
        /// <summary>
        /// True once the control panel has slid in. Resize clears it whenever it parks the panel
        /// off the right edge.
        /// </summary>
        private bool m_bFadedControlsIn = false;

        /// <summary>
        /// Cursor position in screen coordinates from the previous timer tick, used to tell whether
        /// the mouse moved between ticks.
        /// </summary>
        private int m_lastMouseX = 0;
        private int m_lastMouseY = 0;

        /// <summary>
        /// Set by WndProc on a left-button notification in PIP mode. Cleared by a button-up
        /// notification or when the timer sees the left button no longer pressed.
        /// </summary>
        private bool ib_mouseDown = false;
        /// <summary>
        /// Drag anchor. After each move it is replaced by the current point, so each tick moves the
        /// window only by the distance since the last tick.
        /// </summary>
        private Point ix_mouseDown = new Point(0,0);

        /// <summary>
        /// Invoked from FormClosing with this form and its channel. Any exception it throws is
        /// shown in a message box rather than passed on.
        /// </summary>
        public delegate void VideoPreviewClosingCallback(object Sender, int Channel);
        public VideoPreviewClosingCallback icb_CloseEvent = null;
        /// <summary>
        /// Set on the first FormClosing pass. Any later pass is cancelled and logged instead of
        /// saving the geometry and calling the callback a second time.
        /// </summary>
        private bool ib_formClosing = false;
        private bool ib_dirty = false;

        /// <summary>
        /// Enabled when either undock fading or PIP mode is on. Load starts the mouse timer only
        /// when this is true, and the timer skips the fade-out calls when it is false.
        /// </summary>
        private bool m_fadeEnable = true;
        /// <summary>
        /// When false, the timer never slides the control panel in, though it still tracks the
        /// m_bFadedControlsIn state.
        /// </summary>
        private bool m_controlsEnable = true;

        /// <summary>
        /// Full-screen size used when no monitor list exists. Resize overwrites these with the
        /// bounds of the monitor the window is on.
        /// </summary>
        public int maxWidth { get { return m_maxWidth; } set { m_maxWidth=value; } }
        public int maxHeight { get { return m_maxHeight; } set { m_maxHeight=value; } }
        public int channel { get { return m_channel; } set { m_channel=value; } }

        /// <summary>
        /// Reading Handle makes WinForms create the picture box's native window if it does not
        /// exist yet. This handle is what ix_video draws into.
        /// </summary>
        public IntPtr preview_hWnd { get { return pb_ch1.Handle; } }

        /// <summary>
        /// Stays true until the end of Load. The aspect-lock and exit-full-screen click handlers
        /// return early while it is set.
        /// </summary>
        private bool ib_formLoading = true;
        private bool ib_lockAspect = false;
        private bool ib_Is16x9 = true;
        private bool ib_isMaximised = false;
        private bool ib_isUndockedAtStartup = false;
        private dvrOptions ix_options = null;

        /// <summary>
        /// Main window. Timer ticks read its recording status, and the panel buttons call into it.
        /// Every use is guarded by a null check.
        /// </summary>
        private DVCi2HDmain ix_parent;
        /// <summary>
        /// Video output that gets the picture box handle on every resize. It is null before
        /// w_VideoPreview_init and after w_ViewPreview_detachAndClose.
        /// </summary>
        private dvrOS_instance ix_video = null;

        /// <summary>
        /// Normal-window geometry captured just before going full screen. It is restored by the
        /// exit-full-screen button and is what FormClosing saves while maximised.
        /// </summary>
        private Point m_lastPosition;
        private Size m_lastSize;
        private int m_maxWidth = 1920;
        private int m_maxHeight = 1080;
        /// <summary>
        /// Zero means no monitor list was given. Load then skips the off-screen check, and Resize
        /// maximises to (0,0) at m_maxWidth by m_maxHeight.
        /// </summary>
        private int m_nMonitors = 0;
        private Rectangle[] m_Monitors;
        private int m_channel;
        private int m_lastWidth;
        private int m_lastHeight;
        /// <summary>
        /// Load and Resize index the array from 0 to nMonitors-1, so it must hold at least
        /// nMonitors rectangles.
        /// </summary>
        public void SetMonitors(int nMonitors, Rectangle[] aMonitors)
        {
            m_nMonitors = nMonitors;
            m_Monitors = aMonitors;
        }
        /// <summary>
        /// The designer creates the form borderless. The constructor switches it to a sizable frame
        /// with a control box and records the starting geometry before Load changes it.
        /// </summary>
        public w_VideoPreview(DVCi2HDmain aParent, dvrOptions aOptions, int maxWidth, int maxHeight)
        {
            ix_parent = aParent;
            ix_options = aOptions;

            InitializeComponent();

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            ControlBox = true;

            m_maxHeight = maxHeight;
            m_maxWidth = maxWidth;
            m_lastPosition = this.Location;
            m_lastSize = this.Size;
            m_lastWidth = m_lastSize.Width;
            m_lastHeight = m_lastSize.Height;

            // An x of Width plus the panel's own width puts the panel past the right edge, so it
            // stays out of view until fade() slides it in.
            p_controls.Location = new System.Drawing.Point(this.Width + p_controls.Width, p_controls.Location.Y);

            st_info.Text = "";

            // init fader
            m_fadeEnable = ix_options.enableUnDockFade || ix_options.enablePipMode;

            // when true will fade in controls for undock preview windows
            m_controlsEnable = ix_options.enableUnDockControls;
        }

        /// <summary>
        /// Applies the saved size, position, maximised state and aspect lock for this channel. It
        /// then lays out the picture once, starts cursor polling, and only after clearing
        /// ib_formLoading sets Maximized, which makes Resize switch to full screen.
        /// </summary>
        private void w_VideoPreview_Load(object sender, EventArgs e)
        {
            tbl_previewWindowConfig.pwc_Window pwc;

            if (ix_options.getPreviewWindowConfig(m_channel, out pwc))
            {
                ib_isMaximised = pwc.isMaximised;
                ib_lockAspect = pwc.isAspectLocked;

                this.Size = new Size(pwc.width, pwc.height);
                this.SetDesktopLocation(pwc.x, pwc.y);

                bool okToLoad = false;

                // Only the window's top-left corner is tested, with inclusive bounds. Example: for
                // a monitor Rectangle(1920,0,1920,1080), Left is 1920 and Right is 3840, so a
                // saved position of (2000,50) is accepted.
                for (int i = 0; i < m_nMonitors; i++)
                {
                    if (this.Location.X >= m_Monitors[i].Left && this.Location.X <= m_Monitors[i].Right
                        && this.Location.Y >= m_Monitors[i].Top && this.Location.Y <= m_Monitors[i].Bottom)
                    {
                        okToLoad = true;
                        break;
                    }
                }

                if (ib_lockAspect)
                {
                    btn_lockAspect.Image = pb_ARlocked.Image;
                }
                else
                {
                    btn_lockAspect.Image = pb_ARnotLocked.Image;
                }

                // A saved position outside every known monitor is moved to (100,100) and opened
                // unmaximised. This check is skipped when no monitor list exists.
                if (!okToLoad && m_nMonitors != 0)
                {
                    ib_isMaximised = false;

                    this.SetDesktopLocation(100, 100);
                }

                Console.WriteLine("QPOP: LoadingSaved W={0} H={1} @({2},{3}) IsMax={4}", pwc.width, pwc.height, pwc.x, pwc.y, pwc.isMaximised ? "Yes" : "No");
            }
            else
            {
                // On failure pwc holds whatever the out parameter returned, and the window keeps
                // its designer size and position.
                Console.WriteLine("QPOP: ERROR LoadingSaved W={0} H={1} @({2},{3}) IsMax={4}", pwc.width, pwc.height, pwc.x, pwc.y, pwc.isMaximised ? "Yes" : "No");
            }

            // Lays out pb_ch1 for the restored size and re-binds the video window.
            w_VideoPreview_Resize(null, null);

            // start mouse watching if fades are enabled
            if (m_fadeEnable)
            {
                timerMouseMove.Enabled = true;
            }
            ib_dirty = false;

            if (ix_options.enablePipMode)
            {
                ControlBox = false;
                this.btn_exitWindow.Visible = true;
                m_bFadedIn = true;    // so we dont fade initially
            }

            ib_formLoading = false;

            // This assignment raises Resize, which turns the maximised state into a borderless
            // full-monitor layout.
            if (ib_isMaximised)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Saves this window's geometry to the options per channel and then notifies the owner.
        /// While maximised, the pre-full-screen bounds are saved with isMaximised set, so the next
        /// Load restores a normal frame and then maximises it.
        /// </summary>
        private void w_VideoPreview_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (ib_formClosing)
            {
                Console.WriteLine("QPOP: w_VideoPreview_FormClosing() Nested call ignored CH={0}", m_channel);
                // Cancels only the nested close request. The first pass keeps running to
                // completion.
                e.Cancel = true;
                return;
            }
            ib_formClosing = true;

            Console.WriteLine("QPOP: w_VideoPreview_FormClosing({0}) Started", m_channel);

            tbl_previewWindowConfig.pwc_Window pwc;
            if (ix_options.getPreviewWindowConfig(m_channel, out pwc))
            {
                pwc.isMaximised = ib_isMaximised;
                pwc.isAspectLocked = ib_lockAspect;
                // False unless closeWithReOpenAtStartup set it before calling Close.
                pwc.isUndockedAtStartup = ib_isUndockedAtStartup;
                if (ib_isMaximised)
                {
                    pwc.x = m_lastPosition.X;
                    pwc.y = m_lastPosition.Y;
                    pwc.width = m_lastSize.Width;
                    pwc.height = m_lastSize.Height;
                }
                else
                {
                    pwc.x = this.DesktopLocation.X;
                    pwc.y = this.DesktopLocation.Y;
                    pwc.width = this.Width;
                    pwc.height = this.Height;
                }
                ix_options.setPreviewWindowConfig(m_channel, pwc);
                Console.WriteLine("QPOP: Saving CH{5}/{6} W={0} H={1} @({2},{3}) IsMax={4}", pwc.width, pwc.height, pwc.x, pwc.y, pwc.isMaximised ? "Yes" : "No", pwc.channel, m_channel);
            }
            else
            {
                Console.WriteLine("QPOP: ERROR Saving CH{5}/{6} W={0} H={1} @({2},{3}) IsMax={4}", pwc.width, pwc.height, pwc.x, pwc.y, pwc.isMaximised ? "Yes" : "No", pwc.channel, m_channel);
            }

            // the callback for it to know tell parent about it closing
            if (icb_CloseEvent != null)
            {
                try
                {
                    icb_CloseEvent(this, m_channel);
                }
                catch (Exception er)
                {
                    System.Windows.Forms.MessageBox.Show("Opps : Channel=" + m_channel.ToString() + " MSG=" + er.Message, "UndockClose Error");
                }
            }
            Console.WriteLine("QPOP: w_VideoPreview_FormClosing({0}) Finished", m_channel);
            return;
        }

        /// <summary>
        /// Binds the channel, aspect information and video output. If a saved config exists, Load
        /// later replaces ib_lockAspect with its stored value. Only the locked icon is set here;
        /// Load sets the icon in either case.
        /// </summary>
        public bool w_VideoPreview_init(int aChannel, string aChannelID, bool aIs16x9, bool aUseAspect, dvrOS_instance aVideo)
        {
            ib_Is16x9 = aIs16x9;
            m_channel = aChannel;
            ib_lockAspect = aUseAspect;
            if (ib_lockAspect)
            {
                btn_lockAspect.Image = pb_ARlocked.Image;
            }

            ix_video =  aVideo;
            // Example: channel 2 with ID "A" on a 16x9 source gives "CH2[A] 16x9".
            st_info.Text = "CH" + aChannel.ToString() + "[" + aChannelID + "] " + (aIs16x9 ? "16x9" : "4:3");

            return true;
        }

        /// <summary>
        /// Marks the window to be reopened at startup, then closes it. FormClosing writes that flag
        /// into the saved config.
        /// </summary>
        public void closeWithReOpenAtStartup()
        {
            ib_isUndockedAtStartup = true;
            this.Close();
        }

        /// <summary>
        /// Drops the video output and the callback before closing. As a result, FormClosing does
        /// not notify the owner and any Resize during the close does not re-bind a window handle.
        /// With m_channel at -1, FormClosing looks up channel -1 when saving.
        /// </summary>
        public void w_ViewPreview_detachAndClose()
        {
            // clear parms and do a close
            // tidy
            if (ix_video != null)
            {
                ix_video = null;
            }

            if (icb_CloseEvent != null)
            {
                icb_CloseEvent = null;
            }

            m_channel = -1;
            ib_dirty = false;

           this.Close();
        }

        /// <summary>
        /// Handles three cases. A Maximized request is converted into a Normal, borderless window
        /// sized to its monitor. In normal mode the picture is laid out in the client area. While
        /// already in full screen, nested Resize events skip the layout and only re-bind the video
        /// window.
        /// </summary>
        private void w_VideoPreview_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // Set before the bounds change below, so the Resize events raised by those changes
                // fall into the already-full-screen path and do not redo the layout.
                ib_isMaximised = true; 
                btn_exitFullScreen.Visible = true;
                btn_exitWindow.Visible = true;
                btn_lockAspect.Visible = false;
                

                // get back to normal
                WindowState = FormWindowState.Normal;

                MaximizeBox = false;
                MinimizeBox = false;
                ControlBox = false;
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

                // Read after returning to Normal, so these hold the pre-maximise bounds that
                // exit-full-screen and FormClosing rely on.
                m_lastSize = this.Size;
                m_lastPosition = this.Location;

                int monIdx = -1;
                Point newLoc = new Point(0, 0);

                for (int i = 0; i < m_nMonitors; i++)
                {
                    if (this.Location.X >= m_Monitors[i].Left && this.Location.X <= m_Monitors[i].Right
                        && this.Location.Y >= m_Monitors[i].Top && this.Location.Y <= m_Monitors[i].Bottom)
                    {
                        monIdx = i;
                        break;
                    }
                }

                if (monIdx != -1)
                {
                    // The window goes to the top-left of the monitor containing its top-left
                    // corner, and that monitor's size becomes the full-screen size.
                    newLoc = new Point(m_Monitors[monIdx].Left, m_Monitors[monIdx].Top);

                    // resize
                    m_maxHeight = m_Monitors[monIdx].Bottom - m_Monitors[monIdx].Top;
                    m_maxWidth = m_Monitors[monIdx].Right - m_Monitors[monIdx].Left;
                }

                // With no monitor list, newLoc stays (0,0) and the size comes from m_maxWidth and
                // m_maxHeight.
                if (monIdx != -1 || m_nMonitors == 0)
                {
                    btn_exitFullScreen.Visible = true;
                    btn_exitWindow.Visible = true;

                    // move the window to the desired monitor
                    this.Location = newLoc;
                    this.Width = m_maxWidth;
                    this.Height = m_maxHeight;
                    // Letterboxing with integer math. Example: on a 2560x1080 monitor, 16:9 gives
                    // 2560*9/16=1440, which is more than 1080. The picture is therefore 1920x1080
                    // at x=(2560-1920)/2=320. On 1920x1200, 1080 is not more than 1200, so the
                    // picture is 1920x1080 at y=60.
                    if (ib_lockAspect)
                    {
                        if (ib_Is16x9)
                        {
                            // do 16:9
                            if ((((m_maxWidth * 9) / 16) > m_maxHeight))
                            {
                                // part screen up-down
                                pb_ch1.Size = new Size((m_maxHeight * 16) / 9, m_maxHeight);
                                pb_ch1.Location = new Point(((m_maxWidth - ((m_maxHeight * 16) / 9)) / 2), 0);
                            }
                            else
                            {
                                // part screen left-right
                                pb_ch1.Size = new Size(m_maxWidth, (m_maxWidth * 9) / 16);
                                pb_ch1.Location = new Point(0, (m_maxHeight - ((m_maxWidth * 9) / 16)) / 2);
                            }
                        }
                        else
                        {
                            // The 4:3 case uses the same rule. Example: 1920x1080 gives
                            // 1920*3/4=1440, which is more than 1080, so the picture is 1440x1080
                            // at x=240.
                            if ((((m_maxWidth * 3) / 4) > m_maxHeight))
                            {
                                // part screen up-down
                                pb_ch1.Size = new Size((m_maxHeight * 4) / 3, m_maxHeight);
                                pb_ch1.Location = new Point(((m_maxWidth - ((m_maxHeight * 4) / 3)) / 2), 0);
                            }
                            else
                            {
                                // part screen left-right
                                pb_ch1.Size = new Size(m_maxWidth, (m_maxWidth * 3) / 4);
                                pb_ch1.Location = new Point(0, (m_maxHeight - ((m_maxWidth * 3) / 4)) / 2);
                            }
                        }
                    }
                    else
                    {
                        pb_ch1.Size = new Size(m_maxWidth, m_maxHeight);
                        pb_ch1.Location = new Point(0, 0);
                    }

                    // put controls offscreen and let fader bring them back
                    p_controls.Location = new System.Drawing.Point(this.Width + p_controls.Width, (this.Height - p_controls.Height) / 3);
                    m_bFadedControlsIn = false;
                }
                else
                {
                    // No known monitor contains the window, so full screen is abandoned and the
                    // sizable frame is restored at (100,100).
                    ib_isMaximised = false;
                    btn_exitFullScreen.Visible = false;
                    btn_exitWindow.Visible = false;
                    btn_lockAspect.Visible = true;

                    // pop back to normal
                    WindowState = FormWindowState.Normal;

                    MaximizeBox = true;
                    MinimizeBox = false;
                    ControlBox = true;
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;

                    this.Location = new Point(100, 100);
                    m_lastPosition = this.Location;
                }
            }
            else
            {
                // Layout uses the client rectangle, so the border and title bar are excluded.
                // Example: an 800x600 client with 16:9 locked gives 800*9/16=450, which does not
                // exceed 600, so the picture is 800x450 at y=75.
                if (!ib_isMaximised)
                {
                    // normal mode, non-fullscreen
                    int parentWidth = this.ClientRectangle.Width;
                    int parentHeight  = this.ClientRectangle.Height;

                    // now buld the windows given the current available space
                    if (ib_lockAspect)
                    {
                        if (ib_Is16x9)
                        {
                            // do 16:9
                            if ((((parentWidth * 9) / 16) > parentHeight))
                            {
                                // part screen up-down
                                pb_ch1.Size = new Size((parentHeight * 16) / 9, parentHeight);
                                pb_ch1.Location = new Point(((parentWidth - ((parentHeight * 16) / 9)) / 2), 0);
                            }
                            else
                            {
                                // part screen left-right
                                pb_ch1.Size = new Size(parentWidth, (parentWidth * 9) / 16);
                                pb_ch1.Location = new Point(0, ((parentHeight - ((parentWidth * 9) / 16)) / 2));
                            }
                        }
                        else
                        {
                            if ((((parentWidth * 3) / 4) > parentHeight))
                            {
                                // part screen up-down
                                pb_ch1.Size = new Size((parentHeight * 4) / 3, parentHeight);
                                pb_ch1.Location = new Point(((parentWidth - ((parentHeight * 4) / 3)) / 2), 0);
                            }
                            else
                            {
                                // part screen left-right
                                pb_ch1.Size = new Size(parentWidth, (parentWidth * 3) / 4);
                                pb_ch1.Location = new Point(0, ((parentHeight - ((parentWidth * 3) / 4)) / 2));
                            }
                        }
                    }
                    else
                    {
                        pb_ch1.Size = new Size(parentWidth, parentHeight);
                        pb_ch1.Location = new Point(0, 0);
                    }

                    m_lastWidth = this.Width;
                    m_lastHeight = this.Height;

                    // put controls offscreen and let fader bring them back
                    p_controls.Location = new System.Drawing.Point(this.Width + p_controls.Width, (this.Height - p_controls.Height) / 3);
                    m_bFadedControlsIn = false;
                    // In PIP mode the frame controls stay hidden in favour of the overlay close
                    // button, and the overlays are marked as already shown.
                    if (ix_options.enablePipMode)
                    {
                        ControlBox = false;
                        this.btn_exitWindow.Visible = true;
                        m_bFadedIn = true;    // so we dont fade initially
                    }
                    else
                    {
                        ControlBox = true;
                        btn_exitWindow.Visible = false;
                    }
                }
            }


            // set new window
            if (ix_video != null)
            {
                // Re-binds the video on every resize so the output follows the picture box's new
                // size.
                ix_video.setWindow(this.preview_hWnd);
            }

        }

        /// <summary>
        /// Restores the saved normal bounds and the sizable frame. ib_isMaximised is cleared first
        /// so the Resize raised by the size change lays out pb_ch1 in normal mode.
        /// </summary>
        private void btn_exitFullScreen_Click(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }

            ib_isMaximised = false;
            btn_exitFullScreen.Visible = false;
            btn_exitWindow.Visible = false;
            btn_lockAspect.Visible = true;

            this.Size = m_lastSize;
            this.Location = m_lastPosition;

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            MaximizeBox = true;
            ControlBox = true;

        }

        /// <summary>
        /// Toggles the aspect lock, swaps the button icon, and re-runs Resize to lay the picture
        /// out again. Clicks during Load are ignored.
        /// </summary>
        private void btn_lockAspect_Click(object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }

            if (ib_lockAspect)
            {
                ib_lockAspect = false;
                btn_lockAspect.Image = pb_ARnotLocked.Image;
                w_VideoPreview_Resize(null, null);
            }
            else
            {
                ib_lockAspect = true;
                btn_lockAspect.Image = pb_ARlocked.Image;
                w_VideoPreview_Resize(null, null);
            }
        }

        private void w_VideoPreview_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// True only when every bit of aCheck is present in aElement. Example: VFFADE_ALL (7) with
        /// CONTROLS (4) gives 7&amp;4=4, so true. INFOnWINDOW (3) with CONTROLS gives 3&amp;4=0, so
        /// false.
        /// </summary>
        private bool vpf_isSet(VPFADE_element_e aElement, VPFADE_element_e aCheck)
        {
            int lMethod = (int)aElement;
            int lCheck = (int)aCheck;

            if ((lMethod & lCheck) == lCheck)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The info and window groups are shown or hidden only by z-order: SendToBack puts them
        /// behind the video picture boxes, and BringToFront puts them over the video. Only the
        /// control panel is animated, with a 500 ms horizontal slide.
        /// </summary>
        private void fade(VPFADE_element_e element, VPFADE_method_e method)
        {
            if (vpf_isSet(element, VPFADE_element_e.VPFADE_INFO))
            {
                switch (method)
                {
                    case VPFADE_method_e.VPFADE_OUT:
                        st_info.SendToBack();
                        btn_lockAspect.SendToBack();
                        break;
                    case VPFADE_method_e.VPFADE_IN:
                        st_info.BringToFront();
                        btn_lockAspect.BringToFront();
                        break;
                }
            }

            if (vpf_isSet(element, VPFADE_element_e.VPFADE_WINDOW))
            {
                switch (method)
                {
                    case VPFADE_method_e.VPFADE_OUT:
                        btn_exitFullScreen.SendToBack();
                        btn_exitWindow.SendToBack();
                        break;
                    case VPFADE_method_e.VPFADE_IN:
                        btn_exitFullScreen.BringToFront();
                        btn_exitWindow.BringToFront();
                        break;
                }
            }

            if (vpf_isSet(element, VPFADE_element_e.VPFADE_CONTROLS))
            {
                switch (method)
                {
                    case VPFADE_method_e.VPFADE_OUT:
                        // Slides the panel out to the right and hides it, then parks it past the
                        // right edge. Resize and the next slide-in both assume that parked
                        // position.
                        PelnoVoIPCCU.Util.AnimateWindow(p_controls.Handle, 500,
                        AW_HOR_POSITIVE | AW_SLIDE | AW_HIDE);
                        p_controls.Location = new Point(this.Width + p_controls.Width, p_controls.Location.Y);

                        break;
                    case VPFADE_method_e.VPFADE_IN:
                        // The panel is placed flush with the right edge while hidden, so the
                        // activating slide from the right ends at its final position.
                        p_controls.Visible = true;
                        p_controls.Hide();
                        p_controls.Location = new Point(this.Width - p_controls.Width, p_controls.Location.Y);
                        PelnoVoIPCCU.Util.AnimateWindow(p_controls.Handle, 500,
                            AW_HOR_NEGATIVE | AW_SLIDE | AW_ACTIVATE);
                        break;
                }
            }
        }

        /// <summary>
        /// Polls the cursor in screen coordinates each tick. Movement inside the window resets the
        /// countdown, shows the info and window buttons, and shows the control panel when the
        /// cursor is in the right-edge strip. Otherwise the countdown runs down and everything
        /// fades out. In PIP mode the same tick also drags the window while the left button is
        /// held.
        /// </summary>
        private void timerMouseMove_Tick(object sender, EventArgs e)
        {
            Point p = Cursor.Position;

            if (m_lastMouseX != p.X || m_lastMouseY != p.Y)
            {
                m_lastMouseX = p.X;
                m_lastMouseY = p.Y;

                if (p.X > Location.X && p.X < Location.X + this.Width
                     && p.Y > Location.Y && p.Y < Location.Y + this.Height)
                {
                    // inside the window
                    int dif_x = p.X - Location.X;
                    int dif_y = p.Y - Location.Y;


                    m_iFadeCount = C_FadeCount;

                    if (m_bFadedIn == false)
                    {

                        fade(VPFADE_element_e.VPFADE_INFOnWINDOW, VPFADE_method_e.VPFADE_IN);
                        m_bFadedIn = true;
                    }
                    // The strip is the rightmost 80 px, excluding 48 px at the top and bottom.
                    // Example: on a 512x288 window, dif_x must lie in (432,512) and dif_y in
                    // (48,240).
                    if ((dif_x > Width - 80 && dif_x < Width) && (dif_y < (Height - 48) && dif_y > 48))
                    {
                        if (!m_bFadedControlsIn && m_controlsEnable)
                        {
                            fade(VPFADE_element_e.VPFADE_CONTROLS, VPFADE_method_e.VPFADE_IN);
                        }
                        m_bFadedControlsIn = true;
                    }

                    // Drag step. Example: anchor (500,300) with the cursor now at (520,310) moves
                    // the window by (+20,+10) and makes (520,310) the new anchor.
                    if (ix_options.enablePipMode && ib_mouseDown)
                    {
                        int delta_x = p.X - ix_mouseDown.X;
                        int delta_y = p.Y - ix_mouseDown.Y;

                        if (delta_x != 0 || delta_y != 0)
                        {
                            ix_mouseDown = p;
                            Location = new Point(Location.X + delta_x, Location.Y + delta_y);
                        }

                        if ((Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                        {
                            ib_mouseDown = false;
                        }
                    }
                }
                else
                {
                    // outside the window - so do move the window
                    if (ix_options.enablePipMode && ib_mouseDown)
                    {
                        int delta_x = p.X - ix_mouseDown.X;
                        int delta_y = p.Y - ix_mouseDown.Y;

                        if (delta_x != 0 || delta_y != 0)
                        {
                            ix_mouseDown = p;
                            Location = new Point(Location.X + delta_x, Location.Y + delta_y);
                        }

                        if ((Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                        {
                            ib_mouseDown = false;
                        }
                    }

                    if (m_bFadedIn || m_bFadedControlsIn)
                    {
                        m_iFadeCount--;
                        if (m_iFadeCount < 0)
                        {
                            if (m_fadeEnable)
                            {
                                fade(VPFADE_element_e.VPFADE_VFFADE_ALL, VPFADE_method_e.VPFADE_OUT);
                            }
                            m_bFadedControlsIn = false;
                            m_bFadedIn = false;
                        }
                    }
                }
            }
            else
            {
                if (p.X > Location.X && p.X < Location.X + this.Width
                     && p.Y > Location.Y && p.Y < Location.Y + this.Height)
                {
                    // inside the window
                    int dif_x = p.X - Location.X;
                    int dif_y = p.Y - Location.Y;
                    // A still cursor over the panel area counts down only the info and window
                    // overlays, so the control panel stays visible. Anywhere else inside the
                    // window, everything counts down.
                    if (dif_x > Width - 48 && dif_y > p_controls.Location.Y && dif_y < Height - 48)
                    {
                        // inside the box
                        if (m_bFadedIn)
                        {
                            m_iFadeCount--;
                            if (m_iFadeCount < 0)
                            {
                                // fade it back into its shell
                                if (m_fadeEnable)
                                {
                                    fade(VPFADE_element_e.VPFADE_INFOnWINDOW, VPFADE_method_e.VPFADE_OUT);
                                }
                                m_bFadedIn = false;
                            }
                        }
                    }
                    else
                    {
                        // outside the box
                        if (m_bFadedIn || m_bFadedControlsIn)
                        {
                            m_iFadeCount--;
                            if (m_iFadeCount < 0)
                            {
                                // fade it back into its shell
                                if (m_fadeEnable)
                                {
                                    fade(VPFADE_element_e.VPFADE_VFFADE_ALL, VPFADE_method_e.VPFADE_OUT);
                                }
                                m_bFadedIn = false;
                                m_bFadedControlsIn = false;
                            }
                        }
                    }
                }
                else
                {
                    if (m_bFadedIn)
                    {
                        m_iFadeCount--;
                        if (m_iFadeCount < 0)
                        {
                            // fade it back into its shell
                            if (m_fadeEnable)
                            {
                                fade(VPFADE_element_e.VPFADE_VFFADE_ALL, VPFADE_method_e.VPFADE_OUT);
                            }
                            m_bFadedIn = false;
                            m_bFadedControlsIn = false;
                        }
                    }
                }
                if (ix_options.enablePipMode)
                {
                    if (ib_mouseDown)
                    {
                        if ((Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                        {
                            ib_mouseDown = false;
                        }
                    }
                }
            }

            // check for control playback info
            if (m_bFadedControlsIn && ix_parent != null)
            {
                st_info.Text = ix_parent.st_filename_Text;
                cb_clip.Visible = ix_parent.mcb_clip.Visible;
                cb_clip.Text = ix_parent.mcb_clip.Text;

                if (cb_rec.Enabled != ix_parent.mcb_rec.Enabled)
                {
                    cb_rec.Enabled = ix_parent.mcb_rec.Enabled;
                    cb_rec.ImageIndex = ix_parent.mcb_rec.ImageIndex;
                }

                if (cb_stop.Enabled != ix_parent.mcb_stop.Enabled)
                {
                    cb_stop.Enabled = ix_parent.mcb_stop.Enabled;
                    cb_stop.ImageIndex = ix_parent.mcb_stop.ImageIndex;
                }

                st_recTimecode.Text = ix_parent.st_timecode_Text.Substring(0,8);
            }

        }

        /// <summary>
        /// Close runs FormClosing, which saves the geometry and calls the close callback.
        /// </summary>
        private void btn_exitWindow_Click(object sender, EventArgs e)
        {
            // exit window
            this.Close();
        }

        private void st_info_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The panel buttons forward to the main window's handlers. Nothing happens when ix_parent
        /// is null.
        /// </summary>
        private void cb_rec_Click(object sender, EventArgs e)
        {
            if (ix_parent != null)
            {
                ix_parent.pcf_record("");
            }
        }

        private void cb_stop_Click(object sender, EventArgs e)
        {
            if (ix_parent != null)
            {
                ix_parent.pcf_stop();
            }
        }

        private void cb_still_Click(object sender, EventArgs e)
        {
            if (ix_parent != null)
            {
                ix_parent.pcf_still("","");
            }
        }

        private void cb_clip_Click(object sender, EventArgs e)
        {
            if (ix_parent != null)
            {
                ix_parent.cb_clip_Click(null, null);
            }
        }

        private void pb_ch1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!ib_mouseDown)
            {
                return;
            }

            // we get both move and mouse activities, so we treat them all the same in terms of move

            // where are we and how far were are we from start
            // so set a new start here
            int dif_x = e.X - ix_mouseDown.X;
            int dif_y = e.Y - ix_mouseDown.Y;
            ix_mouseDown = e.Location;
            this.Location = new Point(Location.X + dif_x, Location.Y + dif_y);
        }

        // the only capture is when mouse is up/down
        protected override void WndProc(ref Message m)
        {
            // WM_PARENTNOTIFY reaches this form when a child window, such as the video picture
            // box, receives a mouse press. In PIP mode a left press records the screen-space drag
            // anchor, and the timer then moves the window. The message always continues to
            // base.WndProc.
            if (m.Msg == WM_PARENTNOTIFY && ix_options.enablePipMode)
            {
                int lLower;

                // for opengl (PIP) the window move is on always
                lLower = unchecked((int)(m.WParam.ToInt64() & 0xFFFFFFFF));

                if (lLower == WM_LBUTTONDOWN)
                {
                    ix_mouseDown = Cursor.Position;
                    ib_mouseDown = true;
                }
                else if (lLower == WM_LBUTTONUP)
                {
                    ib_mouseDown = false;
                }
            }
            // Call the base class so that the base class can process the message m.
            base.WndProc(ref m);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns timerMouseMove, so disposing it also stops and frees
            // the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls. Controls added earlier sit higher in z-order, so p_controls and the
        /// buttons sit above pb_ch1, which sits above pb_blank. The timer ticks every 500 ms, and
        /// the form is top-most and borderless until the constructor changes the border.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(w_VideoPreview));
            this.pb_ch1 = new System.Windows.Forms.PictureBox();
            this.btn_exitFullScreen = new System.Windows.Forms.Button();
            this.st_info = new System.Windows.Forms.Label();
            this.btn_lockAspect = new System.Windows.Forms.Button();
            this.pb_ARnotLocked = new System.Windows.Forms.PictureBox();
            this.pb_ARlocked = new System.Windows.Forms.PictureBox();
            this.timerMouseMove = new System.Windows.Forms.Timer(this.components);
            this.btn_exitWindow = new System.Windows.Forms.Button();
            this.p_controls = new System.Windows.Forms.Panel();
            this.st_recTimecode = new System.Windows.Forms.Label();
            this.cb_clip = new System.Windows.Forms.Button();
            this.cb_still = new System.Windows.Forms.Button();
            this.cb_stop = new System.Windows.Forms.Button();
            this.cb_rec = new System.Windows.Forms.Button();
            this.pb_blank = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ARnotLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ARlocked)).BeginInit();
            this.p_controls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_blank)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_ch1
            // 
            this.pb_ch1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_ch1.Image = ((System.Drawing.Image)(resources.GetObject("pb_ch1.Image")));
            this.pb_ch1.Location = new System.Drawing.Point(0, 0);
            this.pb_ch1.Margin = new System.Windows.Forms.Padding(0);
            this.pb_ch1.Name = "pb_ch1";
            this.pb_ch1.Size = new System.Drawing.Size(512, 288);
            this.pb_ch1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_ch1.TabIndex = 37;
            this.pb_ch1.TabStop = false;
            // 
            // btn_exitFullScreen
            // 
            this.btn_exitFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exitFullScreen.BackColor = System.Drawing.SystemColors.Control;
            this.btn_exitFullScreen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_exitFullScreen.Image = ((System.Drawing.Image)(resources.GetObject("btn_exitFullScreen.Image")));
            this.btn_exitFullScreen.Location = new System.Drawing.Point(459, 0);
            this.btn_exitFullScreen.Name = "btn_exitFullScreen";
            this.btn_exitFullScreen.Size = new System.Drawing.Size(24, 24);
            this.btn_exitFullScreen.TabIndex = 38;
            this.btn_exitFullScreen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_exitFullScreen.UseVisualStyleBackColor = false;
            this.btn_exitFullScreen.Visible = false;
            this.btn_exitFullScreen.Click += new System.EventHandler(this.btn_exitFullScreen_Click);
            // 
            // st_info
            // 
            this.st_info.AutoSize = true;
            this.st_info.BackColor = System.Drawing.Color.Black;
            this.st_info.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.st_info.Location = new System.Drawing.Point(30, 2);
            this.st_info.MinimumSize = new System.Drawing.Size(0, 19);
            this.st_info.Name = "st_info";
            this.st_info.Padding = new System.Windows.Forms.Padding(2);
            this.st_info.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.st_info.Size = new System.Drawing.Size(56, 19);
            this.st_info.TabIndex = 39;
            this.st_info.Text = "SD1 16:9";
            this.st_info.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.st_info.Click += new System.EventHandler(this.st_info_Click);
            // 
            // btn_lockAspect
            // 
            this.btn_lockAspect.BackColor = System.Drawing.SystemColors.Control;
            this.btn_lockAspect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_lockAspect.BackgroundImage")));
            this.btn_lockAspect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_lockAspect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_lockAspect.Location = new System.Drawing.Point(0, -1);
            this.btn_lockAspect.Name = "btn_lockAspect";
            this.btn_lockAspect.Size = new System.Drawing.Size(24, 24);
            this.btn_lockAspect.TabIndex = 40;
            this.btn_lockAspect.UseVisualStyleBackColor = false;
            this.btn_lockAspect.Click += new System.EventHandler(this.btn_lockAspect_Click);
            // 
            // pb_ARnotLocked
            // 
            this.pb_ARnotLocked.BackColor = System.Drawing.SystemColors.Control;
            this.pb_ARnotLocked.Image = ((System.Drawing.Image)(resources.GetObject("pb_ARnotLocked.Image")));
            this.pb_ARnotLocked.Location = new System.Drawing.Point(28, 45);
            this.pb_ARnotLocked.Name = "pb_ARnotLocked";
            this.pb_ARnotLocked.Size = new System.Drawing.Size(24, 24);
            this.pb_ARnotLocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_ARnotLocked.TabIndex = 41;
            this.pb_ARnotLocked.TabStop = false;
            this.pb_ARnotLocked.Visible = false;
            // 
            // pb_ARlocked
            // 
            this.pb_ARlocked.BackColor = System.Drawing.SystemColors.Control;
            this.pb_ARlocked.Image = ((System.Drawing.Image)(resources.GetObject("pb_ARlocked.Image")));
            this.pb_ARlocked.Location = new System.Drawing.Point(58, 45);
            this.pb_ARlocked.Name = "pb_ARlocked";
            this.pb_ARlocked.Size = new System.Drawing.Size(24, 24);
            this.pb_ARlocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_ARlocked.TabIndex = 42;
            this.pb_ARlocked.TabStop = false;
            this.pb_ARlocked.Visible = false;
            // 
            // timerMouseMove
            // 
            this.timerMouseMove.Interval = 500;
            this.timerMouseMove.Tick += new System.EventHandler(this.timerMouseMove_Tick);
            // 
            // btn_exitWindow
            // 
            this.btn_exitWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exitWindow.BackColor = System.Drawing.SystemColors.Control;
            this.btn_exitWindow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_exitWindow.Image = ((System.Drawing.Image)(resources.GetObject("btn_exitWindow.Image")));
            this.btn_exitWindow.Location = new System.Drawing.Point(483, 0);
            this.btn_exitWindow.Name = "btn_exitWindow";
            this.btn_exitWindow.Size = new System.Drawing.Size(24, 24);
            this.btn_exitWindow.TabIndex = 43;
            this.btn_exitWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_exitWindow.UseVisualStyleBackColor = false;
            this.btn_exitWindow.Visible = false;
            this.btn_exitWindow.Click += new System.EventHandler(this.btn_exitWindow_Click);
            // 
            // p_controls
            // 
            this.p_controls.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.p_controls.Controls.Add(this.st_recTimecode);
            this.p_controls.Controls.Add(this.cb_clip);
            this.p_controls.Controls.Add(this.cb_still);
            this.p_controls.Controls.Add(this.cb_stop);
            this.p_controls.Controls.Add(this.cb_rec);
            this.p_controls.Location = new System.Drawing.Point(386, 37);
            this.p_controls.Name = "p_controls";
            this.p_controls.Size = new System.Drawing.Size(126, 221);
            this.p_controls.TabIndex = 44;
            // 
            // st_recTimecode
            // 
            this.st_recTimecode.AutoSize = true;
            this.st_recTimecode.BackColor = System.Drawing.Color.DimGray;
            this.st_recTimecode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.st_recTimecode.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.st_recTimecode.ForeColor = System.Drawing.Color.Lime;
            this.st_recTimecode.Location = new System.Drawing.Point(18, 52);
            this.st_recTimecode.MinimumSize = new System.Drawing.Size(100, 24);
            this.st_recTimecode.Name = "st_recTimecode";
            this.st_recTimecode.Size = new System.Drawing.Size(100, 24);
            this.st_recTimecode.TabIndex = 19;
            this.st_recTimecode.Text = "00:00:00";
            this.st_recTimecode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_clip
            // 
            this.cb_clip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_clip.ForeColor = System.Drawing.Color.Black;
            this.cb_clip.Image = ((System.Drawing.Image)(resources.GetObject("cb_clip.Image")));
            this.cb_clip.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_clip.Location = new System.Drawing.Point(23, 172);
            this.cb_clip.MinimumSize = new System.Drawing.Size(91, 42);
            this.cb_clip.Name = "cb_clip";
            this.cb_clip.Size = new System.Drawing.Size(91, 42);
            this.cb_clip.TabIndex = 1;
            this.cb_clip.TabStop = false;
            this.cb_clip.Text = "CLIP";
            this.cb_clip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cb_clip.UseVisualStyleBackColor = true;
            this.cb_clip.Click += new System.EventHandler(this.cb_clip_Click);
            // 
            // cb_still
            // 
            this.cb_still.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_still.ForeColor = System.Drawing.Color.Black;
            this.cb_still.Image = ((System.Drawing.Image)(resources.GetObject("cb_still.Image")));
            this.cb_still.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_still.Location = new System.Drawing.Point(23, 125);
            this.cb_still.MinimumSize = new System.Drawing.Size(91, 42);
            this.cb_still.Name = "cb_still";
            this.cb_still.Size = new System.Drawing.Size(91, 42);
            this.cb_still.TabIndex = 2;
            this.cb_still.TabStop = false;
            this.cb_still.Text = "STILL";
            this.cb_still.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cb_still.UseVisualStyleBackColor = true;
            this.cb_still.Click += new System.EventHandler(this.cb_still_Click);
            // 
            // cb_stop
            // 
            this.cb_stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_stop.Enabled = false;
            this.cb_stop.ForeColor = System.Drawing.Color.Black;
            this.cb_stop.Image = ((System.Drawing.Image)(resources.GetObject("cb_stop.Image")));
            this.cb_stop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_stop.Location = new System.Drawing.Point(23, 79);
            this.cb_stop.MinimumSize = new System.Drawing.Size(91, 42);
            this.cb_stop.Name = "cb_stop";
            this.cb_stop.Size = new System.Drawing.Size(91, 42);
            this.cb_stop.TabIndex = 3;
            this.cb_stop.TabStop = false;
            this.cb_stop.Text = "STOP";
            this.cb_stop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cb_stop.UseVisualStyleBackColor = true;
            this.cb_stop.Click += new System.EventHandler(this.cb_stop_Click);
            // 
            // cb_rec
            // 
            this.cb_rec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_rec.ForeColor = System.Drawing.Color.Black;
            this.cb_rec.Image = ((System.Drawing.Image)(resources.GetObject("cb_rec.Image")));
            this.cb_rec.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_rec.Location = new System.Drawing.Point(23, 7);
            this.cb_rec.MinimumSize = new System.Drawing.Size(91, 42);
            this.cb_rec.Name = "cb_rec";
            this.cb_rec.Size = new System.Drawing.Size(91, 42);
            this.cb_rec.TabIndex = 4;
            this.cb_rec.TabStop = false;
            this.cb_rec.Text = "REC";
            this.cb_rec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cb_rec.UseVisualStyleBackColor = true;
            this.cb_rec.Click += new System.EventHandler(this.cb_rec_Click);
            // 
            // pb_blank
            // 
            this.pb_blank.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_blank.Location = new System.Drawing.Point(0, 0);
            this.pb_blank.Margin = new System.Windows.Forms.Padding(0);
            this.pb_blank.Name = "pb_blank";
            this.pb_blank.Size = new System.Drawing.Size(512, 288);
            this.pb_blank.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_blank.TabIndex = 45;
            this.pb_blank.TabStop = false;
            // 
            // w_VideoPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(512, 288);
            this.ControlBox = false;
            this.Controls.Add(this.p_controls);
            this.Controls.Add(this.btn_exitWindow);
            this.Controls.Add(this.pb_ARlocked);
            this.Controls.Add(this.pb_ARnotLocked);
            this.Controls.Add(this.btn_lockAspect);
            this.Controls.Add(this.btn_exitFullScreen);
            this.Controls.Add(this.st_info);
            this.Controls.Add(this.pb_ch1);
            this.Controls.Add(this.pb_blank);
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "w_VideoPreview";
            this.ShowIcon = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.w_VideoPreview_FormClosing);
            this.Load += new System.EventHandler(this.w_VideoPreview_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.w_VideoPreview_MouseMove);
            this.Resize += new System.EventHandler(this.w_VideoPreview_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pb_ch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ARnotLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ARlocked)).EndInit();
            this.p_controls.ResumeLayout(false);
            this.p_controls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_blank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds timerMouseMove so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pb_ch1;
        private System.Windows.Forms.Button btn_exitFullScreen;
        private System.Windows.Forms.Label st_info;
        private System.Windows.Forms.Button btn_lockAspect;
        private System.Windows.Forms.PictureBox pb_ARnotLocked;
        private System.Windows.Forms.PictureBox pb_ARlocked;
        private System.Windows.Forms.Timer timerMouseMove;
        private System.Windows.Forms.Button btn_exitWindow;
        private System.Windows.Forms.Panel p_controls;
        private System.Windows.Forms.Button cb_clip;
        private System.Windows.Forms.Button cb_still;
        private System.Windows.Forms.Button cb_stop;
        private System.Windows.Forms.Button cb_rec;
        private System.Windows.Forms.Label st_recTimecode;
        private System.Windows.Forms.PictureBox pb_blank;
    }
}
