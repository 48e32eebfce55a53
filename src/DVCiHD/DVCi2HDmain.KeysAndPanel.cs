/*
 * Routes keyboard input for the main capture form. Keys either drive the form itself (full-screen
 * toggling, preview source cycling, record/stop/still/clip shortcuts) or are turned into character
 * codes and forwarded to a typewriter window or an overlay process. form_KeyDown runs two stages
 * that share the handled and bypassed flags; the second stage runs only if the first left both
 * false, and either flag finally sets e.Handled. Forwarding depends on whether ix_hWnd_typewriter
 * is non-zero, the same test cf_sendKey uses for the overlay buttons. The file also holds the
 * blackbox-error prompt, the video-standard mismatch handler that stops recordings and reconnects
 * encoders, and the sizing of the pw_CHXinfo detail panel.
 */
using System;
using System.Threading;
using System.Text;
using System.Diagnostics.Eventing;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;

using PelnoVo.HDEncoder;            // dvrOS,encoder
using NAudio.Wave;
using PelnoVoIPCCU;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Two-stage dispatch: the first switch depends on whether the display is paused, and the
        /// second translates the remaining keys. handled means the key did something; bypassed
        /// means it is deliberately swallowed with no action. Either one sets e.Handled at the end.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = false;
            bool bypassed = false;
            // The typewriter route is decided on each key press from the current window handle. A
            // zero handle sends function keys to the overlay instead, swallows navigation and
            // editing keys, and lets character keys pass through untouched.
            bool hasTYPEWRITER = (ix_hWnd_typewriter != IntPtr.Zero);
            PictureBox pb;
            IntPtr windowHandle;

            // Outside the two pause display modes, Escape/Pause manage full screen and Ctrl+Tab
            // cycles preview sources. In a pause mode only Escape/Pause are intercepted.
            if (ii_displayMode != PelnoVoDVC.DISPLAY_FULLPAUSE &&
                ii_displayMode != PelnoVoDVC.DISPLAY_LIVEPAUSE)
            {
                switch (e.KeyCode)
                {
                    case Keys.Pause:
                    case Keys.Escape:
                        {
                            // Already full screen: opacity is restored to 1 every time. Leaving
                            // full screen needs a non-single capture mode, the enableESCalways
                            // option, or Shift held with no other modifier, because Modifiers is
                            // compared for equality with Shift.
                            if (m_appOptions.useFullScreen)
                            {
                                this.Opacity = 1;
                                if (ii_captureMode != PelnoVoDVC.CAPTURE_SINGLE || m_appOptions.enableESCalways || e.Modifiers == Keys.Shift)
                                {
                                    m_appOptions.useFullScreen = false;
                                    m_appOptions.saveOption("useFullScreen");
                                    if (m_FS_StatusBar != null)
                                    {
                                        // The store event is detached before ForceClose so the
                                        // discarded status bar keeps no subscription to
                                        // st_store_Click. The field is then nulled so a later
                                        // Shift+Escape builds a fresh one.
                                        m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent(st_store_Click);
                                        m_FS_StatusBar.ForceClose();
                                        m_FS_StatusBar = null;
                                    }
                                    // TopMost goes back to the user's always-on-top preference,
                                    // undoing the forced TopMost set on entry.
                                    if (m_appOptions.gb_alwaysOnTop)
                                    {
                                        this.TopMost = true;
                                    }
                                    else
                                    {
                                        this.TopMost = false;
                                    }
                                    // The form is re-laid out after the flag changes, and then the
                                    // active encoder's video is sent back to pb_status.
                                    DVCi2HDmain_Resize(sender, e);
                                    // In multi modes only the currently selected source
                                    // (m_multiSelectedSingle) is moved; the others keep their
                                    // windows.
                                    if (m_appOptions.captureMode == PelnoVoDVC.CAPTURE_SINGLE)
                                    {
                                        if (m_singleDevice != null)
                                        {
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
                                    // The full-screen cursor timer runs only while full screen is
                                    // on; it is started again on entry.
                                    timerFullScreenCursor.Enabled = false;
                                }
                            }
                            else
                            {
                                // Not full screen: Shift+Escape enters it, while plain Escape
                                // instead steps ddlb_mode.
                                if (e.Shift)
                                {
                                    // Entering full screen forces TopMost regardless of
                                    // gb_alwaysOnTop; the preference is reapplied only on exit.
                                    m_appOptions.useFullScreen = true;
                                    this.TopMost = true;
                                    // An existing status bar is reused and brought to the front,
                                    // so repeated entries never stack a second one.
                                    if (m_FS_StatusBar == null)
                                    {
                                        // The status bar is built with the VU display options. Its
                                        // store click is wired to st_store_Click, the same handler
                                        // that is detached on exit.
                                        m_FS_StatusBar = new FS_statusBar(m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS);
                                        m_FS_StatusBar.storeClickEvent += new FS_storeClickEvent(st_store_Click);
                                        m_FS_StatusBar.Show();
                                        m_FS_StatusBar.BringToFront();
                                    }
                                    else
                                    {
                                        m_FS_StatusBar.BringToFront();
                                    }
                                    if (m_appOptions.captureMode == PelnoVoDVC.CAPTURE_SINGLE)
                                    {
                                        if (m_singleDevice != null)
                                        {
                                            // Video is rendered onto the desktop window handle, so
                                            // the picture covers the screen instead of pb_status.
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
                                    // The form is raised and re-laid out after the video target
                                    // changes, and the cursor timer is started for the full-screen
                                    // session.
                                    this.BringToFront();
                                    DVCi2HDmain_Resize(sender, e);
                                    timerFullScreenCursor.Enabled = true;
                                }
                                else
                                {
                                    // Plain Escape: manual capture selects mode index 2, any other
                                    // non-single mode selects index 1, and single capture leaves
                                    // the list unchanged.
                                    if (ii_captureMode == PelnoVoDVC.CAPTURE_MANUAL)
                                    {
                                        ddlb_mode.SelectedIndex = 2;
                                    }
                                    else
                                    {
                                        if (ii_captureMode != PelnoVoDVC.CAPTURE_SINGLE)
                                        {
                                            ddlb_mode.SelectedIndex = 1;
                                        }
                                    }
                                }
                            }
                            // Escape and Pause are always marked handled in this branch, both in
                            // and out of full screen, so the second switch never sees them here.
                            handled = true;
                            break;
                        }
                    // Ctrl+Tab in preview mode hands the main view to the next source. Plain Tab,
                    // or Tab in other modes, falls through to the second switch, where it may go
                    // to the typewriter.
                    case Keys.Tab:
                        {
                            //#### Capture mode Preview
                            if (ii_captureMode == PelnoVoDVC.CAPTURE_PREVIEW && e.Modifiers == Keys.Control)
                            {
                                // The current source gets its thumbnail back: index 1 gets pb_ch2,
                                // 2 gets pb_ch3, 3 gets pb_ch4, and 0 or any other value gets
                                // pb_ch1.
                                switch (m_multiSelectedSingle)
                                {
                                    case 1: { pb = pb_ch2; break; }
                                    case 2: { pb = pb_ch3; break; }
                                    case 3: { pb = pb_ch4; break; }
                                    default: { pb = pb_ch1; break; }
                                }
                                if (m_multiDevice[m_multiSelectedSingle] != null)
                                {
                                    m_multiDeviceWindow[m_multiSelectedSingle] = pb.Handle;
                                    m_multiDevice[m_multiSelectedSingle].setWindow(m_multiDeviceWindow[m_multiSelectedSingle]);
                                }
                                // The next source's target is the desktop in full screen,
                                // otherwise the status picture box.
                                if (m_appOptions.useFullScreen)
                                {
                                    windowHandle = PelnoVoEncoder.GetDesktopWindow();
                                }
                                else
                                {
                                    windowHandle = pb_status.Handle;
                                }
                                // The index wraps to 0 at m_multiNoSource. With 4 sources and
                                // source 3 selected, 3+1 = 4 >= 4 gives 0; with 2 sources, 1 goes
                                // to 0.
                                int nextSource = m_multiSelectedSingle;
                                if (++nextSource >= m_multiNoSource) { nextSource = 0; }
                                // Only a connected next source takes over. encoderInView is then
                                // set from that source's slot ident, and the preview visuals are
                                // refreshed.
                                if (m_multiDevice[nextSource] != null)
                                {
                                    m_multiSelectedSingle = nextSource;
                                    m_multiDeviceWindow[nextSource] = windowHandle;
                                    m_multiDevice[nextSource].setWindow(m_multiDeviceWindow[nextSource]);
                                    m_appOptions.gx_encoder_dvcihd.encoderInView = m_multiSourceEncodeSlotIdent[nextSource];
                                    cf_UpdatePreviewVisuals(true);
                                    handled = true;
                                }
                                else
                                {
                                    // If the next slot has no device, the selection index does not
                                    // move, although the current source has already been given its
                                    // thumbnail. The key then goes on to the second switch.
                                    bypassed = false;
                                    handled = false;
                                }

                            }
                            else
                            {
                                bypassed = false;
                                handled = false;
                            }
                            break;
                        }
                }
            }
            else
            {
                // Paused display: Escape or Pause selects mode index 0 and nothing else is
                // processed.
                switch (e.KeyCode)
                {
                    case Keys.Pause:
                    case Keys.Escape:
                        {
                            ddlb_mode.SelectedIndex = 0;
                            handled = true;
                            break;
                        }
                }
            }

            // Second stage, for keys the first stage left alone. charCode starts as the Keys
            // value, which for letters, digits and space equals the ASCII code, so most cases
            // adjust it instead of looking it up.
            if (!handled && !bypassed)
            {
                int charCode = (int)e.KeyCode;
                switch (e.KeyCode)
                {
                    case Keys.F3:
                        {
                            // F3 acts only while btn_typewriter_open is visible. It leaves handled
                            // and bypassed false, so e.Handled is not set for F3.
                            if (btn_typewriter_open.Visible == true)
                            {
                                if (ix_MST != null)
                                {
                                    // A recorded overlay process that has exited is dropped and
                                    // restarted before messages are sent; one that is still
                                    // running is reused.
                                    if (ix_MST.HasExited)
                                    {
                                        ix_MST = null;
                                        startMST(false, true);
                                    }
                                    // The show / typewriter.open / hide sequence targets the
                                    // typewriter overlay level and passes this form's handle in
                                    // the open message.
                                    cf_send2overlay("show", PelnoVoDVC.OVERLAY_LEVEL_TYPEWRITER);
                                    cf_send2overlay("typewriter.open", this.Handle);
                                    cf_send2overlay("hide", PelnoVoDVC.OVERLAY_LEVEL_TYPEWRITER);
                                }
                                else
                                {
                                    // With no overlay process yet, one is started only if the
                                    // OVERLAY license check returns TRUE and overlays are enabled
                                    // in the options; otherwise F3 does nothing.
                                    PelnoVoLicense license = new PelnoVoLicense();
                                    if (license.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false) == PelnoVoMNET.TRUE && m_appOptions.gb_overlayEnable)
                                    {
                                        startMST(false, true);
                                        cf_send2overlay("show", PelnoVoDVC.OVERLAY_LEVEL_TYPEWRITER);
                                        cf_send2overlay("typewriter.open", this.Handle);
                                        cf_send2overlay("hide", PelnoVoDVC.OVERLAY_LEVEL_TYPEWRITER);
                                    }
                                }
                            }
                            break;
                        }
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                        {
                            // Function keys go to the typewriter window with their raw key code
                            // when one exists, otherwise to the overlay as a
                            // typewriter.functionkey message. This is the same routing cf_sendKey
                            // uses.
                            if (hasTYPEWRITER)
                            {
                                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardFunctionKey, charCode);
                            }
                            else
                            {
                                cf_send2overlay("typewriter.functionkey", charCode);
                            }
                            handled = true;
                            break;
                        }
                    case Keys.F9:
                        {
                            // F9 to F12 call PerformClick on the record, stop, still and clip
                            // buttons, so the keyboard runs the same click handlers as a mouse
                            // click.
                            cb_rec.PerformClick();
                            handled = true;
                            break;
                        }
                    case Keys.F10:
                        {
                            cb_stop.PerformClick();
                            handled = true;
                            break;
                        }
                    case Keys.F11:
                        {
                            cb_still.PerformClick();
                            handled = true;
                            break;
                        }
                    case Keys.F12:
                        {
                            cb_clip.PerformClick();
                            handled = true;
                            break;
                        }
                    case Keys.Clear:				// 12 Clear
                    case Keys.Multiply:				// 106 Multiply
                    case Keys.Add:					// 107 Add key 
                    case Keys.Subtract:				// 109 Subtract key
                    case Keys.Decimal:				// 110 Decimal key 
                    case Keys.Divide:				// 111 Divide key 
                    case Keys.ShiftKey:				// 16 SHIFT key 
                    case Keys.ControlKey:			// 17 CTRL key 
                    case Keys.Menu:					// 18 ALT key 
                    case Keys.Pause:				// 19 PAUSE key 
                    case Keys.Apps:					// 93 Applications key 
                        {
                            // These keys are swallowed: bypassed makes e.Handled true at the end,
                            // but nothing is sent anywhere.
                            bypassed = true;
                            break;
                        }
                    case Keys.Home:
                    case Keys.PageUp:				// 33 PAGE UP key 
                    case Keys.PageDown:				// 34 PAGE DOWN key 
                    case Keys.End:					// 35 END key 
                        {
                            // Navigation keys with a typewriter: Ctrl+Home sends the HomeClean
                            // command with a 0 argument, and the others send their raw key code.
                            // Without a typewriter the key is swallowed.
                            if (hasTYPEWRITER)
                            {
                                if (e.Control && e.KeyCode == Keys.Home)
                                {
                                    cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardHomeClean, 0);
                                    handled = true;
                                }
                                else
                                {
                                    cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardKeyCode, charCode);
                                    handled = true;
                                }
                            }
                            else
                            {
                                bypassed = true;
                            }
                            break;
                        }
                    case Keys.Tab:					// 9 TAB key 
                    case Keys.Back:					// 8 BACKSPACE key 
                    case Keys.Return:				// 13 Return key 
                    case Keys.Left:					// 37 LEFT ARROW key 	
                    case Keys.Up:					// 38 UP ARROW key 
                    case Keys.Right:				// 39 RIGHT ARROW key 
                    case Keys.Down:					// 40 DOWN ARROW key 
                    case Keys.Insert:				// 45 INS key 
                    case Keys.Delete:				// 46 DEL Key
                        {
                            // Editing and arrow keys are forwarded as raw key codes, not
                            // characters. Without a typewriter they are swallowed, and this
                            // includes plain Tab.
                            if (hasTYPEWRITER)
                            {
                                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardKeyCode, charCode);
                                handled = true;
                            }
                            else
                            {
                                bypassed = true;
                            }
                            break;
                        }
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                        {
                            // Numeric-pad codes start at 96 (NumPad0) and ASCII digits at 48. For
                            // example, NumPad7 is 103, and 103-96+48 = 55, the code for '7'.
                            // Without a typewriter the key is neither handled nor bypassed and
                            // passes on.
                            charCode -= 96;
                            charCode += 48;
                            if (hasTYPEWRITER)
                            {
                                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardChar, charCode);
                                handled = true;
                            }
                            break;
                        }
                    case Keys.Space:                                        // 32
                    case Keys.D0:                                           // 48
                    case Keys.D1:                                           // 49
                    case Keys.D2:                                           // 50
                    case Keys.D3:                                           // 51
                    case Keys.D4:                                           // 52
                    case Keys.D5:                                           // 53
                    case Keys.D6:                                           // 54
                    case Keys.D7:                                           // 55
                    case Keys.D8:                                           // 56
                    case Keys.D9:                                           // 57
                        {
                            // Space and top-row digits already equal their ASCII codes (D5 = 53 =
                            // '5'), so they are sent unchanged unless Shift replaces them with a
                            // symbol.
                            if (hasTYPEWRITER)
                            {
                                if (e.Shift)
                                {
                                    // The shifted symbols come from this fixed table whatever
                                    // keyboard layout the system uses; for example, Shift+3 gives
                                    // '£' and Shift+2 gives a double quote.
                                    switch (e.KeyCode)
                                    {
                                        case Keys.D0: { charCode = ')'; break; }
                                        case Keys.D1: { charCode = '!'; break; }
                                        case Keys.D2: { charCode = '"'; break; }
                                        case Keys.D3: { charCode = '£'; break; }
                                        case Keys.D4: { charCode = '$'; break; }
                                        case Keys.D5: { charCode = '%'; break; }
                                        case Keys.D6: { charCode = '^'; break; }
                                        case Keys.D7: { charCode = '&'; break; }
                                        case Keys.D8: { charCode = '*'; break; }
                                        case Keys.D9: { charCode = '('; break; }
                                    }
                                }
                                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardChar, charCode);
                                handled = true;
                            }
                            break;
                        }
                    case Keys.Oem8: // 223               
                    case Keys.OemMinus: // 189
                    case Keys.Oemplus: // 187
                    case Keys.OemOpenBrackets: // 219
                    case Keys.OemCloseBrackets: // 221
                    case Keys.OemSemicolon: // 186
                    case Keys.Oemtilde: // 192
                    case Keys.OemQuotes: // 222
                    case Keys.OemPipe: // 220
                    case Keys.Oemcomma: // 188
                    case Keys.OemPeriod: // 190
                    case Keys.OemQuestion: // 191
                        {
                            if (hasTYPEWRITER)
                            {
                                // Punctuation keys are mapped to characters from this fixed table
                                // instead of the system layout, with Shift choosing the first of
                                // each pair.
                                switch (e.KeyCode)
                                {
                                    case Keys.Oem8: { charCode = (e.Shift ? '`' : '`'); break; }
                                    case Keys.OemMinus: { charCode = (e.Shift ? '_' : '-'); break; }
                                    case Keys.Oemplus: { charCode = (e.Shift ? '+' : '='); break; }
                                    case Keys.OemOpenBrackets: { charCode = (e.Shift ? '{' : '['); break; }
                                    case Keys.OemCloseBrackets: { charCode = (e.Shift ? '}' : ']'); break; }
                                    case Keys.OemSemicolon: { charCode = (e.Shift ? ':' : ';'); break; }
                                    case Keys.Oemtilde: { charCode = (e.Shift ? '@' : '\''); break; }
                                    case Keys.OemQuotes: { charCode = (e.Shift ? '~' : '#'); break; }
                                    case Keys.OemPipe: { charCode = (e.Shift ? '\\' : '|'); break; }
                                    case Keys.Oemcomma: { charCode = (e.Shift ? '<' : ','); break; }
                                    case Keys.OemPeriod: { charCode = (e.Shift ? '>' : '.'); break; }
                                    case Keys.OemQuestion: { charCode = (e.Shift ? '?' : '/'); break; }
                                }
                                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardChar, charCode);
                                handled = true;
                            }
                            break;
                        }
                    case Keys.A:                                            // 65
                    case Keys.B:                                            // 66
                    case Keys.C:                                            // 67            
                    case Keys.D:                                            // 68            
                    case Keys.E:                                            // 69            
                    case Keys.F:                                            // 70            
                    case Keys.G:                                            // 71            
                    case Keys.H:                                            // 72            
                    case Keys.I:                                            // 73            
                    case Keys.J:                                            // 74            
                    case Keys.K:                                            // 75            
                    case Keys.L:                                            // 76            
                    case Keys.M:                                            // 77            
                    case Keys.N:                                            // 78            
                    case Keys.O:                                            // 79            
                    case Keys.P:                                            // 80            
                    case Keys.Q:                                            // 81            
                    case Keys.R:                                            // 82            
                    case Keys.S:                                            // 83            
                    case Keys.T:                                            // 84            
                    case Keys.U:                                            // 85            
                    case Keys.V:                                            // 86            
                    case Keys.W:                                            // 87            
                    case Keys.X:                                            // 88            
                    case Keys.Y:                                            // 89            
                    case Keys.Z:                                            // 90            
                        {
                            if (hasTYPEWRITER)
                            {
                                // Control letters become control codes: Ctrl+C is 67-64 = 3.
                                if (e.Control)
                                {
                                    // ASCII OF A-Z is 01->1A
                                    charCode -= 64;
                                    cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardControlKeyCode, charCode);
                                    handled = true;
                                }
                                else
                                {
                                    // Without Control, lowercase is produced by adding 32 unless
                                    // Shift is down: A (65) becomes 'a' (97). Only the Shift
                                    // modifier decides the case here.
                                    if (!e.Shift)
                                    {
                                        charCode += 32;
                                    }
                                    cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardChar, charCode);
                                    handled = true;
                                }
                            }
                            break;
                        }
                    default:
                        {
                            // Any other key is only logged with its modifiers and left unhandled,
                            // so normal processing continues.
                            System.Console.WriteLine("form_KeyDown({0}) CTRL={1} ALT={2} SHIFT={3}", new object[] { e.KeyCode, e.Control, e.Alt, e.Shift });
                            break;
                        }
                } // $switch
            }// $!Handles 

            // Both outcomes consume the key. Keys that neither stage touched continue through
            // normal key processing.
            if (handled || bypassed)
            {
                e.Handled = true;
            }
        }// $form_KeyDown

        private void gb_controls_LostFocus(object sender, EventArgs e)
        {
            Object o = this.ActiveControl;
        }

        private void cbx_bboxActive_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while ib_formLoading is set are ignored, so setting the box during
            // loading does not prompt.
            if (ib_formLoading)
            {
                return;
            }
            // The prompt appears only when a visible checkbox is toggled while ib_bboxActive is
            // false. The dialog defaults to No, and only Yes calls startBlackBoxRecording.
            if (cbx_bboxActive.Visible || cbx_bboxActiveSmall.Visible)
            {
                if (!ib_bboxActive)
                {
                    string st = "BLACKBOX IS IN ERROR\n\nThe BlackBox recorder is not recording.\n";
                    st += "Check configuration path (" + m_appOptions.gs_bbox_folder + ") is correct.\n";
                    st += "Check you have selected a valid encoder configuration.\n";
                    st += "Check that the blackbox delete agent is able to free enough space for your blackbox recorder\n";
                    st += "\nWould you like me to try and restart the BlackBox ?";
                    if (MessageBox.Show(st, "BLACKBOX NOT RUNNING", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        startBlackBoxRecording();
                    }
                }
            }
        }

        private void btn_videoMismatch_Click(object sender, EventArgs e)
        {
            // Focus is moved to gb_controls before the button is hidden, and the button text is
            // reset for its next appearance.
            this.gb_controls.Focus();
            this.btn_videoMismatch.Visible = false;
            this.btn_videoMismatch.Text = "VIDEO SOURCE MISMATCH";
            string st = "INPUT Changes Detected:-";
            // Confirmation is asked only when a clip or recording is running. With neither
            // running, only the blackbox is stopped, and the encoders are restarted without
            // asking.
            if (cf_clipActive() || cf_recordActive())
            {
                // All 16 input slots are checked and shown 1-based, but only those marked NTSC or
                // PAL are listed; a slot with any other standard adds no line.
                for (int input = 0; input < 16; input++)
                {
                    if (m_videoSourceStandard[input] == PelnoVoDVC.STANDARD_NTSC)
                    {
                        st += "\n[" + ((input + 1).ToString()) + "] NOW NTSC/30fps";
                    }
                    else if (m_videoSourceStandard[input] == PelnoVoDVC.STANDARD_PAL)
                    {
                        st += "\n[" + ((input + 1).ToString()) + "] NOW PAL/25fps";
                    }
                }
                st += "\n\nYour recording will not playback properly BUT will be captured.\n\nClick OK to stop recording and accept changes ?\n";
                // Cancel, the default button, returns at once and leaves recordings and encoders
                // untouched.
                if (MessageBox.Show(st, "VIDEO INPUT SIGNAL MISMATCH DETECTED", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return;
                }
                // Each stop stores the current time in its matching ...Stopping field before the
                // stop call. The clip is stopped first, then the recording, then the blackbox.
                if (cf_clipActive())
                {
                    ib_clipStopping = PelnoVoMNET.GetTime();
                    cf_clipStop(false);
                }
                if (cf_recordActive())
                {
                    ib_recordStopping = PelnoVoMNET.GetTime();
                    cf_stop();
                }
                if (cf_bboxActive())
                {
                    stopBlackBoxRecording(this.ii_captureMode);
                }
                // The sleeps, each followed by DoEvents, give queued UI messages a chance to run
                // before the encoders are disconnected below.
                Thread.Sleep(40);
                Application.DoEvents();
                Thread.Sleep(40);
                Application.DoEvents();
            }
            else if (cf_bboxActive())
            {
                stopBlackBoxRecording(this.ii_captureMode);
                Thread.Sleep(40);
                Application.DoEvents();
                Thread.Sleep(40);
                Application.DoEvents();
            }
            // Encoders are restarted by disconnecting and reconnecting: one encoder in single
            // mode, MultiConnectAll in manual mode, otherwise MultiConnect. st_filename_Text shows
            // which restart is running.
            if (m_appOptions.captureMode == PelnoVoDVC.CAPTURE_SINGLE)
            {
                st_filename_Text = "Restarting Encoder due to signal input change";
                this.DVCiHDmain_Disconnect();
                Thread.Sleep(40);
                Application.DoEvents();
                this.DVCiHDmain_Connect();
            }
            else
            {
                this.DVCiHDmain_MultiDisconnect();
                Thread.Sleep(40);
                Application.DoEvents();
                if (m_appOptions.captureMode == PelnoVoDVC.CAPTURE_MANUAL)
                {
                    st_filename_Text = "Restarting MonitorALL-Encoders due to signal input change";
                    this.DVCiHDmain_MultiConnectAll();
                    return;
                }
                else
                {
                    st_filename_Text = "Restarting Multi-Encoders due to signal input change";
                    this.DVCiHDmain_MultiConnect();
                }
            }
        }

        private void pwbtn_showDetail_Click(object sender, EventArgs e)
        {
            // Toggles the detail panel between collapsed 302x223 and expanded 657x281. The button
            // text doubles as the state, with '+' meaning collapsed.
            if (pwbtn_showDetail.Text == "+")
            {
                pwbtn_showDetail.Text = "-";
                pw_CHXinfo.Width = 657;
                pw_CHXinfo.Height = 281;
            }
            else
            {
                pwbtn_showDetail.Text = "+";
                pw_CHXinfo.Width = 302;
                pw_CHXinfo.Height = 223;
            }
        }

        private void pwcbx_enableManual_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void pwbtn_recStart_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_recStop_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_clipStart_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_clipStop_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_still_Click(object sender, EventArgs e)
        {

        }

        private void pwb_close_Click(object sender, EventArgs e)
        {
            // Closing also resets the panel to its collapsed size and '+', so it opens collapsed
            // the next time it is shown.
            pwbtn_showDetail.Text = "+";
            pw_CHXinfo.Width = 302;
            pw_CHXinfo.Height = 223;
            pw_CHXinfo.Visible = false;
        }

        private void pwbtn_stillSelect_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_recSelect_Click(object sender, EventArgs e)
        {

        }

        private void pwbtn_clipSelect_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sends a function key code through the same route as F1, F2 and F4 to F8 in form_KeyDown:
        /// the typewriter window when its handle is non-zero, otherwise the overlay.
        /// </summary>
        private void cf_sendKey(int iKeyCode)
        {
            bool hasTYPEWRITER = (ix_hWnd_typewriter != IntPtr.Zero);
            if (hasTYPEWRITER)
            {
                cf_send2typewriter(PelnoVoIPCVU.IPCVU_KeyboardFunctionKey, iKeyCode);
            }
            else
            {
                cf_send2overlay("typewriter.functionkey", iKeyCode);
            }
        }
        private void btn_mst_ovl0_Click(object sender, EventArgs e)
        {
            // The five overlay buttons send Windows key codes 115 to 119, the codes of F4 to F8,
            // so each button acts like pressing that function key.
            cf_sendKey(115);
        }

        private void btn_mst_ovl1_Click(object sender, EventArgs e)
        {
            cf_sendKey(116);
        }

        private void btn_mst_ovl2_Click(object sender, EventArgs e)
        {
            cf_sendKey(117);
        }

        private void btn_mst_ovl3_Click(object sender, EventArgs e)
        {
            cf_sendKey(118);
        }

        private void btn_mst_ovl4_Click(object sender, EventArgs e)
        {
            cf_sendKey(119);
        }
    }
}
