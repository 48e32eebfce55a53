/*
 * Manages the main form's source and session state: it selects inputs, tears down capture, writes
 * the window title and builds file and source strings. setInputSelection matches the active URL
 * against four configured slots, lights the matching selector button and may reset the source's
 * title layer. DVCiHDmain_Disconnect stops any clip, recording or black-box capture, resets the
 * capture controls, closes the encoders before the device and clears ib_previewActive. setTitle
 * reads that flag, so calling it after a disconnect shows OFFLINE. The remaining helpers turn
 * option flags, identifiers and RTSP config rows into filename templates and "IP ..." source
 * strings, and query WMI for a capture card by caption.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using NAudio.Mixer;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using PelnoVo.AudioDevice;
using System.Management;
using System.Management.Automation;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        // setInputSelection
        //
        private int setInputSelection(dvrOS_instance aSource,string aSourceName, tbl_rtspConfig pConfig)
        {
            // Stays 0 when the URL matches none of the four slots. The checks are independent ifs
            // rather than else-if, so when two slots hold the same URL every matching button turns
            // lime but the later slot number wins, e.g. url equal to both url2 and url4 returns 4.
            int li_offset = 0;

            // handle knob selections
            if (pConfig.url == pConfig.url1)
            {
                li_offset = 1;
                btn_inputSelect1.BackColor = Color.Lime;
            }
            else
            {
                btn_inputSelect1.BackColor = Color.Gray;
            }

            if (pConfig.url == pConfig.url2)
            {
                li_offset = 2;
                btn_inputSelect2.BackColor = Color.Lime;
            }
            else
            {
                btn_inputSelect2.BackColor = Color.Gray;
            }
            if (pConfig.url == pConfig.url3)
            {
                li_offset = 3;
                btn_inputSelect3.BackColor = Color.Lime;
            }
            else
            {
                btn_inputSelect3.BackColor = Color.Gray;
            }
            if (pConfig.url == pConfig.url4)
            {
                li_offset = 4;
                btn_inputSelect4.BackColor = Color.Lime;
            }
            else
            {
                btn_inputSelect4.BackColor = Color.Gray;
            }

            // now check for overlay
            if (aSource != null)
            {
                // The title layer is only touched when a source instance was passed; a null source
                // still gets the button colouring and the slot number.
                int li_current_tl = aSource.getTitleLayer();
                int li_preferred_tl = getOverlayTitleLayerFromId(pConfig,li_offset,pConfig.url);

                // The layer is written when it differs from the preferred one, or when no
                // preferred layer exists (-1). In that case the slot number is used, so slot 3
                // with -1 sets layer 3, and an unmatched URL sets layer 0.
                if ((li_current_tl != li_preferred_tl) || (li_preferred_tl == -1))
                {
                    if (li_preferred_tl == -1)
                    {
                        li_preferred_tl = li_offset;
                    }

                    aSource.setTitleLayer(li_preferred_tl);
                }

            }

            // The returned slot number (0 to 4) is the same value used as the title-layer fallback
            // above.
            return li_offset;
        }

        //
        // DVCiHDmain_Disconnect
        //
        private bool DVCiHDmain_Disconnect()
        {
            string ls_result;
            // Despite its name, lb_error ends true when teardown completed and false only when an
            // exception was caught.
            bool lb_error;

            Console.WriteLine("{0} Disconnect:", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // Hides the input selector before any capture object is closed.
            wf_inputSelectorShow(false,"");

            try
            {
                // stop any ongoing captures
                //
                if (ib_recordActive || ib_clipActive || ib_bboxActive)
                {
                    // Stops the clip first, then the recording, then the black box, using the
                    // current capture mode. If any stop call throws, control jumps to the catch,
                    // and the flag resets and closes below are skipped.
                    if (ib_clipActive)
                    {
                        cf_clipStop(true);
                    }
                    if (ib_recordActive)
                    {
                        cf_stop();
                    }
                    if (ib_bboxActive)
                    {
                        stopBlackBoxRecording(this.ii_captureMode);
                    }
                    // All three flags are cleared together, even though only the active captures
                    // were stopped, so the capture controls end in their idle state.
                    ib_bboxActive = false;
                    ib_recordActive = false;
                    ib_clipActive = false;
                    this.cb_stop.Enabled = false;
                    this.cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                    // Stopping the media timer keeps it from firing against capture state that is
                    // being torn down.
                    this.mediaTimer.Enabled = false;
                }
                // Windowed mode is reset to display mode 0 only when the full-screen option is
                // off.
                if (this.m_appOptions.useFullScreen == false)
                {
                    this.setDisplayMode(0, true);
                }

                // Puts the preview image back in the status picture box in place of the live
                // state.
                this.pb_status.Image = this.ix_preview_image;

                // close first the Encoder and then the device
                if (ix_encoder != null)
                {
                    // Each reference is nulled right after closing, so a repeated call to this
                    // method skips objects that are already closed.
                    ix_encoder.encoderClose(false);
                    ix_encoder = null;
                }

                // The single encoder is also closed before the device below; this keeps every
                // encoder shut before closeCapture runs.
                if (m_singleEncoder != null)
                {
                    m_singleEncoder.close(true);
                    m_singleEncoder = null;
                }

                if (m_singleDevice != null)
                {
                    // closeCapture receives the field by ref, and the field is nulled here
                    // whatever the call did to it. Its result string is only logged.
                    ls_result = closeCapture(ref m_singleDevice);
                    m_singleDevice = null;
                    Console.WriteLine("{0} DVCiHDmain_Disconnect: closeCapture() {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ls_result);
                }
                // Clearing this flag makes setTitle report OFFLINE and skip the st_info_Text
                // update.
                ib_previewActive = false;
                lb_error = true;
            }
            catch (Exception e)
            {
                // The message box is only shown for a non-empty message, but false is returned
                // either way.
                if (e.Message != "")
                {
                    MessageBox.Show(e.Message);
                }
                lb_error = false;

            }

            return lb_error;
        }

        // setTitle( string a_msg )
        //
        public void setTitle(string a_msg)
        {
            string ls_info;
            string ls_statusText;
            string ls_state;
            string ls_licStatus;
            string ls_audioInputName = "";

            // An unlicensed product adds "(UnLicensed)" to the title; a licensed one adds nothing.
            if (m_licenseInfo.productIsLicensed)
            {
                ls_licStatus = "";
            }
            else
            {
                ls_licStatus = "(UnLicensed)";
            }

            ls_statusText = "SRC="+ m_appOptions.gx_encoder_dvcihd.encoderIdent;

            // While offline, both the encoder info and the state read OFFLINE, and st_info_Text
            // keeps whatever it held before.
            if (ib_previewActive == false)
            {
                ls_info = "OFFLINE";
                ls_state = "OFFLINE";
            }
            else
            {
                // Encoder info is shown as [videoEncoder/encoderType/outputFileType].
                ls_info = "[" + m_appOptions.gx_encoder_dvcihd.videoEncoder + "/" + m_appOptions.gx_encoder_dvcihd.encoderType + "/" + m_appOptions.gx_encoder_dvcihd.outputFileType + "]";
                if (ib_recordActive || ib_clipActive)
                {
                    ls_state = "RECORD";
                }
                else
                {
                    ls_state = "STOP";
                }
                // Both parts can appear together, and each filename is padded to 32 characters.
                // With neither recording nor clip active, the text is empty.
                st_info_Text = (ib_recordActive ? "RECORD [" + is_singleRecordFilename.PadRight(32) + "] " : "") +
                               (ib_clipActive ? "CLIP   [" + is_singleClipFilename.PadRight(32) + "]" : "");

            }

            try
            {
                // Keeps the text before the first '(', so "Line In (USB)" gives "Line In " with
                // its trailing space. If there is no '(', IndexOf returns -1 and Substring throws,
                // as it also does for a null name; either case lands in the catch and shows "N/A".
                ls_audioInputName = is_currentAudioDevice.Substring(0, is_currentAudioDevice.IndexOf('('));
            }
            catch
            {
                ls_audioInputName = "N/A";
            }
            // A non-empty message is appended after " : ". A null message takes the second branch,
            // which appends " : " with nothing after it.
            if (a_msg == "")
            {
                this.Text = gs_title + " V" + m_appOptions.gs_module_version + "[" + m_appOptions.gs_module_date + "] " + ls_licStatus + ": " + ls_statusText + " AUDIO=" + ls_audioInputName + " ENCODER=" + ls_info + " STATE=" + ls_state;
            }
            else
            {
                this.Text = gs_title + " V" + m_appOptions.gs_module_version + "[" + m_appOptions.gs_module_date + "] " + ls_licStatus + ": " + ls_statusText + " AUDIO=" + ls_audioInputName + " ENCODER=" + ls_info + " STATE=" + ls_state + " : " + a_msg;
            }
        }

        //
        // cf_makeFileTemplate
        //
        public string cf_makeFileTemplate(string encoderClass)
        {
            // An encoder class that matches no case returns this empty string.
            string ls_fileName = "";

            switch (encoderClass)
            {
                // The record template is followed, in order, by the file number, the date and the
                // time. "_" goes only between parts that are present, never after the base
                // template, and empty formats fall back to ${fileno:Z3}, ${date} and ${time}.
                // Example: number and time on, date off, empty formats give template +
                // "${fileno:Z3}_${time}".
                case "record":
                    {
                        ls_fileName = m_appOptions.gx_encoder_dvcihd.recordFileTemplate;

                        if (m_appOptions.gx_encoder_dvcihd.recordAddFileNumber == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.recordFilenoFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.recordFilenoFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${fileno:Z3}";
                            }
                            // The separator after the number is added if either later part
                            // follows, which gives a single "_" even when the date is off and only
                            // the time follows.
                            if ((m_appOptions.gx_encoder_dvcihd.recordAddDate == true) ||
                                (m_appOptions.gx_encoder_dvcihd.recordAddTime == true))
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.recordAddDate == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.recordDateFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.recordDateFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${date}";
                            }
                            // The separator after the date is only needed when the time follows
                            // it.
                            if (m_appOptions.gx_encoder_dvcihd.recordAddTime == true)
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.recordAddTime == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.recordTimeFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.recordTimeFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${time}";
                            }
                        }
                    }
                    break;

                // Clips follow the same rules as recordings but read the clip-specific template,
                // flags and formats.
                case "clip":
                    {
                        ls_fileName = m_appOptions.gx_encoder_dvcihd.clipFileTemplate;

                        if (m_appOptions.gx_encoder_dvcihd.clipAddFileNumber == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.clipFilenoFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.clipFilenoFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${fileno:Z3}";
                            }
                            if ((m_appOptions.gx_encoder_dvcihd.clipAddDate == true) ||
                                (m_appOptions.gx_encoder_dvcihd.clipAddTime == true))
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.clipAddDate == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.clipDateFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.clipDateFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${date}";
                            }
                            if (m_appOptions.gx_encoder_dvcihd.clipAddTime == true)
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.clipAddTime == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.clipTimeFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.clipTimeFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${time}";
                            }
                        }
                    }
                    break;

                // Stills follow the same rules again, using the still-specific template, flags and
                // formats.
                case "still":
                    {
                        ls_fileName = m_appOptions.gx_encoder_dvcihd.stillFileTemplate;

                        if (m_appOptions.gx_encoder_dvcihd.stillAddFileNumber == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.stillFilenoFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.stillFilenoFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${fileno:Z3}";
                            }
                            if ((m_appOptions.gx_encoder_dvcihd.stillAddDate == true) ||
                                (m_appOptions.gx_encoder_dvcihd.stillAddTime == true))
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.stillAddDate == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.stillDateFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.stillDateFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${date}";
                            }
                            if (m_appOptions.gx_encoder_dvcihd.stillAddTime == true)
                            {
                                ls_fileName = ls_fileName + "_";
                            }
                        }
                        if (m_appOptions.gx_encoder_dvcihd.stillAddTime == true)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.stillTimeFormat != "")
                            {
                                ls_fileName = ls_fileName + m_appOptions.gx_encoder_dvcihd.stillTimeFormat;
                            }
                            else
                            {
                                ls_fileName = ls_fileName + "${time}";
                            }
                        }
                    }
                    break;

                case "blackbox":
                    // The black box ignores the per-part flags and uses one whole template from
                    // the options.
                    ls_fileName = m_appOptions.gs_bbox_template;
                    // A template without any "$" token is treated as unset, so "BB-day" is
                    // replaced by the default with a five-digit file number.
                    if ((ls_fileName == "") || (ls_fileName.Contains("$") == false))
                    {
                        ls_fileName = "BB-${fileno:Z5}-${date}-${time}";

                    }
                    break;

                default:
                    break;
            }

            return ls_fileName;
        }

        // getSourceURLFromIdent
        //
        private string getSourceURLFromIdent(string aIdent, bool bAddIPSRCident=true)
        {
            string sourceURL = aIdent;
            string ls_prefix = "";
            string ls_postfix = "";

            // The wrapper only applies to the SD, HD and HDMI capture identifiers. IP identifiers
            // return their configured string as it is, whatever the flag.
            if (bAddIPSRCident == true)
            {
                ls_prefix = "IP URL [dshow://";
                ls_postfix = "]";
            }

            // Matching is case-insensitive, so "hd2" and "HD2" select the same field.
            switch (aIdent.ToUpper())
            {
                case "SD1":
                    sourceURL = ls_prefix + this.m_captureSD1 + ls_postfix;
                    break;
                case "SD2":
                    sourceURL = ls_prefix + this.m_captureSD2 + ls_postfix;
                    break;
                case "SD3":
                    sourceURL = ls_prefix + this.m_captureSD3 + ls_postfix;
                    break;
                case "SD4":
                    sourceURL = ls_prefix + this.m_captureSD4 + ls_postfix;
                    break;
                case "SD5":
                    sourceURL = ls_prefix + this.m_captureSD5 + ls_postfix;
                    break;
                case "SD6":
                    sourceURL = ls_prefix + this.m_captureSD6 + ls_postfix;
                    break;
                case "SD7":
                    sourceURL = ls_prefix + this.m_captureSD7 + ls_postfix;
                    break;
                case "SD8":
                    sourceURL = ls_prefix + this.m_captureSD8 + ls_postfix;
                    break;
                case "HD1":
                    sourceURL = ls_prefix + this.m_captureHD1 + ls_postfix;
                    break;
                case "HD2":
                    sourceURL = ls_prefix + this.m_captureHD2 + ls_postfix;
                    break;
                case "HD3":
                    sourceURL = ls_prefix + this.m_captureHD3 + ls_postfix;
                    break;
                case "HD4":
                    sourceURL = ls_prefix + this.m_captureHD4 + ls_postfix;
                    break;
                case "HDMI1":
                    sourceURL = ls_prefix + this.m_captureHDMI1 + ls_postfix;
                    break;
                case "HDMI2":
                    sourceURL = ls_prefix + this.m_captureHDMI2 + ls_postfix;
                    break;
                case "HDMI3":
                    sourceURL = ls_prefix + this.m_captureHDMI3 + ls_postfix;
                    break;
                case "HDMI4":
                    sourceURL = ls_prefix + this.m_captureHDMI4 + ls_postfix;
                    break;
                case "IP1":
                    sourceURL = this.m_captureIP1;
                    break;
                case "IP2":
                    sourceURL = this.m_captureIP2;
                    break;
                case "IP3":
                    sourceURL = this.m_captureIP3;
                    break;
                case "IP4":
                    sourceURL = this.m_captureIP4;
                    break;
                case "IP5":
                    sourceURL = this.m_captureIP5;
                    break;
                case "IP6":
                    sourceURL = this.m_captureIP6;
                    break;
                case "IP7":
                    sourceURL = this.m_captureIP7;
                    break;
                case "IP8":
                    sourceURL = this.m_captureIP8;
                    break;
                case "IP9":
                    sourceURL = this.m_captureIP9;
                    break;
                case "IP10":
                    sourceURL = this.m_captureIP10;
                    break;
                case "IP11":
                    sourceURL = this.m_captureIP11;
                    break;
                case "IP12":
                    sourceURL = this.m_captureIP12;
                    break;
                // The built-in pattern sources map to fixed strings, and the prefix flag is
                // ignored for them.
                case "LOGO":
                    sourceURL = "IP URL [logo]";
                    break;
                case "BARS":
                    sourceURL = "IP URL [bars]";
                    break;
                case "CARD":
                    sourceURL = "IP URL [card]";
                    break;
                case "NOSIG":
                    sourceURL = "IP URL [nosig]";
                    break;
                case "BLANK":
                    sourceURL = "IP URL [blank]";
                    break;
                default:
                    if (aIdent.ToLower().StartsWith("file://"))
                    {
                        sourceURL = "IP URL [" + aIdent + "]";
                    }
                    break;
            }

            return sourceURL;
        }

        // checkForIntensityProBlackMagic
        //
        private string checkForIntensityProBlackMagic()
        {
            ManagementObjectSearcher deviceSearch;
            string ls_name;
            string ls_found;

            try
            {
                // Enumerates every Plug and Play entity that WMI reports and checks each caption
                // in turn.
                deviceSearch = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity");
                ls_found = "";
                foreach (ManagementObject obj in deviceSearch.Get())
                {
                    string ls_devId = Convert.ToString(obj["DeviceID"]);
                    // Convert.ToString turns a missing caption into an empty string, which never
                    // matches.
                    ls_name = Convert.ToString(obj["Caption"]);
                    // Contains is case-sensitive, so the caption must include "BlackMagic
                    // Intensity Pro" with exactly this capitalisation. The first match ends the
                    // scan, and its full caption is returned.
                    if ((ls_name.Contains("BlackMagic") == true) && (ls_name.Contains("BlackMagic Intensity Pro") == true))
                    {
                        ls_found = ls_name;
                        break;
                    }
                }
            }
            catch
            {
                // Any WMI failure gives the same empty result as finding nothing.
                ls_found = "";
            }
            // An empty result means no matching device was found or the query failed; callers
            // cannot tell these apart.
            return ls_found;
        }

        // getDeviceSrcFromIPconfig
        //
        public string getDeviceSrcFromIPconfig(tbl_rtspConfig aConfig)
        {
            string l_deviceSource;

            // A sourceType containing PELNOVO in any case takes precedence over the url and other
            // fields.
            if (aConfig.sourceType.ToUpper().Contains("PELNOVO"))
            {
                // The original sourceType text is kept, so sourceType "pelnovo" with ipAddress
                // "cam1" gives "IP pelnovo [cam1]", and url is ignored.
                l_deviceSource = "IP " + aConfig.sourceType + " [" + aConfig.ipAddress + "]";
            }
            else if (aConfig.url != "")
            {
                // sets the input source to the defined URL from the rtspConfig
                if (aConfig.url.Length > 5)
                {
                    l_deviceSource = "IP URL [" + aConfig.url + "]";
                }
                else
                {
                    l_deviceSource = aConfig.url;
                }
            }
            else
            {

                // With no URL, the source is assembled from the individual fields in the order
                // protocol, address, port, user and password, joined by colons.
                l_deviceSource = "IP SRC [" + aConfig.protocol + ":" + aConfig.ipAddress + ":" + aConfig.port + ":" + aConfig.user + ":" + aConfig.passwd + "]";
            }
            return l_deviceSource;
        }
    }
}
