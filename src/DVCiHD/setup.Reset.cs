
/*
 * Reloads every control on the setup form from the stored options and the current license, and
 * works out the license limits the rest of the form relies on. cf_reset first ranks license
 * features into il_maxEncoders and sets ib_IPLicensed and ib_SWLicensed. It then rebuilds
 * ddlb_sourceSingle from the parent window's capture fields, and then applies capture mode,
 * encoding, naming, overlay and blackbox settings from ix_options. Order matters: the source list
 * is complete before cf_refreshSelectedEncoder runs, mode limits are settled before mode controls
 * are shown, and dirty flags are cleared last.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;


namespace PelnoVo.DVCiHD
{
    public partial class setup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the form's state from ix_options, m_licenseInfo and the parent window each time
        /// it is called. The source list is cleared first, so repeated calls do not stack entries.
        /// m_parentForm is cast to DVCi2HDmain many times below, so the parent must be of that type
        /// or the cast throws InvalidCastException. The method has no try/catch, so an exception
        /// from a license or config call reaches the caller rather than producing false. Its single
        /// return statement returns true.
        /// </summary>
        private bool cf_reset()
        {
            // Every feature test in this method goes through this one instance, with m_licenseInfo
            // passed by ref. A feature counts as present only when cf_checkLicense returns exactly
            // 1; any other return value is treated the same as an absent feature.
            PelnoVoLicense nmcl = new PelnoVoLicense();

            // Copied straight from the stored encoder settings before any license work, so nothing
            // below changes it.
            is_videoQuality = ix_options.gx_encoder_dvcihd.videoSource;

            // The legacy flag chooses between two ranking tables for il_maxEncoders. Each table is
            // an else-if chain, so the first matching feature wins and later ones are never asked.
            // For example, a license holding both DUALENC and SD gets 2, not 1. When nothing
            // matches, the count is 0, and the capture-mode block further down then disables quad
            // and multi and forces captureMode to 0.
            if(ib_OperateInLegacySupportMode == true)
            {
                // In the legacy table, IP4C, SD4C, HD4C and HDMI4C are tested before QUADENC, and
                // each grants 4 encoders. Worked example: a license holding only HD4C yields
                // il_maxEncoders = 4 here, while the non-legacy table below gives the same license
                // 1.
                if (nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    #region 4-Channel
                    // 1xMUX + 4xCap
                    il_maxEncoders = 4;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) == 1)
                {
                    #region QUAD
                    // 4 Encoders Max in all modes
                    il_maxEncoders = 4;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) == 1)
                {
                    #region TRIENC
                    // 3 Encoders Max in all modes
                    il_maxEncoders = 3;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) == 1)
                {
                    #region DUALENC
                    // 2 Encoders Max in all modes
                    il_maxEncoders = 2;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1)
                {
                    #region SD
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1)
                {
                    #region HD
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1)
                {
                    #region HDMI
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1)
                {
                    #region IP
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "DVCi", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1)
                {
                    #region STANDARD
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else
                {
                    #region NO LICENSE CASE
                    // NOTHING IS PERMITTED - REDISPLAY LOGIN
                    il_maxEncoders = 0;

                    #endregion
                }
            }
            else
            {
                // The non-legacy table starts at QUADENC, and the 4C features appear only inside
                // the single-encoder groups. It has no DVCi or RTSP-IN branch. Worked example: a
                // license holding only DVCi gets 1 in the legacy table but falls through to 0
                // here. That later disables quad and multi modes and forces captureMode to 0.
                if (nmcl.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) == 1)
                {
                    #region QUAD
                    // 4 Encoders Max in all modes
                    il_maxEncoders = 4;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) == 1)
                {
                    #region TRIENC
                    // 3 Encoders Max in all modes
                    il_maxEncoders = 3;

                    #endregion
                }
                 else if (nmcl.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) == 1)
                {
                    #region DUALENC
                    // 2 Encoders Max in all modes
                    il_maxEncoders = 2;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                {
                    #region SD
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1)
                {
                    #region HD
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    #region HDMI
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else if (nmcl.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1)
                {
                    #region IP
                    // SINGLE is only available mode
                    il_maxEncoders = 1;

                    #endregion
                }
                else
                {
                    #region NO LICENSE CASE
                    // NOTHING IS PERMITTED - REDISPLAY LOGIN
                    il_maxEncoders = 0;

                    #endregion
                }
            }

            // Computed separately from the encoder tables, so it can be true even when
            // il_maxEncoders is 0. IP8C and IP12C count here although neither appears in either
            // encoder table. The flag decides whether the IP section below lists configured stream
            // entries or a single not-licensed line.
            if (nmcl.cf_checkLicense(ref m_licenseInfo, "DVCi", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1 ||
                nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1 ||
                nmcl.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1)
            {
                #region IP Detection
                ib_IPLicensed = true;

                #endregion
            }
            else
            {
                ib_IPLicensed = false;
            }

            // Any SW tier from SW1C to SW4C sets the flag. The switcher section near the end reads
            // it to choose between listing the configured switcher URLs and a single not-licensed
            // line.
            if (nmcl.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW1C", false) == 1)
            {
                ib_SWLicensed = true;
            }
            else
            {
                ib_SWLicensed = false;
            }

            // Plain copies of stored booleans, loaded before the license-dependent list work and
            // unaffected by it.
            cbx_recPauseEnable.Checked = ix_options.joinerEnable;
            cbx_mode_pip.Checked = ix_options.enablePipMode;

            // The list is rebuilt from scratch on every call. Entries are appended in a fixed
            // order: SD first, then HD, HDMI, IP and finally switcher sources. An entry's position
            // therefore depends on how many earlier entries the license and the parent's capture
            // fields produced.
            ddlb_sourceSingle.Items.Clear();

            // This branch runs when the parent reports "n/a" for SD1. Here the licensed SD2 to SD4
            // lines come from the license tier alone and are marked HW FAULT without reading
            // m_captureSD2 to m_captureSD4. SD5 to SD8 are listed only when their capture field
            // contains "HDMI"; a non-"n/a" value without that text adds no entry.
            if(((DVCi2HDmain) m_parentForm).m_captureSD1 == "n/a")
            {                
                // Any SD tier counts here, SD4C included, so a fault line for SD1 appears whenever
                // the license covers at least one SD slot.
                if (nmcl.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("SD1 : PAL/NTSC Source - HW FAULT");

                    // The SD tiers are cumulative: each higher tier also unlocks the lower slots.
                    // Worked example: a license holding SD3C passes the SD1, SD2 and SD3 tests and
                    // fails the SD4 test, giving three HW FAULT lines.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("SD2 : PAL/NTSC Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("SD3 : PAL/NTSC Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("SD4 : PAL/NTSC Source - HW FAULT");
                    }
                    
                    // Contains is an ordinal, case-sensitive test. A capture name holding "hdmi"
                    // in lower case is therefore not treated as HDMI and, in this branch, adds
                    // nothing.
                    if(((DVCi2HDmain) m_parentForm).m_captureSD5 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD5.Contains("HDMI"))
                        {
                            // These HDMI tests for SD5 to SD8 pass true as the third argument,
                            // while every other check in this method passes false. SD5 accepts any
                            // HDMI tier, from plain HDMI up to HDMI4C.
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Not Licensed");
                            }
                        }
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureSD6 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD6.Contains("HDMI"))
                        {
                            // SD6 needs HDMI2C or a higher tier. Worked example: with only HDMI2C
                            // and HDMI devices named in SD5 to SD8, the list gets SD5 and SD6 as
                            // HDMI Source, and SD7 and SD8 as HDMI Not Licensed.
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Not Licensed");
                            }
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD7 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD7.Contains("HDMI"))
                        {
                            // SD7 needs HDMI3C or HDMI4C. With a lower HDMI tier the slot is still
                            // listed, but marked not licensed.
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Not Licensed");
                            }
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD8 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD8.Contains("HDMI"))
                        {
                            // SD8 is the last slot, and only HDMI4C licenses it.
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Not Licensed");
                            }
                        }
                    }
                }
                else
                {
                    // With neither an SD license nor an SD1 device, a single placeholder line
                    // stands for the SD family. SD5 to SD8 follow the same HDMI-only rules as the
                    // branch above.
                    ddlb_sourceSingle.Items.Add("SD1 : N/A");

                    if(((DVCi2HDmain) m_parentForm).m_captureSD5 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD5.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Not Licensed");
                            }
                        }
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureSD6 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD6.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Not Licensed");
                            }
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD7 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD7.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Not Licensed");
                            }
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD8 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD8.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Not Licensed");
                            }
                        }
                    }
                }
            }
            else
            {
                #region SD1 //////////////////////////////////////////////////////////////////////////////////////////

                // SD1 is present here. An SD license of any tier lists it as a source; without
                // one, the else branch further down lists every present SD slot as not licensed.
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("SD1 : PAL/NTSC Source");

                    #region SD2
                    // Each of SD2 to SD4 has four outcomes. Licensed and present gives Source,
                    // licensed but "n/a" gives HW FAULT, and unlicensed but present gives Not
                    // Licensed. Unlicensed and "n/a" adds nothing. SD2 is licensed by SD2C, SD3C
                    // or SD4C.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD2 == "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD2 : PAL/NTSC Source - HW FAULT");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD2 : PAL/NTSC Source");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD2 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD2 : PAL/NTSC Not Licensed");
                        }
                    }
                    #endregion

                    #region SD3
                    // SD3 has the same four outcomes and is licensed by SD3C or SD4C only. SD2C
                    // alone leaves a present SD3 marked not licensed.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD3 == "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD3 : PAL/NTSC Source - HW FAULT");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD3 : PAL/NTSC Source");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD3 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD3 : PAL/NTSC Not Licensed");
                        }
                    }
                    #endregion

                    #region SD4
                    // SD4C also decides how non-HDMI devices in SD5 to SD8 appear: with it they
                    // are listed as PAL/NTSC sources, and without it as not licensed. HDMI devices
                    // in those slots are judged by the HDMI tiers either way.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD4 == "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD4 : PAL/NTSC Source - HW FAULT");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD4 : PAL/NTSC Source");
                        }
                        
                        // Unlike the SD1-missing branch, a present SD5 without "HDMI" in its name
                        // is listed here as a PAL/NTSC source rather than skipped.
                        if(((DVCi2HDmain) m_parentForm).m_captureSD5 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD5.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD5 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD5 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : PAL/NTSC Source");
                            }
                        }

                        if(((DVCi2HDmain) m_parentForm).m_captureSD6 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD6.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD6 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD6 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : PAL/NTSC Source");
                            }
                        }
                        
                        if(((DVCi2HDmain) m_parentForm).m_captureSD7 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD7.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD7 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD7 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : PAL/NTSC Source");
                            }
                        }
                        
                        if(((DVCi2HDmain) m_parentForm).m_captureSD8 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD8.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD8 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD8 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : PAL/NTSC Source");
                            }
                        }
                    }
                    else
                    {
                        // Without SD4C, a present SD4 is still shown but marked not licensed, so
                        // the device stays visible in the list.
                        if(((DVCi2HDmain) m_parentForm).m_captureSD4 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("SD4 : PAL/NTSC Not Licensed");
                        }

                        if(((DVCi2HDmain) m_parentForm).m_captureSD5 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD5.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD5 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD5 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                // A non-HDMI SD5 is not licensed under the lower SD tiers, but an
                                // HDMI device in the same slot can still be a source because its
                                // license comes from the HDMI tiers. Worked example: SD2C plus
                                // HDMI, with an HDMI device in SD5, lists "SD5 : HDMI Source".
                                ddlb_sourceSingle.Items.Add("SD5 : PAL/NTSC Not Licensed");
                            }
                        }

                        if(((DVCi2HDmain) m_parentForm).m_captureSD6 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD6.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD6 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD6 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : PAL/NTSC Not Licensed");
                            }
                        }
                        
                        if(((DVCi2HDmain) m_parentForm).m_captureSD7 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD7.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD7 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD7 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : PAL/NTSC Not Licensed");
                            }
                        }
                        
                        if(((DVCi2HDmain) m_parentForm).m_captureSD8 != "n/a")
                        {
                            if(((DVCi2HDmain) m_parentForm).m_captureSD8.Contains("HDMI"))
                            {
                                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                                {
                                    ddlb_sourceSingle.Items.Add("SD8 : HDMI Source");
                                }
                                else
                                {
                                    ddlb_sourceSingle.Items.Add("SD8 : HDMI Not Licensed");
                                }
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : PAL/NTSC Not Licensed");
                            }
                        }
                    }
                    #endregion////////////////////////////////////////////////////////////////////////////////////////////
                }
                else
                {
                    // SD1 is present but no SD tier is licensed. SD1 is listed as not licensed,
                    // and SD2 to SD4 appear only when their fields are not "n/a". SD5 to SD8 still
                    // go through the HDMI tests, so an HDMI device there can still be a source.
                    ddlb_sourceSingle.Items.Add("SD1 : PAL/NTSC Not Licensed");

                    if(((DVCi2HDmain) m_parentForm).m_captureSD2 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("SD2 : PAL/NTSC Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureSD3 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("SD3 : PAL/NTSC Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureSD4 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("SD4 : PAL/NTSC Not Licensed");
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD5 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD5.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD5 : HDMI Not Licensed");
                            }
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD5 : PAL/NTSC Not Licensed");
                        }
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureSD6 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD6.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD6 : HDMI Not Licensed");
                            }
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD6 : PAL/NTSC Not Licensed");
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD7 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD7.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", true) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD7 : HDMI Not Licensed");
                            }
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD7 : PAL/NTSC Not Licensed");
                        }
                    }
                    
                    if(((DVCi2HDmain) m_parentForm).m_captureSD8 != "n/a")
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureSD8.Contains("HDMI"))
                        {
                            if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", true) == 1)
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Source");
                            }
                            else
                            {
                                ddlb_sourceSingle.Items.Add("SD8 : HDMI Not Licensed");
                            }
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("SD8 : PAL/NTSC Not Licensed");
                        }
                    }
                }
                #endregion
            }
            
            #region HDSDI
            // In this HD1-missing branch, HD1 is listed under either an HD tier or an HDMI tier.
            // The HD2 to HD4 fault lines are tiered over both families. For example, a license
            // holding only HDMI3C produces HD1, HD2 and HD3 HW FAULT lines without reading
            // m_captureHD2 to m_captureHD4.
            if(((DVCi2HDmain) m_parentForm).m_captureHD1 == "n/a")
            {
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 ||
                    nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("HD1 : HD Source - HW FAULT");

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 ||
                        nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HD2 : HD Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HD3 : HD Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HD4 : HD Source - HW FAULT");
                    }
                }
                else
                {
                    // With no HD or HDMI license and no HD1 device, one placeholder line stands
                    // for the HD family.
                    ddlb_sourceSingle.Items.Add("HD1 : N/A");
                }
            }
            else
            {
                #region HD
                // HD1 is present here and is accepted under any HD or HDMI tier, but the HD2 to
                // HD4 tests below count only the HD tiers. Worked example: with only HDMI2C and
                // devices in HD1 and HD2, the list gets "HD1 : HD Source" and "HD2 : HD Not
                // Licensed".
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 ||
                    nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("HD1 : HD Source");

                    #region HD2
                    // Same four outcomes as the SD slots: licensed and present, licensed but
                    // "n/a", unlicensed but present, or no entry when unlicensed and "n/a".
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD2 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD2 : HD Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HD2 : HD Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD2 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD2 : HD Not Licensed");
                        }
                    }
                    #endregion

                    #region HD3
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD3 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD3 : HD Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HD3 : HD Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD3 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD3 : HD Not Licensed");
                        }
                    }
                    #endregion

                    #region HD4
                    // HD4 is licensed by HD4C alone.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD4 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD4 : HD Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HD4 : HD Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHD4 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HD4 : HD Not Licensed");
                        }
                    }
                    #endregion
                }
                else
                {
                    // Without any HD or HDMI license, HD1 is listed as not licensed, and HD2 to
                    // HD4 are listed only when their fields are not "n/a".
                    ddlb_sourceSingle.Items.Add("HD1 : HD Not Licensed");

                    if(((DVCi2HDmain) m_parentForm).m_captureHD2 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HD2 : HD Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureHD3 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HD3 : HD Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureHD4 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HD4 : HD Not Licensed");
                    }
                }
                #endregion////////////////////////////////////////////////////////////////////////////////////////////
            }

            // The HDMI family follows the HD pattern but counts only the HDMI tiers. When the
            // parent reports "n/a" for HDMI1, the licensed tiers alone decide how many HW FAULT
            // lines appear. For example, HDMI2C gives HDMI1 and HDMI2 fault lines.
            if(((DVCi2HDmain) m_parentForm).m_captureHDMI1 == "n/a")
            {
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("HDMI1 : HDMI Source - HW FAULT");

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HDMI2 : HDMI Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HDMI3 : HDMI Source - HW FAULT");
                    }

                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        ddlb_sourceSingle.Items.Add("HDMI4 : HDMI Source - HW FAULT");
                    }
                }
                else
                {
                    // With no HDMI license and no HDMI1 device, one placeholder line stands for
                    // the family.
                    ddlb_sourceSingle.Items.Add("HDMI1 : N/A");
                }
            }
            else
            {
                #region HDMI //////////////////////////////////////////////////////////////////////////////////////////
                // HDMI1 is present here. Any HDMI tier lists it as a source; otherwise the else
                // branch below lists each present HDMI slot as not licensed.
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add("HDMI1 : HDMI Source");

                    #region HD2
                    // HDMI2 is licensed by HDMI2C, HDMI3C or HDMI4C. Present and licensed gives
                    // Source, licensed but "n/a" gives HW FAULT, and present but unlicensed gives
                    // Not Licensed.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI2 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI2 : HDMI Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HDMI2 : HDMI Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI2 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI2 : HDMI Not Licensed");
                        }
                    }
                    #endregion

                    #region HD3
                    // HDMI3 needs HDMI3C or HDMI4C; the outcomes match the HDMI2 slot above.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI3 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI3 : HDMI Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HDMI3 : HDMI Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI3 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI3 : HDMI Not Licensed");
                        }
                    }
                    #endregion

                    #region HD4
                    // HDMI4 needs HDMI4C alone; the outcomes match the slots above.
                    if(nmcl.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1)
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI4 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI4 : HDMI Source");
                        }
                        else
                        {
                            ddlb_sourceSingle.Items.Add("HDMI4 : HDMI Source - HW FAULT");
                        }
                    }
                    else
                    {
                        if(((DVCi2HDmain) m_parentForm).m_captureHDMI4 != "n/a")
                        {
                            ddlb_sourceSingle.Items.Add("HDMI4 : HDMI Not Licensed");
                        }
                    }
                    #endregion
                }
                else
                {
                    // Every HDMI slot whose field is not "n/a" is shown, but marked not licensed.
                    ddlb_sourceSingle.Items.Add("HDMI1 : HDMI Not Licensed");

                    if(((DVCi2HDmain) m_parentForm).m_captureHDMI2 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HDMI2 : HDMI Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureHDMI3 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HDMI3 : HDMI Not Licensed");
                    }

                    if(((DVCi2HDmain) m_parentForm).m_captureHDMI4 != "n/a")
                    {
                        ddlb_sourceSingle.Items.Add("HDMI4 : HDMI Not Licensed");
                    }
                }
                #endregion////////////////////////////////////////////////////////////////////////////////////////////
            }
            #endregion

            #region IP 
            // Each IP entry's text comes from getUrlFromConfig, given the slot number and that
            // slot's stored stream settings. Entries are added cumulatively by tier. Worked
            // example: IP4C adds slots 1 to 4, IP8C adds 1 to 8 and IP12C adds 1 to 12, while
            // DVCi, RTSP-IN, IP or IP1C alone add only slot 1.
            if(ib_IPLicensed == true)
            {
                ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(1, ix_options.gx_encoder_rtsp1));

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(2, ix_options.gx_encoder_rtsp2));
                }

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(3, ix_options.gx_encoder_rtsp3));
                }

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(4, ix_options.gx_encoder_rtsp4));
                }

                // IP8C and IP12C add slots 5 to 8 as one block of four, since no feature between
                // IP4C and IP8C is tested.
                if(nmcl.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(5, ix_options.gx_encoder_rtsp5));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(6, ix_options.gx_encoder_rtsp6));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(7, ix_options.gx_encoder_rtsp7));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(8, ix_options.gx_encoder_rtsp8));
                }

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1)
                {
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(9, ix_options.gx_encoder_rtsp9));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(10, ix_options.gx_encoder_rtsp10));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(11, ix_options.gx_encoder_rtsp11));
                    ddlb_sourceSingle.Items.Add(((DVCi2HDmain) m_parentForm).getUrlFromConfig(12, ix_options.gx_encoder_rtsp12));
                }
            }
            else
            {
                // Without any IP feature, the family is represented by this single line.
                ddlb_sourceSingle.Items.Add("IP1 : RTSP/RTP Not Licensed");
            }
            #endregion

            #region SWITCHER/ROTATOR
            if(ib_SWLicensed == true)
            {
                // One string is reused for each switcher entry built below.
                string ls_txt;

                // Each switcher entry is its slot label followed by that slot's stored url, so an
                // empty url gives a bare label such as "SW1 : ". The tiers are cumulative: SW3C
                // adds SW1 to SW3.
                ls_txt = "SW1 : " + ix_options.gx_encoder_sw1.url;
                ddlb_sourceSingle.Items.Add(ls_txt);

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)
                {
                    ls_txt = "SW2 : " + ix_options.gx_encoder_sw2.url;
                    ddlb_sourceSingle.Items.Add(ls_txt);
                }

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1 || nmcl.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)
                {
                    ls_txt = "SW3 : " + ix_options.gx_encoder_sw3.url;
                    ddlb_sourceSingle.Items.Add(ls_txt);
                }

                if(nmcl.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1)
                {
                    ls_txt = "SW4 : " + ix_options.gx_encoder_sw4.url;
                    ddlb_sourceSingle.Items.Add(ls_txt);
                }
            }
            else
            {
                // One placeholder line when no SW tier is licensed.
                ddlb_sourceSingle.Items.Add("SW1 : SrcSwitcher Not Licensed");
            }
            #endregion

            // Spaces are stripped before the identifier is stored and passed on, so a value
            // written "SD 1" is used as "SD1". The call comes after the whole source list is
            // built, so cf_refreshSelectedEncoder sees every entry added above.
            is_encoderIdent = ix_options.gx_encoder_dvcihd.encoderIdent.Replace(" ", "");
            cf_refreshSelectedEncoder(is_encoderIdent);            

            #region CAPTURE MODE
            // Without the MONITOR feature, a stored captureMode of 3 is lowered to 1 and the multi
            // radio button is disabled. The change is made on ix_options itself, not just on the
            // controls.
            if(nmcl.cf_checkLicense(ref m_licenseInfo, "MONITOR", false) != 1)
            {
                if(ix_options.captureMode == 3)
                {
                    ix_options.captureMode = 1;
                }
                
                rb_mode_multi.Enabled = false;
            }
            else
            {
                rb_mode_multi.Enabled = true;
            }
            
            // Runs after the MONITOR test and can override it. With il_maxEncoders of 0 or 1, both
            // quad and multi are disabled and captureMode is forced to 0, even if MONITOR just
            // enabled multi. A count above 1 only enables quad and never re-enables multi. Worked
            // example: MONITOR licensed, il_maxEncoders = 1 and stored mode 3 give mode 0 with
            // multi disabled.
            if(il_maxEncoders > 1)
            {
                rb_mode_quad.Enabled = true;
            }
            else
            {
                rb_mode_quad.Enabled = false;
                rb_mode_multi.Enabled = false;
              
                if(ix_options.captureMode != 0)
                {
                    ix_options.captureMode = 0;
                }
            }                        

            // captureMode is final by this point, so this block shows the controls for exactly one
            // mode. Mode 0 shows the single-source list, hides the multi-select button and the PIP
            // checkbox, and is the only mode that makes the source config button visible.
            if(ix_options.captureMode == 0)
            {
                btn_multiSelect.Visible         = false;
                ddlb_sourceSingle.Visible       = true;

                rb_mode_quad.Checked = false;
                rb_mode_single.Checked = true;
                rb_mode_multi.Checked = false;

                btn_configSource.Visible  = true;
                cbx_mode_pip.Visible = false;
            }
            else if(ix_options.captureMode == 3)
            {
                // Mode 3 swaps the source list for the multi-select button and keeps PIP hidden.
                ddlb_sourceSingle.Visible       = false;

                btn_multiSelect.Visible         = true;

                rb_mode_single.Checked = false;
                rb_mode_quad.Checked = false;
                rb_mode_multi.Checked = true;

                cbx_mode_pip.Visible = false;
            }
            else
            {
                // Every other captureMode value, including 1 and 2, is shown as quad mode with the
                // PIP checkbox visible.
                ddlb_sourceSingle.Visible       = false;

                btn_multiSelect.Visible         = true;

                cbx_mode_pip.Visible = true;

                rb_mode_single.Checked = false;
                rb_mode_quad.Checked = true;
                rb_mode_multi.Checked = false;
            }

            // Placed after the mode block so that a missing PIPDOCK feature hides PIP even in quad
            // mode. The checkbox's Checked state, loaded near the top, is left as stored.
            if(nmcl.cf_checkLicense(ref m_licenseInfo, "PIPDOCK", false) != 1)
            {
                cbx_mode_pip.Visible = false;
            }
            #endregion

            // Plain copies of stored flags, none of which depend on the license.
            cbx_trackRecordFileno.Checked = ix_options.trackRecordFileNo;

            cbx_addAudio.Checked = ix_options.gx_encoder_dvcihd.encoderEnableWavAudio;

            cbx_isolatedRemote.Checked = ix_options.isolatedRemote;
            cbx_extOverlay.Checked = ix_options.overlayUseExternal;

			// The logo checkbox is offered only when a logo name is stored. Its Checked state is
			// loaded later with the other overlay settings.
			if(ix_options.overlayLogoName != "")
			{
				cbx_overlayAddLogo.Visible = true;
			}
			else
			{
				cbx_overlayAddLogo.Visible = false;
			}

            cbx_autoRecode.Checked  = ix_options.gb_transcodeEnable;
            cbx_syncTime.Checked    = ix_options.overlaySyncTime;

            cbx_alwaysOnTop.Checked                 = ix_options.gb_alwaysOnTop;
            cbx_enableMinimiseOnRemote.Checked      = ix_options.gb_minimiseOnRemote;

            cbx_showVU.Checked      = ix_options.gb_vu_show;
            cbx_vuPeak.Checked      = ix_options.gb_vu_peakMeter;

            cbx_fullscreen.Checked  = ix_options.useFullScreen;

            // Reads the fullscreen checkbox set on the line above, so it must stay after that
            // assignment. The fade setup control is shown only in fullscreen.
            if(cbx_fullscreen.Checked == true) cb_fadeSetup.Visible = true;
            else cb_fadeSetup.Visible = false;

            // Both branches copy allowResize straight into the checkbox; they differ only in the
            // value written.
            if(ix_options.allowResize == true)
            {
                cbx_allowResize.Checked = true;
            }
            else
            {
                cbx_allowResize.Checked = false;
            }

            if(ix_options.showMute == true)
            {
                cbx_enableMute.Checked = true;
            }
            else
            {
                cbx_enableMute.Checked = false;
            }


            // This is an exact, case-sensitive match. Only "WMV" and "MPG" select those formats;
            // every other value, including lower-case "wmv" or an empty string, selects MPEG-TS.
            switch(ix_options.gx_encoder_dvcihd.encoderType)
            {
                case "WMV":
                    rb_storeWMV.Checked = true;
                    break;              
                case "MPG":
                    rb_storeMPG.Checked = true;
                    break;
                default:
                    rb_storeMPEGTS.Checked = true;
                    break;
            }

            // Only "mp4" selects MP4. "mpg" and any other value fall through to MPG.
            switch(ix_options.gx_encoder_dvcihd.outputFileType)
            {
                case "mp4":
                    rb_saveAsMP4.Checked = true;
                    break;
                case "mpg":
                default:
                    rb_saveAsMPG.Checked = true;
                    break;             
            }
            
            // For MPEG2, only the SD quality suffixes are matched, so an HD value such as "HD-H"
            // falls to the default and selects standard quality. The H.264 format buttons are not
            // touched in this branch.
            if(ix_options.gx_encoder_dvcihd.videoEncoder == "MPEG2")
            {
                rb_formatMPEG2.Checked = true;

                switch(ix_options.gx_encoder_dvcihd.videoResolution)
                {
                    case "SD-L":
                        rb_qualityLOW.Checked = true;
                        break;
                    case "SD-H":
                        rb_qualityHIGH.Checked = true;
                        break;
                    case "SD-S":
                    default:
                        rb_qualitySTD.Checked = true;
                        break;
                }
            }                   
            else
            {
                // Any encoder value other than "MPEG2" is treated as H.264, and the resolution
                // picks both the SD or HD format and the quality. Worked example: "SD-H" selects
                // rb_formatH264SD and rb_qualityHIGH, and an unknown value selects rb_formatH264
                // with standard quality.
                switch(ix_options.gx_encoder_dvcihd.videoResolution)
                {
                    case "SD-L":
                        rb_formatH264SD.Checked = true;
                        rb_qualityLOW.Checked = true;                        
                        break;
                    case "SD-H":
                        rb_formatH264SD.Checked = true;
                        rb_qualityHIGH.Checked = true;
                        break;
                    case "SD-S":
                        rb_formatH264SD.Checked = true;
                        rb_qualitySTD.Checked = true;
                        break;
                    case "HD-L":
                        rb_formatH264.Checked = true;
                        rb_qualityLOW.Checked = true;
                        break;
                    case "HD-H":
                        rb_formatH264.Checked = true;
                        rb_qualityHIGH.Checked = true;
                        break;
                    case "HD-S":
                    default:       
                        rb_formatH264.Checked = true;  
                        rb_qualitySTD.Checked = true;  
                        break;
                }
            }
      
            // The unlimited checkbox is checked only when duration-based recording is on and the
            // duration is 0. In every other case it is cleared and the box shows the stored
            // duration. Worked example: recordUseDuration false with duration 0 shows "0" with
            // unlimited unchecked.
            if(ix_options.gx_encoder_dvcihd.recordUseDuration == true)
            {
                if(ix_options.gx_encoder_dvcihd.recordDuration == 0)
                {
                    cbx_recUnlimited.Checked = true;
                    sle_segSIZE.Text = "0";
                }
                else
                {
                    cbx_recUnlimited.Checked = false;
                    sle_segSIZE.Text = ix_options.gx_encoder_dvcihd.recordDuration.ToString();
                }
            }
            else
            {
                sle_segSIZE.Text = ix_options.gx_encoder_dvcihd.recordDuration.ToString();
                cbx_recUnlimited.Checked = false;
            }

            sle_BBOXsegSIZE.Text = ix_options.bbRecordDuration.ToString();
            // Reset right after the blackbox duration box is filled, so the value just loaded
            // starts out as unchanged.
            ib_dirtyBBox = false;

            // The same base path also serves as the fallback for the clip and still paths below
            // when no override is stored.
            sle_storePath.Text = ix_options.gs_file_base;

            // The pipeline flag decides both the checkbox and which stored template the box shows:
            // recordFileTemplatePipeline when it is true, recordFileTemplate otherwise. Both
            // branches leave the checkbox matching the flag.
            if(ix_options.usePipelineNaming == false)
            {
                if(cbx_pipelineMode.Checked != ix_options.usePipelineNaming)
                {
                    cbx_pipelineMode.Checked = ix_options.usePipelineNaming;
                }

                sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplate;
            }
            else
            {
                if(cbx_pipelineMode.Checked != ix_options.usePipelineNaming)
                {
                    cbx_pipelineMode.Checked = ix_options.usePipelineNaming;
                }

                sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplatePipeline;
            }

            // The reset button caption carries the current counter, so a stored recordFileNumber
            // of 42 shows "RESET FILENO (42)". The clip and still captions below follow the same
            // form.
            cb_resetStoreFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.recordFileNumber + ")";

            cbx_storeAddDate.Checked        = ix_options.gx_encoder_dvcihd.recordAddDate;
            cbx_storeAddTime.Checked        = ix_options.gx_encoder_dvcihd.recordAddTime;
            cbx_storeAddFileNo.Checked      = ix_options.gx_encoder_dvcihd.recordAddFileNumber;	
	
			// An empty override falls back to the shared base path; any non-empty override is
			// shown as it is.
			if(ix_options.gx_encoder_dvcihd.clipPathOverride != "")
			{
                sle_clipPath.Text = ix_options.gx_encoder_dvcihd.clipPathOverride;
			}
			else
			{
                sle_clipPath.Text = ix_options.gs_file_base;
			}

            sle_clipTemplate.Text = ix_options.gx_encoder_dvcihd.clipFileTemplate;
            cb_resetClipFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.clipFileNumber + ")";

            cbx_clipAddDate.Checked     = ix_options.gx_encoder_dvcihd.clipAddDate;
            cbx_clipAddTime.Checked     = ix_options.gx_encoder_dvcihd.clipAddTime;
            cbx_clipAddFileNo.Checked   = ix_options.gx_encoder_dvcihd.clipAddFileNumber;
	
			// Same fallback as the clip path: an empty still override shows the shared base path.
			if(ix_options.gx_encoder_dvcihd.stillPathOverride != "")
			{
                sle_stillPath.Text = ix_options.gx_encoder_dvcihd.stillPathOverride;
			}
			else
			{
                sle_stillPath.Text = ix_options.gs_file_base;
			}

            sle_stillTemplate.Text          = ix_options.gx_encoder_dvcihd.stillFileTemplate;
            cb_resetStillFileNo.Text        = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.stillFileNumber + ")";

            cbx_stillAddDate.Checked        = ix_options.gx_encoder_dvcihd.stillAddDate;
            cbx_stillAddTime.Checked        = ix_options.gx_encoder_dvcihd.stillAddTime;
            cbx_stillAddFileNo.Checked      = ix_options.gx_encoder_dvcihd.stillAddFileNumber;

            // Only "JPG" and "jpg" select JPEG. Any other spelling, such as "Jpg", and any other
            // value select BMP, and exactly one of the two buttons ends up checked.
            if(ix_options.gx_encoder_dvcihd.stillSaveAs == "JPG" || ix_options.gx_encoder_dvcihd.stillSaveAs == "jpg")
            {
                rb_stillBMP.Checked = false;
                rb_stillJPG.Checked = true;
            }
            else
            {
                rb_stillBMP.Checked = true;
                rb_stillJPG.Checked = false;
            }

            cbx_overlayEnable.Checked       = ix_options.overlayEnable;
            cbx_overlayAddText.Checked      = ix_options.overlayAddStaticText;
            sle_overlayText.Text            = ix_options.overlayTextStatic;
            // Only the exact value "top" selects the top position. Every other value, including
            // "TOP" or an empty string, selects bottom, so exactly one of the two is checked.
            rb_overlayTop.Checked           = (ix_options.overlayTextPosition == "top" ? true : false);
            rb_overlayBottom.Checked        = (ix_options.overlayTextPosition == "top" ? false : true);
            cbx_overlayAddTime.Checked      = ix_options.overlayAddTime;
            sle_overlayTimeFormat.Text      = ix_options.overlayTimeFormat;

			cbx_overlayAddLogo.Checked		= ix_options.overlayAddLogo;
			sle_overlayLogo.Text		    = ix_options.overlayLogoName;
			// Numeric logo settings are turned into text with ToString, and no range is checked
			// here.
			sle_overlayLogoTrans.Text		= ix_options.overlayLogoTransparency.ToString();
			sle_overlayLogoX.Text			= ix_options.overlayLogoX.ToString();
			sle_overlayLogoY.Text			= ix_options.overlayLogoY.ToString();

            #region BBOX & DELETE AGENT

            // The blackbox controls depend on three flags. Without the blackbox license, a
            // dedicated blackbox gets a "BBOX NOT LICENSED" checkbox, and other installs see an
            // auto-delete checkbox only when ib_deleteLicensed is set. With the license, the
            // auto-delete layout is used when showBBoxOptions is on and the install is not
            // dedicated; otherwise the "ENABLE BLACKBOX" layout is used.
            if(ib_bboxLicensed == false)
            {
                // Both checkboxes mirror deleteAgentEnable here. bbRecordEnable is not read in
                // this case, and the record checkbox stays hidden.
                if(ib_isDedicatedBlackBox)
                {
                    st_bbda_enable.Visible = true;
                    cbx_bbda_enable.Text = "BBOX NOT LICENSED";
                    cbx_bbda_enable.Visible = true;
                    cbx_bbRecord_enable.Visible = false;

                    if(ix_options.deleteAgentEnable == true)
                    {
                        cbx_bbda_enable.Checked       = true;
                        cbx_bbRecord_enable.Checked = true;
                    }
                    else
                    {
                        cbx_bbda_enable.Checked = false;
                        cbx_bbRecord_enable.Checked = false;
                    }
                }
                else
                {
                    cbx_bbda_enable.Text = "AUTO-DELETE MEDIA";

                    // With no delete license, all three controls are hidden, but their Checked
                    // states are still loaded, each from its own option, so the stored values stay
                    // in the controls.
                    if(ib_deleteLicensed == false)
                    {
                        st_bbda_enable.Visible = false;
                        cbx_bbda_enable.Visible = false;
                        cbx_bbRecord_enable.Visible = false;

                        if(ix_options.deleteAgentEnable == true)
                        {
                            cbx_bbda_enable.Checked       = true;
                        }
                        else
                        {
                            cbx_bbda_enable.Checked = false;
                        }

                        if(ix_options.bbRecordEnable == true)
                        {
                            cbx_bbRecord_enable.Checked = true;
                        }
                        else
                        {
                            cbx_bbRecord_enable.Checked = false;
                        }
                    }
                    else
                    {
                        // The delete license shows only the checkbox itself; its label control and
                        // the record checkbox stay hidden.
                        st_bbda_enable.Visible = false;
                        cbx_bbda_enable.Visible = true;
                        cbx_bbRecord_enable.Visible = false;

                        if(ix_options.deleteAgentEnable == true)
                        {
                            cbx_bbda_enable.Checked       = true;
                        }
                        else
                        {
                            cbx_bbda_enable.Checked = false;
                        }

                        if(ix_options.bbRecordEnable == true)
                        {
                            cbx_bbRecord_enable.Checked = true;
                        }
                        else
                        {
                            cbx_bbRecord_enable.Checked = false;
                        }
                    }
                }
            }
            else
            {
                // The record checkbox is visible only while auto-delete is enabled, but its
                // Checked state always follows bbRecordEnable.
                if(ix_options.showBBoxOptions == true && ib_isDedicatedBlackBox == false)
                {
                    st_bbda_enable.Visible = true;
                    cbx_bbda_enable.Text = "AUTO-DELETE MEDIA";
                    cbx_bbda_enable.Visible = true;

                    if(ix_options.deleteAgentEnable == true)
                    {
                        cbx_bbda_enable.Checked = true;
                        cbx_bbRecord_enable.Visible = true;
                    }
                    else
                    {
                        cbx_bbda_enable.Checked = false;
                        cbx_bbRecord_enable.Visible = false;
                    }

                    if(ix_options.bbRecordEnable == true)
                    {
                        cbx_bbRecord_enable.Checked = true;
                    }
                    else
                    {
                        cbx_bbRecord_enable.Checked = false;
                    }
                }
                else
                {
                    // Reached for a dedicated blackbox or when showBBoxOptions is off. Both
                    // checkboxes mirror deleteAgentEnable, and the record checkbox is hidden.
                    st_bbda_enable.Visible = true;
                    cbx_bbda_enable.Text = "ENABLE BLACKBOX";
                    cbx_bbda_enable.Visible = true;
                    cbx_bbRecord_enable.Visible = false;

                    if(ix_options.deleteAgentEnable == true)
                    {
                        cbx_bbda_enable.Checked       = true;
                        cbx_bbRecord_enable.Checked = true;
                    }
                    else
                    {
                        cbx_bbda_enable.Checked = false;
                        cbx_bbRecord_enable.Checked = false;
                    }
                }
            }

            #endregion

            // Only "0" selects unpadded numbering. Every other value, including an empty string,
            // selects padded, so exactly one button is checked.
            if(ix_options.numberFormat == "0")
            {
                rb_numberFormat_padded.Checked      = false;
                rb_numberFormat_notpadded.Checked   = true;
            }
            else
            {
                rb_numberFormat_notpadded.Checked   = false;
                rb_numberFormat_padded.Checked      = true;
            }
           
            // Cleared last, after every control has been loaded, so the form starts unchanged
            // whatever the loading steps above did to these flags, and no encoder restart is
            // pending.
            ib_dirty = false;
            ib_requireEncoderRestart = false;
            ix_options.overlayDirty = false;
            ix_options.overlayImageDirty = false;

            // The single return statement returns true; errors inside the method appear only as
            // exceptions.
            return true;
        }
    }
}
