/*
 * Starts capture on every supported input slot at once, then opens up to four encoders over the
 * shared-memory rings those captures use. This method belongs to the main form. It first brings
 * the external overlay serial port in line with the options. It returns at once if a preview is
 * already running, and throws unless the form is in the all-sources capture mode. It then builds a
 * 16-slot table, opens one capture per supported slot into a thumbnail window, and parses the
 * comma-separated encoder ident option into at most four encode channels mapped to slot indexes.
 * Each listed channel whose slot is known, supported and open gets an encoder; if any encoder
 * opens, the PelnoVoEncoder and the image-server hook are started, and a successful run may end by
 * starting black-box recording.
 */
using System;
using System.Web;
using System.Drawing;
using System.Runtime;

//-----------------------------------------------------------------------------
// GLOBAL using 

using System.Windows.Forms;
using PelnoVo.HDEncoder;

// 20210724
using PelnoVo.DVCiHD;

//-----------------------------------------------------------------------------
// MAIN Renderer Start.
namespace PelnoVo.DVCiHD
{
    //-----------------------------------------------------------------------------
    public partial class DVCi2HDmain : System.Windows.Forms.Form
    {
        // 
        // 20210614 Added
        private bool DVCiHDmain_MultiConnectAll()
        {
            // One license object serves every feature check in this method, including the BLACKBOX
            // check near the end, and each check passes m_licenseInfo by reference.
            PelnoVoLicense x_license = new PelnoVoLicense();

            wf_inputSelectorShow(false, ""); // 20210622 Workaround to ensure redraw

            // 20210206 overlayExternal
            if (m_appOptions.gb_overlayUseExternal)
            {
                // The overlay port is created once and kept in m_overlayExternalSerial; later
                // calls reopen that same instance, so a port name changed in the options is not
                // picked up while the field holds an instance.
                if (m_overlayExternalSerial == null)
                {
                    // The port name comes from the options; the other line settings are fixed
                    // strings handed to the serialOutput constructor.
                    m_overlayExternalSerial = new serialOutput(m_appOptions.gs_overlayExternalPort, "9600", "8", "1", "N", "None");

                    // A failed open is only logged. Capture startup carries on, and the instance
                    // stays in the field, so the next call takes the reopen branch below.
                    if (m_overlayExternalSerial.Open() != serialOutput.serialResult.Success)
                    {
                        Console.WriteLine("{0} MultiConnectAll: ERR: Opening COM port {1} for Overlay", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_appOptions.gs_overlayExternalPort);
                    }
                }
                else
                {
                    // Reopens the kept instance; the result of this call is not examined and
                    // nothing is logged.
                    m_overlayExternalSerial.Open();
                }
            }
            else
            {
                // With the external overlay switched off, an existing port is closed but the
                // object is kept, so turning the option back on reopens it through the branch
                // above.
                if (m_overlayExternalSerial != null)
                {
                    m_overlayExternalSerial.Close();
                }
            }

            //-----------------------------------------------------------------
            // 20210614 Updated as MultiConnect does not support Audio.
            if (ib_previewActive)
            {
                // An active preview means captures are already running, so the call reports
                // success at once. The overlay port handling above still runs on every call, even
                // in this case.
                return true; // active
            } 

            // Only the all-sources capture mode is accepted. Any other mode surfaces as an
            // exception rather than a false return, so callers must set ii_captureMode before
            // calling.
            if (ii_captureMode != CAPTUREMODE_MULTIALL)
            {
                throw new Exception("DVRConnect(CAPTUREMODE_MULTIALL)");
            }
            
            // Resets the closed-IP-source indicator before any source is opened: its Tag is
            // cleared to zero and the button is hidden.
            btn_ipsrc_closed.Tag = 0;
            btn_ipsrc_closed.Visible = false;

            ib_audioActive = true; // 20210622 Needed for Blackbox triggers to work
            // The no-audio warning is hidden and its text reset, since audio is flagged active
            // unconditionally in this mode.
            btn_noAudioInput.Visible = false;
            btn_noAudioInput.Text= "NO AUDIO INPUT";
            
            // The housekeeper period is set to 2000 ms, that is, every two seconds, while this
            // mode is running.
            housekeeper.Interval = 2000; // 20210622

            //-----------------------------------------------------------------
            // 20210622 - Ensure all pictureboxes on the UI updaet their NMC DeviceWindow
            //-----------------------------------------------------------------

            // 20210724 Get a count of available channels
            bool fx_supportSD = (x_license.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1);
            bool fx_supportSD2 = (x_license.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1);
            bool fx_supportSD3 = (x_license.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1);
            bool fx_supportSD4 = (x_license.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1);
            bool fx_supportHD = (x_license.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1);
            bool fx_supportHD2 = (x_license.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1);
            bool fx_supportHD3 = (x_license.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1);
            bool fx_supportHD4 = (x_license.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1);

            bool fx_supportHDMI = (x_license.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1);
            bool fx_supportHDMI2 = (x_license.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1);
            bool fx_supportHDMI3 = (x_license.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1);
            bool fx_supportHDMI4 = (x_license.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1);

            bool fx_supportIP = (x_license.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1);
            bool fx_supportIP2 = (x_license.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1);
            bool fx_supportIP3 = (x_license.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1);
            bool fx_supportIP4 = (x_license.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) || (x_license.cf_checkLicense(ref m_licenseInfo, "RTSP-QUAD", false) == 1);
            bool fx_supportIP8 = (x_license.cf_checkLicense(ref m_licenseInfo, "IP28", false) == 1);

            // 20210630 added
            bool fx_supportIP12 = (x_license.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1);

            //20211016 Not used hte same any more
            x_license.cf_checkLicense(ref m_licenseInfo, "SW1C", false);
            x_license.cf_checkLicense(ref m_licenseInfo, "SW2C", false);
            x_license.cf_checkLicense(ref m_licenseInfo, "SW3C", false);
            x_license.cf_checkLicense(ref m_licenseInfo, "SW4C", false);

            // 20210630 added
            bool fx_supportDUAL = (x_license.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) == 1);
            bool fx_supportTRI = (x_license.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) == 1);
            bool fx_supportQUAD = (x_license.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) == 1);

            int fx_no_sources = 1;
            if (fx_supportQUAD)
            {
                fx_no_sources = 4;
            }
            else if (fx_supportTRI)
            {
                fx_no_sources = 3;
            }
            else if (fx_supportDUAL)
            {
                fx_no_sources = 2;
            }
            else
            {
                fx_no_sources = 1;
            }

            if (fx_no_sources > 4) fx_no_sources = 4;

            //-----------------------------------------------------------------
            // Pre-Startup Stuff

            // 20210622 temp store license checks
            // 2021202 Added:
            const int QuadLimit = 4;
            // QuadLimit caps how many encode channels are parsed from the ident list, and MaxLimit
            // is the number of input slots. In the slot table, indexes 0–7 are SD1–SD8, 8–11 are
            // HD1–HD4 and 12–15 are IP1–IP4.
            const int MaxLimit = 16;

            // The flag arrays and the template array hold one entry per input slot and are indexed
            // by slot number throughout the method.
            bool[] fx_supportList = new bool[MaxLimit];
            bool[] fx_enableList = new bool[MaxLimit];

            string[] x_slotTemplate = new string[MaxLimit];

            // Local copy of the encoder ident option, for example "SD1, HD2, IP1". It is first
            // matched by substring when marking REC checkboxes, then consumed token by token while
            // parsing, so the option itself is left untouched.
            string fx_headChannelList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
            // Saved here and restored after the capture loop, because ib_formLoading is forced
            // true while the captures are opened.
            bool fx_formLoading = ib_formLoading; // 20210622 Needed to update UI during this function as ib_formLoading

            //==================================================================
            // 1st Initialize arrays
            //20210614
            for (int i = 0; i < MaxLimit; i++)
            {
                // Every slot starts unsupported; the slot-table loop below decides the flag for
                // each slot.
                fx_supportList[i] = false;
                fx_enableList[i] = false;
            }

            //20210614
            for (int i = 0; i < MaxLimit; i++)
            {
                // All 16 entries get the same standard value, whatever device is configured in
                // that slot.
                m_videoSourceStandard[i] = 100; // Only VGA/UXGA Sources, no HD stuff
            }
            // In full-screen mode the status picture box is left as it is; otherwise it is shown
            // while the thumbnails are still hidden.
            if (!m_appOptions.useFullScreen)
            {
                pb_status.Visible = true; // all capture, needs pb_status visible as thumbs are hidden on startup
            }

            // The status box shows the wait image until captures and encoders report back.
            pb_status.Image = ix_previewWait;

            // The activity indicator shows its stop image during startup. The colour checkbox
            // below is checked unless black-and-white is forced, and its ImageIndex follows that:
            // gb_videoForceBW false gives Checked true and index 0, while true gives Checked false
            // and index 1.
            p_spaz.Image = ix_spaz_stopImage;

            //20210617
            cbx_videoColour.ImageIndex =
                !(cbx_videoColour.Checked = !m_appOptions.gb_videoForceBW) ?
                0 : 1;

            Console.WriteLine("{0} MultiConnectAll: GUI - Init WarmingUp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // st_filename_Text holds the status-line text. It is rewritten at several points
            // below, and the last write before the method returns is the one left showing.
            st_filename_Text = "Init. [Warming Up]";

            //==================================================================
            // 2nd - Build m_multiSourceEncodeSlotIdent
            m_multiNoSource = 0; // 20210622 Used as iMultiNoChannels
            // Builds the 16-slot table. Each case sets the slot template name (used by the overlay
            // de-selection list), the capture device string, and the slot's shared-memory name.
            // Slots 0–7 also set the 16:9 flag.
            for (int i = 0; i < MaxLimit; i++)
            {
                switch (i)
                {
                    // SD1–SD4 are always laid out as 4:3.
                    case 0:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD1";
                        m_multiIs16x9[i] = false;
                        m_multiSourceDeviceString[i] = m_captureSD1;
                        // Each slot has its own shared-memory name. That name is passed to
                        // openCapture and later to the encoder's openEx, which is how an encoder
                        // reads the frames of the slot it is assigned.
                        m_multiSHM[i] = "NMC1SHM";
                        if (fx_supportSD || fx_supportSD2 || fx_supportSD3 || fx_supportSD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 1:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD2";
                        m_multiIs16x9[i] = false;
                        m_multiSourceDeviceString[i] = m_captureSD2;
                        m_multiSHM[i] = "NMC2SHM";
                        if (fx_supportSD2 || fx_supportSD3 || fx_supportSD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 2:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD3";
                        m_multiIs16x9[i] = false;
                        m_multiSourceDeviceString[i] = m_captureSD3;
                        m_multiSHM[i] = "NMC3SHM";
                        if (fx_supportSD3 || fx_supportSD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 3:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD4";
                        m_multiIs16x9[i] = false;
                        m_multiSourceDeviceString[i] = m_captureSD4;
                        m_multiSHM[i] = "NMC4SHM";
                        if (fx_supportSD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 4:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD5";
                        // SD5–SD8 take their aspect from the device string: a string containing
                        // HDMI or starting with IP is laid out 16:9, and any other string gives
                        // 4:3.
                        if (m_captureSD5.Contains("HDMI") || m_captureSD5.StartsWith("IP"))
                        {
                            m_multiIs16x9[i] = true;
                        }
                        else
                        {
                            m_multiIs16x9[i] = false;
                        }
                        m_multiSourceDeviceString[i] = m_captureSD5;
                        m_multiSHM[i] = "NMCASHM";
                        if (fx_supportSD4 || fx_supportHDMI || fx_supportHDMI2 || fx_supportHDMI3 || fx_supportHDMI4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 5:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD6";
                        if (m_captureSD6.Contains("HDMI") || m_captureSD6.StartsWith("IP"))
                        {
                            m_multiIs16x9[i] = true;
                        }
                        else
                        {
                            m_multiIs16x9[i] = false;
                        }
                        m_multiSourceDeviceString[i] = m_captureSD6;
                        m_multiSHM[i] = "NMCBSHM";
                        if (fx_supportSD4 || fx_supportHDMI2 || fx_supportHDMI3 || fx_supportHDMI4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 6:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD7";
                        if (m_captureSD7.Contains("HDMI") || m_captureSD7.StartsWith("IP"))
                        {
                            m_multiIs16x9[i] = true;
                        }
                        else
                        {
                            m_multiIs16x9[i] = false;
                        }
                        m_multiSourceDeviceString[i] = m_captureSD7;
                        m_multiSHM[i] = "NMCCSHM";
                        if (fx_supportSD4 || fx_supportHDMI3 || fx_supportHDMI4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 7:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "SD8";
                        if (m_captureSD8.Contains("HDMI") || m_captureSD8.StartsWith("IP"))
                        {
                            m_multiIs16x9[i] = true;
                        }
                        else
                        {
                            m_multiIs16x9[i] = false;
                        }
                        m_multiSourceDeviceString[i] = m_captureSD8;
                        m_multiSHM[i] = "NMCDSHM";
                        if (fx_supportSD4 || fx_supportHDMI4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 8:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "HD1";
                        m_multiSourceDeviceString[i] = m_captureHD1;
                        m_multiSHM[i] = "NMC5SHM";
                        if (fx_supportHD || fx_supportHD2 || fx_supportHD3 || fx_supportHD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 9:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "HD2";
                        m_multiSourceDeviceString[i] = m_captureHD2;
                        m_multiSHM[i] = "NMC6SHM";
                        if (fx_supportHD2 || fx_supportHD3 || fx_supportHD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 10:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "HD3";
                        m_multiSourceDeviceString[i] = m_captureHD3;
                        m_multiSHM[i] = "NMC7SHM";
                        if (fx_supportHD3 || fx_supportHD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 11:
                        fx_supportList[11] = true;
                        x_slotTemplate[i] = "HD4";
                        m_multiSourceDeviceString[i] = m_captureHD4;
                        m_multiSHM[i] = "NMC8SHM";
                        if (fx_supportHD4)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    // The IP slots take the IP device strings. In the capture loop they share
                    // their thumbnail boxes and checkboxes with slots 4–7.
                    case 12:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "IP1";
                        m_multiSourceDeviceString[i] = m_captureIP1;
                        m_multiSHM[i] = "NMCWSHM";
                        if (fx_supportIP || fx_supportIP2 || fx_supportIP3 || fx_supportIP4 || fx_supportIP8 || fx_supportIP12)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 13:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "IP2";
                        m_multiSourceDeviceString[i] = m_captureIP2;
                        m_multiSHM[i] = "NMCXSHM";
                        if (fx_supportIP2 || fx_supportIP3 || fx_supportIP4 || fx_supportIP8 || fx_supportIP12)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 14:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "IP3";
                        m_multiSourceDeviceString[i] = m_captureIP3;
                        m_multiSHM[i] = "NMCYSHM";
                        if (fx_supportIP3 || fx_supportIP4 || fx_supportIP8 || fx_supportIP12)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 15:
                        fx_supportList[i] = true;
                        x_slotTemplate[i] = "IP4";
                        m_multiSourceDeviceString[i] = m_captureIP4;
                        m_multiSHM[i] = "NMCZSHM";
                        if (fx_supportIP4 || fx_supportIP8 || fx_supportIP12)
                        {
                            fx_enableList[i] = true;
                        }
                        break;
                    case 27:
                    default:
                        Console.WriteLine("{0} MultiConnectAll: SOURCE {1} Unknown {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
                        fx_supportList[i] = false;
                        break;
                }

                //---------------------------------------------------------
                // 20220916 Disable source if invalid (avoid locking up the DVC8000 or DVC9000
                if ((m_multiSourceDeviceString[i] == "n/a"))
                {
                    // Clearing the support flag here stops the capture loop from opening this
                    // slot, and for slots below 12 it labels the slot's checkbox N/A.
                    fx_supportList[i] = false;
                }
            }

            //==================================================================
            // 3RD - Startup sources    
            Console.WriteLine("{0} MultiConnectAll: Starting {1} encoders", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource);

            // These are the per-slot UI targets chosen by the switch in the loop below.
            // fx_windowHeight is reused there to hold the computed 4:3 thumbnail width.
            PictureBox fx_ipreviewThumbWin;
            System.Windows.Forms.CheckBox fx_encodeCheckBox;
            string fx_title;
            int fx_windowWidth = Width - (180+30);
            int fx_windowHeight = this.Height;
            int fx_i;
            // Counts the checkboxes marked REC; at most four slots are marked.
            int fx_recActive = 0;

            // 20210622 set to encode mode first
            setDisplayMode(ii_displayMode, false);

            // Forces the single-source SHM name into the encoder options before any capture is
            // opened.
            m_appOptions.gx_encoder_dvcihd.encoderSHM = m_singleSHM; // force this

            // Fixes the capture colour format to YUY2; the openCapture call below reads
            // videoColourFormat from these options.
            m_appOptions.gx_encoder_dvcihd.videoColourFormat = "YUY2";

            // 20210622
            ib_formLoading = true;
            // runFlag is saved as 0 while captures are being opened and saved as 1 after the loop,
            // so the stored value stays 0 if the loop never completes.
            m_appOptions.runFlag = 0; // 20210622
            m_appOptions.saveOption("runFlag");

            // Opens one capture per supported slot. The switch maps each slot to a thumbnail box,
            // an encode checkbox and a column index 0–3, which is used for horizontal placement.
            for (fx_i = 0; fx_i < MaxLimit; fx_i++)
            {
                //2020614
                int fx_decodeIdValue;
                // The slot's display name is used for checkbox labels and is matched against the
                // encoder ident list.
                fx_title = m_multiSourceShortNames[fx_i];

                switch (fx_i)
                {
                    case 0:
                        fx_ipreviewThumbWin = pb_ch1thumb;
                        fx_encodeCheckBox = cbx_encodeCH1;
                        fx_decodeIdValue = 0;
                        break;
                    case 1:
                        fx_ipreviewThumbWin = pb_ch2thumb;
                        fx_encodeCheckBox = cbx_encodeCH2;
                        fx_decodeIdValue = 1;
                        break;
                    case 2:
                        fx_ipreviewThumbWin = pb_ch3thumb;
                        fx_encodeCheckBox = cbx_encodeCH3;
                        fx_decodeIdValue = 2;
                        break;
                    case 3:
                        fx_ipreviewThumbWin = pb_ch4thumb;
                        fx_encodeCheckBox = cbx_encodeCH4;
                        fx_decodeIdValue = 3;
                        break;
                    case 4:
                        fx_ipreviewThumbWin = pb_ch5thumb;
                        fx_encodeCheckBox = cbx_encodeCH5;
                        fx_decodeIdValue = 0;
                        break;
                    case 5:
                        fx_ipreviewThumbWin = pb_ch6thumb;
                        fx_encodeCheckBox = cbx_encodeCH6;
                        fx_decodeIdValue = 1;
                        break;
                    case 6:
                        fx_ipreviewThumbWin = pb_ch7thumb;
                        fx_encodeCheckBox = cbx_encodeCH7;
                        fx_decodeIdValue = 2;
                        break;
                    case 7:
                        fx_ipreviewThumbWin = pb_ch8thumb;
                        fx_encodeCheckBox = cbx_encodeCH8;
                        fx_decodeIdValue = 3;
                        break;
                    case 8:
                        fx_ipreviewThumbWin = pb_ch9thumb;
                        fx_encodeCheckBox = cbx_encodeCH9;
                        fx_decodeIdValue = 0;
                        break;
                    case 9:
                        fx_ipreviewThumbWin = pb_ch10thumb;
                        fx_encodeCheckBox = cbx_encodeCH10;
                        fx_decodeIdValue = 1;
                        break;
                    case 10:
                        fx_ipreviewThumbWin = pb_ch11thumb;
                        fx_encodeCheckBox = cbx_encodeCH11;
                        fx_decodeIdValue = 2;
                        break;
                    case 11:
                        fx_ipreviewThumbWin = pb_ch12thumb;
                        fx_encodeCheckBox = cbx_encodeCH12;
                        fx_decodeIdValue = 3;
                        break;
                    // IP slots 12–15 share pb_ch5thumb–pb_ch8thumb and cbx_encodeCH5–CH8 with
                    // slots 4–7. When both slots are supported, both captures get the same window
                    // handle, and the IP slot's Tag and label are the ones left on the controls.
                    case 12:
                        fx_ipreviewThumbWin = pb_ch5thumb;
                        fx_encodeCheckBox = cbx_encodeCH5;
                        fx_decodeIdValue = 0;
                        break;
                    case 13:
                        fx_ipreviewThumbWin = pb_ch6thumb;
                        fx_encodeCheckBox = cbx_encodeCH6;
                        fx_decodeIdValue = 1;
                        break;
                    case 14:
                        fx_ipreviewThumbWin = pb_ch7thumb;
                        fx_encodeCheckBox = cbx_encodeCH7;
                        fx_decodeIdValue = 2;
                        break;
                    case 15:
                        fx_ipreviewThumbWin = pb_ch8thumb;
                        fx_encodeCheckBox = cbx_encodeCH8;
                        fx_decodeIdValue = 3;
                        break;
                    default:
                        Console.WriteLine("{0} MultiConnectAll: iPreviewThumb Selection failed for {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[fx_i]);
                        fx_ipreviewThumbWin = pb_ch1thumb;
                        fx_encodeCheckBox = cbx_encodeCH1;
                        fx_title = "UNKNOWN";
                        fx_decodeIdValue = 0;
                        break;
                }
                
                // 20210622 Add this here so trigger works
                fx_ipreviewThumbWin.Tag = fx_i;

                //20210616
                if (!fx_supportList[fx_i])
                {
                    // Unsupported slots of 12 and up leave the shared checkbox alone, so an
                    // unsupported IP slot does not relabel the SD5–SD8 checkbox as N/A.
                    if (fx_i < 12)
                    {
                        fx_encodeCheckBox.Checked = false;
                        fx_encodeCheckBox.Text = fx_title + "-(N/A)";
                        Console.WriteLine("{0} MultiConnectAll: SKIPPING ID {1} Ident {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), fx_i, m_multiSourceDeviceString[fx_i]);
                    }
                }
                else
                {
                    // Marks the slot for recording when its title appears anywhere in the ident
                    // string, which is a substring test rather than a token match, and fewer than
                    // four slots are already marked. A fifth match gets the (---) label instead.
                    if (fx_headChannelList.Contains(fx_title) && (fx_recActive < 4))
                    {
                        fx_encodeCheckBox.Text = fx_title + "-(REC)";
                        fx_encodeCheckBox.Checked = true;
                        fx_recActive++;
                    }
                    else
                    {
                        fx_encodeCheckBox.Text = fx_title + "-(---)";
                        fx_encodeCheckBox.Checked = false;
                    }

                    // The thumbnail's window handle is stored per slot and handed to openCapture
                    // as the window it draws into.
                    m_multiDeviceWindow[fx_i] = fx_ipreviewThumbWin.Handle;

                    // 20210614
                    if (m_multiIs16x9[fx_i])
                    {
                        // A 16:9 thumbnail takes the full 256-pixel column at x = 1 + column ×
                        // 256, so column 2 lands at x = 513.
                        fx_ipreviewThumbWin.Width = 256;
                        fx_ipreviewThumbWin.Location = new Point(1 + fx_decodeIdValue * 256, fx_ipreviewThumbWin.Location.Y);
                    }
                    else
                    {
                        // A 4:3 thumbnail keeps the box height, takes its width as height × 4 / 3
                        // with integer division, and is centred in its 256 column. For example, a
                        // 144-high box gets width 192 and x = 1 + column × 256 + 32.
                        fx_windowHeight = fx_ipreviewThumbWin.Height * 4 / 3;
                        fx_ipreviewThumbWin.Width = fx_windowHeight;
                        fx_ipreviewThumbWin.Location = new Point(1 + fx_decodeIdValue * 256 + (256 - fx_windowHeight) / 2, fx_ipreviewThumbWin.Location.Y);
                    }

                    // The input-lost display is requested for every slot except those whose
                    // template name appears in overlayDeSelectionList.
                    bool ttt_displayInputLost = !m_appOptions.overlayDeSelectionList.Contains(x_slotTemplate[fx_i]);
                    // openCapture fills m_multiDevice[fx_i] through the ref argument. Its message
                    // id is offset by the slot index, and it is given the slot's shared-memory
                    // name and the configured ring size.
                    openCapture(CODEC_NOT_CREATED, UMSG_ENCODER_CONNECT + fx_i, ref m_multiDevice[fx_i], m_multiSourceDeviceString[fx_i], m_appOptions.gx_encoder_dvcihd.videoSource,
                        m_appOptions.gx_encoder_dvcihd.videoColourFormat,
                        m_multiSHM[fx_i], m_appOptions.gx_encoder_dvcihd.shmRingSize, m_multiDeviceWindow[fx_i], ttt_displayInputLost);

                    // A null device is the failure signal checked here. The encoder loop later
                    // tests the same entry for null and skips the slot.
                    if (m_multiDevice[fx_i] == null)
                    {
                        Console.WriteLine("{0} MultiConnectAll: openCapture({1}) Failed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceDeviceString[fx_i]);
                        st_filename_Text = "Error. [Open " + m_multiSourceDeviceString[fx_i] + " Failed]";
                    }
                    else
                    {
                        Console.WriteLine("{0} MultiConnectAll: openCapture(CH{1}, DEV{2}, SHM{3}) OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), fx_i, m_multiSourceDeviceString[fx_i], m_multiSHM[fx_i]);
                        // One successful capture is enough to mark the preview active, and that
                        // flag decides below whether the method returns true or false.
                        ib_previewActive = true;
                    }
                } // if (fx_supportList[fx_i])
            }

            // 20210622 update Active State
            m_appOptions.runFlag = 1; // 20210622
            m_appOptions.saveOption("runFlag");
            // Restores the loading flag that was saved before the capture loop.
            ib_formLoading = fx_formLoading;
            mediaTimer.Enabled = false;

            // This status text is provisional; the encoder loop below rewrites it for each channel
            // it handles.
            if (m_multiNoSource == 0)
                st_filename_Text = "Ready.";
            else if (ib_previewActive)
                st_filename_Text = "Init. [Capture Started..Encoder Warm Up]";
            else st_filename_Text = "Init. [Capture...Failed to startup]";

            // fz_encoderReady turns true as soon as any one encoder opens. m_multiSelectedSingle
            // starts at -1 so that parsing can pick a source for single view.
            bool fz_encoderReady = false;
            m_multiSelectedSingle = -1;

            //-----------------------------------------------------------------
            if (fx_headChannelList.IndexOf(",") >= 0)
            {
                // Splits the list into at most QuadLimit (4) encode channels, each with its
                // trimmed slot name and slot index (SD1–SD8 → 0–7, HD1–HD4 → 8–11, IP1–IP4 →
                // 12–15, unknown → -1). For "SD1, HD2, IP1": SD1 → 0 and HD2 → 9 here, then no
                // comma is left, so IP1 → 12 goes through the inner branch, giving three channels.
                // A fifth token is dropped, and a trailing comma adds an empty token mapped to -1.
                while ((fx_headChannelList.IndexOf(",") >= 0) && (m_multiNoSource < QuadLimit))
                {
                    // The token before the first comma is trimmed of spaces, so "SD1 , HD2" still
                    // matches SD1.
                    m_multiSourceEncodeSlotIdent[m_multiNoSource] = fx_headChannelList.Substring(0, fx_headChannelList.IndexOf(",")).Trim();
                    // The same name-to-slot mapping appears three times in this method: here, for
                    // the last token, and for a single name. A new slot name must be added to all
                    // three.
                    switch (m_multiSourceEncodeSlotIdent[m_multiNoSource])
                    {
                        case "SD1":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 0;
                            break;
                        case "SD2":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 1;
                            break;
                        case "SD3":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 2;
                            break;
                        case "SD4":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 3;
                            break;
                        case "SD5":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 4;
                            break;
                        case "SD6":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 5;
                            break;
                        case "SD7":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 6;
                            break;
                        case "SD8":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 7;
                            break;
                        case "HD1":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 8;
                            break;
                        case "HD2":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 9;
                            break;
                        case "HD3":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 10;
                            break;
                        case "HD4":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 11;
                            break;
                        case "IP1":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 12;
                            break;
                        case "IP2":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 13;
                            break;
                        case "IP3":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 14;
                            break;
                        case "IP4":
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = 15;
                            break;

                        default:
                            Console.WriteLine("{0} MultiConnectAll: SOURCE Unknown ID={1} Ident=[{2}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
                            m_multiSourceEncodeSourceDevId[m_multiNoSource] = -1;
                            break;
                    }

                    // 20210623 Use this to update ddlb_mode
                    if (m_multiSelectedSingle == -1)
                    {
                        // The first known entry picks the source shown in single mode; with none,
                        // slot 0 is picked below, as in MultiConnect.
                        m_multiSelectedSingle = m_multiSourceEncodeSourceDevId[m_multiNoSource];
                    }

                    // Drops the consumed token and its comma; the loop condition then tests the
                    // shortened string again.
                    m_multiNoSource++;
                    fx_headChannelList = fx_headChannelList.Substring(fx_headChannelList.IndexOf(",") + 1);
                    // When one token is left and room remains, it is mapped here and the loop ends
                    // with break. This last token does not update m_multiSelectedSingle.
                    if ((fx_headChannelList.IndexOf(",") == -1) && (m_multiNoSource < QuadLimit))
                    {
                        m_multiSourceEncodeSlotIdent[m_multiNoSource] = fx_headChannelList.Trim();
                        switch (m_multiSourceEncodeSlotIdent[m_multiNoSource])
                        {
                            case "SD1":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 0;
                                break;
                            case "SD2":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 1;
                                break;
                            case "SD3":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 2;
                                break;
                            case "SD4":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 3;
                                break;
                            case "SD5":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 4;
                                break;
                            case "SD6":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 5;
                                break;
                            case "SD7":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 6;
                                break;
                            case "SD8":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 7;
                                break;
                            case "HD1":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 8;
                                break;
                            case "HD2":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 9;
                                break;
                            case "HD3":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 10;
                                break;
                            case "HD4":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 11;
                                break;
                            case "IP1":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 12;
                                break;
                            case "IP2":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 13;
                                break;
                            case "IP3":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 14;
                                break;
                            case "IP4":
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = 15;
                                break;

                            default:
                                Console.WriteLine("{0} MultiConnectAll: SOURCE Unknown ID={1} Ident=[{2}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
                                m_multiSourceEncodeSourceDevId[m_multiNoSource] = -1;
                                break;
                        }

                        m_multiNoSource++;
                        break;
                    }
                }
            }
            else
            {
                // Without a comma, the whole option is one channel. An empty option still adds one
                // channel, mapped to -1.
                m_multiSourceEncodeSlotIdent[m_multiNoSource] = fx_headChannelList.Trim(); // trim left/right
                switch (m_multiSourceEncodeSlotIdent[m_multiNoSource])
                {
                    case "SD1":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 0;
                        break;
                    case "SD2":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 1;
                        break;
                    case "SD3":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 2;
                        break;
                    case "SD4":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 3;
                        break;
                    case "SD5":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 4;
                        break;
                    case "SD6":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 5;
                        break;
                    case "SD7":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 6;
                        break;
                    case "SD8":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 7;
                        break;
                    case "HD1":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 8;
                        break;
                    case "HD2":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 9;
                        break;
                    case "HD3":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 10;
                        break;
                    case "HD4":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 11;
                        break;
                    case "IP1":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 12;
                        break;
                    case "IP2":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 13;
                        break;
                    case "IP3":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 14;
                        break;
                    case "IP4":
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = 15;
                        break;

                    default:
                        Console.WriteLine("{0} MultiConnectAll: SOURCE Unknown ID={1} Ident=[{2}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
                        m_multiSourceEncodeSourceDevId[m_multiNoSource] = -1;
                        break;
                }

                // 20210623 Use this to update ddlb_mode
                if (m_multiSelectedSingle == -1)
                {
                    m_multiSelectedSingle = m_multiSourceEncodeSourceDevId[m_multiNoSource];
                }

                m_multiNoSource++;
            } // if (fx_headChannelList.IndexOf(",") >= 0) else
            // If no parsed name was known, single view falls back to slot 0.
            if (m_multiSelectedSingle == -1) m_multiSelectedSingle = 0;

            //------------------------------------------------------------------
            if (ii_displayMode != ENCODER_DISPLAY_THUMB)
            {
                // Sets the mode drop-down text to match ii_displayMode, writing it only when it
                // differs, and both branches then refresh the preview visuals.
                if (ii_displayMode == ENCODER_DISPLAY_SINGLE)
                {
                    if (ddlb_mode.Text != "SINGLE") ddlb_mode.Text = "SINGLE";
                }
                else
                {
                    if (ddlb_mode.Text != "QUAD") ddlb_mode.Text = "QUAD";
                }

                cf_UpdatePreviewVisuals(true);
            }
            else
            {
                if (ddlb_mode.Text != "THUMB") ddlb_mode.Text = "THUMB";

                cf_UpdatePreviewVisuals(true);
            }

            //------------------------------------------------------------------
            // 20210614
            for (int fx_channelSingle = 0; fx_channelSingle < m_multiNoSource; fx_channelSingle++)
            {
                // Each channel needs a known slot index, a supported slot and a created capture
                // device. The encoder index is the channel position 0–3, while the device, SHM and
                // device-string arrays are indexed by slot, so channel 1 listed as HD2 reads slot
                // 9.
                if ((m_multiSourceEncodeSourceDevId[fx_channelSingle] != -1) &&
                    fx_supportList[m_multiSourceEncodeSourceDevId[fx_channelSingle]] &&
                    (m_multiDevice[m_multiSourceEncodeSourceDevId[fx_channelSingle]] != null)
                    )
                {
                    //------------------------------------------------------
                    // 20210614 Check to see that Capture OK first.
                    if (m_multiDevice[m_multiSourceEncodeSourceDevId[fx_channelSingle]].isOpen())
                    {
                        // The encoder posts to this form under UMSG_ENCODER_ENCODE plus the
                        // channel position, so each channel reports under its own message id.
                        m_multiEncoder[fx_channelSingle] = new dvrENC_instance(Handle, UMSG_ENCODER_ENCODE + fx_channelSingle);

                        // openEx reads from the shared-memory name the slot's capture was opened
                        // on and is tagged with the channel's slot name.
                        if (!(m_multiEncoder[fx_channelSingle].openEx(m_multiSHM[m_multiSourceEncodeSourceDevId[fx_channelSingle]], false, 0, m_appOptions.gx_encoder_dvcihd.encoderTarget, m_multiSourceEncodeSlotIdent[fx_channelSingle])))
                        {
                            st_filename_Text = "Error. [EncStart " + m_multiSourceDeviceString[m_multiSourceEncodeSourceDevId[fx_channelSingle]] + " Failed]";
                            Console.WriteLine("{0} MultiConnectAll: openEncoder(CH{1}, {2}) Failed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), fx_channelSingle, m_multiSHM[m_multiSourceEncodeSourceDevId[fx_channelSingle]]);
                        }
                        else
                        {
                            // Each channel writes the status line, so the last channel processed
                            // decides whether Ready or an error is left showing.
                            st_filename_Text = "Ready.";
                            fz_encoderReady = true;
                            Console.WriteLine("{0} MultiConnectAll: openEncoder(CH{1}, {2}) opened OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), fx_channelSingle, m_multiSHM[m_multiSourceEncodeSourceDevId[fx_channelSingle]]);

                            //-----------------------------------------
                            // 20210616 if QuadModeEnabled
                            if (m_appOptions.enableUnDock && !m_appOptions.useFullScreen && ii_displayMode == ENCODER_DISPLAY_MULTI)
                            {
                                // The pop-out checkboxes follow the channel position, and position
                                // 0 falls to the default case.
                                switch (fx_channelSingle)
                                {
                                    case 1:
                                        cbx_QpopOut_CH2.Visible = true;
                                        break;
                                    case 2:
                                        cbx_QpopOut_CH3.Visible = true;
                                        break;
                                    case 3:
                                        cbx_QpopOut_CH4.Visible = true;
                                        break;
                                    default:
                                        cbx_QpopOut_CH1.Visible = true;
                                        break;
                                }
                            }

                        }
                    }
                    else
                    {
                        Console.WriteLine("{0} MultiConnectAll: openEncoder( CH{1}, {2}) CaptureNotOpen SKIPPED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), fx_channelSingle, m_multiSHM[m_multiSourceEncodeSourceDevId[fx_channelSingle]]);
                    }
                }
            }
            //------------------------------------------------------------------

            if (fz_encoderReady)
            {
                // With at least one encoder open, the DVR command return is set to OK. The
                // PelnoVoEncoder is then built over m_singleEncoder, and its options and handlers
                // are all assigned before encoderStart is called.
                wf_DVRinfo_setCmdReturn(NMC.G_CMDUPDATE, NMC.G_CMDOK, "OK DVR READY"); // 20210621
                ix_encoder = new PelnoVoEncoder(ref m_singleEncoder);
                ix_encoder.transcodeEnable = m_appOptions.transcodeEnable;
                ix_encoder.transcodePath = m_appOptions.transcoderPath;
                ix_encoder.transcoderName = m_appOptions.transcoderName;
                ix_encoder.enableAudioRecording = m_appOptions.gx_encoder_dvcihd.encoderEnableWavAudio;
                ix_encoder.peakAudioMetering = m_appOptions.gb_vu_peakMeter; // 20210618
                ix_encoder.updateGui += new PelnoVoGuiStatusUpdate(guiStateCallback);
                // HTTP image requests are answered by the encoder's image_SaveToStream, and the
                // encoder takes the server's file base path for its own use.
                ix_httpd.imageServer += new HttpdNG.PelnoVoImageServer(ix_encoder.image_SaveToStream);
                ix_encoder.httpd_basePath = ix_httpd.FileBasePath;
                // Starts with the status box handle and the configured audio delay.
                ix_encoder.encoderStart(true, pb_status.Handle, m_appOptions.audioDelay);

                Console.WriteLine("{0} MultiConnectAll: AudioEncoder Started ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            else
            {
                // With no encoder open, the command return reports an error, but the method can
                // still return true below if any capture opened.
                wf_DVRinfo_setCmdReturn(NMC.G_CMDUPDATE, NMC.G_CMDERR, "ERR DVR NOT READY"); // 20210621
            }

            setTitle("");

            //-----------------------------------------------------------------
            if (!ib_previewActive)
            {
                // When no capture opened, the UI goes to its error state: recording is flagged
                // off, stop is disabled, and the boxes for the current display mode are hidden so
                // the status box shows the error image.
                Console.WriteLine("{0} MultiConnectAll: GUI - Not Ready", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                p_spaz.Image = ix_spaz_errImage;
                ib_recordActive = false;
                cb_stop.Enabled = false;
                cb_stop.ImageIndex = 1;
                cb_rec.ImageIndex = 0;

                // 20210616
                pb_status.Image = ix_previewError;
                if (!m_appOptions.useFullScreen)
                {
                    // Thumbnail mode hides all twelve thumbnails, and multi mode hides the four
                    // quad boxes and their pop-out checkboxes. Other modes only show the status
                    // box.
                    switch (ii_displayMode)
                    {
                        case ENCODER_DISPLAY_THUMB:
                            pb_ch1thumb.Visible = false;
                            pb_ch2thumb.Visible = false;
                            pb_ch3thumb.Visible = false;
                            pb_ch4thumb.Visible = false;
                            pb_ch5thumb.Visible = false;
                            pb_ch6thumb.Visible = false;
                            pb_ch7thumb.Visible = false;
                            pb_ch8thumb.Visible = false;
                            pb_ch9thumb.Visible = false;
                            pb_ch10thumb.Visible = false;
                            pb_ch11thumb.Visible = false;
                            pb_ch12thumb.Visible = false;
                            pb_status.Visible = true;
                            break;
                        case ENCODER_DISPLAY_MULTI:
                            pb_ch1.Visible = false;
                            pb_ch2.Visible = false;
                            pb_ch3.Visible = false;
                            pb_ch4.Visible = false;
                            cbx_QpopOut_CH1.Visible = false;
                            cbx_QpopOut_CH2.Visible = false;
                            cbx_QpopOut_CH3.Visible = false;
                            cbx_QpopOut_CH4.Visible = false;
                            pb_status.Visible = true;
                            break;
                        default:
                            pb_status.Visible = true;
                            break;
                    }
                }
                else
                {
                    // In full-screen mode the status box stays hidden, even on error.
                    pb_status.Visible = false;
                }

                // 20210614
                setTitle("");

                // 20210621
                wf_DVRinfo_set(DVRINFO_DVR_INITIALIZED, true);
                // The DVR is still flagged initialized before returning false, so the flag alone
                // does not mean captures are running.
                return false;
            }

            // Black-box recording starts only when the BLACKBOX license check returns 1 and both
            // the black-box record option and the delete-agent option are on.
            if (x_license.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1 && m_appOptions.gb_bboxRecordEnable && m_appOptions.deleteAgentEnable)
            {
                Console.WriteLine("{0} DVCiHDmain_MultiConnectAll: Flush Events", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                // Pending window messages are processed first, so the UI changes made above are
                // handled before recording starts.
                System.Windows.Forms.Application.DoEvents();
                Console.WriteLine("{0} DVCiHDmain_MultiConnectAll: StartBlackBox", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                startBlackBoxRecording();
            }

            // This success path is reached whenever at least one capture opened, whether or not
            // any encoder did; fz_encoderReady only decided the command return above.
            wf_DVRinfo_set(DVRINFO_DVR_INITIALIZED, true);
            return true;
        } // DVCiHDmain_MultiConnectAll()
    }
}
