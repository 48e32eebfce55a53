/*
 * Intercepts window messages for the main capture form to handle shutdown, storage and
 * child-window click events, and to turn private callback messages into calls on the cf_ callback
 * methods. Shutdown is refused while m_recordActive or m_bTranscoding is set. Volume arrival and
 * removal arm licenseTimer when the license state may depend on that drive. Clicks on child
 * windows are hit-tested against the typewriter grid, the four video panes or the thumbnail rows,
 * depending on ii_displayMode. A hit updates shared selection state (m_multiSelectedSingle and the
 * saved encoderInView option), opens the channel context menu, or toggles pop-out windows through
 * the pop-out checkboxes. Callback messages carry an index in their message number and two integer
 * arguments.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NAudio.Mixer;
using System.Management;
using System.Net.NetworkInformation;
using System.Management.Automation;
using System.Web;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Window procedure for the main form. It runs in three stages, and the order matters.
        /// First it handles the shutdown veto, drive arrival and removal, and child-window mouse
        /// clicks. Then it forwards the message to the base procedure, unless it refused an
        /// end-session query. Only after that does it route the private message range from 0x0400
        /// to the capture, typewriter, agent, MST, UDP and encoder callbacks, so those handlers run
        /// after default processing has finished.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_DEVICECHANGE = 0x0219;                                                                                       // device change event 
            const int DBT_DEVICEARRIVAL = 0x8000;                                            // device change event - changed
            const int DBT_DEVICEREMOVEDCOMPLETE = 0x8004;     // device change event - removed
            const int DBT_DEVTYP_VOLUME = 0x00000002;                                            // drive type is LOGICAL VOLUME

            // These are standard Win32 session message ids; a zero result to WM_QUERYENDSESSION
            // tells Windows the application refuses to end the session.
            const int WM_QUERYENDSESSION = 0x0011;      // pend session prior to close
            const int WM_ENDSESSION = 0x0016;                   // close session now

            // Windows sends WM_PARENTNOTIFY to a parent when one of its child windows gets a mouse
            // button press, with the mouse message id in wParam and the click point, in the
            // parent's client coordinates, in lParam.
            const int WM_PARENTNOTIFY = 0x0210;

            // These mouse ids are compared against the wParam of WM_PARENTNOTIFY below; the form
            // does not handle them as messages of their own here.
            const int WM_LBUTTONDOWN = 0x0201;
            const int WM_LBUTTONUP = 0x0202;
            const int WM_RBUTTONDOWN = 0x0204;

            // Apart from the refused end-session query, every case ends in a break, so control
            // always reaches the base call after the switch.
            switch (m.Msg)
            {

                // While a recording or transcode is active, the result is set to zero and the
                // message is passed to the base procedure inside the case. When idle the case does
                // nothing and leaves the message to the base call after the switch.
                case WM_ENDSESSION:
                    if (m_recordActive || m_bTranscoding)
                    {
                        Console.WriteLine("{0} DVRi#2_WndProc: WM_ENDSESSION received whilst recording. VETO re-issued.", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        m.Result = new IntPtr(0);
                        base.WndProc(ref m);
                    }
                    else
                        break;
                    break;

                // Both flags are tested, so a transcode alone also blocks shutdown. The zero
                // result plus the early return means the base procedure never processes the query,
                // and zero is the answer Windows receives; otherwise the result is set to 1 and
                // the message continues to the base call.
                case WM_QUERYENDSESSION:
                    if (m_recordActive || m_bTranscoding)
                    {
                        Console.WriteLine("{0} DVRi#2_WndProc: WM_QUERYENDSESSION received whilst recording. VETO issued.", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        m.Result = new IntPtr(0);
                        return;
                    }
                    else
                    {
                        Console.WriteLine("{0} DVRi#2_WndProc: WM_QUERYENDSESSION received whilst recording. VETO NOT issued.", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        m.Result = new IntPtr(1);
                    }
                    break;

                case WM_DEVICECHANGE:
                    // wParam carries the device event code. Only arrival and complete removal are
                    // handled, and every other event leaves the inner switch without action.
                    switch (m.WParam.ToInt32())
                    {
                        case DBT_DEVICEARRIVAL:              // things that happen when a device is changed.
                            // lParam points at a broadcast header whose device-type field lies at
                            // byte offset 4, after the size field. The type is therefore read
                            // first, and only a volume record is marshalled from the same pointer.
                            int cb2 = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);
                            if (cb2 == DBT_DEVTYP_VOLUME)
                            {
                                // Marshal.PtrToStructure copies the whole volume record out of
                                // unmanaged memory; this happens only after the type check,
                                // because other device types carry records of a different shape.
                                DEV_BROADCAST_VOLUME vol = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                                // The record's unit mask is handed to DriveMaskToLetter, and its
                                // character result names the drive in the status text, for example
                                // "Drive E was Inserted".
                                char driveLetter = DriveMaskToLetter(vol.dbcv_unitmask);

                                st_filename_Text = "Drive " + new string(driveLetter, 1) + " was Inserted";
                                // An unlicensed product reacts to every volume arrival, whatever
                                // drive it is. licenseTimer gets a 1 ms interval and is enabled,
                                // so its tick handler runs after this message returns rather than
                                // inside it.
                                if (!m_licenseInfo.productIsLicensed)
                                {
                                    licenseTimer.Interval = 1;
                                    licenseTimer.Enabled = true;
                                }
                            }
                            else
                                Console.WriteLine("{0} DEVICE INSERTED devType={1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), cb2);  // other device, so do nothing
                            // Non-volume arrivals are only logged with their device type number.
                            break;


                        case DBT_DEVICEREMOVEDCOMPLETE:  // things that happen when device is removed
                            // Removal repeats the header type check used on arrival; other device
                            // types are only logged.
                            int cb1 = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);
                            if (cb1 == DBT_DEVTYP_VOLUME)
                            {
                                cb1 = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);
                                if (cb1 == DBT_DEVTYP_VOLUME)
                                {
                                    DEV_BROADCAST_VOLUME volr = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                                    char driveLetterr = DriveMaskToLetter(volr.dbcv_unitmask);
                                    // driveLetterr + ":" concatenates a char with a string, so a
                                    // removed drive E gives "E:". That text must equal licDrive
                                    // exactly, including case, to arm the timer, and removals
                                    // matter only while the product is licensed.
                                    if (m_licenseInfo.productIsLicensed && m_licenseInfo.licDrive == driveLetterr + ":")
                                    {
                                        licenseTimer.Interval = 1;
                                        licenseTimer.Enabled = true;
                                    }
                                }
                            }
                            else
                                Console.WriteLine("{0} DEVICE REMOVED devType={1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), cb1);  // other device, so do nothing
                            break;
                    }
                    // Every device event, handled or not, still reaches the base procedure after
                    // this break.
                    break;
                case WM_PARENTNOTIFY:
                    {

                        // Display mode 0 maps clicks onto the typewriter character grid drawn over
                        // pb_status; every other mode uses the channel layouts in the else branch.
                        if (ii_displayMode == 0)
                        {
                            // The low 32 bits of wParam are compared whole with the mouse ids, so
                            // a match needs the high word of that value to be zero.
                            int wParamx = (int)(m.WParam.ToInt64() & 0xFFFFFFFF);
                            if (wParamx == WM_LBUTTONDOWN)
                            {
                                // The click point is packed with x in the low 16 bits and y in the
                                // high 16 bits. A click at (259,355) arrives as 355*65536+259 =
                                // 23265539, and the unsigned split below never yields a negative
                                // coordinate.
                                uint mouseClickPosition = (uint)(m.LParam.ToInt64() & 0xffffffff);
                                uint virtKeys = (uint)(m.WParam.ToInt64() & 0xffffffff);
        
                                bool isCTRLKeyPressed = false;
                                bool isSHIFTKeyPressed = false;
                                
                                uint mouseX = (mouseClickPosition & 0x0000FFFF);
                                uint mouseY = (mouseClickPosition & 0xFFFF0000) >> 16;
                                
                                // Ctrl counts as held when bit 0x08 of the same wParam is set or
                                // when the form's ModifierKeys reports Control. Shift is read only
                                // from ModifierKeys.
                                if ((virtKeys & 0x08) != 0 || (ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    isCTRLKeyPressed = true;
                                }
                                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    isSHIFTKeyPressed = true;
                                }
                                
                                gb_controls.Focus(); // force focus to apply mouse scrollwheel
                                // Grid mapping runs only while a typewriter window handle is
                                // stored; without one, a click only moves focus.
                                if (ix_hWnd_typewriter != IntPtr.Zero)
                                {
                                    // The grid origin is 4 pixels right of pb_status and level
                                    // with its top edge. Cell size is the control size divided by
                                    // the grid size, with 48 columns or 24 rows substituted when
                                    // the stored dimension is zero, so the division never divides
                                    // by zero.
                                    int tx_x = pb_status.Location.X + 4;
                                    double pixelsPerCellX = (((double)pb_status.Width) / (ii_typewriterWidth == 0 ? 48 : ii_typewriterWidth));
                                    int tx_y = pb_status.Location.Y;
                                    double pixelsPerCellY = (((double)pb_status.Height) / (ii_typewriterHeight == 0 ? 24 : ii_typewriterHeight));
                                    
                                    // Example: pb_status at (100,300), sized 480x240 on a 48x24
                                    // grid, gives 10 pixels per cell and an origin of (104,300). A
                                    // click at (259,355) becomes (155/10, 55/10), truncated to
                                    // cell (15,5). The int cast truncates toward zero, so a click
                                    // up to one cell left of or above the origin still lands in
                                    // column or row 0.
                                    int cellX = (int)(((double)mouseX - (double)tx_x) / pixelsPerCellX);
                                    int cellY = (int)(((double)mouseY - (double)tx_y) / pixelsPerCellY);

                                    // Only clicks inside the stored grid are acted on. The press
                                    // cell is kept in ii_mouseDown_x and ii_mouseDown_y, which the
                                    // release branch uses to measure a drag.
                                    if (cellX >= 0 && cellX < ii_typewriterWidth && cellY >= 0 && cellY < ii_typewriterHeight)
                                    {
                                        ii_mouseDown_x = cellX;
                                        ii_mouseDown_y = cellY;
                                        // The cell is packed as column in the low 16 bits and row
                                        // in the high 16 bits, so cell (15,5) becomes 15 + 5*65536
                                        // = 327695.
                                        uint position_mouseClk = ((uint)cellX + ((uint)cellY << 16));
                                        
                                        Console.WriteLine("Goto Scalars(x={0} y={1}) x={2} y={3}) = {4}", pixelsPerCellX, pixelsPerCellY, cellX, cellY, position_mouseClk);

                                        // Without Ctrl the packed cell goes out with code 210.
                                        // Ctrl alone sends code 211 with the cell, and Ctrl plus
                                        // Shift sends 211 with 0 in place of a position.
                                        if (!isCTRLKeyPressed)
                                             cf_send2typewriter(210, (int)position_mouseClk);
                                        else
                                        {
                                            if (!isSHIFTKeyPressed)
                                                 cf_send2typewriter(211, (int)position_mouseClk);
                                            else
                                                 cf_send2typewriter(211, (int)0);
                                        }
                                    }
                                    else
                                        Console.WriteLine("Goto OOB Scalars(x={0} y={1}) x={2} y={3})", pixelsPerCellX, pixelsPerCellY, cellX, cellY);
                                }
                            }
                            else if (wParamx == WM_LBUTTONUP)
                            {
                                // The release branch repeats the press branch's decode and
                                // modifier tests, so Ctrl and Shift are read as they stand at
                                // release time.
                                uint mouseClickPosition = (uint)(m.LParam.ToInt64() & 0xffffffff);
                                uint virtKeys = (uint)(m.WParam.ToInt64() & 0xffffffff);

                                bool isCTRLKeyPressed = false;
                                bool isSHIFTKeyPressed = false;

                                uint mouseX = (mouseClickPosition & 0x0000FFFF);
                                uint mouseY = (mouseClickPosition & 0xFFFF0000) >> 16;

                                if ((virtKeys & 0x08) != 0 || (ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    isCTRLKeyPressed = true;
                                }
                                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    isSHIFTKeyPressed = true;
                                }

                                gb_controls.Focus(); // force focus to apply mouse scrollwheel
                                if (ix_hWnd_typewriter != IntPtr.Zero)
                                {
                                    int tx_x = pb_status.Location.X + 4;
                                    double pixelsPerCellX = (((double)pb_status.Width) / (ii_typewriterWidth == 0 ? 48 : ii_typewriterWidth));
                                    int tx_y = pb_status.Location.Y;
                                    double pixelsPerCellY = (((double)pb_status.Height) / (ii_typewriterHeight == 0 ? 24 : ii_typewriterHeight));                                                        

                                    // Only a release with Ctrl held and Shift not held is
                                    // forwarded; plain releases and Ctrl+Shift releases send
                                    // nothing to the typewriter.
                                    if (isCTRLKeyPressed && !isSHIFTKeyPressed)
                                    {
                                        int cellX = (int)(((double)mouseX - (double)tx_x) / pixelsPerCellX);
                                        int cellY = (int)(((double)mouseY - (double)tx_y) / pixelsPerCellY);

                                        if (cellX >= 0 && cellX < ii_typewriterWidth && cellY >= 0 && cellY < ii_typewriterHeight)
                                        {
                                            // The drag is sent as the column delta plus the row
                                            // delta shifted left 16, computed in int, relative to
                                            // the last in-grid press. A press at (15,5) and
                                            // release at (20,7) gives 5 + 2*65536 = 131077. A
                                            // release at (10,5) gives -5, which survives the uint
                                            // and int casts as -5.
                                            uint position_mouseRelease = (uint)((cellX - ii_mouseDown_x) + ((cellY - ii_mouseDown_y) << 16));
                                            cf_send2typewriter(212, (int)position_mouseRelease);
                                        }
                                        else
                                            Console.WriteLine("Goto OOB Scalars(x={0} y={1}) x={2} y={3})", pixelsPerCellX, pixelsPerCellY, cellX, cellY);
                                    }
                                }
                            }

                            
                        }
                        else
                        {
                            // Outside typewriter mode, clicks are ignored entirely when the
                            // capture mode is single. Otherwise mode 2 uses the four-pane layout,
                            // and any other nonzero mode uses the thumbnail rows for a left click.
                            if (ii_captureMode != displayMode.single)
                            {
                                // mouse events, typically from DVRi#2
                                int wParamx = (int)(m.WParam.ToInt64() & 0xFFFFFFFF);
                                if (wParamx == WM_LBUTTONDOWN)  // LMB_DOWN
                                {
                                    uint mouseClickPosition = (uint)(m.LParam.ToInt64() & 0xffffffff);
                                    uint mouseX = (mouseClickPosition & 0x0000FFFF);
                                    uint mouseY = (mouseClickPosition & 0xFFFF0000) >> 16;

                                    if (ii_displayMode == 2)
                                    {
                                        // A click counts only when it lies left of the controls
                                        // group and above the status group. This test also bounds
                                        // the lower panes, whose own tests below check only a
                                        // minimum y.
                                        if (mouseX < gb_controls.Location.X && mouseY < gb_status.Location.Y)
                                        {
                                            // The previous index and view name are kept so they
                                            // can be put back if the chosen slot turns out to have
                                            // no device.
                                            int oldSelEncoder = m_multiSelectedSingle;
                                            string oldEncoderInView = this.m_appOptions.gx_encoder_dvcihd.encoderInView;

                                            bool multiSelectMask = false;
                                            // Panes split into columns at pb_ch1's width: the left
                                            // column holds pb_ch1 over pb_ch3, and the right holds
                                            // pb_ch2 over pb_ch4. The strip each pane's pop-out
                                            // checkbox takes at its top is excluded, so clicking
                                            // that checkbox does not select the pane.
                                            if (mouseX < pb_ch1.Width)
                                            {
                                                if (mouseY > pb_ch1.Location.Y + cbx_QpopOut_CH1.Height && mouseY < pb_ch1.Location.Y + pb_ch1.Height)
                                                {
                                                    // Each pane's Tag holds the encoder index it shows.
                                                    // A Tag of -1 leaves m_multiSelectedSingle unchanged
                                                    // but still counts the click as a pane hit.
                                                    if (((int)pb_ch1.Tag) != -1)
                                                        m_multiSelectedSingle = ((int)pb_ch1.Tag);
                                                    multiSelectMask = true;
                                                }
                                                else if (mouseY > pb_ch3.Location.Y + cbx_QpopOut_CH3.Height)
                                                {
                                                    if (((int)pb_ch3.Tag) != -1)
                                                        m_multiSelectedSingle = ((int)pb_ch3.Tag);
                                                    multiSelectMask = true;
                                                }
                                            }
                                            else
                                            {
                                                if (mouseY > pb_ch2.Location.Y + cbx_QpopOut_CH2.Height && mouseY < pb_ch2.Location.Y + pb_ch2.Height)
                                                {
                                                    if (((int)pb_ch2.Tag) != -1)
                                                        m_multiSelectedSingle = ((int)pb_ch2.Tag);
                                                    multiSelectMask = true;
                                                }
                                                else if (mouseY > pb_ch4.Location.Y + cbx_QpopOut_CH4.Height)
                                                {
                                                    if (((int)pb_ch4.Tag) != -1)
                                                        m_multiSelectedSingle = ((int)pb_ch4.Tag);
                                                    multiSelectMask = true;
                                                }
                                            }

                                            // multiSelectMask is set only for a click inside a
                                            // pane body; clicks elsewhere in the video area are
                                            // only logged.
                                            if (multiSelectMask)
                                            {
                                                // Outside hierarchal mode the index is clamped to
                                                // 0..3 and the view name is that slot's identifier.
                                                // In hierarchal mode it is clamped to 0..12 and
                                                // named SD1..SD8 for 0..7 and HD1..HD5 for 8..12;
                                                // for example, index 9 becomes "HD2" and 12 becomes
                                                // "HD5".
                                                if (ii_captureMode != displayMode.heirarchal)
                                                {
                                                    if (m_multiSelectedSingle < 0 || m_multiSelectedSingle > 3)
                                                        m_multiSelectedSingle = 0;
                                                    m_appOptions.gx_encoder_dvcihd.encoderInView = m_multiSourceEncodeSlotIdent[m_multiSelectedSingle];
                                                    Console.WriteLine("WNPROC: QUAD encoderInView({0},{1})", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                                }
                                                else
                                                {
                                                    if (m_multiSelectedSingle < 0 || m_multiSelectedSingle > 12)
                                                        m_multiSelectedSingle = 0;
                                                    if (m_multiSelectedSingle < 8)
                                                        m_appOptions.gx_encoder_dvcihd.encoderInView = "SD" + (m_multiSelectedSingle + 1).ToString();
                                                    else
                                                        m_appOptions.gx_encoder_dvcihd.encoderInView = "HD" + (m_multiSelectedSingle - 7).ToString();
                                                    Console.WriteLine("WNPROC: QUAD encoderInView({0},{1})", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                                }

                                                // A slot with no entry in m_multiDevice undoes the
                                                // change. The index and encoderInView go back to
                                                // their values from before the hit test, and nothing
                                                // is saved or highlighted.
                                                if (m_multiDevice[m_multiSelectedSingle] == null)
                                                {
                                                    m_multiSelectedSingle = oldSelEncoder;
                                                    m_appOptions.gx_encoder_dvcihd.encoderInView = oldEncoderInView;
                                                    Console.WriteLine("WNPROC: QUAD encoderInView({0},{1}) RESTORED", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                                    
                                                }
                                                else
                                                {
                                                    // A view whose name starts with SW points the input
                                                    // selector at that slot's entry in m_multiSWinput;
                                                    // any other view calls wf_inputSelectorShow with
                                                    // false.
                                                    if (m_appOptions.gx_encoder_dvcihd.encoderInView.StartsWith("SW"))
                                                        wf_inputSelectorSelect(m_multiSWinput[m_multiSelectedSingle]);
                                                    else
                                                        wf_inputSelectorShow(false, "");

                                                    // The option is saved only after the device check
                                                    // passes. The highlight is switched on, and
                                                    // m_bAutoClear_SelectedEncoderHighlight is set so
                                                    // the highlight is flagged for automatic clearing.
                                                    m_appOptions.gx_encoder_dvcihd.saveOption("encoderInView");
                                                    cf_selectedEncoder_highlight(true);
                                                    m_bAutoClear_SelectedEncoderHighlight = true;
                                                }
                                            }
                                            else
                                                Console.WriteLine("WNPROC: QUAD-CLICK outside region");
                                        }
                                        else
                                            Console.WriteLine("WndProc PARENT-NOTIFY @ {0} Msg={1} X={2} Y={3}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), wParamx, mouseX, mouseY);

                                    }
                                    else
                                    {
                                        if (mouseX < gb_controls.Location.X && mouseY < gb_status.Location.Y)
                                        {
                                            // The thumbnail layout is three rows of four thumbs. A
                                            // row is found by the y span between the bottom of its
                                            // encode checkbox and the bottom of its first thumb,
                                            // and every row reuses the x spans of
                                            // pb_ch1thumb..pb_ch4thumb. All bounds are strict, so
                                            // a click exactly on an edge misses.
                                            int oldSelEncoder = m_multiSelectedSingle;
                                            string oldEncoderInView = this.m_appOptions.gx_encoder_dvcihd.encoderInView;

                                            // Row one selects SD1..SD4 as slots 0..3. If y falls
                                            // in a row but x hits no thumb, the index and view
                                            // keep their old values yet are still saved and
                                            // logged.
                                            if (mouseY < pb_ch1thumb.Location.Y + pb_ch1thumb.Height && mouseY > (cbx_encodeCH1.Location.Y + cbx_encodeCH1.Height))
                                            {
                                                if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                                { m_multiSelectedSingle = 0; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD1"; }
                                                else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                                { m_multiSelectedSingle = 1; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD2"; }
                                                else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                                { m_multiSelectedSingle = 2; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD3"; }
                                                else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                                { m_multiSelectedSingle = 3; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD4"; }

                                                m_appOptions.gx_encoder_dvcihd.saveOption("encoderInView");
                                                Console.WriteLine("WNPROC: encoderInView({0},{1})", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                            }
                                            else if (mouseY < pb_ch5thumb.Location.Y + pb_ch5thumb.Height && mouseY > (cbx_encodeCH5.Location.Y + cbx_encodeCH5.Height))
                                            {
                                                // In row two a column shows an IP source instead of
                                                // SD when the matching m_captureIPn is not "n/a".
                                                // Column 1 gives IP1 at slot 12 or else SD5 at slot
                                                // 4, and so on, up to IP4 at slot 15 or SD8 at slot
                                                // 7.
                                                if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                                { 
                                                    if (m_captureIP1 != "n/a")
                                                    { m_multiSelectedSingle = 12; m_appOptions.gx_encoder_dvcihd.encoderInView = "IP1"; }
                                                    else
                                                    { m_multiSelectedSingle = 4; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD5"; }
                                                }
                                                else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                                {
                                                    if (m_captureIP2 != "n/a")
                                                    { m_multiSelectedSingle = 13; m_appOptions.gx_encoder_dvcihd.encoderInView = "IP2"; }
                                                    else
                                                    { m_multiSelectedSingle = 5; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD6"; }
                                                }
                                                else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                                { 
                                                    if (m_captureIP3 != "n/a")
                                                    { m_multiSelectedSingle = 14; m_appOptions.gx_encoder_dvcihd.encoderInView = "IP3"; }
                                                    else
                                                    { m_multiSelectedSingle = 6; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD7"; }
                                                }
                                                else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                                {
                                                    if (m_captureIP4 != "n/a")
                                                    { m_multiSelectedSingle = 15; m_appOptions.gx_encoder_dvcihd.encoderInView = "IP4"; }
                                                    else
                                                    { m_multiSelectedSingle = 7; m_appOptions.gx_encoder_dvcihd.encoderInView = "SD8"; }
                                                }

                                                m_appOptions.gx_encoder_dvcihd.saveOption("encoderInView");
                                                Console.WriteLine("WNPROC: encoderInView({0},{1})", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                            }
                                            else if (mouseY < pb_ch9thumb.Location.Y + pb_ch9thumb.Height && mouseY > (cbx_encodeCH9.Location.Y + cbx_encodeCH9.Height))
                                            {
                                                // Row three selects HD1..HD4 as slots 8..11.
                                                if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                                { m_multiSelectedSingle = 8; m_appOptions.gx_encoder_dvcihd.encoderInView = "HD1"; }
                                                else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                                { m_multiSelectedSingle = 9; m_appOptions.gx_encoder_dvcihd.encoderInView = "HD2"; }
                                                else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                                { m_multiSelectedSingle = 10; m_appOptions.gx_encoder_dvcihd.encoderInView = "HD3"; }
                                                else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                                { m_multiSelectedSingle = 11; m_appOptions.gx_encoder_dvcihd.encoderInView = "HD4"; }

                                                m_appOptions.gx_encoder_dvcihd.saveOption("encoderInView");
                                                Console.WriteLine("WNPROC: encoderInView({0},{1})", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                            }

                                            // A slot with no entry in m_multiDevice restores the
                                            // index and view held before the click. This check
                                            // also runs when no row matched, where the index is
                                            // still the old one.
                                            if (m_multiDevice[m_multiSelectedSingle] == null)
                                            {
                                                m_multiSelectedSingle = oldSelEncoder;
                                                m_appOptions.gx_encoder_dvcihd.encoderInView = oldEncoderInView;
                                                Console.WriteLine("WNPROC: encoderInView({0},{1}) RESTORED", m_multiSelectedSingle, m_appOptions.gx_encoder_dvcihd.encoderInView);
                                            }
                                        }
                                        else
                                            Console.WriteLine("WndProc PARENT-NOTIFY @ {0} Msg={1} X={2} Y={3}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), wParamx, mouseX, mouseY);
                                    }

                                    gb_controls.Focus(); // cause a loss of focus for the AxHost container allowing mouse-wheel to scroll again, else mouse-wheel adjusts the thumb positiom
                                }
                                else if (wParamx == WM_RBUTTONDOWN && ii_displayMode == 2) // RMB-BUTTON traverse options for a channel
                                {
                                    uint mouseClickPosition = (uint)(m.LParam.ToInt64() & 0xffffffff);
                                    uint mouseX = (mouseClickPosition & 0x0000FFFF);
                                    uint mouseY = (mouseClickPosition & 0xFFFF0000) >> 16;
                                    
                                    // The right-click decode mirrors the left-click pane test but
                                    // writes only to locals, so m_multiSelectedSingle and
                                    // encoderInView are left untouched. multiSelectedSingle stays
                                    // -1 when the pane's Tag is -1.
                                    bool multiSelectMask = false;
                                    int multiSelectedSingle = -1;
                                    int multiQuadSlot = -1;
                                    string chanSourceDivisionIdent = "";
                                    CheckBox detectCBX_POPout = null;

                                    if (mouseX < gb_controls.Location.X && mouseY < gb_status.Location.Y)
                                    { 
                                        // Panes map to quad slots ch1=0, ch2=1, ch3=2 and ch4=3,
                                        // independent of the encoder index in their Tag.
                                        // detectCBX_POPout remembers the hit pane's pop-out
                                        // checkbox and is set whenever multiSelectMask is.
                                        if (mouseX < pb_ch1.Width)
                                        {
                                            if (mouseY > pb_ch1.Location.Y + cbx_QpopOut_CH1.Height && mouseY < pb_ch1.Location.Y + pb_ch1.Height)
                                            {
                                                if (((int)pb_ch1.Tag) != -1)
                                                    multiSelectedSingle = ((int)pb_ch1.Tag);
                                                detectCBX_POPout = cbx_QpopOut_CH1;
                                                multiSelectMask = true;
                                                multiQuadSlot = 0;
                                            }
                                            else if (mouseY > pb_ch3.Location.Y + cbx_QpopOut_CH3.Height)
                                            {
                                                if (((int)pb_ch3.Tag) != -1)
                                                    multiSelectedSingle = ((int)pb_ch3.Tag);
                                                detectCBX_POPout = cbx_QpopOut_CH3;
                                                multiSelectMask = true;
                                                multiQuadSlot = 2;
                                            }
                                        }
                                        else
                                        {
                                            if (mouseY > pb_ch2.Location.Y + cbx_QpopOut_CH2.Height && mouseY < pb_ch2.Location.Y + pb_ch2.Height)
                                            {
                                                if (((int)pb_ch2.Tag) != -1)
                                                    multiSelectedSingle = ((int)pb_ch2.Tag);
                                                detectCBX_POPout = cbx_QpopOut_CH2;
                                                multiSelectMask = true;
                                                multiQuadSlot = 1;
                                            }
                                            else if (mouseY > pb_ch4.Location.Y + cbx_QpopOut_CH4.Height)
                                            {
                                                if (((int)pb_ch4.Tag) != -1)
                                                    multiSelectedSingle = ((int)pb_ch4.Tag);
                                                detectCBX_POPout = cbx_QpopOut_CH4;
                                                multiSelectMask = true;
                                                multiQuadSlot = 3;
                                            }
                                        }
                                    }

                                    // With both undock options on, a right-click only undocks; the
                                    // channel menu in the else-if below is reached only when that
                                    // pair is not both enabled.
                                    if (m_appOptions.enableUnDock && m_appOptions.enableRightClickUnDock)
                                    {

                                        if (mouseX < gb_controls.Location.X && mouseY < gb_status.Location.Y)
                                        {
                                            if (multiSelectMask)
                                            {
                                                if (ii_captureMode != displayMode.heirarchal)
                                                {
                                                    // Clamping and naming match the left-click path, so
                                                    // a Tag of -1 becomes index 0. The pane's pop-out
                                                    // checkbox is set to checked only when
                                                    // iw_PopOutVideoWindow has no window at the index; a
                                                    // pane already popped out is only logged.
                                                    if (multiSelectedSingle < 0 || multiSelectedSingle > 3)
                                                        multiSelectedSingle = 0;
                                                    chanSourceDivisionIdent = m_multiSourceEncodeSlotIdent[multiSelectedSingle];
                                                    if (iw_PopOutVideoWindow[multiSelectedSingle] == null)
                                                    {
                                                        detectCBX_POPout.Checked = true;
                                                        Console.WriteLine("WNPROC: QUAD encoderUnDock({0},{1})", multiSelectedSingle, chanSourceDivisionIdent);
                                                    }
                                                    else
                                                        Console.WriteLine("WNPROC: QUAD AlreadyUndocked({0},{1})", multiSelectedSingle, chanSourceDivisionIdent);

                                                    Console.WriteLine("WNPROC: QUAD encoderUnDock({0},{1})", multiSelectedSingle, chanSourceDivisionIdent);
                                                }
                                                else
                                                {
                                                    if (multiSelectedSingle < 0 || multiSelectedSingle > 12)
                                                        multiSelectedSingle = 0;
                                                    if (multiSelectedSingle < 8)
                                                        chanSourceDivisionIdent = "SD" + (multiSelectedSingle + 1).ToString();
                                                    else
                                                        chanSourceDivisionIdent = "HD" + (multiSelectedSingle - 7).ToString();

                                                    // In hierarchal mode iw_PopOutVideoWindow is indexed
                                                    // by encoder index, up to 12, while the checkbox set
                                                    // is still the clicked pane's own.
                                                    if (iw_PopOutVideoWindow[multiSelectedSingle] == null)
                                                    {
                                                        detectCBX_POPout.Checked = true;
                                                        Console.WriteLine("WNPROC: QUAD encoderUnDock({0},{1})", multiSelectedSingle, chanSourceDivisionIdent);
                                                    }
                                                    else
                                                        Console.WriteLine("WNPROC: QUAD AlreadyUndocked({0},{1})", multiSelectedSingle, chanSourceDivisionIdent);
                                                }
                                            }
                                            else
                                                Console.WriteLine("WNPROC: QUAD encoderUnDock() Nothing Selected", multiSelectedSingle, chanSourceDivisionIdent);
                                        }
                                    }
                                    else if (m_appOptions.enableRightClickEncoderSelection && ii_displayMode == 2 && !ib_bboxActive && !ib_clipActive && !ib_recordActive)
                                    {

                                        if (multiSelectMask)
                                        {
                                            // The quick-select list is rebuilt on every
                                            // right-click. Each source family is added in order
                                            // and stops at its first entry that is "n/a" or
                                            // contains "not licensed" in any letter case. For
                                            // example, with SD1 usable, SD2 "n/a" and SD3 usable,
                                            // only SD1 is listed. Each item's label is the family
                                            // prefix plus the source text, and its Click runs
                                            // tsmi_channelSourceSelection_click.
                                            tsmi_channelSource_quickSelect.DropDownItems.Clear();
                                            if (m_captureSD1 != "n/a" && !m_captureSD1.ToLower().Contains("not licensed"))
                                            {
                                                tsmi_channelSource_quickSelect.DropDownItems.Add("SD1: " + m_captureSD1).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                if (m_captureSD2 != "n/a" && !m_captureSD2.ToLower().Contains("not licensed"))
                                                {
                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("SD2: " + m_captureSD2).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                    if (m_captureSD3 != "n/a" && !m_captureSD3.ToLower().Contains("not licensed"))
                                                    {
                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("SD3: " + m_captureSD3).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        if (m_captureSD4 != "n/a" && !m_captureSD4.ToLower().Contains("not licensed"))
                                                        {
                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("SD4: " + m_captureSD4).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        }
                                                    }
                                                }
                                            }

                                            if (m_captureHD1 != "n/a" && !m_captureHD1.ToLower().Contains("not licensed"))
                                            {
                                                tsmi_channelSource_quickSelect.DropDownItems.Add("HD1: " + m_captureHD1).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                if (m_captureHD2 != "n/a" && !m_captureHD2.ToLower().Contains("not licensed"))
                                                {
                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("HD2: " + m_captureHD2).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                    if (m_captureHD3 != "n/a" && !m_captureHD3.ToLower().Contains("not licensed"))
                                                    {
                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("HD3: " + m_captureHD3).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        if (m_captureHD4 != "n/a" && !m_captureHD4.ToLower().Contains("not licensed"))
                                                        {
                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("HD4: " + m_captureHD4).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        }
                                                    }
                                                }
                                            }

                                            // HDMI sources follow the same chained rule as SD and
                                            // HD, stopping at four entries.
                                            if (m_captureHDMI1!= "n/a" && !m_captureHDMI1.ToLower().Contains("not licensed"))
                                            {
                                                tsmi_channelSource_quickSelect.DropDownItems.Add("HDMI1: " + m_captureHDMI1).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                if (m_captureHDMI2 != "n/a" && !m_captureHDMI2.ToLower().Contains("not licensed"))
                                                {
                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("HDMI2: " + m_captureHDMI2).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                    if (m_captureHDMI3 != "n/a" && !m_captureHDMI3.ToLower().Contains("not licensed"))
                                                    {
                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("HDMI3: " + m_captureHDMI3).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        if (m_captureHDMI4 != "n/a" && !m_captureHDMI4.ToLower().Contains("not licensed"))
                                                        {
                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("HDMI4: " + m_captureHDMI4).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        }
                                                    }
                                                }
                                            }

                                            if (m_captureSW1 != "n/a" && !m_captureSW1.ToLower().Contains("not licensed"))
                                            {
                                                tsmi_channelSource_quickSelect.DropDownItems.Add("SW1: " + m_captureSW1).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                if (m_captureSW2 != "n/a" && !m_captureSW2.ToLower().Contains("not licensed"))
                                                {
                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("SW2: " + m_captureSW2).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                    if (m_captureSW3 != "n/a" && !m_captureSW3.ToLower().Contains("not licensed"))
                                                    {
                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("SW3: " + m_captureSW3).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        if (m_captureSW4 != "n/a" && !m_captureSW4.ToLower().Contains("not licensed"))
                                                        {
                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("SW4: " + m_captureSW4).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        }
                                                    }
                                                }
                                            }

                                            // IP sources run to eight chained entries, where the
                                            // other families stop at four.
                                            if (m_captureIP1 != "n/a" && !m_captureIP1.ToLower().Contains("not licensed"))
                                            {
                                                tsmi_channelSource_quickSelect.DropDownItems.Add("IP1: " + m_captureIP1).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                if (m_captureIP2 != "n/a" && !m_captureIP2.ToLower().Contains("not licensed"))
                                                {
                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("IP2: " + m_captureIP2).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                    if (m_captureIP3 != "n/a" && !m_captureIP3.ToLower().Contains("not licensed"))
                                                    {
                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("IP3: " + m_captureIP3).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                        if (m_captureIP4 != "n/a" && !m_captureIP4.ToLower().Contains("not licensed"))
                                                        {
                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("IP4: " + m_captureIP4).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                            if (m_captureIP5 != "n/a" && !m_captureIP5.ToLower().Contains("not licensed"))
                                                            {
                                                                tsmi_channelSource_quickSelect.DropDownItems.Add("IP5: " + m_captureIP5).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                                if (m_captureIP6 != "n/a" && !m_captureIP6.ToLower().Contains("not licensed"))
                                                                {
                                                                    tsmi_channelSource_quickSelect.DropDownItems.Add("IP6: " + m_captureIP6).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                                    if (m_captureIP7 != "n/a" && !m_captureIP7.ToLower().Contains("not licensed"))
                                                                    {
                                                                        tsmi_channelSource_quickSelect.DropDownItems.Add("IP7: " + m_captureIP7).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                                        if (m_captureIP8 != "n/a" && !m_captureIP8.ToLower().Contains("not licensed"))
                                                                        {
                                                                            tsmi_channelSource_quickSelect.DropDownItems.Add("IP8: " + m_captureIP8).Click += new EventHandler(tsmi_channelSourceSelection_click);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Once all families are added, the pane's quad slot,
                                            // the per-slot identifiers and the menu's item
                                            // collection are handed to cf_removeSourceOptions
                                            // before the menu is shown.
                                            cf_removeSourceOptions(multiQuadSlot, m_multiSourceEncodeSlotIdent, tsmi_channelSource_quickSelect.DropDownItems);
                              
                                            if (multiQuadSlot != -1)
                                            {
                                                // When the pane's Tag gave an index with a live
                                                // m_multiEncoder entry, the menu is labelled with
                                                // that encoder's 1-based number and slot identifier;
                                                // for example, index 2 shows "CH#3 : " plus
                                                // m_multiSourceEncodeSlotIdent[2]. The context menu,
                                                // the quick-select item and its drop-down all get
                                                // that index as their Tag.
                                                if (multiSelectedSingle != -1 && m_multiEncoder[multiSelectedSingle] != null)
                                                {
                                                    chanSourceDivisionIdent = m_multiSourceEncodeSlotIdent[multiSelectedSingle];
                                                    cms_channelSelect.Tag = multiSelectedSingle;
                                                    tsmi_channelSource_quickSelect.Tag = multiSelectedSingle;
                                                    tsmi_channelSource_quickSelect.DropDown.Tag = multiSelectedSingle;
                                                    tsmi_channelInfo.Text = "CH#" + (multiSelectedSingle + 1).ToString() + " : " + chanSourceDivisionIdent;
                                                    // Show(this, x, y) places the menu at the click
                                                    // point, which is already in the form's client
                                                    // coordinates.
                                                    cms_channelSelect.Show(this, (int)mouseX, (int)mouseY);
                                                    cms_channelSelect.BringToFront();
                                                }
                                                else
                                                {
                                                    // Without a live encoder, the pane's quad slot
                                                    // number is used instead. A "BNK" identifier labels
                                                    // the menu "SELECT SRC", and any other identifier is
                                                    // labelled "ERR OFFLINE".
                                                    chanSourceDivisionIdent = m_multiSourceEncodeSlotIdent[multiQuadSlot];

                                                    if (chanSourceDivisionIdent == "BNK")
                                                    {
                                                        cms_channelSelect.Tag = multiQuadSlot;
                                                        tsmi_channelSource_quickSelect.Tag = multiQuadSlot;
                                                        tsmi_channelSource_quickSelect.DropDown.Tag = multiQuadSlot;
                                                        tsmi_channelInfo.Text = "CH#" + (multiQuadSlot + 1).ToString() + " : SELECT SRC";
                                                        cms_channelSelect.Show(this, (int)mouseX, (int)mouseY);
                                                        cms_channelSelect.BringToFront();
                                                    }
                                                    else
                                                    {
                                                        // A null identifier is replaced with an empty string
                                                        // in both the local and
                                                        // m_multiSourceEncodeSlotIdent, so that array slot
                                                        // holds "" from here on.
                                                        if (chanSourceDivisionIdent == null)
                                                            chanSourceDivisionIdent = m_multiSourceEncodeSlotIdent[multiQuadSlot] = "";
                                                        cms_channelSelect.Tag = multiQuadSlot;
                                                        tsmi_channelSource_quickSelect.Tag = multiQuadSlot;
                                                        tsmi_channelSource_quickSelect.DropDown.Tag = multiQuadSlot;
                                                        tsmi_channelInfo.Text = "CH#" + (multiQuadSlot + 1).ToString() + " : " + chanSourceDivisionIdent + " - ERR OFFLINE";
                                                        cms_channelSelect.Show(this, (int)mouseX, (int)mouseY);
                                                        cms_channelSelect.BringToFront();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (wParamx == WM_RBUTTONDOWN && ii_displayMode == 4) // RMB-BUTTON on a thumb toggles its PopOut
                                {
                                    uint mouseClickPosition = (uint)(m.LParam.ToInt64() & 0xffffffff);
                                    uint mouseX = (mouseClickPosition & 0x0000FFFF);
                                    uint mouseY = (mouseClickPosition & 0xFFFF0000) >> 16;

                                    // In display mode 4, a right-click on a thumb toggles that
                                    // slot between popped out and docked, but only with both
                                    // undock options enabled. The thumb rows decode as in the
                                    // left-click path, except that row two always maps to
                                    // SD5..SD8. A click on no thumb leaves the slot at 0 with an
                                    // empty name.
                                    int currentEncoderInViewSlot = 0;
                                    string currentEncoderInView = "";

                                    if (mouseX < gb_controls.Location.X && mouseY < gb_status.Location.Y && m_appOptions.enableUnDock && m_appOptions.enableRightClickUnDock)
                                    {
                                        if (mouseY < pb_ch1thumb.Location.Y + pb_ch1thumb.Height && mouseY > (cbx_encodeCH1.Location.Y + cbx_encodeCH1.Height))
                                        {
                                            if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                            { currentEncoderInViewSlot = 0; currentEncoderInView = "SD1"; }
                                            else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                            { currentEncoderInViewSlot = 1; currentEncoderInView = "SD2"; }
                                            else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                            { currentEncoderInViewSlot = 2; currentEncoderInView = "SD3"; }
                                            else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                            { currentEncoderInViewSlot = 3; currentEncoderInView = "SD4"; }
                                        }
                                        else if (mouseY < pb_ch5thumb.Location.Y + pb_ch5thumb.Height && mouseY > (cbx_encodeCH5.Location.Y + cbx_encodeCH5.Height))
                                        {
                                            if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                            { currentEncoderInViewSlot = 4; currentEncoderInView = "SD5"; }
                                            else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                            { currentEncoderInViewSlot = 5; currentEncoderInView = "SD6"; }
                                            else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                            { currentEncoderInViewSlot = 6; currentEncoderInView = "SD7"; }
                                            else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                            { currentEncoderInViewSlot = 7; currentEncoderInView = "SD8"; }
                                        }
                                        else if (mouseY < pb_ch9thumb.Location.Y + pb_ch9thumb.Height && mouseY > (cbx_encodeCH9.Location.Y + cbx_encodeCH9.Height))
                                        {
                                            if (mouseX > pb_ch1thumb.Location.X && mouseX < (pb_ch1thumb.Location.X + pb_ch1thumb.Width))
                                            { currentEncoderInViewSlot = 8; currentEncoderInView = "HD1"; }
                                            else if (mouseX > pb_ch2thumb.Location.X && mouseX < (pb_ch2thumb.Location.X + pb_ch2thumb.Width))
                                            { currentEncoderInViewSlot = 9; currentEncoderInView = "HD2"; }
                                            else if (mouseX > pb_ch3thumb.Location.X && mouseX < (pb_ch3thumb.Location.X + pb_ch3thumb.Width))
                                            { currentEncoderInViewSlot = 10; currentEncoderInView = "HD3"; }
                                            else if (mouseX > pb_ch4thumb.Location.X && mouseX < (pb_ch4thumb.Location.X + pb_ch4thumb.Width))
                                            { currentEncoderInViewSlot = 11; currentEncoderInView = "HD4"; }
                                        }

                                        // With no pop-out window at the slot, the click takes the
                                        // undock path. The exception is a remote preview open on
                                        // this same slot: wf_videoWindowClose closes it, and
                                        // il_previewRemote and il_previewRemoteChannel are both
                                        // reset to 0.
                                        if (iw_PopOutVideoWindow[currentEncoderInViewSlot] == null)
                                        {
                                            if (il_previewRemote != 0 && currentEncoderInViewSlot == il_previewRemoteChannel)
                                            {
                                                wf_videoWindowClose(null, currentEncoderInViewSlot);
                                                il_previewRemote = 0;
                                                il_previewRemoteChannel = 0;
                                                Console.WriteLine("WNPROC: CH[{0}] DDL Display Closed", currentEncoderInViewSlot);
                                            }
                                            else
                                            {
                                                CheckBox cbxUndock;

                                                // The slot's checkbox is found by matching each quad
                                                // pop-out checkbox's Tag to the slot. When none
                                                // matches, a hidden checkbox tagged with the slot is
                                                // created on the form and used in its place.
                                                if ((int)cbx_QpopOut_CH1.Tag == currentEncoderInViewSlot)
                                                {
                                                    cbxUndock = cbx_QpopOut_CH1;
                                                    Console.WriteLine("WNPROC: THUMB InREC(#1) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                                }
                                                else if ((int)cbx_QpopOut_CH2.Tag == currentEncoderInViewSlot)
                                                {
                                                    cbxUndock = cbx_QpopOut_CH2;
                                                    Console.WriteLine("WNPROC: THUMB InREC(#2) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                                }
                                                else if ((int)cbx_QpopOut_CH3.Tag == currentEncoderInViewSlot)
                                                {
                                                    cbxUndock = cbx_QpopOut_CH3;
                                                    Console.WriteLine("WNPROC: THUMB InREC(#3) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                                }
                                                else if ((int)cbx_QpopOut_CH4.Tag == currentEncoderInViewSlot)
                                                {
                                                    cbxUndock = cbx_QpopOut_CH4;
                                                    Console.WriteLine("WNPROC: THUMB InREC(#4) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                                }
                                                else
                                                {
                                                    cbxUndock = new CheckBox();
                                                    cbxUndock.Parent = this;
                                                    cbxUndock.Tag = currentEncoderInViewSlot;
                                                    cbxUndock.Text = "UnDock";
                                                    cbxUndock.Visible = false;
                                                    cbxUndock.Checked = true;
                                                    Console.WriteLine("WNPROC: THUMB Create Pop[ADHOC] CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                                }

                                                // CheckedChanged is raised only when Checked
                                                // actually changes. So an already-checked box, which
                                                // includes every ad hoc one because it is created
                                                // checked, gets the handler called directly, while
                                                // an unchecked box is set to checked.
                                                if (cbxUndock.Checked)
                                                    cbx_QpopOut_CHX_CheckedChanged(cbxUndock, null);
                                                else
                                                    cbxUndock.Checked = true;

                                                Console.WriteLine("WNPROC: THUMB encoderUnDock() Pop CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }
                                        }
                                        else
                                        {
                                            // A window already at the slot sends the click down
                                            // the redock path, which mirrors undock with the
                                            // opposite checkbox state.
                                            Console.WriteLine("WNPROC: THUMB encoderUnDock() AlreadyPopped CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);

                                            CheckBox cbxReDock;

                                            if ((int)cbx_QpopOut_CH1.Tag == currentEncoderInViewSlot)
                                            {
                                                cbxReDock = cbx_QpopOut_CH1;
                                                Console.WriteLine("WNPROC: THUMB InREC(#1) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }
                                            else if ((int)cbx_QpopOut_CH2.Tag == currentEncoderInViewSlot)
                                            {
                                                cbxReDock = cbx_QpopOut_CH2;
                                                Console.WriteLine("WNPROC: THUMB InREC(#2) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }
                                            else if ((int)cbx_QpopOut_CH3.Tag == currentEncoderInViewSlot)
                                            {
                                                cbxReDock = cbx_QpopOut_CH3;
                                                Console.WriteLine("WNPROC: THUMB InREC(#3) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }
                                            else if ((int)cbx_QpopOut_CH4.Tag == currentEncoderInViewSlot)
                                            {
                                                cbxReDock = cbx_QpopOut_CH4;
                                                Console.WriteLine("WNPROC: THUMB InREC(#4) CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }
                                            else
                                            {
                                                cbxReDock = new CheckBox();
                                                cbxReDock.Parent = this;
                                                cbxReDock.Tag = currentEncoderInViewSlot;
                                                cbxReDock.Text = "*Dock*";
                                                cbxReDock.Visible = false;
                                                cbxReDock.Checked = false;
                                                Console.WriteLine("WNPROC: THUMB Create Pop[ADHOC] CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                            }

                                            // The ad hoc redock checkbox is created unchecked, so
                                            // it always takes the direct handler call. An
                                            // unchecked quad checkbox also gets the direct call,
                                            // and a checked one is cleared, which raises
                                            // CheckedChanged.
                                            if (!cbxReDock.Checked)
                                                cbx_QpopOut_CHX_CheckedChanged(cbxReDock, null);
                                            else
                                                cbxReDock.Checked = false;                                      

                                            Console.WriteLine("WNPROC: THUMB encoderUnDock() Pop CH{0} {1}", currentEncoderInViewSlot, currentEncoderInView);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
            }

            // Every message except a refused end-session query reaches the base procedure,
            // including the ones handled above, and the end-session message when idle.
            base.WndProc(ref m);     // continue on

            // The range covers 0x0400 through 0x0400+98. The single & evaluates both comparisons
            // but gives the same result as &&.
            if (m.Msg >= 0x0400 & m.Msg < 0x0400 + 99)
            {
                // lParam is cut to its low 32 bits before the int cast. If the conversion throws,
                // the catch logs it, lParamCatch stays 0, and the dispatch below still runs.
                int lParamCatch = 0;
                try
                {
                    lParamCatch = (int)(m.LParam.ToInt64() & 0xFFFFFFFF);
                }
                catch (System.Exception e)
                {
                    Console.WriteLine("WndProc **LPARAM ERR** @ {0} {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), e.Message);
                }

                int wParamCatch = 0;
                try
                {
                    // IntPtr.ToInt32 throws OverflowException in a 64-bit process when the value
                    // does not fit in an int. The catch then logs and leaves wParamCatch at 0.
                    wParamCatch = (int)m.WParam.ToInt32();
                }
                catch (System.Exception e)
                {
                    Console.WriteLine("WndProc **WPARAM ERR** @ {0} {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), e.Message);
                }


                // Ids in the range that are not listed, such as 0x0400+16 through +58, fall to
                // default and are dropped.
                switch (m.Msg)
                {
                    case (0x0400 + 0):
                    case (0x0400 + 1):
                    case (0x0400 + 2):
                    case (0x0400 + 3):
                    case (0x0400 + 4):
                    case (0x0400 + 5):
                    case (0x0400 + 6):
                    case (0x0400 + 7):
                    case (0x0400 + 8):
                    case (0x0400 + 9):
                    case (0x0400 + 10):
                    case (0x0400 + 11):
                    case (0x0400 + 12):
                    case (0x0400 + 13):
                    case (0x0400 + 14):
                    // Capture callbacks are the only ones logged here. The index passed is the
                    // offset from 0x0400, so 0x0400+3 gives 3, within 0..15.
                    case (0x0400 + 15):   // capture callbacks
                        Console.WriteLine("WndProc @ {0} CAPT callback( W={1}, L={2} )", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), wParamCatch, lParamCatch);
                        cf_captCallback(m.Msg - 0x0400, wParamCatch, lParamCatch);
                        break;

                    case (0x0400 + 59):   // typewriter callback
                        // The typewriter and delete-agent callbacks receive the full lParam
                        // pointer as well as its truncated 32-bit value.
                        cf_typewriterCallback(wParamCatch, m.LParam, lParamCatch);
                        break;

                    case (0x0400 + 60):   // deleteAgent callback
                        cf_deleteAgentCallback(wParamCatch, m.LParam, lParamCatch);
                        break;

                    case (0x0400 + 61):   // MST callback
                        // The MST callback gets both raw IntPtr parameters, so it is unaffected by
                        // the conversions above.
                        cf_mstCallback(m.WParam, m.LParam);
                        break;

                    case (0x0400 + 69):   // udp callback
                        // The UDP callback gets only the two converted ints, which are 0 if either
                        // conversion failed.
                        cf_udpCallback(wParamCatch, lParamCatch);
                        break;

                    case (0x0400 + 70):
                    case (0x0400 + 71):
                    case (0x0400 + 72):
                    case (0x0400 + 73):
                    case (0x0400 + 74):
                    case (0x0400 + 75):
                    case (0x0400 + 76):
                    case (0x0400 + 77):   // encoder callbacks
                        // Subtracting 0x0400+69 makes encoder indexes 1-based: 0x0400+70 gives 1
                        // and 0x0400+77 gives 8. Offset 69 itself is the UDP callback, not encoder
                        // 0.
                        cf_encCallback(m.Msg - (0x0400 + 69), wParamCatch, lParamCatch);
                        break;

                    case (0x0400 + 80):
                    case (0x0400 + 81):
                    case (0x0400 + 82):
                    case (0x0400 + 83):
                    case (0x0400 + 84):
                    case (0x0400 + 85):
                    case (0x0400 + 86):
                    case (0x0400 + 87):   // adhoc encoder callbacks
                        // Ad hoc encoder ids are rebased the same way from 0x0400+79, so
                        // 0x0400+80..87 give 1..8; offsets 78 and 79 fall to default.
                        cf_encAdhocCallback(m.Msg - (0x0400 + 79), wParamCatch, lParamCatch);
                        break;

                    default:
                        break;
                } // end switch
            } // end if

        }
    }
}
