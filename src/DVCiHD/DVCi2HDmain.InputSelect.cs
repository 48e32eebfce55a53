/*
 * Routes a chosen video input (composite, Y/C, YPbPr or baseband Y/C) to an encoder device, and
 * pauses or resumes active recordings and clips from the main form. Each input button handler
 * calls inputSelectChange with the configured dvcihd encoder ident and a video source value. That
 * method picks a device and an encoder option entry from the capture mode, the display mode and
 * the selected slot, then hands both to the three-argument inputSelectChange overload. A
 * successful change stores the chosen profile in m_multiSWinput for that slot, and the handler
 * recolors the four buttons from the returned flag. The pause/resume handlers read their state
 * from the button caption, "R" or "P", and flip it after acting; every handler ignores clicks
 * while ib_formLoading is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelnoVoIPCCU;


namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// This is the main application form.
    /// </summary>
    public partial class DVCi2HDmain : Form
    {
        #region methods

        /// <summary>
        /// Works out which device and which encoder option entry a source change applies to, passes
        /// the change to the three-argument overload, and returns that overload's result. It
        /// returns false without storing a profile when no branch matches. That happens for a null
        /// device in the chosen slot, a slot ident that starts with neither "IP" nor "SW", or an
        /// ident such as "IP13" that has a known prefix but no matching case. On success the
        /// profile is written to m_multiSWinput at the index of the slot that was changed.
        /// </summary>
        private bool inputSelectChange(string sourceIdent, int iSelectedSourceProfile)
        {
            // Stays false unless a switch case runs the overload, which is how an ident with a
            // known prefix but no matching case ends up returning false.
            bool bResult = false;
            // move focus away from message box and to the control box
            gb_controls.Focus();
            // Every capture mode other than SINGLE works through the per-slot arrays
            // m_multiDevice, m_multiSourceEncodeSlotIdent and m_multiSWinput. SINGLE works through
            // m_singleDevice and stores its profile at index 0 of m_multiSWinput.
            if (ii_captureMode != (int)enumClipMode.SINGLE)
            {
                // if we are in multi-channel multi-display mode then get the actual source 
                // from the selected box
                if (ii_displayMode == 2)
                {
                    // multi chan display mode
                    if (m_multiDevice[m_multiSelectedSingle] != null)
                    {
                        // In display mode 2 the selected slot index is used as it is, with no IP
                        // remapping, and the slot's own ident decides which encoder option entry
                        // is passed along.
                        string sThisSelChan = m_multiSourceEncodeSlotIdent[m_multiSelectedSingle];
                        // The ident is upper-cased before every test, so "ip3" and "IP3" choose
                        // the same entry.
                        if (sThisSelChan.ToUpper().StartsWith("IP"))
                        {
                            // Each ident "IP1" to "IP12" maps to the matching gx_encoder_rtsp
                            // entry. For example, a slot ident of "ip4" becomes "IP4" and sends
                            // the change for m_multiDevice at the selected slot with
                            // gx_encoder_rtsp4. Any other IP ident leaves bResult false.
                            switch (sThisSelChan.ToUpper())
                            {
                                case "IP1":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp1,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP2":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp2,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP3":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp3,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP4":
                                    bResult = inputSelectChange(
                                       m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp4,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP5":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp5,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP6":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp6,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP7":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp7,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP8":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp8,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP9":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp9,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP10":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp10,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP11":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp11,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP12":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_rtsp12,
                                        iSelectedSourceProfile);
                                    break;
                            } // switch
                            // The profile is remembered only when the overload reports success, so
                            // a failed change keeps the slot's earlier value in m_multiSWinput.
                            if (bResult)
                            {
                                m_multiSWinput[m_multiSelectedSingle] = iSelectedSourceProfile;
                            }
                            // Returns here whether or not the change worked, so an IP-prefixed
                            // ident never falls through to the SW branch or the final return.
                            return bResult;
                        }
                        else if (sThisSelChan.ToUpper().StartsWith("SW"))
                        {
                            // "SW1" to "SW4" map to gx_encoder_sw1 to gx_encoder_sw4 for the
                            // selected slot. Any other SW ident leaves bResult false, and no
                            // profile is stored.
                            switch (sThisSelChan.ToUpper())
                            {
                                case "SW1":
                                    bResult = inputSelectChange(
                                       m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_sw1,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW2":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_sw2,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW3":
                                    bResult = inputSelectChange(
                                        m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_sw3,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW4":
                                    bResult = inputSelectChange(
                                       m_multiDevice[m_multiSelectedSingle],
                                        m_appOptions.gx_encoder_sw4,
                                        iSelectedSourceProfile);
                                    break;
                            } // switch
                            if (bResult)
                            {
                                // Same success-only store as the IP branch, at the slot index
                                // selected in display mode 2.
                                m_multiSWinput[m_multiSelectedSingle] = iSelectedSourceProfile;
                            }
                            return bResult;
                        }
                    }
                }
                else
                {
                    // single chan display mode
                    int iEncoderSlot = m_multiSelectedSingle;
                    // In the other display modes, slots 4 to 7 move eight places up when the
                    // matching m_captureIP field holds anything other than "n/a". For example,
                    // with slot 5 selected and m_captureIP2 holding a stream value, iEncoderSlot
                    // becomes 13; with m_captureIP2 equal to "n/a" it stays 5. Slots outside 4 to
                    // 7 are never remapped.
                    switch (m_multiSelectedSingle)
                    {
                        // Slot 4 pairs with m_captureIP1, slot 5 with m_captureIP2, slot 6 with
                        // m_captureIP3 and slot 7 with m_captureIP4. The test is an exact string
                        // comparison against "n/a".
                        case 4:
                            if (m_captureIP1 != "n/a")
                            {
                                iEncoderSlot = m_multiSelectedSingle + 8;
                            }
                            break;
                        case 5:
                            if (m_captureIP2 != "n/a")
                            {
                                iEncoderSlot = m_multiSelectedSingle + 8;
                            }
                            break;
                        case 6:
                            if (m_captureIP3 != "n/a")
                            {
                                iEncoderSlot = m_multiSelectedSingle + 8;
                            }
                            break;
                        case 7:
                            if (m_captureIP4 != "n/a")
                            {
                                iEncoderSlot = m_multiSelectedSingle + 8;
                            }
                            break;
                    }
                    // From here on every array access uses the remapped iEncoderSlot. The null
                    // check, the ident lookup and the stored profile therefore all refer to the
                    // same slot, for example 13 rather than 5.
                    if (m_multiDevice[iEncoderSlot] != null)
                    {
                        // The ident comes from the remapped slot, so a remapped slot 5 reads
                        // m_multiSourceEncodeSlotIdent[13] and its entry there decides the option
                        // set.
                        string sThisSelChan = m_multiSourceEncodeSlotIdent[iEncoderSlot];
                        if (sThisSelChan.ToUpper().StartsWith("IP"))
                        {
                            // Uses the same IP1 to IP12 mapping as display mode 2, applied to the
                            // device at iEncoderSlot.
                            switch (sThisSelChan.ToUpper())
                            {
                                case "IP1":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp1,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP2":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp2,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP3":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp3,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP4":
                                    bResult = inputSelectChange(
                                       m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp4,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP5":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp5,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP6":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp6,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP7":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp7,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP8":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp8,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP9":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp9,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP10":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp10,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP11":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp11,
                                        iSelectedSourceProfile);
                                    break;
                                case "IP12":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_rtsp12,
                                        iSelectedSourceProfile);
                                    break;
                            } // switch
                            if (bResult)
                            {
                                // Stored at the remapped index, so the profile for a remapped slot
                                // 5 lands in m_multiSWinput[13], not in m_multiSWinput[5].
                                m_multiSWinput[iEncoderSlot] = iSelectedSourceProfile;
                            }
                            return bResult;
                        }
                        else if (sThisSelChan.ToUpper().StartsWith("SW"))
                        {
                            // SW1 to SW4 map to gx_encoder_sw1 to gx_encoder_sw4 for the device at
                            // iEncoderSlot. Other SW idents return false without storing anything.
                            switch (sThisSelChan.ToUpper())
                            {
                                case "SW1":
                                    bResult = inputSelectChange(
                                       m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_sw1,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW2":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_sw2,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW3":
                                    bResult = inputSelectChange(
                                        m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_sw3,
                                        iSelectedSourceProfile);
                                    break;
                                case "SW4":
                                    bResult = inputSelectChange(
                                       m_multiDevice[iEncoderSlot],
                                        m_appOptions.gx_encoder_sw4,
                                        iSelectedSourceProfile);
                                    break;
                            } // switch
                            if (bResult)
                            {
                                m_multiSWinput[iEncoderSlot] = iSelectedSourceProfile;
                            }
                            return bResult;
                        }
                    }
                }
            }
            else // single mode
            {
                // This branch runs if either the stored single source (upper-cased) or the passed
                // sourceIdent (compared as given, so case-sensitive) starts with "SW". SW is
                // tested first, so when one starts with "SW" and the other with "IP", the SW
                // branch wins.
                if (m_singleSource.ToUpper().StartsWith("SW")
                    || sourceIdent.StartsWith("SW")
                    )
                {
                    // found an "SW" output
                    switch (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper())
                    {
                        // The case here is chosen from the dvcihd encoder ident, not from
                        // sourceIdent; the button handlers pass that same ident, so on that path
                        // the two agree. If m_singleSource starts with "SW" but the encoder ident
                        // is "IP3", no case matches and the method returns false.
                        case "SW1":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_sw1,
                                iSelectedSourceProfile);
                            break;
                        case "SW2":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_sw2,
                                iSelectedSourceProfile);
                            break;
                        case "SW3":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_sw3,
                                iSelectedSourceProfile);
                            break;
                        case "SW4":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_sw4,
                                iSelectedSourceProfile);
                            break;
                    } // switch
                    if (bResult)
                    {
                        // Single mode keeps its remembered profile at index 0 of the same per-slot
                        // array the multi modes use.
                        m_multiSWinput[0] = iSelectedSourceProfile;
                    }
                    return bResult;
                }
                else if (m_singleSource.ToUpper().StartsWith("IP")
                    || sourceIdent.StartsWith("IP")
                    )
                {
                    // found an "IP" output
                    switch (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper())
                    {
                        // Uses the same IP1 to IP12 mapping against m_singleDevice, again keyed on
                        // the dvcihd encoder ident. For example, m_singleSource "ip2" with an
                        // encoder ident of "IP7" sends the change with gx_encoder_rtsp7.
                        case "IP1":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp1,
                                iSelectedSourceProfile);
                            break;
                        case "IP2":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp2,
                                iSelectedSourceProfile);
                            break;
                        case "IP3":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp3,
                                iSelectedSourceProfile);
                            break;
                        case "IP4":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp4,
                                iSelectedSourceProfile);
                            break;
                        case "IP5":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp5,
                                iSelectedSourceProfile);
                            break;
                        case "IP6":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp6,
                                iSelectedSourceProfile);
                            break;
                        case "IP7":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp7,
                                iSelectedSourceProfile);
                            break;
                        case "IP8":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp8,
                                iSelectedSourceProfile);
                            break;
                        case "IP9":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp9,
                                iSelectedSourceProfile);
                            break;
                        case "IP10":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp10,
                                iSelectedSourceProfile);
                            break;
                        case "IP11":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp11,
                                iSelectedSourceProfile);
                            break;
                        case "IP12":
                            bResult = inputSelectChange(
                                m_singleDevice,
                                m_appOptions.gx_encoder_rtsp12,
                                iSelectedSourceProfile);
                            break;
                    } // switch
                    if (bResult)
                    {
                        m_multiSWinput[0] = iSelectedSourceProfile;
                    }
                    // Returns after the IP switch whether or not a case matched.
                    return bResult;
                }
            }
            // Reached when no branch returned. That covers a null device in the chosen slot, a
            // slot ident with neither prefix, or single mode where neither source starts with "SW"
            // or "IP".
            return false;
        }

        #endregion

        #region custom event methods

        /// <summary>
        /// Requests the COMPOSITE source for the current encoder and shows the outcome on the four
        /// input buttons.
        /// </summary>
        private void btn_inputSelect1_Click(Object sender, EventArgs e)
        {
            // Clicks raised while the form is still loading are ignored, so no source change is
            // sent until loading has finished.
            if (ib_formLoading)
            {
                return;
            }
            // set source 1 of routing group
            if (inputSelectChange(
                m_appOptions.gx_encoder_dvcihd.encoderIdent,
                (int)enumVideoSource.COMPOSITE))
            {
                // On success the chosen button turns lime and the other three turn gray, leaving
                // one button marked as active.
                btn_inputSelect1.BackColor = Color.Lime;
                btn_inputSelect2.BackColor = Color.Gray;
                btn_inputSelect3.BackColor = Color.Gray;
                btn_inputSelect4.BackColor = Color.Gray;
            }
            else
            {
                // On failure only this button turns red and the other three keep their colors, so
                // whichever button was lime stays lime.
                btn_inputSelect1.BackColor = Color.Red;
            }

        }

        /// <summary>
        /// Follows the first button's pattern but requests the Y_C_INT source.
        /// </summary>
        private void btn_inputSelect2_Click(Object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            // set source 2 of routing group
            if (inputSelectChange(
                m_appOptions.gx_encoder_dvcihd.encoderIdent,
                (int)enumVideoSource.Y_C_INT))
            {
                btn_inputSelect1.BackColor = Color.Gray;
                btn_inputSelect2.BackColor = Color.Lime;
                btn_inputSelect3.BackColor = Color.Gray;
                btn_inputSelect4.BackColor = Color.Gray;
            }
            else
            {
                // A failed change marks only this button red and leaves the others unchanged.
                btn_inputSelect2.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Follows the first button's pattern but requests the YPbPr_INT source.
        /// </summary>
        private void btn_inputSelect3_Click(Object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            // set source 3 of routing group
            if (inputSelectChange(
                m_appOptions.gx_encoder_dvcihd.encoderIdent,
                (int)enumVideoSource.YPbPr_INT))
            {
                btn_inputSelect1.BackColor = Color.Gray;
                btn_inputSelect2.BackColor = Color.Gray;
                btn_inputSelect3.BackColor = Color.Lime;
                btn_inputSelect4.BackColor = Color.Gray;
            }
            else
            {
                // A failed change marks only this button red and leaves the others unchanged.
                btn_inputSelect3.BackColor = Color.Red;
            }

        }

        /// <summary>
        /// Follows the first button's pattern but requests the Y_C_BASEBAND_BNC source.
        /// </summary>
        private void btn_inputSelect4_Click(Object sender, EventArgs e)
        {
            if (ib_formLoading)
            {
                return;
            }
            // set source 4 of routing group
            if (inputSelectChange(
                m_appOptions.gx_encoder_dvcihd.encoderIdent,
                (int)enumVideoSource.Y_C_BASEBAND_BNC))
            {
                btn_inputSelect1.BackColor = Color.Gray;
                btn_inputSelect2.BackColor = Color.Gray;
                btn_inputSelect3.BackColor = Color.Gray;
                btn_inputSelect4.BackColor = Color.Lime;
            }
            else
            {
                // A failed change marks only this button red and leaves the others unchanged.
                btn_inputSelect4.BackColor = Color.Red;
            }

        }

        /// <summary>
        /// Toggles pause and resume for the recording task, using the button caption as the state.
        /// A caption of "R" means paused, so the click resumes; any other caption means recording,
        /// so the click pauses.
        /// </summary>
        private void btn_recPauseResume_Click(object sender, EventArgs e)
        {
            // if window is still loading just return
            if (ib_formLoading)
            {
                return;
            }
            // Unless ib_recordActive is set, the click does nothing and the caption is left as it
            // is.
            if (ib_recordActive)
            {
                // The caption is both the label and the stored state. It flips after the branch
                // runs, to "P" after resuming and "R" after pausing, even when no encoder in the
                // loop was open.
                if (btn_recPauseResume.Text == "R")
                {
                    //
                    // we are paused and were resuming
                    //
                    if (ii_captureMode != (int)enumClipMode.SINGLE)
                    {
                        // we are in multiple device capture mode
                        for (int i = 0; i < 4; i++)
                        {
                            // Only indices 0 to 3 of m_multiEncoder are visited, and null entries
                            // are skipped.
                            if (m_multiEncoder[i] != null)
                            {
                                // An encoder is resumed only when isOpen() returns exactly 1. It
                                // uses its own task id from m_multiRecordTaskIds at the same
                                // index.
                                if (m_multiEncoder[i].isOpen() == 1) // device is active, open and ready
                                {
                                    m_multiEncoder[i].resume(m_multiRecordTaskIds[i]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In SINGLE mode the single encoder is called directly with
                        // m_singleRecordTaskId.
                        m_singleEncoder.resume(m_singleRecordTaskId);
                    }
                    // we just resumed, so set the button function to P.
                    btn_recPauseResume.Text = "P";
                }
                else
                {
                    //
                    // we are active and were Pausing
                    //
                    if (ii_captureMode != (int)enumClipMode.SINGLE)
                    {
                        // we are in multiple device capture mode
                        for (int i = 0; i < 4; i++)
                        {
                            // Pausing mirrors resuming, with the same index range 0 to 3, the same
                            // null skip and the same isOpen() == 1 test.
                            if (m_multiEncoder[i] != null)
                            {
                                if (m_multiEncoder[i].isOpen() == 1) // device is active, open and ready
                                {
                                    // Each open encoder is paused with the record task id at its
                                    // own index in m_multiRecordTaskIds.
                                    m_multiEncoder[i].pause(m_multiRecordTaskIds[i]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In SINGLE mode the single encoder is paused directly with
                        // m_singleRecordTaskId.
                        m_singleEncoder.pause(m_singleRecordTaskId);
                    }
                    // we just paused, so set the button function to R.
                    btn_recPauseResume.Text = "R";
                }
            }
            return;
        }

        /// <summary>
        /// Toggles pause and resume for clip tasks. It uses the same caption convention as the
        /// record button, but acts only when ib_clipActive is set and only on slots that hold a
        /// clip task id above zero.
        /// </summary>
        private void btn_clipPauseResume_Click(object sender, EventArgs e)
        {
            // if window is still loading just return
            if (ib_formLoading)
            {
                return;
            }
            // Unless a clip is active, the click does nothing and the caption is left as it is.
            if (ib_clipActive)
            {
                // "R" means the clips are paused and this click resumes them. In both directions
                // the caption flips even when no task id was above zero.
                if (btn_clipPauseResume.Text == "R")
                {
                    //
                    // we are paused and were resuming
                    //
                    if (ii_captureMode != (int)enumClipMode.SINGLE)
                    {
                        // we are in multiple device capture mode
                        bool bActiveRecording = false;
                        // The first pass looks for at least one encoder among indices 0 to 3 that
                        // is open and has a clip task id above zero; an id of zero or less marks a
                        // slot with no clip.
                        for (int i = 0; i < 4; i++)
                        {
                            if (m_multiEncoder[i] != null)
                            {
                                if (m_multiEncoder[i].isOpen() == 1 && m_multiClipTaskIds[i] > 0) // device is active, open and ready
                                {
                                    bActiveRecording = true;
                                    break;
                                }
                            }
                        }
                        // Only when such an encoder exists does a second pass act. It applies the
                        // same open and task-id test to each slot, so slots without a clip are
                        // never resumed.
                        if (bActiveRecording) // there is one active recording
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (m_multiEncoder[i] != null)
                                {
                                    if (m_multiEncoder[i].isOpen() == 1
                                        && m_multiClipTaskIds[i] > 0) // device is active
                                    {
                                        // Resumes the clip task at this index, which is separate
                                        // from any record task id the same encoder may hold.
                                        m_multiEncoder[i].resume(m_multiClipTaskIds[i]);
                                    }
                                }
                            }
                        }

                    }
                    else if (m_singleClipTaskId > 0)
                    {
                        // In SINGLE mode the encoder is resumed only when m_singleClipTaskId is
                        // above zero. The caption still changes to "P" either way.
                        m_singleEncoder.resume(m_singleClipTaskId);
                    }
                    // we just resumed, so set the button function to P.
                    btn_clipPauseResume.Text = "P";
                }
                else
                {
                    //
                    // we are active and were Pausing
                    //
                    if (ii_captureMode != (int)enumClipMode.SINGLE)
                    {
                        // we are in multiple device capture mode
                        bool bActiveRecording = false;
                        // Uses the same pre-scan as on resume: at least one open encoder among
                        // indices 0 to 3 must hold a clip task id above zero.
                        for (int i = 0; i < 4; i++)
                        {
                            if (m_multiEncoder[i] != null)
                            {
                                if (m_multiEncoder[i].isOpen() == 1 && m_multiClipTaskIds[i] > 0) // device is active, open and ready
                                {
                                    bActiveRecording = true;
                                    break;
                                }
                            }
                        }
                        // The second pass pauses only the slots that pass the same open and
                        // task-id test.
                        if (bActiveRecording) // there is one active recording
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (m_multiEncoder[i] != null)
                                {
                                    if (m_multiEncoder[i].isOpen() == 1
                                        && m_multiClipTaskIds[i] > 0) // device is active
                                    {
                                        // Pauses the clip task id at this index, leaving any
                                        // record task on the same encoder alone.
                                        m_multiEncoder[i].pause(m_multiClipTaskIds[i]);
                                    }
                                }
                            }
                        }
                    }
                    else if (m_singleClipTaskId > 0)
                    {
                        // In SINGLE mode the pause is sent only when m_singleClipTaskId is above
                        // zero, and the caption still changes to "R".
                        m_singleEncoder.pause(m_singleClipTaskId);
                    }
                    // we just paused, so set the button function to R.
                    btn_clipPauseResume.Text = "R";
                }
            }
            return;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose; when this runs
            // from a finalizer, disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose runs in both cases, after the components container has been
            // handled.
            base.Dispose(disposing);
        }

    }
}
