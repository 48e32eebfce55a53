/*
 * Handles the menu command that lets the user choose which input channels feed the encoders. It
 * asks the licence checker how many channels may be encoded and which source families are allowed,
 * then builds a list of text entries such as "SD2 : PAL/NTSC Source" and passes them to a
 * setup_ipsrc2 dialog. Each entry says whether the source can be used, is not licensed, or has a
 * hardware fault, based on the licence results and on whether the matching m_capture field holds
 * "n/a". Every licence test calls cf_checkLicense on the shared m_licenseInfo, passed by
 * reference, and only a return of 1 counts as granted. If the dialog reports a change, the method
 * saves the choice, disconnects the encoders, resolves short IP and switcher identifiers, rebuilds
 * the mode box and reconnects.
 */
using System;
using System.Resources;
using System.Management.Automation;
using System.Windows.Forms;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using PelnoVo.AudioDevice;
using PelnoVo;
using PelnoVo.DVCiHD;
using PelnoVoIPCCU;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The sender must be a ToolStripItem whose owning ToolStrip holds a boxed int in Tag.
        /// Otherwise the casts below throw before any licence check runs or any dialog opens. The
        /// work runs in four stages: count the encode channels, decide the RTSP and switcher gates,
        /// build the source list, then show the dialog and apply the result.
        /// </summary>
        private void tsmi_channelSource_select_Click(object sender, System.EventArgs e)
        {
            // i_chan is reused as a scratch result for several licence checks, so its value only
            // matters right after the call that set it.
            int i_chan = 0;
            ToolStripItem item = (ToolStripItem)sender;
            ToolStrip parent = item.GetCurrentParent();
            int paramIdent = (int)parent.Tag;
            // A new checker is created on each click, but all state it reads or writes goes
            // through m_licenseInfo. Because that field is passed by ref in every call, the callee
            // may replace it between checks.
            PelnoVoLicense lm = new PelnoVoLicense();
            // Stays 0 unless one of the tiers in the cascade below is granted. The final value
            // goes to the dialog as its encode channel limit.
            int noEncodeChannels = 0;
            bool isRTSPLicensed = false;
            bool isSWLicensed = false;
            string curEncode = m_appOptions.gx_encoder_dvcihd.encoderIdent;
            // This ComboBox is never placed on a form. Only its Items collection is used, as a
            // ready-made list container that the dialog receives as availableSources.
            ComboBox sourceActiveList = new ComboBox();
            ComboBox.ObjectCollection cb = sourceActiveList.Items;

            // first disable the topmost flag so the child window can be seen...
            this.TopMost = false;

            // fix the current encoder setup...
            //
            i_chan = lm.cf_checkLicense(ref m_licenseInfo, "QUADENC", false);
            // The cascade stops at the first granted tier: QUADENC gives 4, TRIENC gives 3,
            // DUALENC gives 2, and any SD, HD, HDMI or IP family key gives 1. For example, a
            // licence holding both TRIENC and DUALENC yields 3, because TRIENC is tested first and
            // the DUALENC branch is never reached.
            if (i_chan == 1)
            {
                // 4 channels are available
                noEncodeChannels = 4;
            }
            else
            {
                // Reached only when QUADENC was not granted. Keep the larger tiers first so a
                // broader licence is never under-counted.
                i_chan = lm.cf_checkLicense(ref m_licenseInfo, "TRIENC", false);
                if (i_chan == 1)
                {
                    // 3 channels are available
                    noEncodeChannels = 3;
                }
                else
                {
                    // Reached only when neither the four-channel nor the three-channel key is
                    // granted.
                    i_chan = lm.cf_checkLicense(ref m_licenseInfo, "DUALENC", false);
                    if (i_chan == 1)
                    {
                        // 2 channels are available
                        noEncodeChannels = 2;
                    }
                    else
                    {
                        // check if we have Dedicated licenses...
                        //
                        i_chan = lm.cf_checkLicense(ref m_licenseInfo, "SD", false);
                        // All five SD keys are queried before the test, unlike the short-circuit
                        // OR lists further down. Granting any one of them, whatever its channel
                        // count, gives a single encode channel here.
                        int i_chan1 = lm.cf_checkLicense(ref m_licenseInfo, "SD1C", false);
                        int i_chan2 = lm.cf_checkLicense(ref m_licenseInfo, "SD2C", false);
                        int i_chan3 = lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false);
                        int i_chan4 = lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false);
                        if ((i_chan == 1) ||
                            (i_chan1 == 1) ||
                            (i_chan2 == 1) ||
                            (i_chan3 == 1) ||
                            (i_chan4 == 1))
                        {
                            noEncodeChannels = 1;
                        }
                        else
                        {
                            // The single-channel families are tried in the order SD, HD, HDMI, IP.
                            // Each is tested only when every earlier family returned something
                            // other than 1, and all of them give the same count of 1.
                            i_chan = lm.cf_checkLicense(ref m_licenseInfo, "HD", false);
                            i_chan1 = lm.cf_checkLicense(ref m_licenseInfo, "HD1C", false);
                            i_chan2 = lm.cf_checkLicense(ref m_licenseInfo, "HD2C", false);
                            i_chan3 = lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false);
                            i_chan4 = lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false);
                            if ((i_chan == 1) ||
                                (i_chan1 == 1) ||
                                (i_chan2 == 1) ||
                                (i_chan3 == 1) ||
                                (i_chan4 == 1))
                            {
                                noEncodeChannels = 1;
                            }
                            else
                            {
                                // Same five-key pattern as the SD and HD families, using the HDMI
                                // keys.
                                i_chan = lm.cf_checkLicense(ref m_licenseInfo, "HDMI", false);
                                i_chan1 = lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false);
                                i_chan2 = lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false);
                                i_chan3 = lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false);
                                i_chan4 = lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false);
                                if ((i_chan == 1) ||
                                    (i_chan1 == 1) ||
                                    (i_chan2 == 1) ||
                                    (i_chan3 == 1) ||
                                    (i_chan4 == 1))
                                {
                                    noEncodeChannels = 1;
                                }
                                else
                                {
                                    // Last family in the cascade. If none of these keys is granted
                                    // either, the count falls through to 0.
                                    i_chan = lm.cf_checkLicense(ref m_licenseInfo, "IP", false);
                                    i_chan1 = lm.cf_checkLicense(ref m_licenseInfo, "IP1C", false);
                                    i_chan2 = lm.cf_checkLicense(ref m_licenseInfo, "IP2C", false);
                                    i_chan3 = lm.cf_checkLicense(ref m_licenseInfo, "IP3C", false);
                                    i_chan4 = lm.cf_checkLicense(ref m_licenseInfo, "IP4C", false);
                                    if ((i_chan == 1) ||
                                        (i_chan1 == 1) ||
                                        (i_chan2 == 1) ||
                                        (i_chan3 == 1) ||
                                        (i_chan4 == 1))
                                    {
                                        noEncodeChannels = 1;
                                    }
                                    else
                                    {
                                        // Zero encode channels is passed to the dialog unchanged.
                                        // The source list is still built and shown below.
                                        noEncodeChannels = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // RTSP sources are allowed if any one of nine keys returns 1: DVCi, RTSP-IN, or any IP
            // key from the single to the twelve-channel tier. The && chain stops at the first
            // granted key, so the remaining checks are skipped.
            i_chan = lm.cf_checkLicense(ref m_licenseInfo, "DVCi", false);
            if ((i_chan != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP8C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP4C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP3C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP2C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP1C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "IP", false) != 1))
            {
                // NO IP LICENSE so don't allow RTSP selection
                isRTSPLicensed = false;
            }
            else
            {
                // This flag alone decides whether the IP entries are drawn from configuration or
                // replaced by a single "Not Licensed" entry.
                isRTSPLicensed = true;
            }
            // The switcher gate is open when any SW key from SW1C to SW4C returns 1. The same keys
            // later decide how many SW entries are listed.
            i_chan = lm.cf_checkLicense(ref m_licenseInfo, "SW4C", false);
            if ((i_chan != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "SW3C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "SW2C", false) != 1) &&
                (lm.cf_checkLicense(ref m_licenseInfo, "SW1C", false) != 1))
            {
                // NO SW SWITCH LICENSE so don't allow CLIP selection
                isSWLicensed = false;
            }
            else
            {
                isSWLicensed = true;
            }
            // Holds each switcher label while it is built, from the fixed "SWn : " prefix and that
            // channel's configured url.
            String myText;
            // Any exception while the list is built is caught below and only written to the
            // console. The dialog still opens, showing whatever entries were added before the
            // failure.
            try
            {
                // build the available channel list...
                //
                cb.Clear();
                // SD1,SD2,SD3,SD4,SD5,SD6,SD7,SD8
                if (m_captureSD1 == "n/a")
                {
                    // Channel is multiplexed and allowed
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                    {
                        // this is a SD Supported DVCi2HD so allow it...
                        cb.Add("SD1 : PAL/NTSC Source - HW FAULT");
                        // Per-channel SD keys are tiered, so SDnC unlocks channels 1 to n. SD2
                        // needs SD2C, SD3C or SD4C, and SD3 needs SD3C or SD4C. With only SD3C,
                        // the entries for SD1, SD2 and SD3 are added and SD4 is left out. In this
                        // branch SD1 is "n/a", so every added analog entry carries the hardware
                        // fault suffix.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                        {
                            // Tagged as a fault without checking m_captureSD2, because this whole
                            // branch is entered only when SD1 is "n/a".
                            cb.Add("SD2 : PAL/NTSC Source - HW FAULT");
                        }
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                        {
                            // Same tier rule: SD3C or SD4C.
                            cb.Add("SD3 : PAL/NTSC Source - HW FAULT");
                        }
                        if (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                        {
                            // Only the top SD tier unlocks the fourth analog slot.
                            cb.Add("SD4 : PAL/NTSC Source - HW FAULT");
                        }

                        // Now check for any HDMI channels found with per channel licensing...
                        //
                        if ((m_captureSD5 != "n/a") && (m_captureSD5.Contains("HDMI")))
                        {
                            // Slots SD5 to SD8 are offered here only when their capture string is
                            // not "n/a" and contains "HDMI". These checks pass true as the third
                            // argument, unlike the false used everywhere else. SD5 accepts any
                            // HDMI key, including the plain HDMI and HDMI1C keys.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD5 : HDMI Source");
                            }
                            else
                            {
                                // A detected HDMI input without a matching HDMI licence is still
                                // listed, marked as not licensed, so the user can see it exists.
                                cb.Add("SD5 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD6 != "n/a") && (m_captureSD6.Contains("HDMI")))
                        {
                            // SD6 uses the second HDMI tier, so HDMI2C, HDMI3C or HDMI4C is
                            // needed. HDMI1C alone lists SD5 as a source and SD6 as not licensed.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD6 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD6 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD7 != "n/a") && (m_captureSD7.Contains("HDMI")))
                        {
                            // SD7 needs the third HDMI tier or above.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD7 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD7 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD8 != "n/a") && (m_captureSD8.Contains("HDMI")))
                        {
                            // SD8 is unlocked only by HDMI4C.
                            if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                cb.Add("SD8 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD8 : HDMI Not Licensed");
                            }
                        }
                    }
                    else
                    {
                        // With SD1 "n/a" and no SD licence, SD1 is shown as "N/A" and SD2 to SD4
                        // are not listed at all. HDMI inputs on SD5 to SD8 are still checked
                        // below, because they depend on HDMI keys rather than SD keys.
                        cb.Add("SD1 : N/A");
                        if ((m_captureSD5 != "n/a") && (m_captureSD5.Contains("HDMI")))
                        {
                            // Same HDMI tier rules as in the licensed branch above. SD5 accepts
                            // any HDMI key.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD5 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD5 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD6 != "n/a") && (m_captureSD6.Contains("HDMI")))
                        {
                            // Needs HDMI2C or a higher HDMI tier.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                    (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD6 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD6 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD7 != "n/a") && (m_captureSD7.Contains("HDMI")))
                        {
                            // Needs HDMI3C or HDMI4C.
                            if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                            {
                                cb.Add("SD7 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD7 : HDMI Not Licensed");
                            }
                        }
                        if ((m_captureSD8 != "n/a") && (m_captureSD8.Contains("HDMI")))
                        {
                            // Only HDMI4C unlocks SD8.
                            if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                cb.Add("SD8 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("SD8 : HDMI Not Licensed");
                            }
                        }
                    }
                }
                else
                {
                    // SD1 is present here, so SD1 is listed as a working source whenever any SD
                    // key is granted. The other channels then combine their tier licence with
                    // whether their own capture string is "n/a".
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                    {
                        // this is SD Supported DVCi2HD so allow selection...
                        cb.Add("SD1 : PAL/NTSC Source");
                        // Licensed for SD2 means one of SD2C, SD3C or SD4C.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                        {
                            // Licensed but the capture string is "n/a", so the entry is listed
                            // with the fault suffix rather than dropped.
                            if (m_captureSD2 == "n/a")
                            {
                                cb.Add("SD2 : PAL/NTSC Source - HW FAULT");
                            }
                            else
                            {
                                cb.Add("SD2 : PAL/NTSC Source");
                            }
                        }
                        else
                        {
                            // Unlicensed slots are listed as not licensed only when hardware is
                            // present. An unlicensed slot with no hardware adds nothing.
                            if (m_captureSD2 != "n/a")
                            {
                                cb.Add("SD2 : PAL/NTSC Not Licensed");
                            }
                        }
                        // Needs the third SD tier or above.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1))
                        {
                            if (m_captureSD3 == "n/a")
                            {
                                cb.Add("SD3 : PAL/NTSC Source - HW FAULT");
                            }
                            else
                            {
                                cb.Add("SD3 : PAL/NTSC Source");
                            }
                        }
                        else
                        {
                            // Present but beyond the licensed tier.
                            if (m_captureSD3 != "n/a")
                            {
                                cb.Add("SD3 : PAL/NTSC Not Licensed");
                            }
                        }
                        // SD4C also unlocks non-HDMI inputs on SD5 to SD8. Those are listed as
                        // working PAL/NTSC sources here but as not licensed in the else branch
                        // below.
                        if (lm.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                        {
                            if (m_captureSD4 == "n/a")
                            {
                                cb.Add("SD4 : PAL/NTSC Source - HW FAULT");
                            }
                            else
                            {
                                cb.Add("SD4 : PAL/NTSC Source");
                            }
                            // Example: SD4C granted, SD5 capture string without "HDMI" gives "SD5
                            // : PAL/NTSC Source". A string containing "HDMI" instead goes through
                            // the HDMI key tiers.
                            if (m_captureSD5 != "n/a")
                            {
                                if (m_captureSD5.Contains("HDMI"))
                                {
                                    // HDMI entries follow the same tiers in every branch: SD5
                                    // accepts any HDMI key.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1) ||
                                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD5 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD5 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Non-HDMI fifth slot, usable only because SD4C was granted.
                                    cb.Add("SD5 : PAL/NTSC Source");
                                }
                            }
                            if (m_captureSD6 != "n/a")
                            {
                                if (m_captureSD6.Contains("HDMI"))
                                {
                                    // HDMI2C or higher for SD6.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD6 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD6 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog sixth slot, covered by SD4C.
                                    cb.Add("SD6 : PAL/NTSC Source");
                                }
                            }
                            if (m_captureSD7 != "n/a")
                            {
                                if (m_captureSD7.Contains("HDMI"))
                                {
                                    // HDMI3C or higher for SD7.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD7 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD7 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog seventh slot, covered by SD4C.
                                    cb.Add("SD7 : PAL/NTSC Source");
                                }
                            }
                            if (m_captureSD8 != "n/a")
                            {
                                if (m_captureSD8.Contains("HDMI"))
                                {
                                    // HDMI4C only for SD8.
                                    if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                    {
                                        cb.Add("SD8 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD8 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog eighth slot, covered by SD4C.
                                    cb.Add("SD8 : PAL/NTSC Source");
                                }
                            }
                        }
                        else
                        {
                            // Without SD4C, a present SD4 is listed as not licensed. Non-HDMI
                            // inputs on SD5 to SD8 are likewise not licensed, while HDMI inputs
                            // there are still judged by their own HDMI tiers.
                            if (m_captureSD4 != "n/a")
                            {
                                cb.Add("SD4 : PAL/NTSC Not Licensed");
                            }

                            // Need to check any channels licensed with HDMI Per Chan that may be selected...
                            //
                            if (m_captureSD5 != "n/a")
                            {
                                // Example: SD2C granted, SD5 holds an HDMI string, HDMI1C granted.
                                // SD5 is listed as "HDMI Source" even though SD4C is absent.
                                if (m_captureSD5.Contains("HDMI"))
                                {
                                    // Any HDMI key is enough for the fifth slot.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD5 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD5 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog input beyond the licensed SD tier.
                                    cb.Add("SD5 : PAL/NTSC Not Licensed");
                                }
                            }
                            if (m_captureSD6 != "n/a")
                            {
                                if (m_captureSD6.Contains("HDMI"))
                                {
                                    // Second HDMI tier or above.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD6 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD6 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog sixth slot without SD4C.
                                    cb.Add("SD6 : PAL/NTSC Not Licensed");
                                }
                            }
                            if (m_captureSD7 != "n/a")
                            {
                                if (m_captureSD7.Contains("HDMI"))
                                {
                                    // Third HDMI tier or above.
                                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                    {
                                        cb.Add("SD7 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD7 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog seventh slot without SD4C.
                                    cb.Add("SD7 : PAL/NTSC Not Licensed");
                                }
                            }
                            if (m_captureSD8 != "n/a")
                            {
                                if (m_captureSD8.Contains("HDMI"))
                                {
                                    // Only the four-channel HDMI key.
                                    if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                    {
                                        cb.Add("SD8 : HDMI Source");
                                    }
                                    else
                                    {
                                        cb.Add("SD8 : HDMI Not Licensed");
                                    }
                                }
                                else
                                {
                                    // Analog eighth slot without SD4C.
                                    cb.Add("SD8 : PAL/NTSC Not Licensed");
                                }
                            }
                        }
                    }
                    else
                    {
                        // SD not licensed on any channel...
                        cb.Add("SD1 : PAL/NTSC Not Licensed");
                        // With no SD key at all, every present analog slot from SD2 to SD4 is
                        // listed as not licensed. SD1 is always listed because it is known to be
                        // present in this branch.
                        if (m_captureSD2 != "n/a")
                        {
                            cb.Add("SD2 : PAL/NTSC Not Licensed");
                        }
                        if (m_captureSD3 != "n/a")
                        {
                            cb.Add("SD3 : PAL/NTSC Not Licensed");
                        }
                        if (m_captureSD4 != "n/a")
                        {
                            cb.Add("SD4 : PAL/NTSC Not Licensed");
                        }
                        // Even without SD licences, an HDMI input on SD5 to SD8 can still be
                        // licensed through the HDMI keys.
                        if (m_captureSD5 != "n/a")
                        {
                            if (m_captureSD5.Contains("HDMI"))
                            {
                                // Any HDMI key is enough for SD5.
                                if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                {
                                    cb.Add("SD5 : HDMI Source");
                                }
                                else
                                {
                                    cb.Add("SD5 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                // Non-HDMI fifth slot with no SD licence.
                                cb.Add("SD5 : PAL/NTSC Not Licensed");
                            }
                        }
                        if (m_captureSD6 != "n/a")
                        {
                            if (m_captureSD6.Contains("HDMI"))
                            {
                                // HDMI2C or above for SD6.
                                if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) ||
                                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                {
                                    cb.Add("SD6 : HDMI Source");
                                }
                                else
                                {
                                    cb.Add("SD6 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                // Non-HDMI sixth slot with no SD licence.
                                cb.Add("SD6 : PAL/NTSC Not Licensed");
                            }
                        }
                        if (m_captureSD7 != "n/a")
                        {
                            if (m_captureSD7.Contains("HDMI"))
                            {
                                // HDMI3C or above for SD7.
                                if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1))
                                {
                                    cb.Add("SD7 : HDMI Source");
                                }
                                else
                                {
                                    cb.Add("SD7 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                // Non-HDMI seventh slot with no SD licence.
                                cb.Add("SD7 : PAL/NTSC Not Licensed");
                            }
                        }
                        if (m_captureSD8 != "n/a")
                        {
                            if (m_captureSD8.Contains("HDMI"))
                            {
                                // HDMI4C only for SD8.
                                if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    cb.Add("SD8 : HDMI Source");
                                }
                                else
                                {
                                    cb.Add("SD8 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                // Non-HDMI eighth slot with no SD licence.
                                cb.Add("SD8 : PAL/NTSC Not Licensed");
                            }
                        }
                    }
                }

                // HD1,HD2,HD3,HD4,HDMI1,HDMI2,HDMI3,HDMI4
                if (m_captureHD1 == "n/a")
                {
                    // Channel is multiplexed and allowed
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                    {
                        // this is a HD Supported DVCi2HD or HDMI channel that can be used...
                        cb.Add("HD1 : HD Source - HW FAULT");
                        // The HD group accepts HDMI keys as well as HD keys. In this fault branch
                        // the tiers for HD2 to HD4 also count the matching HDMInC key. For
                        // example, HDMI3C alone lists HD1, HD2 and HD3, all marked as faults.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            // Second tier of either family.
                            cb.Add("HD2 : HD Source - HW FAULT");
                        }
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            // Third tier of either family.
                            cb.Add("HD3 : HD Source - HW FAULT");
                        }
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            // Fourth tier of either family.
                            cb.Add("HD4 : HD Source - HW FAULT");
                        }
                    }
                    else
                    {
                        // Neither HD nor HDMI licensed and no HD1 hardware, so the group is a
                        // single "N/A" entry.
                        cb.Add("HD1 : N/A");
                    }
                }
                else
                {
                    // HD1 is listed as a source when any HD or HDMI key is granted.
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                    {
                        // this is HD or HDMI enabled version of DVCi2HD
                        cb.Add("HD1 : HD Source");
                        // In this branch HD2 to HD4 check only the HDnC keys. For example, HDMI4C
                        // alone lists HD1 as a source, and any present HD2 to HD4 as not licensed.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1))
                        {
                            // Licensed for HD2; the capture string decides between a working
                            // source and a fault.
                            if (m_captureHD2 != "n/a")
                            {
                                cb.Add("HD2 : HD Source");
                            }
                            else
                            {
                                cb.Add("HD2 : HD Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present but not covered by an HD2C or higher key.
                            if (m_captureHD2 != "n/a")
                            {
                                cb.Add("HD2 : HD Not Licensed");
                            }
                        }
                        // HD3C or HD4C.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1))
                        {
                            if (m_captureHD3 != "n/a")
                            {
                                cb.Add("HD3 : HD Source");
                            }
                            else
                            {
                                cb.Add("HD3 : HD Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present HD3 beyond the licensed tier.
                            if (m_captureHD3 != "n/a")
                            {
                                cb.Add("HD3 : HD Not Licensed");
                            }
                        }
                        // Only HD4C covers the fourth HD slot.
                        if (lm.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1)
                        {
                            if (m_captureHD4 != "n/a")
                            {
                                cb.Add("HD4 : HD Source");
                            }
                            else
                            {
                                cb.Add("HD4 : HD Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present HD4 without HD4C.
                            if (m_captureHD4 != "n/a")
                            {
                                cb.Add("HD4 : HD Not Licensed");
                            }
                        }
                    }
                    else
                    {
                        // With no HD or HDMI key, HD1 is listed as not licensed, and HD2 to HD4
                        // are listed only when their capture strings are not "n/a".
                        cb.Add("HD1 : HD Not Licensed");
                        // Present but unlicensed.
                        if (m_captureHD2 != "n/a")
                        {
                            cb.Add("HD2 : HD Not Licensed");
                        }
                        // Present but unlicensed.
                        if (m_captureHD3 != "n/a")
                        {
                            cb.Add("HD3 : HD Not Licensed");
                        }
                        // Present but unlicensed.
                        if (m_captureHD4 != "n/a")
                        {
                            cb.Add("HD4 : HD Not Licensed");
                        }
                    }
                }
                // The HDMI group has the same structure as the HD group but uses only HDMI keys.
                // HDMInC unlocks HDMI1 to HDMIn.
                if (m_captureHDMI1 == "n/a")
                {
                    // Channel is multiplexed and allowed
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                    {
                        // this is a HD Supported DVCi2HD or HDMI channel that can be used...
                        cb.Add("HDMI1 : HDMI Source - HW FAULT");
                        // Fault branch: the second to fourth HDMI entries are added by tier, all
                        // with the fault suffix.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            cb.Add("HDMI2 : HDMI Source - HW FAULT");
                        }
                        // Third HDMI tier or above.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            cb.Add("HDMI3 : HDMI Source - HW FAULT");
                        }
                        // Fourth HDMI tier only.
                        if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                        {
                            cb.Add("HDMI4 : HDMI Source - HW FAULT");
                        }
                    }
                    else
                    {
                        // HDMI1 missing and no HDMI licence.
                        cb.Add("HDMI1 : N/A");
                    }
                }
                else
                {
                    // HDMI1 is present and any HDMI key makes it a usable source.
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                    {
                        // this is HD or HDMI enabled version of DVCi2HD
                        cb.Add("HDMI1 : HDMI Source");
                        // Example: HDMI2C granted and HDMI2 present gives "HDMI2 : HDMI Source".
                        // If HDMI2 were "n/a", the same licence would give the fault entry
                        // instead.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            if (m_captureHDMI2 != "n/a")
                            {
                                cb.Add("HDMI2 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("HDMI2 : HDMI Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present HDMI2 without HDMI2C or higher.
                            if (m_captureHDMI2 != "n/a")
                            {
                                cb.Add("HDMI2 : HDMI Not Licensed");
                            }
                        }
                        // HDMI3C or HDMI4C.
                        if ((lm.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1))
                        {
                            if (m_captureHDMI3 != "n/a")
                            {
                                cb.Add("HDMI3 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("HDMI3 : HDMI Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present HDMI3 beyond the licensed tier.
                            if (m_captureHDMI3 != "n/a")
                            {
                                cb.Add("HDMI3 : HDMI Not Licensed");
                            }
                        }
                        // Only HDMI4C covers HDMI4.
                        if (lm.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                        {
                            if (m_captureHDMI4 != "n/a")
                            {
                                cb.Add("HDMI4 : HDMI Source");
                            }
                            else
                            {
                                cb.Add("HDMI4 : HDMI Source - HW FAULT");
                            }
                        }
                        else
                        {
                            // Present HDMI4 without HDMI4C.
                            if (m_captureHDMI4 != "n/a")
                            {
                                cb.Add("HDMI4 : HDMI Not Licensed");
                            }
                        }
                    }
                    else
                    {
                        // With no HDMI key, only present HDMI inputs are listed, each as not
                        // licensed.
                        cb.Add("HDMI1 : HDMI Not Licensed");
                        // Present but unlicensed.
                        if (m_captureHDMI2 != "n/a")
                        {
                            cb.Add("HDMI2 : HDMI Not Licensed");
                        }
                        // Present but unlicensed.
                        if (m_captureHDMI3 != "n/a")
                        {
                            cb.Add("HDMI3 : HDMI Not Licensed");
                        }
                        // Present but unlicensed.
                        if (m_captureHDMI4 != "n/a")
                        {
                            cb.Add("HDMI4 : HDMI Not Licensed");
                        }
                    }
                }

                // The IP entry text comes from getUrlFromConfig, using the slot number and that
                // slot's options object. Once the RTSP gate is open, slot 1 is always listed,
                // whichever key opened it.
                if (isRTSPLicensed)
                {
                    cb.Add(getUrlFromConfig(1, m_appOptions.gx_encoder_rtsp1));
                    // IP tiers are cumulative: IP2C adds slot 2, IP3C up to 3, IP4C up to 4, IP8C
                    // up to 8, and IP12C up to 12. For example, IP8C alone adds slots 1 to 8,
                    // eight entries in total.
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1))
                    {
                        // Second slot for any tier from IP2C up.
                        cb.Add(getUrlFromConfig(2, m_appOptions.gx_encoder_rtsp2));
                    }
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) ||
                            (lm.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1))
                    {
                        // Third slot for IP3C and above.
                        cb.Add(getUrlFromConfig(3, m_appOptions.gx_encoder_rtsp3));
                    }
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) ||
                        (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1))
                    {
                        // Fourth slot for IP4C and above.
                        cb.Add(getUrlFromConfig(4, m_appOptions.gx_encoder_rtsp4));
                    }
                    if ((lm.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1))
                    {
                        // The eight-channel tier adds slots 5 to 8 as one block; there are no
                        // separate five to seven channel keys.
                        cb.Add(getUrlFromConfig(5, m_appOptions.gx_encoder_rtsp5));
                        cb.Add(getUrlFromConfig(6, m_appOptions.gx_encoder_rtsp6));
                        cb.Add(getUrlFromConfig(7, m_appOptions.gx_encoder_rtsp7));
                        cb.Add(getUrlFromConfig(8, m_appOptions.gx_encoder_rtsp8));
                    }
                    // Only the twelve-channel key adds slots 9 to 12.
                    if (lm.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                    {
                        cb.Add(getUrlFromConfig(9, m_appOptions.gx_encoder_rtsp9));
                        cb.Add(getUrlFromConfig(10, m_appOptions.gx_encoder_rtsp10));
                        cb.Add(getUrlFromConfig(11, m_appOptions.gx_encoder_rtsp11));
                        cb.Add(getUrlFromConfig(12, m_appOptions.gx_encoder_rtsp12));
                    }
                }
                else
                {
                    // With the RTSP gate closed, a single placeholder entry stands in for all IP
                    // slots.
                    cb.Add("IP1 : RTSP/RTP Not Licensed");
                }
                // Switcher entries follow the same cumulative tier rule as the other families,
                // using SW1C to SW4C.
                if (isSWLicensed)
                {
                    myText = "SW1 : " + this.m_appOptions.gx_encoder_sw1.url;
                    cb.Add(myText);
                    // Second switcher slot for SW2C and above.
                    if (((lm.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)))
                    {
                        myText = "SW2 : " + this.m_appOptions.gx_encoder_sw2.url;
                        cb.Add(myText);
                    }
                    // Third switcher slot for SW3C or SW4C.
                    if (((lm.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1) || (lm.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)))
                    {
                        myText = "SW3 : " + this.m_appOptions.gx_encoder_sw3.url;
                        cb.Add(myText);
                    }
                    // Fourth switcher slot only for SW4C.
                    if (((lm.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)))
                    {
                        myText = "SW4 : " + this.m_appOptions.gx_encoder_sw4.url;
                        cb.Add(myText);
                    }
                }
                else
                {
                    // With the switcher gate closed, one placeholder entry covers all SW slots.
                    cb.Add("SW1 : SrcSwitcher Not Licensed");
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; the method carries on to the dialog with the
                // partial list.
                System.Console.WriteLine("tsmi_channelSource_select_Click() ERR: {0}", ex.Message);
            }

            // setup the available sources from the list of available...
            //
            setup_ipsrc2 frmConfig = new setup_ipsrc2();
            // The dialog gets the live options object, so it can read every configured encoder and
            // source.
            frmConfig.ix_options = this.m_appOptions;
            // Channel names are editable in the dialog only when pipeline naming is turned off.
            frmConfig.allowChannelNameEdit = !this.m_appOptions.usePipelineNaming;
            // Capture mode 0 is handled as a single-channel selection and any other value as
            // multi-channel.
            if (this.m_appOptions.captureMode == 0)
            {
                string nextElm;
                string curElm = this.m_appOptions.gx_encoder_dvcihd.encoderIdent;
                // For a single channel only the identifier before the first colon is passed on.
                int breakPoint = curElm.IndexOf(':');
                if (breakPoint > 0)
                {
                    // Example: "SD1 : PAL/NTSC Source" has its colon at index 4, so Substring(0,
                    // 3) gives "SD1", and Trim removes any remaining whitespace.
                    nextElm = curElm.Substring(0, breakPoint - 1).Trim();
                }
                else
                {
                    // No colon, or a colon at index 0, passes the stored identifier through
                    // unchanged.
                    nextElm = curElm;
                }
                // Tells the dialog to work with the one identifier prepared above.
                frmConfig.isMultiChannel = false;
                frmConfig.selectedEncoders = nextElm;
            }
            else
            {
                // Multi-channel mode hands over the full stored identifier string unchanged.
                frmConfig.isMultiChannel = true;
                frmConfig.selectedEncoders = this.m_appOptions.gx_encoder_dvcihd.encoderIdent;
            }
            // The dialog receives the channel count found by the licence cascade and the entry
            // list built above.
            frmConfig.noEncodeChannels = noEncodeChannels;
            // The ObjectCollection itself is passed, so the dialog sees exactly the entries added
            // in the try block.
            frmConfig.availableSources = cb;

            // The dialog gets a reference back to this form before it is shown.
            frmConfig.parentMasterForm = this;
            // ShowDialog blocks until the dialog closes, so updated is read only after the user
            // has finished.
            frmConfig.ShowDialog();
            // If the dialog reports no change, nothing is saved and the running encoders are left
            // as they are.
            if (frmConfig.updated)
            {
                // The dialog's selection is written back to the options and saved under the
                // "encoderIdent" key before anything is restarted.
                this.m_appOptions.gx_encoder_dvcihd.encoderIdent = frmConfig.selectedEncoders;
                // Saves only the option that changed.
                this.m_appOptions.gx_encoder_dvcihd.saveOption("encoderIdent");

                // Status text shows the new identifier while the encoders restart.
                this.st_filename_Text = "Restarting Multi-Encoders(" + this.m_appOptions.gx_encoder_dvcihd.encoderIdent + ") after Setup";
                // The encoders are disconnected before the capture sources are resolved and
                // reconnected at the end, so the restart uses the updated source values.
                DVCiHDmain_MultiDisconnect();
                // fill the IP source URLS...
                if ((m_captureIP1 != "n/a") && (m_captureIP1.Length < 6))
                {
                    // A value shorter than six characters is replaced by the result of
                    // getSourceURLFromIdent. Longer values and "n/a" are left as they are. The
                    // same test repeats for all twelve IP slots.
                    m_captureIP1 = getSourceURLFromIdent(m_captureIP1, true);
                }
                // Same rule for the second IP slot.
                if ((m_captureIP2 != "n/a") && (m_captureIP2.Length < 6))
                {
                    // Replaces the short value in place.
                    m_captureIP2 = getSourceURLFromIdent(m_captureIP2, true);
                }
                // Same rule for the third IP slot.
                if ((m_captureIP3 != "n/a") && (m_captureIP3.Length < 6))
                {
                    m_captureIP3 = getSourceURLFromIdent(m_captureIP3, true);
                }
                // Same rule for the fourth IP slot.
                if ((m_captureIP4 != "n/a") && (m_captureIP4.Length < 6))
                {
                    m_captureIP4 = getSourceURLFromIdent(m_captureIP4, true);
                }
                // Same rule for the fifth IP slot.
                if ((m_captureIP5 != "n/a") && (m_captureIP5.Length < 6))
                {
                    m_captureIP5 = getSourceURLFromIdent(m_captureIP5, true);
                }
                // Same rule for the sixth IP slot.
                if ((m_captureIP6 != "n/a") && (m_captureIP6.Length < 6))
                {
                    m_captureIP6 = getSourceURLFromIdent(m_captureIP6, true);
                }
                // Same rule for the seventh IP slot.
                if ((m_captureIP7 != "n/a") && (m_captureIP7.Length < 6))
                {
                    m_captureIP7 = getSourceURLFromIdent(m_captureIP7, true);
                }
                // Same rule for the eighth IP slot.
                if ((m_captureIP8 != "n/a") && (m_captureIP8.Length < 6))
                {
                    m_captureIP8 = getSourceURLFromIdent(m_captureIP8, true);
                }
                // Same rule for the ninth IP slot.
                if ((m_captureIP9 != "n/a") && (m_captureIP9.Length < 6))
                {
                    m_captureIP9 = getSourceURLFromIdent(m_captureIP9, true);
                }
                // Same rule for the tenth IP slot.
                if ((m_captureIP10 != "n/a") && (m_captureIP10.Length < 6))
                {
                    m_captureIP10 = getSourceURLFromIdent(m_captureIP10, true);
                }
                // Same rule for the eleventh IP slot.
                if ((m_captureIP11 != "n/a") && (m_captureIP11.Length < 6))
                {
                    m_captureIP11 = getSourceURLFromIdent(m_captureIP11, true);
                }
                // Same rule for the twelfth IP slot.
                if ((m_captureIP12 != "n/a") && (m_captureIP12.Length < 6))
                {
                    m_captureIP12 = getSourceURLFromIdent(m_captureIP12, true);
                }
                // fill the CLIP SW source URLS...
                if (((m_captureSW1 != "n/a") && (m_captureSW1.Length < 6)) || (m_captureSW1.ToLower().StartsWith("file://")))
                {
                    // Replaces the first switcher slot value in place.
                    m_captureSW1 = getSourceURLFromIdent(m_captureSW1, true);
                }
                // Same rule for the second switcher slot.
                if (((m_captureSW2 != "n/a") && (m_captureSW2.Length < 6)) || (m_captureSW2.ToLower().StartsWith("file://")))
                {
                    m_captureSW2 = getSourceURLFromIdent(m_captureSW2, true);
                }
                // Same rule for the third switcher slot.
                if (((m_captureSW3 != "n/a") && (m_captureSW3.Length < 6)) || (m_captureSW3.ToLower().StartsWith("file://")))
                {
                    m_captureSW3 = getSourceURLFromIdent(m_captureSW3, true);
                }
                // Same rule for the fourth switcher slot.
                if (((m_captureSW4 != "n/a") && (m_captureSW4.Length < 6)) || (m_captureSW4.ToLower().StartsWith("file://")))
                {
                    m_captureSW4 = getSourceURLFromIdent(m_captureSW4, true);
                }
                // The dirty flag is cleared before saveREG runs, so an exception during the save
                // leaves it cleared.
                if (m_appOptions.overlayDirty)
                {
                    // Resets the flag so the overlay options are not saved again on the next
                    // update.
                    m_appOptions.overlayDirty = false;
                    // Saves the whole options set, including the overlay changes.
                    m_appOptions.saveREG();
                }

                // fix the mode select box to not allow Preview for now...
                ddlb_mode.Visible = true;

                // The mode list is rebuilt from scratch with only SINGLE and QUAD, so any earlier
                // entries are dropped.
                ddlb_mode.Items.Clear();
                // First of the two allowed modes.
                ddlb_mode.Items.Add("SINGLE");
                // Second of the two allowed modes.
                ddlb_mode.Items.Add("QUAD");
                // The box text follows ii_displayMode. Any value other than MODE_SINGLE, including
                // MODE_QUAD, shows "QUAD".
                if (ii_displayMode == ((int)DVCi2HDmain.DisplayMode.MODE_SINGLE)) ddlb_mode.Text = "SINGLE";
                else if (ii_displayMode == ((int)DVCi2HDmain.DisplayMode.MODE_QUAD)) ddlb_mode.Text = "QUAD";
                else ddlb_mode.Text = "QUAD";

                // and restart the encoders/previews...
                DVCiHDmain_MultiConnect();
            }
        }

    }
}
