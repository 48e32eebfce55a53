/*
 * Lays out the live-preview area of the main form for the current capture mode and the display
 * mode picked in ddlb_mode, which is SINGLE, QUAD or THUMB. For each mode it sizes and positions
 * the picture boxes and checkboxes, fitting 16:9 or 4:3 video inside the space left by the form's
 * fixed margins. It then gives each open capture device the native handle of the control that
 * should show its video. The arrays m_multiDevice, m_multiDeviceWindow, m_multiIs16x9,
 * m_multiSourceShortNames and iw_PopOutVideoWindow are all indexed by the same channel number, so
 * one index ties a device to its window, aspect flag, name and pop-out window. ii_displayMode
 * records the last applied mode, so repeated calls do nothing unless the mode changed or
 * bForceUpdate is set.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

using PelnoVo.AudioDevice;

using PelnoVo;
using PelnoVo.HDEncoder;
using System.Security.AccessControl;
using System.Xml.Linq;
using Microsoft.Win32;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns with no layout change when preview is off, unless forced. Otherwise it splits
        /// first on single versus multi-device capture, then on the ddlb_mode text. Each case
        /// updates ii_displayMode and calls setDisplayMode before sizing controls, so the sizes set
        /// here are the last ones this method applies. Any ddlb_mode text other than the three
        /// names falls to a default case that changes nothing.
        /// </summary>
        private void cf_UpdatePreviewVisuals(bool bForceUpdate = false)
        {
            /* flag set from form load or from field value update routine */



            System.Windows.Forms.PictureBox pb;
            // Holds whichever quad pop-out checkbox is paired with the picture box chosen for a
            // channel, so that the checkbox's Tag can carry the same channel index as the box.
            System.Windows.Forms.CheckBox cbx_QuadPopOut;

            // Column (0 to 3) of the thumbnail cell a source maps to; it is multiplied by the cell
            // pitch or by 256 to get the box's X position.
            int iPreviewThumb = 0;
            // Row of the thumbnail grid in THUMB mode. In the MULTIALL quad loop it instead holds
            // the quad cell index returned by getEncoderIndexFromShortName.
            int iPreviewThumbRow = 0;

            // Native handle of the control that should receive a device's video. It is compared
            // with the stored window handle so setWindow is only called again when the target
            // changes.
            IntPtr previewHandle;
            int iTemp;

            // ib_previewActive gates all layout work. A forced call, such as one made during
            // initial setup, still runs so that controls get sized even while preview is inactive.
            if(!ib_previewActive && !bForceUpdate)
            {
                Console.WriteLine("cf_UpdatePreviewVisuals: Skip PREVIEW INACTIVE");
                return;
            }

            // Any capture mode other than Single uses the per-channel device arrays. Single mode
            // uses the lone m_singleDevice with its own window and aspect fields.
            if (m_appOptions.captureMode != (int)CaptureMode.Single)
            {
                /* Multi-device capture modes */

                switch (ddlb_mode.Text)
                {

                    // SINGLE in multi-device capture shows the selected channel
                    // m_multiSelectedSingle enlarged in pb_status, or on the desktop window when
                    // full screen is chosen.
                    case "SINGLE":

                        // Display mode 0 means SINGLE is already applied, so nothing is redone
                        // unless the caller forces it.
                        if ((ii_displayMode == 0) && !bForceUpdate)
                            break;

                        /* Kill POP OUT Quad WINDOW If Present */


                        if (m_multiDevice[m_multiSelectedSingle] != null)
                        {
                            // A popped-out window for the selected channel is closed before its
                            // video is moved into the main single view. The check only runs when
                            // that channel has a device object.
                            if (iw_PopOutVideoWindow[m_multiSelectedSingle] != null)
                                iw_PopOutVideoWindow[m_multiSelectedSingle].Close();
                        }

                        // The mode is recorded before the layout is computed. A later call with
                        // the same mode and no force flag therefore returns at the guard above.
                        ii_displayMode = 0;
                        setDisplayMode(ii_displayMode, false);
                        // In full-screen mode the preview target is the desktop window handle from
                        // PelnoVoEncoder, and pb_status is left at its current size and position.
                        if (m_appOptions.useFullScreen == true)
                        {
                            previewHandle = PelnoVoEncoder.GetDesktopWindow();
                        }
                        else
                        {
                            // pb_status is resized below before its handle is handed to the
                            // device, so the video lands in a box that already has its final size.
                            previewHandle = pb_status.Handle;

                            // A 16:9 source fills the whole free area, which is the form size
                            // minus 220 pixels of width and 131 of height. The box is pinned at X
                            // = 1, and its aspect ratio is not adjusted here.
                            if (m_multiIs16x9[m_multiSelectedSingle] == true)
                            {
                                int myW = Width - 220;
                                int myH = Height - 131;
                                pb_status.Width = myW;
                                pb_status.Height = myH;

                                pb_status.Location = new Point(1, pb_status.Location.Y);

                            }
                            else
                            {
                                // For 4:3, myH holds the free width and myW holds the free height.
                                // Example: a form of 1220x731 gives 1000 wide and 600 high. Since
                                // 600 < 750, the width becomes 600*4/3 = 800, the box is 800x600,
                                // and X = 1 + (1000-800)/2 = 101.
                                int myH = Width - 220;
                                int myW = Height - 131;

                                // The full free width is kept in initW before myH is shrunk, so
                                // the leftover can be split evenly to center the box horizontally.
                                int initW = myH;
                                if (myW < myH * 3 / 4)
                                {
                                    myH = (myW * 4) / 3;
                                }
                                else
                                {
                                    // Here the area is relatively taller than 4:3, so the height
                                    // is cut to width*3/4 while the full width is kept. Example:
                                    // 800 wide by 700 high gives 800x600.
                                    myW = myH * 3 / 4;
                                }
                                pb_status.Width = myH;
                                pb_status.Height = myW;
                                // The Y position is left unchanged; only X is moved to center the
                                // narrower 4:3 box.
                                pb_status.Location = new Point(1 + ((initW - myH) / 2), pb_status.Location.Y);

                            }
                        }
                        // setWindow is called only when a device exists and its stored handle
                        // differs from the new target, or when the update is forced. This avoids
                        // re-binding on every call.
                        if ((m_multiDevice[m_multiSelectedSingle] != null) && ((m_multiDeviceWindow[m_multiSelectedSingle] != previewHandle) || bForceUpdate))
                        {
                            m_multiDeviceWindow[m_multiSelectedSingle] = previewHandle;
                            m_multiDevice[m_multiSelectedSingle].setWindow(m_multiDeviceWindow[m_multiSelectedSingle]);
                        }

                        break;

                    // QUAD in multi-device capture shows up to four channels in the 2x2 grid of
                    // pb_ch1 to pb_ch4. In MULTIALL mode it first returns the enlarged single
                    // channel to its thumbnail.
                    case "QUAD":

                        // Mode 2 is taken as already showing QUAD; without force the whole case is
                        // skipped.
                        if ((ii_displayMode == 2) && !bForceUpdate)
                            break;

                        // This pre-step runs only in MULTIALL and only when leaving SINGLE (mode
                        // 0). It moves the selected channel back to its thumbnail box when that
                        // channel is not one of the sources placed in the quad grid below.
                        if (m_appOptions.captureMode == (int)CaptureMode.Multiall)
                        {
                            /* Handle Larger Picture Preview Selection => Multi Preview Thumb */
                            if (ii_displayMode == 0)
                            {
                                Console.WriteLine("MULTIALL: QUAD from SINGLE - Return Preview to Thumbs Pre-Processing");

                                // Three conditions must hold: the selected source's short name is
                                // not found in encoderIdent, the device exists, and it is open.
                                // Sources that are found in encoderIdent get a quad cell in the
                                // loop below instead.
                                if ((!m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(m_multiSourceShortNames[m_multiSelectedSingle])) &&
                                    (m_multiDevice[m_multiSelectedSingle] != null) &&
                                    (m_multiDevice[m_multiSelectedSingle].isOpen() == true)
                                    )
                                {
                                    /* Select Thumb EZ */
                                    switch (m_multiSourceShortNames[m_multiSelectedSingle])
                                    {
                                        // Short names map to a thumbnail box and column. SD1-SD4
                                        // use boxes 1-4; SD5-SD8 share boxes 5-8 with HDMI1-HDMI4;
                                        // HD1-HD4 use 9-12; IP1-IP4 also use boxes 5-8. This
                                        // follows the same column order as the THUMB layout.
                                        case "SD1":
                                            pb = pb_ch1thumb;
                                            iPreviewThumb = 0;
                                            break;
                                        case "SD2":
                                            pb = pb_ch2thumb;
                                            iPreviewThumb = 1;
                                            break;
                                        case "SD3":
                                            pb = pb_ch3thumb;
                                            iPreviewThumb = 2;
                                            break;
                                        case "SD4":
                                            pb = pb_ch4thumb;
                                            iPreviewThumb = 3;
                                            break;
                                        case "HDMI1":
                                        case "SD5":
                                            pb = pb_ch5thumb;
                                            iPreviewThumb = 0;
                                            break;
                                        case "HDMI2":
                                        case "SD6":
                                            pb = pb_ch6thumb;
                                            iPreviewThumb = 1;
                                            break;
                                        case "HDMI3":
                                        case "SD7":
                                            pb = pb_ch7thumb;
                                            iPreviewThumb = 2;
                                            break;
                                        case "HDMI4":
                                        case "SD8":
                                            pb = pb_ch8thumb;
                                            iPreviewThumb = 3;
                                            break;
                                        case "HD1":
                                            pb = pb_ch9thumb;
                                            iPreviewThumb = 0;
                                            break;
                                        case "HD2":
                                            pb = pb_ch10thumb;
                                            iPreviewThumb = 1;
                                            break;
                                        case "HD3":
                                            pb = pb_ch11thumb;
                                            iPreviewThumb = 2;
                                            break;
                                        case "HD4":
                                            pb = pb_ch12thumb;
                                            iPreviewThumb = 3;
                                            break;
                                        case "IP1":
                                            pb = pb_ch5thumb;
                                            iPreviewThumb = 0;
                                            break;
                                        case "IP2":
                                            pb = pb_ch6thumb;
                                            iPreviewThumb = 1;
                                            break;
                                        case "IP3":
                                            pb = pb_ch7thumb;
                                            iPreviewThumb = 2;
                                            break;
                                        case "IP4":
                                            pb = pb_ch8thumb;
                                            iPreviewThumb = 3;
                                            break;


                                        // An unrecognized short name is logged with a millisecond
                                        // timestamp and the slot ident, then falls back to the
                                        // first thumbnail box in column 0.
                                        default:
                                            // use zero
                                            DateTime myD = DateTime.Now;
                                            Console.WriteLine("{0} DVRi#2_DisplayModeChange: SelectQuad : Return PreviewToThumbs : iPreviewThumb Selection failed for {1}", myD.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[m_multiSelectedSingle]);
                                            pb = pb_ch1thumb;
                                            iPreviewThumb = 0;
                                            break;
                                    }

                                    // A 16:9 thumbnail gets a fixed 256 pixel width at X = 1 +
                                    // column*256. Its height and Y are left as they are.
                                    if (m_multiIs16x9[m_multiSelectedSingle] == true)
                                    {
                                        pb.Width = 256;
                                        pb.Location = new Point(1 + (iPreviewThumb * 256), pb.Location.Y);

                                    }
                                    else
                                    {
                                        // 4:3 width is derived from the box's current height.
                                        // Example: height 144 gives width 192, centered in its 256
                                        // pixel column at X = 1 + column*256 + 32.
                                        pb.Width = pb.Height * 4 / 3;
                                        pb.Location = new Point(1 + (iPreviewThumb * 256) + ((256 - pb.Width) / 2), pb.Location.Y);

                                    }
                                    // The new handle is stored before setWindow, so the array
                                    // matches the window the device was given.
                                    m_multiDeviceWindow[m_multiSelectedSingle] = pb.Handle;
                                    m_multiDevice[m_multiSelectedSingle].setWindow(m_multiDeviceWindow[m_multiSelectedSingle]);
                                }


                            }
                        }

                        // The quad mode is recorded and applied only after the thumbnail step
                        // above. That step needs the old value 0 to detect that the previous mode
                        // was SINGLE.
                        ii_displayMode = (int)DisplayMode.Quad;
                        setDisplayMode(ii_displayMode, false);

                        

                        // MULTIALL assigns quad cells by each source's encoder index. Other multi
                        // modes use the channel number itself as the cell index.
                        if (m_appOptions.captureMode == (int)CaptureMode.Multiall)
                        {

                            // The free area is the form size minus 225 by 130, minus a 4 pixel
                            // gap, halved into two columns and two rows. Example: a form of
                            // 1229x734 gives (1004-4)/2 = 500 wide and (604-4)/2 = 300 high cells.
                            int myCellW = ((Width - 225) - 4) / 2;
                            int myCellH = ((Height - 130) - 4) / 2;


                            // The pitch to the second column or row is the cell size plus the 4
                            // pixel gap. With 500x300 cells, the second column starts at 504 and
                            // the second row at 304.
                            int myCellX = myCellW + 4;
                            int myCellY = myCellH + 4;


                            // Each quad box is reset to the full cell size and Tag -1. A box that
                            // no open channel claims below therefore keeps the full cell and -1 as
                            // its channel marker.
                            pb_ch1.Tag = -1;
                            pb_ch1.Size = new Size(myCellW, myCellH);
                            pb_ch2.Tag = -1;
                            pb_ch2.Size = new Size(myCellW, myCellH);
                            pb_ch3.Tag = -1;
                            pb_ch3.Size = new Size(myCellW, myCellH);
                            pb_ch4.Tag = -1;
                            pb_ch4.Size = new Size(myCellW, myCellH);

                            // These are the default corners of the 2x2 grid. Boxes that receive a
                            // channel are moved again below to fit its aspect ratio.
                            pb_ch1.Location = new Point(1, 1);
                            pb_ch2.Location = new Point(myCellX, 1);
                            pb_ch3.Location = new Point(1, myCellY);
                            pb_ch4.Location = new Point(myCellX, myCellY);

                            // Each pop-out checkbox is placed at the top-right corner of its
                            // full-cell box. Because this happens before the per-channel resize,
                            // it sits at the cell corner rather than the corner of the fitted
                            // video. Tag -1 likewise marks it as not tied to a channel.
                            cbx_QpopOut_CH1.Tag = -1;
                            cbx_QpopOut_CH1.Location = new Point(pb_ch1.Location.X + pb_ch1.Width - cbx_QpopOut_CH1.Width, pb_ch1.Location.Y);
                            cbx_QpopOut_CH2.Tag = -1;
                            cbx_QpopOut_CH2.Location = new Point(pb_ch2.Location.X + pb_ch2.Width - cbx_QpopOut_CH2.Width, pb_ch2.Location.Y);
                            cbx_QpopOut_CH3.Tag = -1;
                            cbx_QpopOut_CH3.Location = new Point(pb_ch3.Location.X + pb_ch3.Width - cbx_QpopOut_CH3.Width, pb_ch3.Location.Y);
                            cbx_QpopOut_CH4.Tag = -1;
                            cbx_QpopOut_CH4.Location = new Point(pb_ch4.Location.X + pb_ch4.Width - cbx_QpopOut_CH4.Width, pb_ch4.Location.Y);

                            // Both counters are cleared before the channel scan. The row value is
                            // also reset to 0 after each placed channel, so the loop's row limit
                            // does not carry over from one channel to the next.
                            iPreviewThumb = 0;
                            iPreviewThumbRow = 0;
                            // Checks channel slots 0 through 15 directly, not limited by
                            // m_multiNoSource as in the non-MULTIALL branch.
                            for (int iCH = 0; (iCH < 16) && (iPreviewThumbRow < 4); iCH++)
                            {
                                // A channel is placed only if its short name is found in
                                // encoderIdent and its device exists and is open. Any other
                                // channel keeps whatever window it had.
                                if ((m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(m_multiSourceShortNames[iCH]) == true) &&
                                    (m_multiDevice[iCH] != null) &&
                                    (m_multiDevice[iCH].isOpen() == true)
                                   )
                                {
                                    /* Assign to a Window */
                                    iPreviewThumbRow = getEncoderIndexFromShortName(m_multiSourceShortNames[iCH]);
                                    // A missing encoder index is only logged. The value -1 then
                                    // falls to the default case and the channel is given pb_ch1.
                                    if (iPreviewThumbRow == -1)
                                    {
                                        Console.WriteLine("cf_UpdatePreviewVisuals(MULTIALL) CH{0} NAME({1}) Not Found", iCH, m_multiSourceShortNames[iCH]);
                                    }

                                    // Encoder index 1, 2 and 3 select quad boxes 2, 3 and 4; index
                                    // 0 and any other value select box 1 with its matching pop-out
                                    // checkbox.
                                    switch (iPreviewThumbRow)
                                    {
                                        case 1:
                                            pb = pb_ch2;
                                            cbx_QuadPopOut = cbx_QpopOut_CH2;
                                            break;
                                        case 2:
                                            pb = pb_ch3;
                                            cbx_QuadPopOut = cbx_QpopOut_CH3;
                                            break;
                                        case 3:
                                            pb = pb_ch4;
                                            cbx_QuadPopOut = cbx_QpopOut_CH4;
                                            break;
                                        default:
                                            pb = pb_ch1;
                                            cbx_QuadPopOut = cbx_QpopOut_CH1;
                                            break;

                                    }


                                    // The video is fitted inside the cell. When the cell is
                                    // relatively wider than 16:9, the height limits the size.
                                    // Example: a 500x300 cell gives 500*9/16 = 281, and since 300
                                    // is not below 281, the box is 500x281.
                                    if (m_multiIs16x9[iCH] == true)
                                    {
                                        if (myCellH < (myCellW * 9 / 16))
                                        {
                                            /* adjust Width to height */
                                            pb.Width = (myCellH * 16) / 9;
                                            pb.Height = myCellH;
                                        }
                                        else
                                        {
                                            pb.Width = myCellW;
                                            pb.Height = myCellW * 9 / 16;
                                        }
                                        // Even indices go to the left column and odd ones to the
                                        // right; 0-1 are the top row and 2-3 the bottom row. A
                                        // 16:9 box is not centered horizontally, so it keeps the
                                        // cell's left edge.
                                        pb.Location = new Point(1 + ((iPreviewThumbRow % 2) * myCellX), 1 + ((iPreviewThumbRow / 2) * myCellY));
                                        Console.WriteLine("MULTIALL: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);
                                    }
                                    else
                                    {
                                        /* 4:3 Policy */
                                        if (myCellH < (myCellW * 3/4))
                                        {
                                            /* adjust Width to height */
                                            pb.Width = (myCellH * 4)/3;
                                            // A cell that is relatively wider than 4:3 is limited
                                            // by its height. Example: in a 500x300 cell, 300 <
                                            // 375, so the box becomes 400x300.
                                            pb.Height = myCellH;
                                        }
                                        else
                                        {
                                            pb.Width = myCellW;
                                            pb.Height = (myCellW * 3)/4;
                                        }
                                        // 4:3 boxes are centered horizontally in their cell.
                                        // Example: a 400 pixel box in a 500 cell at index 3 gets X
                                        // = 1 + 504 + 50 = 555 and Y = 1 + 304 = 305.
                                        pb.Location = new Point(1 + ((iPreviewThumbRow % 2) * myCellX) + ((myCellW - pb.Width)/2), 1 + ((iPreviewThumbRow / 2) * myCellY));
                                        /* set PB Over Size and Fix ASPECT RATIO */

                                        Console.WriteLine("MULTIALL: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);

                                    }
                                    // The channel index replaces the -1 marker on both the box and
                                    // its checkbox, so each tells which channel it shows. If two
                                    // channels map to one cell, the later channel's index is the
                                    // one left.
                                    pb.Tag = iCH;
                                    cbx_QuadPopOut.Tag = iCH;

                                    // A channel that currently has a pop-out window keeps its
                                    // video there. Only the box layout and tags are updated for
                                    // it.
                                    if (iw_PopOutVideoWindow[iCH] == null)
                                    {
                                        m_multiDeviceWindow[iCH] = pb.Handle;
                                        m_multiDevice[iCH].setWindow(m_multiDeviceWindow[iCH]);
                                    }
                                    // The row is reset to 0 here so the loop's row limit stays
                                    // below 4 for the next channel.
                                    iPreviewThumbRow = 0;
                                }

                            }


                        }

                        else
                        {
                            // Non-MULTIALL multi capture rebuilds the same 2x2 grid with the same
                            // margins and gap. Cells are then taken by channel index 0-3 instead
                            // of by encoder index.
                            int myCellW = ((Width - 225) - 4) / 2;
                            int myCellH = ((Height - 130) - 4) / 2;

                            int myCellX = myCellW + 4;
                            int myCellY = myCellH + 4;

                            pb_ch1.Tag = -1;
                            pb_ch1.Size = new Size(myCellW, myCellH);
                            pb_ch2.Tag = -1;
                            pb_ch2.Size = new Size(myCellW, myCellH);
                            pb_ch3.Tag = -1;
                            pb_ch3.Size = new Size(myCellW, myCellH);
                            pb_ch4.Tag = -1;
                            pb_ch4.Size = new Size(myCellW, myCellH);

                            pb_ch1.Location = new Point(1, 1);
                            pb_ch2.Location = new Point(myCellX, 1);
                            pb_ch3.Location = new Point(1, myCellY);
                            pb_ch4.Location = new Point(myCellX, myCellY);

                            cbx_QpopOut_CH1.Tag = -1;
                            cbx_QpopOut_CH1.Location = new Point(pb_ch1.Location.X + pb_ch1.Width - cbx_QpopOut_CH1.Width, pb_ch1.Location.Y);
                            cbx_QpopOut_CH2.Tag = -1;
                            cbx_QpopOut_CH2.Location = new Point(pb_ch2.Location.X + pb_ch2.Width - cbx_QpopOut_CH2.Width, pb_ch2.Location.Y);
                            cbx_QpopOut_CH3.Tag = -1;
                            cbx_QpopOut_CH3.Location = new Point(pb_ch3.Location.X + pb_ch3.Width - cbx_QpopOut_CH3.Width, pb_ch3.Location.Y);
                            cbx_QpopOut_CH4.Tag = -1;
                            cbx_QpopOut_CH4.Location = new Point(pb_ch4.Location.X + pb_ch4.Width - cbx_QpopOut_CH4.Width, pb_ch4.Location.Y);


                            // Only the first m_multiNoSource channels are considered, and only
                            // open devices are placed.
                            for (int iCH = 0; iCH < m_multiNoSource; iCH++)
                            {
                                if ((m_multiDevice[iCH] != null) && (m_multiDevice[iCH].isOpen() == true))
                                {
                                    // Channels 1-3 use quad boxes 2-4. Channel 0 and any channel
                                    // above 3 use box 1, so a later higher channel takes over box
                                    // 1 from channel 0.
                                    switch (iCH)
                                    {
                                        case 1:
                                            pb = pb_ch2;
                                            cbx_QuadPopOut = cbx_QpopOut_CH2;
                                            break;
                                        case 2:
                                            pb = pb_ch3;
                                            cbx_QuadPopOut = cbx_QpopOut_CH3;
                                            break;
                                        case 3:
                                            pb = pb_ch4;
                                            cbx_QuadPopOut = cbx_QpopOut_CH4;
                                            break;
                                        default:
                                            pb = pb_ch1;
                                            cbx_QuadPopOut = cbx_QpopOut_CH1;
                                            break;

                                    }


                                    if (m_multiIs16x9[iCH] == true)
                                    {
                                        if (myCellH < (myCellW * 9 / 16))
                                        {
                                            /* adjust Width to height */
                                            pb.Width = (myCellH * 16) / 9;
                                            pb.Height = myCellH;
                                        }
                                        else
                                        {
                                            pb.Width = myCellW;
                                            pb.Height = myCellW * 9 / 16;
                                        }
                                        // Grid position comes straight from the channel index:
                                        // column iCH%2 and row iCH/2. Example: channel 2 is at X =
                                        // 1, Y = 1 + myCellY.
                                        pb.Location = new Point(1 + ((iCH % 2) * myCellX), 1 + ((iCH / 2) * myCellY));
                                        Console.WriteLine("MULTI: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);
                                    }
                                    else
                                    {
                                        /* 4:3 Policy */
                                        if (myCellH < (myCellW * 3/4))
                                        {
                                            /* adjust Width to height */
                                            pb.Width = (myCellH * 4)/3;
                                            pb.Height = myCellH;
                                        }
                                        else
                                        {
                                            pb.Width = myCellW;
                                            pb.Height = (myCellW * 3)/4;
                                        }
                                        // Same 4:3 centering as in MULTIALL, but keyed by the
                                        // channel index rather than the encoder index.
                                        pb.Location = new Point(1 + ((iCH % 2) * myCellX) + ((myCellW - pb.Width)/2), 1 + ((iCH / 2) * myCellY));
                                        /* set PB Over Size and Fix ASPECT RATIO */

                                        Console.WriteLine("MULTI: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);

                                    }
                                    pb.Tag = iCH;
                                    cbx_QuadPopOut.Tag = iCH;

                                    // Popped-out channels are laid out but keep their separate
                                    // window as the video target.
                                    if (iw_PopOutVideoWindow[iCH] == null)
                                    {
                                        m_multiDeviceWindow[iCH] = pb.Handle;
                                        m_multiDevice[iCH].setWindow(m_multiDeviceWindow[iCH]);
                                    }
                                }
                            }
                        }

                        break;

                    // THUMB shows a 4x3 grid of twelve small boxes with an encode checkbox on
                    // each.
                    case "THUMB":


                        // Unlike SINGLE and QUAD, this case nests its work inside a condition. The
                        // break is still reached when the mode is unchanged and not forced.
                        if (((ii_displayMode != (int)DisplayMode.Thumb) || (bForceUpdate == true)))
                        {
                            ii_displayMode = (int)DisplayMode.Thumb;
                            setDisplayMode(ii_displayMode, false);



                            // The free area is the form size minus 225 by 130, minus 12 pixels for
                            // three horizontal gaps and 8 for two vertical gaps. Example: a
                            // 1237x738 form gives 1000x600.
                            int mySpaceX = Width - 225 - 12;
                            int mySpaceY = Height - 130 - 8;
 

                            // Four columns and three rows. With 1000x600 free, each cell is
                            // 250x200.
                            int myCellW = mySpaceX / 4;
                            int myCellH = mySpaceY / 3;

                            int myCellX = myCellW + 4;
                            // Column X offsets are the cell width plus 4 pixels per gap. With 250
                            // wide cells they are 254, 508 and 762, and row Y offsets are 204 and
                            // 408.
                            int myCellXX = (2 * myCellW) + 8;
                            int myCellXXX = (3 * myCellW) + 12;

                            int myCellY = myCellH + 4;
                            int myCellYY = (2*myCellH) + 8;

                            
                            
                            // Each thumbnail shows the not-configured image when its capture
                            // string is exactly "n/a" or contains "not licensed" in any letter
                            // case. Otherwise it shows the configured image, which the device's
                            // video can later cover.
                            if (m_captureSD1 == "n/a" || (m_captureSD1.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch1thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch1thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureSD2 == "n/a" || (m_captureSD2.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch2thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch2thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureSD3 == "n/a" || (m_captureSD3.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch3thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch3thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureSD4 == "n/a" || (m_captureSD4.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch4thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch4thumb.Image = ix_preview_Configured;
                            }

                            // The IP capture strings set the images of thumbnail boxes 5-8, the
                            // same boxes the IP short names map to below.
                            if (m_captureIP1 == "n/a" || (m_captureIP1.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch5thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch5thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureIP2 == "n/a" || (m_captureIP2.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch6thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch6thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureIP3 == "n/a" || (m_captureIP3.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch7thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch7thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureIP4 == "n/a" || (m_captureIP4.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch8thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch8thumb.Image = ix_preview_Configured;
                            }



                            // The HD capture strings control the third row, boxes 9-12.
                            if (m_captureHD1 == "n/a" || (m_captureHD1.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch9thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch9thumb.Image = ix_preview_Configured;
                            }
                            
                            if (m_captureHD2 == "n/a" || (m_captureHD2.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch10thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch10thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureHD3 == "n/a" || (m_captureHD3.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch11thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch11thumb.Image = ix_preview_Configured;
                            }

                            if (m_captureHD4 == "n/a" || (m_captureHD4.ToLower().Contains("not licensed") == true))
                            {
                                pb_ch12thumb.Image = ix_preview_NotConfigured;
                            }
                            else
                            {
                                pb_ch12thumb.Image = ix_preview_Configured;
                            }



                            // All twelve boxes are reset to the full cell size. Boxes with an open
                            // device are shrunk below to fit their aspect ratio.
                            pb_ch1thumb.Size = new Size(myCellW, myCellH);
                            pb_ch2thumb.Size = new Size(myCellW, myCellH);
                            pb_ch3thumb.Size = new Size(myCellW, myCellH);
                            pb_ch4thumb.Size = new Size(myCellW, myCellH);

                            pb_ch5thumb.Size = new Size(myCellW, myCellH);
                            pb_ch6thumb.Size = new Size(myCellW, myCellH);
                            pb_ch7thumb.Size = new Size(myCellW, myCellH);
                            pb_ch8thumb.Size = new Size(myCellW, myCellH);

                            pb_ch9thumb.Size = new Size(myCellW, myCellH);
                            pb_ch10thumb.Size = new Size(myCellW, myCellH);
                            pb_ch11thumb.Size = new Size(myCellW, myCellH);
                            pb_ch12thumb.Size = new Size(myCellW, myCellH);

                            // Boxes fill row by row: 1-4 on the top row, 5-8 in the middle and
                            // 9-12 at the bottom.
                            pb_ch1thumb.Location = new Point(1, 1);
                            pb_ch2thumb.Location = new Point(myCellX, 1);
                            pb_ch3thumb.Location = new Point(myCellXX, 1);
                            pb_ch4thumb.Location = new Point(myCellXXX, 1);

                            pb_ch5thumb.Location = new Point(1, myCellY);
                            pb_ch6thumb.Location = new Point(myCellX, myCellY);
                            pb_ch7thumb.Location = new Point(myCellXX, myCellY);
                            pb_ch8thumb.Location = new Point(myCellXXX, myCellY);

                            pb_ch9thumb.Location = new Point(1, myCellYY);
                            pb_ch10thumb.Location = new Point(myCellX, myCellYY);
                            pb_ch11thumb.Location = new Point(myCellXX, myCellYY);
                            pb_ch12thumb.Location = new Point(myCellXXX, myCellYY);

                            // Each encode checkbox shares its thumbnail's top-left corner, so it
                            // stays over the cell even after the box is resized.
                            cbx_encodeCH1.Location = new Point(1, 1);
                            cbx_encodeCH2.Location = new Point(myCellX, 1);
                            cbx_encodeCH3.Location = new Point(myCellXX, 1);
                            cbx_encodeCH4.Location = new Point(myCellXXX, 1);

                            cbx_encodeCH5.Location = new Point(1, myCellY);
                            cbx_encodeCH6.Location = new Point(myCellX, myCellY);
                            cbx_encodeCH7.Location = new Point(myCellXX, myCellY);
                            cbx_encodeCH8.Location = new Point(myCellXXX, myCellY);

                            cbx_encodeCH9.Location = new Point(1, myCellYY);
                            cbx_encodeCH10.Location = new Point(myCellX, myCellYY);
                            cbx_encodeCH11.Location = new Point(myCellXX, myCellYY);
                            cbx_encodeCH12.Location = new Point(myCellXXX, myCellYY);

                            // The apply and cancel buttons are placed at fixed offsets from the
                            // p_spaz panel, whatever the form size.
                            btn_cfgApply.Location = new Point(p_spaz.Location.X + 14, p_spaz.Location.Y + 8);
                            btn_cfgCancel.Location = new Point(p_spaz.Location.X + 28, p_spaz.Location.Y + 43);


                            // This test reads ii_captureMode, not m_appOptions.captureMode as the
                            // outer branch does.
                            if (ii_captureMode == (int)CaptureMode.Multiall)
                            {

                                // Checks channel slots 0 through 15; each open device is placed by
                                // its short name.
                                for (int iCH = 0; iCH < 16; iCH++)
                                {
                                    if ((m_multiDevice[iCH] != null) && (m_multiDevice[iCH].isOpen() == true))
                                    {
                                        
                                        // Short names map to a box, a column and a row. SD1-4 go
                                        // to row 0; SD5-8, HDMI1-4 and IP1-4 to row 1; HD1-4 to
                                        // row 2. Names sharing a box end with the later channel's
                                        // video in it.
                                        switch (m_multiSourceShortNames[iCH])
                                        {
                                            case "SD1":
                                                pb = pb_ch1thumb;
                                                iPreviewThumb = 0;
                                                iPreviewThumbRow = 0;
                                                break;
                                            case "SD2":
                                                pb = pb_ch2thumb;
                                                iPreviewThumb = 1;
                                                iPreviewThumbRow = 0;
                                                break;
                                            case "SD3":
                                                pb = pb_ch3thumb;
                                                iPreviewThumb = 2;
                                                iPreviewThumbRow = 0;
                                                break;
                                            case "SD4":
                                                pb = pb_ch4thumb;
                                                iPreviewThumb = 3;
                                                iPreviewThumbRow = 0;
                                                break;
                                            case "HDMI1":
                                            case "SD5":
                                                pb = pb_ch5thumb;
                                                iPreviewThumb = 0;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "HDMI2":
                                            case "SD6":
                                                pb = pb_ch6thumb;
                                                iPreviewThumb = 1;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "HDMI3":
                                            case "SD7":
                                                pb = pb_ch7thumb;
                                                iPreviewThumb = 2;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "HDMI4":
                                            case "SD8":
                                                pb = pb_ch8thumb;
                                                iPreviewThumb = 3;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "HD1":
                                                pb = pb_ch9thumb;
                                                iPreviewThumb = 0;
                                                iPreviewThumbRow = 2;
                                                break;
                                            case "HD2":
                                                pb = pb_ch10thumb;
                                                iPreviewThumb = 1;
                                                iPreviewThumbRow = 2;
                                                break;
                                            case "HD3":
                                                pb = pb_ch11thumb;
                                                iPreviewThumb = 2;
                                                iPreviewThumbRow = 2;
                                                break;
                                            case "HD4":
                                                pb = pb_ch12thumb;
                                                iPreviewThumb = 3;
                                                iPreviewThumbRow = 2;
                                                break;
                                            case "IP1":
                                                pb = pb_ch5thumb;
                                                iPreviewThumb = 0;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "IP2":
                                                pb = pb_ch6thumb;
                                                iPreviewThumb = 1;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "IP3":
                                                pb = pb_ch7thumb;
                                                iPreviewThumb = 2;
                                                iPreviewThumbRow = 1;
                                                break;
                                            case "IP4":
                                                pb = pb_ch8thumb;
                                                iPreviewThumb = 3;
                                                iPreviewThumbRow = 1;
                                                break;


                                            // An unknown short name is logged with a timestamp and
                                            // the slot ident and placed in the top-left box.
                                            default:
                                                // use zero
                                                DateTime myD = DateTime.Now;
                                                Console.WriteLine("{0} DVRi#2_MultiConnect: Select Thumbs : iPreviewThumb Selection failed for {1}", myD.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[iCH]);
                                                pb = pb_ch1thumb;
                                                iPreviewThumb = 0;
                                                iPreviewThumbRow = 0;
                                                break;
                                        }

                                        if (m_multiIs16x9[iCH] == true)
                                        {
                                            
                                            // A 16:9 video is fitted inside the cell. Example: a
                                            // 250x200 cell gives 250*9/16 = 140, and since 200 is
                                            // not below 140 the box is 250x140.
                                            if (myCellH < (myCellW * 9 / 16))
                                            {
                                                /* adjust Width to height */
                                                pb.Width = (myCellH * 16)/9;
                                                pb.Height = myCellH;
                                            }
                                            else
                                            { 
                                                pb.Width = myCellW;
                                                pb.Height = myCellW * 9/16;
                                            }
                                            // Position comes from column and row times the cell
                                            // pitch of size plus 4. The box sits at the cell's
                                            // top-left corner and is not centered.
                                            pb.Location = new Point(1 + (iPreviewThumb * (myCellW + 4)), 1 + (iPreviewThumbRow * (myCellH + 4)));
                                            Console.WriteLine("MULTIALL: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);
                                        }
                                        else
                                        {
                                            /* 4:3 Policy */
                                            if (myCellH < (myCellW * 3/4))
                                            {
                                                /* adjust Width to height */
                                                pb.Width = (myCellH * 4)/3;
                                                pb.Height = myCellH;
                                            }
                                            else
                                            {
                                                pb.Width = myCellW;
                                                pb.Height = (myCellW * 3)/4;
                                            }
                                            // A 4:3 box in a 250x200 cell becomes 250x187, because
                                            // 200 is not below 187. It is also placed at the
                                            // cell's top-left, not centered.
                                            pb.Location = new Point(1 + (iPreviewThumb * (myCellW + 4)), 1 + (iPreviewThumbRow * (myCellH + 4)));

                                            Console.WriteLine("MULTIALL: #{0} - X={1} Y={2} W={3} H={4}", iCH, pb.Location.X, pb.Location.Y, pb.Width, pb.Height);

                                        }

                                        // Channels with a pop-out window keep their video there;
                                        // the others are bound to their thumbnail box.
                                        if (iw_PopOutVideoWindow[iCH] == null)
                                        {
                                            m_multiDeviceWindow[iCH] = pb.Handle;
                                            m_multiDevice[iCH].setWindow(m_multiDeviceWindow[iCH]);
                                        }

                                    }
                                }
                            }

                            else
                            {

                                // Other multi modes consider only the first m_multiNoSource
                                // channels, and only those whose device is open.
                                for (int iCH = 0; iCH < m_multiNoSource; iCH++)
                                {
                                    if ((m_multiDevice[iCH] != null) && (m_multiDevice[iCH].isOpen() == true))
                                    {


                                        // The box is chosen by the encode slot ident rather than
                                        // the short name, and only the column is set. The row
                                        // stays wherever the grid step above placed the box.
                                        switch (m_multiSourceEncodeSlotIdent[iCH])
                                        {
                                            case "SD1":
                                                pb = pb_ch1thumb;
                                                iPreviewThumb = 0;
                                                break;
                                            case "SD2":
                                                pb = pb_ch2thumb;
                                                iPreviewThumb = 1;
                                                break;
                                            case "SD3":
                                                pb = pb_ch3thumb;
                                                iPreviewThumb = 2;
                                                break;
                                            case "SD4":
                                                pb = pb_ch4thumb;
                                                iPreviewThumb = 3;
                                                break;
                                            case "HDMI1":
                                            case "SD5":
                                                pb = pb_ch5thumb;
                                                iPreviewThumb = 0;
                                                break;
                                            case "HDMI2":
                                            case "SD6":
                                                pb = pb_ch6thumb;
                                                iPreviewThumb = 1;
                                                break;
                                            case "HDMI3":
                                            case "SD7":
                                                pb = pb_ch7thumb;
                                                iPreviewThumb = 2;
                                                break;
                                            case "HDMI4":
                                            case "SD8":
                                                pb = pb_ch8thumb;
                                                iPreviewThumb = 3;
                                                break;
                                            case "HD1":
                                                pb = pb_ch9thumb;
                                                iPreviewThumb = 0;
                                                break;
                                            case "HD2":
                                                pb = pb_ch10thumb;
                                                iPreviewThumb = 1;
                                                break;
                                            case "HD3":
                                                pb = pb_ch11thumb;
                                                iPreviewThumb = 2;
                                                break;
                                            case "HD4":
                                                pb = pb_ch12thumb;
                                                iPreviewThumb = 3;
                                                break;
                                            // IP names are not listed in this switch, so they
                                            // reach this default, are logged, and use the top-left
                                            // box.
                                            default:
                                                // use zero
                                                DateTime myD = DateTime.Now;
                                                Console.WriteLine("{0} DVRi#2_MultiConnect: iPreviewThumb Selection failed for {1}", myD.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[iCH]);
                                                pb = pb_ch1thumb;
                                                iPreviewThumb = 0;
                                                break;
                                        }

                                        if (m_multiIs16x9[iCH] == true)
                                        {
                                            // A 16:9 box gets a fixed 256 pixel width at X = 1 +
                                            // column*256, not the computed cell width. Its height
                                            // and Y stay as set above.
                                            pb.Width = 256;
                                            pb.Location = new Point(1 + (iPreviewThumb * 256), pb.Location.Y);

                                        }
                                        else
                                        {
                                            // The 4:3 width comes from the box height set above.
                                            // Example: height 200 gives 266, so (256-266)/2 = -5
                                            // moves X 5 pixels left of the column start.
                                            pb.Width = pb.Height * 4 / 3;
                                            pb.Location = new Point(1 + (iPreviewThumb * 256) + ((256 - pb.Width) / 2), pb.Location.Y);

                                        }

                                        // Channels with a pop-out window are skipped when binding.
                                        // The others get their thumbnail box handle.
                                        if (iw_PopOutVideoWindow[iCH] == null)
                                        {
                                            m_multiDeviceWindow[iCH] = pb.Handle;
                                            m_multiDevice[iCH].setWindow(m_multiDeviceWindow[iCH]);
                                        }
                                    }


                                }
                            }
                            
                        }





                        break;

                    default:
                        break;
                }

            }
            else
            {
                /* capture mode is single */
                switch (ddlb_mode.Text)
                {

                    // Single capture mode has one device, so each layout only decides which box
                    // shows m_singleDevice.
                    case "SINGLE":

                        // As in multi capture, mode 0 means SINGLE is already applied.
                        if ((ii_displayMode == 0) && !bForceUpdate)
                            break;

                        ii_displayMode = 0;
                        setDisplayMode(ii_displayMode, false);

                        // Single capture has no full-screen branch; the target is always
                        // pb_status.
                        previewHandle = pb_status.Handle;
                        if (m_singleIs16x9 == true)
                        {
                            // The margin here is 210 pixels of width rather than 220 as in multi
                            // capture, and 131 of height. The 16:9 box fills the area without an
                            // aspect check.
                            int myW = Width - 210;
                            int myH = Height - 131;
                            pb_status.Width = myW;
                            pb_status.Height = myH;
                            pb_status.Location = new Point(1, pb_status.Location.Y);

                        }
                        else
                        {
                            // For 4:3 the full height is used and the width follows it. Example: a
                            // 1210x731 form gives height 600 and width 800, which fits the 1000
                            // free width, so X = 1 + (1000-800)/2 = 101.
                            int myH = Height - 131;
                            int myW = myH * 4 / 3;

                            // When the derived width exceeds the free width it is capped there.
                            // The height stays at the full free height.
                            if (myW > Width - 210)
                            {
                                myW = Width - 210;
                            }

                            pb_status.Height = myH;
                            pb_status.Width = myW;
                            pb_status.Location = new Point(1 + ((Width - 210 - myW) / 2), pb_status.Location.Y);

                        }
                        // Single mode rebinds only when the handle changed; there is no force
                        // check here, unlike the multi SINGLE case.
                        if ((m_singleDevice != null) && (m_singleDeviceWindow != previewHandle))
                        {
                            m_singleDeviceWindow = previewHandle;
                            m_singleDevice.setWindow(m_singleDeviceWindow);
                        }
                        break;

                    // QUAD in single capture shows the one device in pb_ch1 only.
                    case "QUAD":
                        if ((ii_displayMode == 2) && !bForceUpdate)
                            break;
                        ii_displayMode = 2;
                        setDisplayMode(ii_displayMode, false);

                        // The other three quad boxes are neither resized nor bound to any device
                        // in this case.
                        previewHandle = pb_ch1.Handle;


                        if (m_singleIs16x9 == true)
                        {
                            // A 16:9 preview takes the full 512 pixel width at X = 1. Height and Y
                            // are unchanged.
                            pb_ch1.Width = 512;
                            pb_ch1.Location = new Point(1, pb_ch1.Location.Y);
                        }
                        else
                        {

                            // The 4:3 width is derived from the current height. Example: height
                            // 288 gives 384, centered at X = 1 + (512-384)/2 = 65.
                            iTemp = pb_ch1.Height * 4 / 3;
                            pb_ch1.Width = iTemp;
                            pb_ch1.Location = new Point(1 + ((512 - iTemp)/2), pb_ch1.Location.Y);

                        }

                        /* Just Move TO Right Side of 512 PB */
                        cbx_QpopOut_CH1.Location = new Point(pb_ch1.Location.X + pb_ch1.Width - cbx_QpopOut_CH1.Width, pb_ch1.Location.Y);
                        // All four pop-out checkboxes are re-anchored to the top-right corners of
                        // their boxes, using each box's current size.
                        cbx_QpopOut_CH2.Location = new Point(pb_ch2.Location.X + pb_ch2.Width - cbx_QpopOut_CH2.Width, pb_ch2.Location.Y);
                        cbx_QpopOut_CH3.Location = new Point(pb_ch3.Location.X + pb_ch3.Width - cbx_QpopOut_CH3.Width, pb_ch3.Location.Y);
                        cbx_QpopOut_CH4.Location = new Point(pb_ch4.Location.X + pb_ch4.Width - cbx_QpopOut_CH4.Width, pb_ch4.Location.Y);

                        // The device is rebound only when pb_ch1's handle differs from its current
                        // window.
                        if ((m_singleDevice != null) && (m_singleDeviceWindow != previewHandle))
                        {
                            m_singleDeviceWindow = previewHandle;
                            m_singleDevice.setWindow(m_singleDeviceWindow);

                        }

                        break;

                    // THUMB in single capture uses only the first thumbnail box for the one
                    // device.
                    case "THUMB":

                        // Skipped when THUMB is already shown and the call is not forced.
                        if (((ii_displayMode != (int)DisplayMode.Thumb) || (bForceUpdate == true)))
                        {
                            ii_displayMode = (int)DisplayMode.Thumb;
                            setDisplayMode(ii_displayMode, false);

                            // The first thumbnail's handle becomes the target, so the device's
                            // video moves there from any previous box.
                            previewHandle = pb_ch1thumb.Handle;

                            
                            if (m_singleIs16x9 == true)
                            {
                                // A 16:9 thumbnail is 256 wide at X = 1, with height and Y
                                // unchanged.
                                pb_ch1thumb.Width = 256;
                                pb_ch1thumb.Location = new Point(1, pb_ch1thumb.Location.Y);
                            }
                            else
                            {

                                // The 4:3 width comes from the thumbnail height. Example: height
                                // 144 gives 192, centered at X = 1 + (256-192)/2 = 33.
                                iTemp = pb_ch1thumb.Height * 4 / 3;
                                pb_ch1thumb.Width = iTemp;
                                pb_ch1thumb.Location = new Point(1 + ((256 - iTemp) / 2), pb_ch1thumb.Location.Y);

                            }

                            // setWindow is called only when the thumbnail's handle differs from
                            // the current window.
                            if ((m_singleDevice != null) && (m_singleDeviceWindow != previewHandle))
                            {
                                m_singleDeviceWindow = previewHandle;
                                m_singleDevice.setWindow(m_singleDeviceWindow);

                            }
                        }




                        break;

                    default:
                        break;
                }
            }

            // Once layout is done, and only when ix_MSTinfo exists, the DVR info entry tagged
            // NeoPixels is set with true.
            if (ix_MSTinfo != null)
            {
                /* 0524xx Multi-Streaming Update */
                wf_DVRinfo_set((int)DVRsetTag.NeoPixels, true);
            }



        }
    }
}
