/*
 * Moves a channel's live video between the main form's picture boxes and free-standing
 * w_VideoPreview windows. It also drives a PTZ click pad that only writes status text, a button
 * that sends an "open" command to an IP source, and the per-channel instant-record menu with its
 * clip timer. Checking a pop-out checkbox creates a window, points the device at its preview_hWnd
 * and registers wf_videoWindowClose as its close callback. Unchecking, or closing that window,
 * ends in wf_videoWindowClose, which points the device back at a docked box and clears
 * iw_PopOutVideoWindow. The record menu's Opening handler stores an encoder index and menu that
 * the timer reads and the Closing handler resets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Management.Automation;
using System.Windows.Forms;

using System.Web;
using System.Management;
using System.Xml.Serialization;

using PelnoVo.HDEncoder;
using NAudio;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;



namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Re-homes a channel's video after its pop-out window closes. It picks a docked window
        /// handle, calls setWindow on the device, clears the matching checkbox and the
        /// iw_PopOutVideoWindow entry, then refreshes the preview visuals. It is the close callback
        /// attached to every pop-out window in cbx_QpopOut_CHX_CheckedChanged. It is also called
        /// directly, with a null sender, for a remotely previewed channel.
        /// </summary>
        private void wf_videoWindowClose(object sender, int aChannelId)
        {
            Console.WriteLine("QP-CLOSE: wf_videoWindowClose({0}) Signalled close", aChannelId);
            // The guard keeps aChannelId within 0..15, the same range the pop-out handler checks
            // before creating a window; any other value skips all work, including
            // cf_UpdatePreviewVisuals, and reaches only the FINISHED log.
            if ((aChannelId >= 0) && (aChannelId < 16))
            {
                IntPtr lp_window = System.IntPtr.Zero;
                PictureBox lib_pb = null;
                CheckBox lib_cb = null;

                // Any non-zero captureMode uses the per-channel m_multiDevice array; zero uses
                // m_singleDevice. Display modes other than 0, 2 and 4 pick no window and only
                // clear the window reference after the switch.
                if (m_appOptions.captureMode != 0)
                {
                    // Multiple-DVRi mode
                    switch (ii_displayMode)
                    {
                        case 0:     // Single indestructable window into a single preview channel
                            // The channel selected as the main single view goes back to the
                            // desktop window in full-screen mode, or to pb_status otherwise. No
                            // checkbox is cleared for it, because lib_cb stays null on this path.
                            if (m_multiSelectedSingle == aChannelId)
                            {
                                if (m_appOptions.useFullScreen)
                                {
                                    lp_window = PelnoVoEncoder.GetDesktopWindow();
                                }
                                else
                                {
                                    lp_window = pb_status.Handle;
                                }
                            }
                            else
                            {
                                // In captureMode 3 the docked target is the thumbnail matching the
                                // channel's short name, with HDMI1 to HDMI4 sharing thumbnails 5
                                // to 8 with SD5 to SD8. An unknown name is logged and falls back
                                // to pb_ch1thumb, so lp_window is never left zero here.
                                if (m_appOptions.captureMode == 3)
                                {
                                    switch (m_multiSourceShortNames[aChannelId])
                                    {
                                        case "SD1": { lp_window = pb_ch1thumb.Handle; } break;
                                        case "SD2": { lp_window = pb_ch2thumb.Handle; } break;
                                        case "SD3": { lp_window = pb_ch3thumb.Handle; } break;
                                        case "SD4": { lp_window = pb_ch4thumb.Handle; } break;
                                        case "HDMI1":
                                        case "SD5": { lp_window = pb_ch5thumb.Handle; } break;
                                        case "HDMI2":
                                        case "SD6": { lp_window = pb_ch6thumb.Handle; } break;
                                        case "HDMI3":
                                        case "SD7": { lp_window = pb_ch7thumb.Handle; } break;
                                        case "HDMI4":
                                        case "SD8": { lp_window = pb_ch8thumb.Handle; } break;
                                        case "HD1": { lp_window = pb_ch9thumb.Handle; } break;
                                        case "HD2": { lp_window = pb_ch10thumb.Handle; } break;
                                        case "HD3": { lp_window = pb_ch11thumb.Handle; } break;
                                        case "HD4": { lp_window = pb_ch12thumb.Handle; } break;
                                        default: { Console.WriteLine("{0} DVRi#2_MultiConnect: Select Thumbs : iPreviewThumb Selection failed for {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.m_multiSourceEncodeSlotIdent[aChannelId]); lp_window = pb_ch1thumb.Handle; } break;
                                    }
                                }
                                else
                                {
                                    // Other capture modes map channels 1, 2 and 3 to the second to
                                    // fourth quad boxes, and every other channel, including 0 and
                                    // 4 to 15, to pb_ch1 with its checkbox. For example, channel 2
                                    // returns to pb_ch3 and clears cbx_QpopOut_CH3.
                                    switch (aChannelId)
                                    {
                                        case 1: { lp_window = pb_ch2.Handle; lib_cb = cbx_QpopOut_CH2; } break;
                                        case 2: { lp_window = pb_ch3.Handle; lib_cb = cbx_QpopOut_CH3; } break;
                                        case 3: { lp_window = pb_ch4.Handle; lib_cb = cbx_QpopOut_CH4; } break;
                                        default: { lp_window = pb_ch1.Handle; lib_cb = cbx_QpopOut_CH1; } break;
                                    }
                                }
                            }

                            // Return display to its preview-Picture box
                            if ((m_multiDevice[aChannelId] != null) && (lp_window != System.IntPtr.Zero))
                            {
                                // Set new preview window
                                m_multiDeviceWindow[aChannelId] = lp_window;
                                // The handle is stored in m_multiDeviceWindow before setWindow, so
                                // the stored target matches where the device now draws. Nothing
                                // changes when the device slot is null.
                                m_multiDevice[aChannelId].setWindow(m_multiDeviceWindow[aChannelId]);
                                // select no UI check CheckBox
                                if (lib_cb != null)
                                {
                                    // Setting Checked to false raises
                                    // cbx_QpopOut_CHX_CheckedChanged only when the box is still
                                    // checked, that is, when the close came from the window itself
                                    // rather than from unchecking.
                                    lib_cb.Checked = false;
                                }
                            }
                            break;
                        //--------------------------------------------------------------------------------------------------------------
                        case 2: // Multiple Quad views
                            // In captureMode 3, a channel whose short name occurs in the standard
                            // encoder ident (a substring test on encoderIdent) goes back to
                            // whichever quad box carries its channel number in Tag. Other
                            // channels, and ones with no such box or no device, return to their
                            // thumbnail.
                            if (m_appOptions.captureMode == 3)
                            {
                                if (m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(m_multiSourceShortNames[aChannelId]))
                                {
                                    // Scans the four quad boxes in order, pairing each with its
                                    // checkbox; each box's Tag must hold a boxed int or the cast
                                    // throws. On a match, the break leaves the loop with lib_pb
                                    // and lib_cb set; with no match, both end as null.
                                    for (int lir_cbs = 0; lir_cbs < 4; lir_cbs++)
                                    {
                                        switch (lir_cbs)
                                        {
                                            case 1: { lib_pb = pb_ch2; lib_cb = cbx_QpopOut_CH2; } break;
                                            case 2: { lib_pb = pb_ch3; lib_cb = cbx_QpopOut_CH3; } break;
                                            case 3: { lib_pb = pb_ch4; lib_cb = cbx_QpopOut_CH4; } break;
                                            default: { lib_pb = pb_ch1; lib_cb = cbx_QpopOut_CH1; } break;
                                        }
                                        if (((int)lib_pb.Tag) == aChannelId)
                                        {
                                            break;
                                        }
                                        lib_pb = null;
                                        lib_cb = null;
                                    }
                                    if ((m_multiDevice[aChannelId] != null) && (lib_pb != null))
                                    {
                                        m_multiDeviceWindow[aChannelId] = lib_pb.Handle;
                                        m_multiDevice[aChannelId].setWindow(m_multiDeviceWindow[aChannelId]);
                                        Console.WriteLine("QP-CLOSE: CH[{0}] Closing WindowRe-Homed OK {1}", aChannelId, m_multiSourceShortNames[aChannelId]);
                                        lib_cb.Checked = false;
                                        Console.WriteLine("QP-CLOSE: CH[{0}] Closed OK {1}", aChannelId, m_multiSourceShortNames[aChannelId]);
                                        // This break leaves the display-mode switch, not a loop. A
                                        // re-homed quad channel therefore skips the thumbnail
                                        // mapping below and goes straight to clearing its window
                                        // reference.
                                        break;
                                    }
                                }

                                // Reached when the channel is not in the encoder ident, has no
                                // matching quad box, or has a null device. It uses the same
                                // short-name table and pb_ch1thumb fallback as display mode 0.
                                switch (m_multiSourceShortNames[aChannelId])
                                {
                                    case "SD1": { lp_window = pb_ch1thumb.Handle; } break;
                                    case "SD2": { lp_window = pb_ch2thumb.Handle; } break;
                                    case "SD3": { lp_window = pb_ch3thumb.Handle; } break;
                                    case "SD4": { lp_window = pb_ch4thumb.Handle; } break;
                                    case "HDMI1":
                                    case "SD5": { lp_window = pb_ch5thumb.Handle; } break;
                                    case "HDMI2":
                                    case "SD6": { lp_window = pb_ch6thumb.Handle; } break;
                                    case "HDMI3":
                                    case "SD7": { lp_window = pb_ch7thumb.Handle; } break;
                                    case "HDMI4":
                                    case "SD8": { lp_window = pb_ch8thumb.Handle; } break;
                                    case "HD1": { lp_window = pb_ch9thumb.Handle; } break;
                                    case "HD2": { lp_window = pb_ch10thumb.Handle; } break;
                                    case "HD3": { lp_window = pb_ch11thumb.Handle; } break;
                                    case "HD4": { lp_window = pb_ch12thumb.Handle; } break;
                                    default: { Console.WriteLine("{0} DVRi#2_MultiConnect: Select Thumbs : iPreviewThumb Selection failed for {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.m_multiSourceEncodeSlotIdent[aChannelId]); lp_window = pb_ch1thumb.Handle; } break;
                                }
                                // Because the fallback never leaves lp_window zero, only a null
                                // device skips this re-home; no checkbox is cleared on this
                                // thumbnail path.
                                if ((m_multiDevice[aChannelId] != null) && (lp_window != System.IntPtr.Zero))
                                {
                                    m_multiDeviceWindow[aChannelId] = lp_window;
                                    m_multiDevice[aChannelId].setWindow(m_multiDeviceWindow[aChannelId]);
                                    Console.WriteLine("QP-CLOSE: THUMB CH[{0}] Closed OK {1}", aChannelId, m_multiSourceShortNames[aChannelId]);
                                }
                            }
                            else
                            {
                                // Outside captureMode 3, the quad boxes are picked by channel
                                // number: 1 to 3 go to pb_ch2 to pb_ch4, and anything else goes to
                                // pb_ch1. A null device is logged and leaves the checkbox as it
                                // is.
                                switch (aChannelId)
                                {
                                    case 1: { lp_window = pb_ch2.Handle; lib_cb = cbx_QpopOut_CH2; } break;
                                    case 2: { lp_window = pb_ch3.Handle; lib_cb = cbx_QpopOut_CH3; } break;
                                    case 3: { lp_window = pb_ch4.Handle; lib_cb = cbx_QpopOut_CH4; } break;
                                    default: { lp_window = pb_ch1.Handle; lib_cb = cbx_QpopOut_CH1; } break;
                                }


                                if ((m_multiDevice[aChannelId] != null) && (lp_window != System.IntPtr.Zero))
                                {
                                    m_multiDeviceWindow[aChannelId] = lp_window;
                                    m_multiDevice[aChannelId].setWindow(m_multiDeviceWindow[aChannelId]);
                                    Console.WriteLine("QP-CLOSE: CH[{0}] Closing WindowRe-Homed OK {1}", aChannelId, m_multiSourceEncodeSlotIdent[aChannelId]);
                                    lib_cb.Checked = false;
                                    Console.WriteLine("QP-CLOSE: CH[{0}] Closed OK {1}", aChannelId, m_multiSourceEncodeSlotIdent[aChannelId]);
                                }
                                else
                                {
                                    Console.WriteLine("QP-CLOSE: CH[{0}] CLOSE ERROR Null Window/Device {1}", aChannelId, m_multiSourceEncodeSlotIdent[aChannelId]);
                                }
                            }
                            break;
                        //--------------------------------------------------------------------------------------------------------------
                        case 4: // Multiple Thumb View
                            // Find PB coresponding to control
                            switch (m_multiSourceShortNames[aChannelId])
                            {
                                case "SD1": { lp_window = pb_ch1thumb.Handle; } break;
                                case "SD2": { lp_window = pb_ch2thumb.Handle; } break;
                                case "SD3": { lp_window = pb_ch3thumb.Handle; } break;
                                case "SD4": { lp_window = pb_ch4thumb.Handle; } break;
                                case "HDMI1":
                                case "SD5": { lp_window = pb_ch5thumb.Handle; } break;
                                case "HDMI2":
                                case "SD6": { lp_window = pb_ch6thumb.Handle; } break;
                                case "HDMI3":
                                case "SD7": { lp_window = pb_ch7thumb.Handle; } break;
                                case "HDMI4":
                                case "SD8": { lp_window = pb_ch8thumb.Handle; } break;
                                case "HD1": { lp_window = pb_ch9thumb.Handle; } break;
                                case "HD2": { lp_window = pb_ch10thumb.Handle; } break;
                                case "HD3": { lp_window = pb_ch11thumb.Handle; } break;
                                case "HD4": { lp_window = pb_ch12thumb.Handle; } break;
                                default: { Console.WriteLine("{0} DVRi#2_MultiConnect: Select Thumbs : iPreviewThumb Selection failed for {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.m_multiSourceEncodeSlotIdent[aChannelId]); lp_window = pb_ch1thumb.Handle; } break;
                            }
                            // In thumbnail view every channel returns to its thumbnail, and the
                            // handle is applied only when the device slot is set. Afterwards, only
                            // the first of the four checkboxes whose Tag equals the channel is
                            // cleared; these casts expect every checkbox Tag to be a boxed int.
                            if ((m_multiDevice[aChannelId] != null) && (lp_window != System.IntPtr.Zero))
                            {
                                m_multiDeviceWindow[aChannelId] = lp_window;
                                m_multiDevice[aChannelId].setWindow(m_multiDeviceWindow[aChannelId]);
                            }
                            // select CheckBox
                            if (((int)cbx_QpopOut_CH1.Tag) == aChannelId)
                            {
                                cbx_QpopOut_CH1.Checked = false;
                            }
                            else if (((int)cbx_QpopOut_CH2.Tag) == aChannelId)
                            {
                                cbx_QpopOut_CH2.Checked = false;
                            }
                            else if (((int)cbx_QpopOut_CH3.Tag) == aChannelId)
                            {
                                cbx_QpopOut_CH3.Checked = false;
                            }
                            else if (((int)cbx_QpopOut_CH4.Tag) == aChannelId)
                            {
                                cbx_QpopOut_CH4.Checked = false;
                            }
                            break;
                    }

                    // Clear window ref
                    iw_PopOutVideoWindow[aChannelId] = null;
                }
                else
                {
                    // Single-device mode re-homes only an open device, back to the desktop window
                    // when full-screen or to pb_status otherwise. A closed or null device is
                    // logged, and the checkbox is still reset below.
                    if (m_singleDevice != null)
                    {
                        if (m_singleDevice.isOpen())
                        {
                            // SINGLE DV_Recorder
                            if (m_appOptions.useFullScreen)
                            {
                                m_singleDeviceWindow = PelnoVoEncoder.GetDesktopWindow();
                            }
                            else
                            {
                                m_singleDeviceWindow = pb_status.Handle;
                            }
                            m_singleDevice.setWindow(m_singleDeviceWindow);
                            Console.WriteLine("QP-CLOSE: CH[{0}] Reset Window {1}", aChannelId, m_singleDeviceWindow);
                        }
                        else
                        {
                            Console.WriteLine("QP-CLOSE: CH[{0}] Reset Failed DeviceNotOpen", aChannelId);
                        }
                    }
                    else
                    {
                        Console.WriteLine("QP-CLOSE: CH[{0}] Reset Failed NullDevice", aChannelId);
                    }

                    // Return the pop-out CheckBox to its docked state
                    foreach (CheckBox lcb_single in new CheckBox[] { cbx_QpopOut_CH1, cbx_QpopOut_CH2, cbx_QpopOut_CH3, cbx_QpopOut_CH4 })
                    {
                        // Unlike the multi-device paths, this loop checks that Tag is an int
                        // before comparing, so checkboxes without an int Tag are skipped. Text is
                        // set to "UnDock" before Checked is cleared, so the resulting
                        // CheckedChanged call finds the docked marker and returns early without
                        // acting again.
                        if ((lcb_single.Tag is int) && (((int)lcb_single.Tag) == aChannelId))
                        {
                            lcb_single.Text = "UnDock";
                            lcb_single.Checked = false;
                        }
                    }

                    // Clear window ref
                    iw_PopOutVideoWindow[aChannelId] = null;
                }

                Console.WriteLine("QP-CLOSE: wf_videoWindowClose({0}) calling cf_UpdatePreviewVisuals", aChannelId);
                // Runs for every in-range channel in both capture modes, after the window
                // reference has been cleared.
                cf_UpdatePreviewVisuals(true);
            }
            Console.WriteLine("QP-CLOSE: wf_videoWindowClose({0}) FINISHED", aChannelId);
        }

        /// <summary>
        /// Shared CheckedChanged handler for the four pop-out checkboxes. Each box's Tag holds the
        /// channel index, and its Text doubles as a state marker: "*Dock*" while popped out,
        /// "UnDock" while docked. Checking creates and shows a pop-out window for an open device.
        /// Unchecking closes that window, whose close callback re-homes the video, or handles a
        /// remotely previewed channel.
        /// </summary>
        private void cbx_QpopOut_CHX_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox lib_sender = (CheckBox)sender;
            Int32 lir_cbi = 1;
            // Any change while ib_formLoading is set is ignored before the Tag is read. The
            // starting value of 1 in lir_cbi is always replaced, either by the Tag or by -1.
            if (this.ib_formLoading)
            {
                return;
            }
            // A Tag that is null or not a boxed Int32 makes the unboxing cast throw. The catch
            // turns that into -1, which is logged below and ends the handler.
            try
            {
                // NB this Tag's the Channel
                lir_cbi = (Int32)lib_sender.Tag;
            }
            catch
            {
                Console.WriteLine("QPOP: ERR Could not convert TAG to channel index");
                lir_cbi = -1;
            }

            Console.WriteLine("QPOP: cbx_QpopOut_CHX_CheckedChanged({0} : {1})", lib_sender.Text, lir_cbi.ToString());

            if (lir_cbi == -1)
            {
                Console.WriteLine("QPOP: cbx_QpopOut_CHX_CheckedChanged({0} : {1}) : Invalid channel", lib_sender.Text, lir_cbi.ToString());
                return;
            }

            // Checked means pop out. A box whose Text is already "*Dock*" counts as out and
            // returns early, so it never reaches the focus change at the end.
            if (lib_sender.Checked)
            {
                // Check that the button is already poped out
                if (lib_sender.Text != "*Dock*")
                {
                    // Only channels 0..15 get a window. If iw_PopOutVideoWindow already holds an
                    // entry, the Text is only resynced to "*Dock*" and no second window is opened.
                    if ((lir_cbi >= 0) && (lir_cbi < 16))
                    {
                        // Check that window is null
                        if (iw_PopOutVideoWindow[lir_cbi] == null)
                        {
                            // Try to create the new preview window
                            if (m_appOptions.captureMode != 0)
                            {
                                // A pop-out is created only for a non-null, open device. Otherwise
                                // the error is logged, the box stays checked, and its Text is left
                                // unchanged.
                                if (m_multiDevice[lir_cbi] != null)
                                {
                                    if (m_multiDevice[lir_cbi].isOpen())
                                    {
                                        // create new window
                                        iw_PopOutVideoWindow[lir_cbi] = new w_VideoPreview(this, m_appOptions, m_screen_size[0].Width, m_screen_size[0].Height);
                                        // The window is built at the first monitor's size, given
                                        // the monitor list, and initialised with the channel, its
                                        // short name, its aspect flag and the device.
                                        // wf_videoWindowClose is attached before Show, so any
                                        // later close of this window reaches the re-homing code.
                                        iw_PopOutVideoWindow[lir_cbi].SetMonitors(m_screen_no, m_screen_size);
                                        iw_PopOutVideoWindow[lir_cbi].w_VideoPreview_init(lir_cbi, getSourceShortNameFromIndex(lir_cbi), m_multiIs16x9[lir_cbi], false, m_multiDevice[lir_cbi]);
                                        iw_PopOutVideoWindow[lir_cbi].icb_CloseEvent += new w_VideoPreview.VideoPreviewClosingCallback(this.wf_videoWindowClose);
                                        iw_PopOutVideoWindow[lir_cbi].Show();

                                        // Direct display at new location
                                        m_multiDeviceWindow[lir_cbi] = iw_PopOutVideoWindow[lir_cbi].preview_hWnd;
                                        // The device is pointed at the window's preview_hWnd after
                                        // Show, and the handle is kept in m_multiDeviceWindow.
                                        // Text then becomes "*Dock*" to mark the box as popped
                                        // out.
                                        m_multiDevice[lir_cbi].setWindow(m_multiDeviceWindow[lir_cbi]);

                                        // Set text to indicate return point
                                        lib_sender.Text = "*Dock*";

                                        Console.WriteLine("QPOP: OPEN CH[{0}] OK", lir_cbi);
                                    }
                                    else
                                    {
                                        Console.WriteLine("QPOP: ERR CH[{0}] device not open", lir_cbi);
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("QPOP: ERR CH[{0}] no device", lir_cbi);
                                }
                            }
                            else
                            {
                                // Same preconditions as the multi-device branch: the single device
                                // must exist and be open.
                                if (this.m_singleDevice != null)
                                {
                                    if (m_singleDevice.isOpen())
                                    {

                                        // create new window
                                        iw_PopOutVideoWindow[lir_cbi] = new w_VideoPreview(this, m_appOptions, m_screen_size[0].Width, m_screen_size[0].Height);
                                        iw_PopOutVideoWindow[lir_cbi].SetMonitors(m_screen_no, m_screen_size);
                                        // This branch takes the window name from
                                        // m_multiSourceEncodeSlotIdent rather than the short-name
                                        // lookup and uses the single aspect flag m_singleIs16x9.
                                        // It routes m_singleDevice into the window and stores the
                                        // handle in m_singleDeviceWindow.
                                        iw_PopOutVideoWindow[lir_cbi].w_VideoPreview_init(lir_cbi, m_multiSourceEncodeSlotIdent[lir_cbi], m_singleIs16x9, false, m_singleDevice);
                                        iw_PopOutVideoWindow[lir_cbi].icb_CloseEvent += new w_VideoPreview.VideoPreviewClosingCallback(this.wf_videoWindowClose);
                                        iw_PopOutVideoWindow[lir_cbi].Show();

                                        // Direct display at new location
                                        m_singleDeviceWindow = iw_PopOutVideoWindow[lir_cbi].preview_hWnd;
                                        m_singleDevice.setWindow(m_singleDeviceWindow);

                                        // Set text to indicate return point
                                        lib_sender.Text = "*Dock*";

                                        Console.WriteLine("QPOP: OPEN CH[{0}] OK", lir_cbi);
                                    }
                                    else
                                    {
                                        Console.WriteLine("QPOP: ERR CH[{0}] device not open", lir_cbi);
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("QPOP: ERR CH[{0}] no device", lir_cbi);
                                }
                            }
                        }
                        else
                        {
                            lib_sender.Text = "*Dock*";
                            Console.WriteLine("QPOP: ERR CH[{0}] WindowAlready Open", lir_cbi);
                        }
                    }
                    else
                    {
                        Console.WriteLine("QPOP: ERR OPEN CH[{0}] out of range", lir_cbi);
                    }
                }
                else
                {
                    Console.WriteLine("QPOP: cbx_QpopOut_CHX_CheckedChanged({0} : {1}) ALREADY in UNDOCK-READY state", lib_sender.Text, lir_cbi.ToString());
                    return;
                }
            }
            else
            {
                // Check that it is in the UnDock State
                if (lib_sender.Text != "UnDock")
                {
                    // Close the window if not null
                    if (iw_PopOutVideoWindow[lir_cbi] != null)
                    {
                        // Unchecking a popped-out box sets Text to "UnDock" first, then closes the
                        // window. That window was created with wf_videoWindowClose as its close
                        // callback, and this handler does not clear the iw_PopOutVideoWindow entry
                        // itself.
                        lib_sender.Text = "UnDock";
                        iw_PopOutVideoWindow[lir_cbi].Close();
                        Console.WriteLine("QPOP: Closed CH[{0}]", lir_cbi);
                    }
                    else
                    {
                        /* Check to see if the device is an external device and is executing preview on its own */
                        if (il_previewRemote > 1) // 0 None 1 AllChannels 2-17 Specific Channels ; // ID of DDR preview to be handled by inbound Device Thread
                        {
                            // With no pop-out window, a remotely previewed channel
                            // (il_previewRemote above 1 and il_previewRemoteChannel equal to this
                            // channel) is re-homed by calling wf_videoWindowClose directly with a
                            // null sender. Both remote fields are then reset to 0. Any other
                            // channel only has its Text reset.
                            if (lir_cbi == il_previewRemoteChannel)
                            {
                                lib_sender.Text = "UnDock";
                                wf_videoWindowClose(null, lir_cbi);
                                il_previewRemote = 0;
                                il_previewRemoteChannel = 0;
                                Console.WriteLine("QPOP: CH[{0}] DDL Display Closed", lir_cbi);
                            }
                            else
                            {
                                lib_sender.Text = "UnDock";
                                Console.WriteLine("QPOP: ERR CH[{0}] not open", lir_cbi);
                            }
                        }
                        else
                        {
                            // With il_previewRemote at 0 or 1, nothing is closed and the Text
                            // keeps its current value.
                            Console.WriteLine("QPOP: ERR CH[{0}] not open", lir_cbi);
                        }
                    }
                }
                else
                {
                    // Text already "UnDock" means the box was docked earlier, either by
                    // wf_videoWindowClose's single-device reset or by the uncheck path above, so
                    // this return keeps the close from running twice.
                    Console.WriteLine("QPOP: cbx_QpopOut_CHX_CheckedChanged({0} : {1}) ALREADY in DOCK-READY state", lib_sender.Text, lir_cbi.ToString());
                    return;
                }
            }
            // Reached only when no early return was taken; it moves keyboard focus from the
            // checkbox to gb_controls.
            gb_controls.Focus();
        }


        // Displays a Text-equivalent of clicking focus / ptz in the status label for now as there isnt a control functioanlity to test on in this version.
        private void pw_ptz_MouseClick(object sender, MouseEventArgs e)
        {
            // The pad is read as a 3 by 3 grid of 48-pixel bands. The right and left middle cells
            // give FOCUS FAR and FOCUS NEAR, the top and bottom middle cells give ZOOM IN and ZOOM
            // OUT, and the centre, for example (72, 72) or (48, 72), gives FOCUS AUTO. Corner
            // clicks such as (120, 10) match an outer band but fail the inner test, so the label
            // is left unchanged.
            Int32 x = e.X;
            Int32 y = e.Y;

            if (x > 96)
            {
                if ((y > 48) && (y < 96))
                {
                    st_filename.Text = "PTZ: FOCUS FAR";
                    return;
                }
            }
            else if (x < 48)
            {
                if ((y > 48) && (y < 96))
                {
                    st_filename.Text = "PTZ: FOCUS NEAR";
                    return;
                }
            }
            else if (y < 48)
            {
                if ((x > 48) && (x < 96))
                {
                    st_filename.Text = "PTZ: ZOOM IN";
                    return;
                }
            }
            else if (y > 96)
            {
                if ((x > 48) && (x < 96))
                {
                    st_filename.Text = "PTZ: ZOOM OUT";
                    return;
                }
            }
            else
            {
                /*AUTO */
                st_filename.Text = "PTZ: FOCUS AUTO";
            }
        }

        private void btn_ipsrc_closed_Click(object sender, EventArgs e)
        {
            // The button's Tag holds a 1-based channel number and must be a boxed Int32. When
            // ii_captureMode is 0, the Tag is ignored and "open" goes to m_singleDevice. Other
            // modes accept 1..15 and address m_multiDevice[Tag - 1], so a Tag of 3 reaches
            // m_multiDevice[2].
            Int32 iChanId = (Int32)btn_ipsrc_closed.Tag;
            switch (ii_captureMode)
            {
                case 0:         // Single channel
                    if (m_singleDevice != null)
                    {
                        m_singleDevice.ipCommand("open", (string)"");
                    }
                    break;
                default:        // multi mode
                    if ((iChanId > 0)&&(iChanId<16))
                    {
                        if (m_multiDevice[iChanId-1] != null)
                        {
                            m_multiDevice[iChanId-1].ipCommand("open", (string)"");
                        }
                    }
                    break;
            }
        }
        //----------------------- Instant recording subsystem below------------------------

        private void cms_channelRecordOptions_Opening(object sender, CancelEventArgs e)
        {
            // Prepares the per-channel record menu, whose Tag holds the source short name. A
            // source in the standard encoder ident, an unknown name, or a channel with no device
            // cancels the opening. For a source with an open ad-hoc encoder, it shows the clip
            // time, sizes the menu, stores the encoder index and menu, and starts
            // channelRecordTimer. Without such an encoder, the menu opens with no timer.
            ToolStrip item = (ToolStrip)sender;
            String channelId = (String)item.Tag;
            int i, nChanIdx = -1, nAdHocEncIdx = -1;

            // Case-insensitive substring test against the standard encoder ident; a match cancels
            // the menu and clears the stored encoder index.
            if ((m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper().Contains(channelId.ToUpper())))
            {
                Console.WriteLine("cms_channelRecordOptions_Opening: Source={0} IGNORED this is part of the StandardRecording SYstem", channelId);
                e.Cancel = true;
                this.ii_channelRecordEncIdx = -1;
                return;
            }

            // Check ident list for a match
            for (i = 0; i < 16; i++)
            {
                // Exact, case-sensitive match against the 16 source short names; the break keeps
                // the first match.
                if (m_multiSourceShortNames[i] == channelId)
                {
                    nChanIdx = i;
                    break;
                }
            }

            if (nChanIdx == -1)
            {
                Console.WriteLine("cms_channelRecordOptions_Opening: Source={0} IGNORED not found", channelId);
                e.Cancel = true;
                this.ii_channelRecordEncIdx = -1;
                return;
            }

            if (m_multiDevice[nChanIdx] == null)
            {
                Console.WriteLine("cms_channelRecordOptions_Opening: Source={0} IGNORED not found", channelId);
                e.Cancel = true;
                this.ii_channelRecordEncIdx = -1;
                return;
            }


            Console.WriteLine("cms_channelRecordOptions_Opening: Source={0}", channelId);
            // Check for existing
            for (i = 0; i < c_adhocEncodeMaxNumber; i++)
            {
                // Picks the first ad-hoc slot, below c_adhocEncodeMaxNumber, whose encoder exists,
                // reports open (any non-zero isOpen) and has this source as its sourceToken.
                if ((m_adhoc_Encoder[i] != null) && (m_adhoc_Encoder[i].isOpen() != (int)0) && (m_adhoc_Encoder[i].sourceToken == channelId))
                {
                    nAdHocEncIdx = i;
                    break;
                }
            }

            // No running ad-hoc encoder for this source: the menu still opens, but
            // ii_channelRecordEncIdx stays -1 and the timer is not started, so the status label
            // keeps its previous text.
            if (nAdHocEncIdx == -1)
            {
                this.ii_channelRecordEncIdx = -1;
                return;
            }

            Double d_time = 0;
            String stsString = "";
            // A statusEx result of 1 means a valid time. The elapsed time is truncated to whole
            // seconds and split into hours, minutes and seconds; for example, 3725.9 gives 3725 s
            // and 62 minutes, hence [01:02:05]. Hours are not wrapped at 24.
            if (m_adhoc_Encoder[nAdHocEncIdx].statusEx(this.m_adhoc_EncodeClipTaskIds[nAdHocEncIdx], ref d_time, ref stsString) == (int)1)
            {
                int i_hours, i_mins, i_secs;
                int i_time = (int)d_time;
                i_mins = i_time / 60;
                i_hours = i_mins / 60;
                i_mins = i_mins % 60;
                i_secs = i_time % 60;

                this.tssle_clip_status.Text = "[" + i_hours.ToString("00") + ":" + i_mins.ToString("00") + ":" + i_secs.ToString("00") + "] " + stsString;
                // Set menu width
                int Strlen = this.tssle_clip_status.Text.Length * 6;
                if (Strlen > 100)
                {
                    item.AutoSize = false;
                    item.Size = new System.Drawing.Size(Strlen + 65, item.Height);
                    this.tssle_clip_status.AutoSize = false;
                    this.tssle_clip_status.Size = new System.Drawing.Size(Strlen, this.tssle_clip_status.Height);
                }
                else
                { Console.WriteLine("cms_channelRecordOptions_Opening: menu not re-sized {0}", Strlen); }
            }
            else
            {
                // Any other statusEx result shows a blank time, with the menu and label both fixed
                // at 100 pixels wide. The encoder index is still stored and the timer still
                // started.
                this.tssle_clip_status.Text = "[--:--:--]";
                item.AutoSize = false;
                item.Size = new System.Drawing.Size(100, item.Height);
                this.tssle_clip_status.AutoSize = false;
                this.tssle_clip_status.Size = new System.Drawing.Size(100, this.tssle_clip_status.Height);
            }
            // channelRecordTimer_Tick reads these fields, and they stay set until
            // cms_channelRecordOptions_Closing clears them.
            this.ii_channelRecordEncIdx = nAdHocEncIdx;
            ix_channelRecordMenu = item;
            channelRecordTimer.Enabled = true;
        }

        //==============================================

        private void cms_channelRecordOptions_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Undoes everything the Opening handler set: the menu and encoder index are cleared,
            // the timer stops, and the label is left disabled with a blank time for the next
            // opening.
            ix_channelRecordMenu = null;
            ii_channelRecordEncIdx = -1;
            channelRecordTimer.Enabled = false;
            this.tssle_clip_status.Enabled = false;
            this.tssle_clip_status.Text = "[--:--:--]";    
        }
        //==============================================

        private void channelRecordTimer_Tick(object sender, EventArgs e)
        {
            // Refreshes the clip time once per tick while a record menu with a running encoder is
            // open. Unlike the Opening handler, it shows m_adhoc_EncodeClipFilename instead of the
            // status string and never resizes the menu. A statusEx result other than 1 disables
            // the label and blanks the time.
            if ((ix_channelRecordMenu != null) && (ii_channelRecordEncIdx != -1))
            {
                Double d_time = 0;
                String stsString = "";
                int res = m_adhoc_Encoder[ii_channelRecordEncIdx].statusEx(this.m_adhoc_EncodeClipTaskIds[ii_channelRecordEncIdx], ref d_time, ref stsString);
                if (res == 1)
                {
                    int i_hours, i_mins, i_secs;
                    int i_time = (int)d_time;
                    i_mins = i_time / 60;
                    i_hours = i_mins / 60;
                    i_mins = i_mins % 60;
                    i_secs = i_time % 60;

                    this.tssle_clip_status.Enabled = true;
                    this.tssle_clip_status.Text = "[" + i_hours.ToString("00") + ":" + i_mins.ToString("00") + ":" + i_secs.ToString("00") + "] " + m_adhoc_EncodeClipFilename[ii_channelRecordEncIdx];
                }
                else
                {
                    this.tssle_clip_status.Enabled = false;
                    this.tssle_clip_status.Text = "[--:--:--]";
                }
            }
        }

        //==============================================
        #region Receive instant-Record event signals
        private void tsmi_recOpt_RecordStart_Click(object sender, EventArgs e)
        {

        }
        //==============================================
        private void tsmi_recOpt_RecordStop_Click(object sender, EventArgs e)
        {

        }
        //==============================================
        #endregion
    }

    // EOF
}
