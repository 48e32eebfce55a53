/*
 * Brings the single-channel recorder on this form from idle to ready. It prepares the optional
 * overlay serial port, resets the preview controls and reads every channel license, then maps the
 * configured encoder ident to a capture source and an SHM name. After sizing the preview window it
 * opens the capture device and encoder, and finally sets up input switching for IP and SW sources.
 * DVCiHDmain_Connect returns true when preview is already active or when capture and encoder both
 * start, and false otherwise, reporting through wf_DVRinfo_setCmdReturn, st_filename_Text and
 * console lines. Form fields such as m_singleDevice, ix_encoder and ib_previewActive keep the
 * opened state for the rest of the class.
 */
using System;
using System.Management.Automation;
using System.Windows.Forms;
using PelnoVo.HDEncoder;
using PelnoVo.HttpdNG;
using spa = System.Management.Automation;

namespace PelnoVo.DVCiHD {
    public partial class DVCi2HDmain : Form {
        #region manageConnection : Open/Close Devices
        /// <summary>
        /// Open the Video and Audio Sources and Open all devices ready for recording
        /// </summary>
        /// <returns>True : if all devices are opened Successfully</returns>
        private bool DVCiHDmain_Connect() {
            // One license object serves every check in the method, including the BLACKBOX and
            // RECORD checks near the end. Each check passes m_licenseInfo by reference, and a
            // return of 1 is the only value treated as licensed.
            PelnoVoLicense vu_license = new PelnoVoLicense();
            #region setup_overlay_comport
            // The overlay port is handled before the early return below, so it is opened or closed
            // on every call, even when preview is already running. When the external overlay is
            // off, an existing port is closed but the object is kept for reuse.
            if (m_appOptions.gb_overlayUseExternal) {
                if (m_overlayExternalSerial == null) {
                    // The port object is created only once, with the fixed strings "9600", "8",
                    // "1", "N" and "None" and only the port name taken from options. A failed open
                    // is logged and connection carries on.
                    m_overlayExternalSerial = new serialOutput(m_appOptions.gs_overlayExternalPort, "9600", "8", "1", "N", "None");
                    if (m_overlayExternalSerial.Open() != serialOutput.serialResult.Success) {
                        Console.WriteLine("{0} Connect: ERR: Opening COM port {1} for Overlay", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_appOptions.gs_overlayExternalPort);
                    }
                }
                else {
                    // Later calls reuse the existing port object and reopen it.
                    m_overlayExternalSerial.Open();
                }
            }
            else {
                if (m_overlayExternalSerial != null) {
                    m_overlayExternalSerial.Close();
                }
            }
            #endregion setup_overlay comport
            // A second call while preview is active does nothing beyond the overlay port step and
            // reports success.
            if (ib_previewActive) return true;
            // Only capture mode 0 is handled. Any other mode stops connection with an exception
            // before the GUI, license and device steps below run.
            if (ii_captureMode != 0) {
                throw new Exception("DVRConnect(CAPTUREMODE_MULTI)");
            }

            #region setup_gui
            // Puts the preview area back into its waiting state, so state left by an earlier
            // connect is cleared. It hides the input selector and the closed-source and no-audio
            // buttons, marks audio active and shows the wait image.
            wf_inputSelectorShow(false, "");
            btn_ipsrc_closed.Tag = 0;
            btn_ipsrc_closed.Visible = false;
            ib_audioActive = true;
            btn_noAudioInput.Visible = false;
            btn_noAudioInput.Text = "NO AUDIO INPUT";
            housekeeper.Interval = 2000;
            // In full-screen mode pb_status is left hidden here, though its image is still set.
            if (m_appOptions.useFullScreen == false) pb_status.Visible = true;
            pb_status.Image = ix_previewWait;
            p_spaz.Image = ix_spaz_stopImage;
            // The colour checkbox mirrors the force-black-and-white option: unchecked with image 0
            // when forced, checked with image 1 otherwise.
            if (m_appOptions.gb_videoForceBW) {
                cbx_videoColour.Checked = false;
                cbx_videoColour.ImageIndex = 0;
            }
            else {
                cbx_videoColour.Checked = true;
                cbx_videoColour.ImageIndex = 1;
            }
            #endregion setup_gui
            #region setup_readLicenses
            // Each channel family has a one-channel key and tiered 2C, 3C and 4C keys (IP also has
            // 8C and 12C). The source switch below accepts a channel when any tier at or above its
            // number is licensed. Example: an SD3 ident is allowed by SD3C or SD4C, while a plain
            // SD or SD1C key allows only SD1. Some flags accept either of two keys, such as HD or
            // HD1C.
            bool sdIsEnabled = ((vu_license.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1));
            bool sd2cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1); //?? old code for 2A SD module
            bool sd3cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1); //note: if true, check that sdIsEnabled == true!!! or bad things happen
            bool sd4cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1);
            bool hdIsEnabled = ((vu_license.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1));
            bool hd2cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1);
            bool hd3cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1);
            bool hd4cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1);
            bool hdmiIsEnabled = ((vu_license.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1));
            bool hdmi2cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1);
            bool hdmi3cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1); //use only if hdmiIsEnabled true
            bool hdmi4cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1);
            // RTSP-IN counts as a one-channel IP key here, and RTSP-QUAD is folded into
            // ip4cIsEnabled further down.
            bool ipIsEnabled = ((vu_license.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1));
            bool ip2cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1);
            bool ip3cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1);
            bool ip4cIsEnabled = ((vu_license.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) || (vu_license.cf_checkLicense(ref m_licenseInfo, "RTSP-QUAD", false) == 1));
            bool ip8cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1);
            bool ip12cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1);
            bool sw1cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SW1C", false) == 1);
            bool sw2cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1);
            bool sw3cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1);
            bool sw4cIsEnabled = (vu_license.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1);

            #endregion setup_readLicenses
            #region setup_source
            // Stays false unless the configured ident matches a case below and one of its licenses
            // is present. When it is false, the whole capture step is skipped.
            bool isSourceAllowed = false; //will set to true if source opened OK
            // The status text moves from this warm-up text to a capture-started text and then to
            // Ready or an Error text as the steps below succeed or fail.
            st_filename_Text = "Init. [Warming Up]";
            // Only the SD cases clear this, so every HD, HDMI, IP and SW source keeps the 16:9
            // layout when the preview is sized.
            m_singleIs16x9 = true; //default

            string openResult;
            // Maps the ident to a capture source field, the SHM name later handed to both the
            // capture device and the encoder, and a license test. The match is case-sensitive, so
            // an ident such as sd1 falls to the default case and is refused.
            switch (m_appOptions.gx_encoder_dvcihd.encoderIdent) {
                case "SD1":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD1;
                    m_singleSHM = "NMC1SHM";
                    if (sdIsEnabled || sd2cIsEnabled || sd3cIsEnabled || sd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD2":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD2;
                    m_singleSHM = "NMC2SHM";
                    if (sd2cIsEnabled || sd3cIsEnabled || sd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD3":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD3;
                    m_singleSHM = "NMC3SHM";
                    if (sd3cIsEnabled || sd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD4":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD4;
                    m_singleSHM = "NMC4SHM";
                    if (sd4cIsEnabled) isSourceAllowed = true;
                    break;
                // SD5 to SD8 reuse the SHM names of HDMI1 to HDMI4 and are also admitted by HDMI
                // licenses, with the same tiering. SD6 accepts HDMI2C or above and SD8 only
                // HDMI4C, while SD4C admits all four.
                case "SD5":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD5;
                    m_singleSHM = "NMCASHM";
                    if (sd4cIsEnabled || hdmiIsEnabled || hdmi2cIsEnabled || hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD6":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD6;
                    m_singleSHM = "NMCBSHM";
                    if (sd4cIsEnabled || hdmi2cIsEnabled || hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD7":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD7;
                    m_singleSHM = "NMCCSHM";
                    if (sd4cIsEnabled || hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SD8":
                    m_singleIs16x9 = false;
                    m_singleSource = m_captureSD8;
                    m_singleSHM = "NMCDSHM";
                    if (sd4cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HD1":
                    m_singleSource = m_captureHD1;
                    m_singleSHM = "NMC5SHM";
                    if (hdIsEnabled || hd2cIsEnabled || hd3cIsEnabled || hd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HD2":
                    m_singleSource = m_captureHD2;
                    m_singleSHM = "NMC6SHM";
                    if (hd2cIsEnabled || hd3cIsEnabled || hd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HD3":
                    m_singleSource = m_captureHD3;
                    m_singleSHM = "NMC7SHM";
                    if (hd3cIsEnabled || hd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HD4":
                    m_singleSource = m_captureHD4;
                    m_singleSHM = "NMC8SHM";
                    if (hd4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HDMI1":
                    m_singleSource = m_captureHDMI1;
                    m_singleSHM = "NMCASHM";
                    if (hdmiIsEnabled || hdmi2cIsEnabled || hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HDMI2":
                    m_singleSource = m_captureHDMI2;
                    m_singleSHM = "NMCBSHM";
                    if (hdmi2cIsEnabled || hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HDMI3":
                    m_singleSource = m_captureHDMI3;
                    m_singleSHM = "NMCCSHM";
                    if (hdmi3cIsEnabled || hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                case "HDMI4":
                    m_singleSource = m_captureHDMI4;
                    m_singleSHM = "NMCDSHM";
                    if (hdmi4cIsEnabled) isSourceAllowed = true;
                    break;
                // IP1 to IP4 follow the same tiering as SD and HD, so IP2 is refused when only the
                // one-channel IP flag is set.
                case "IP1":
                    m_singleSource = m_captureIP1;
                    m_singleSHM = "NMCWSHM";
                    if (ipIsEnabled || ip2cIsEnabled || ip3cIsEnabled || ip4cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP2":
                    m_singleSource = m_captureIP2;
                    m_singleSHM = "NMCXSHM";
                    if (ip2cIsEnabled || ip3cIsEnabled || ip4cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP3":
                    m_singleSource = m_captureIP3;
                    m_singleSHM = "NMCYSHM";
                    if (ip3cIsEnabled || ip4cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP4":
                    m_singleSource = m_captureIP4;
                    m_singleSHM = "NMCZSHM";
                    if (ip4cIsEnabled) isSourceAllowed = true;
                    break;
                // IP5 to IP8 need the 8- or 12-channel IP key, and IP9 to IP12 need the 12-channel
                // key. The lower IP keys never admit them.
                case "IP5":
                    m_singleSource = m_captureIP5;
                    m_singleSHM = "NIP5SHM";
                    if (ip8cIsEnabled || ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP6":
                    m_singleSource = m_captureIP6;
                    m_singleSHM = "NIP6SHM";
                    if (ip8cIsEnabled || ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP7":
                    m_singleSource = m_captureIP7;
                    m_singleSHM = "NIP7SHM";
                    if (ip8cIsEnabled || ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP8":
                    m_singleSource = m_captureIP8;
                    m_singleSHM = "NIP8SHM";
                    if (ip8cIsEnabled || ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP9":
                    m_singleSource = m_captureIP9;
                    m_singleSHM = "NIP9SHM";
                    if (ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP10":
                    m_singleSource = m_captureIP10;
                    m_singleSHM = "NIPASHM";
                    if (ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP11":
                    m_singleSource = m_captureIP11;
                    m_singleSHM = "NIPBSHM";
                    if (ip12cIsEnabled) isSourceAllowed = true;
                    break;
                case "IP12":
                    m_singleSource = m_captureIP12;
                    m_singleSHM = "NIPCSHM";
                    if (ip12cIsEnabled) isSourceAllowed = true;
                    break;
                // Switch sources use only the SW license tiers, in the same at-or-above pattern.
                case "SW1":
                    m_singleSource = m_captureSW1;
                    m_singleSHM = "NMCJSHM";
                    if (sw1cIsEnabled || sw2cIsEnabled || sw3cIsEnabled || sw4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SW2":
                    m_singleSource = m_captureSW2;
                    m_singleSHM = "NMCKSHM";
                    if (sw2cIsEnabled || sw3cIsEnabled || sw4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SW3":
                    m_singleSource = m_captureSW3;
                    m_singleSHM = "NMCLSHM";
                    if (sw3cIsEnabled || sw4cIsEnabled) isSourceAllowed = true;
                    break;
                case "SW4":
                    m_singleSource = m_captureSW4;
                    m_singleSHM = "NMCMSHM";
                    if (sw4cIsEnabled) isSourceAllowed = true;
                    break;
                // Unknown idents get a placeholder source and the HD1 SHM name. With
                // isSourceAllowed false, the method shows the error GUI and returns false.
                default:
                    m_singleSource = "BNK";
                    m_singleSHM = "NMC5SHM"; //dummy SHM
                    isSourceAllowed = false; // no license
                    break;
            }

            // Sets the first 16 entries of m_videoSourceStandard to 100 before a capture is
            // opened. The array must hold at least 16 entries.
            for (int i = 0; i < 16; i++) m_videoSourceStandard[i] = 100;
            #endregion setup_source
            #region setup_displays
            IntPtr m_setWindowHandle;

            // In full screen the capture is given the desktop window handle, and no preview
            // control is resized.
            if (m_appOptions.useFullScreen) {
                if (m_screen_no < 2) {
                    m_setWindowHandle = PelnoVoEncoder.GetDesktopWindow();
                }
                else {
                    m_setWindowHandle = PelnoVoEncoder.GetDesktopWindow();
                }
            }
            else {
                // The usable preview area is the form size less fixed margins of 220 pixels in
                // width and 131 in height.
                int xWidth = this.Width - 220;
                int yHeight = this.Height - 131;
                //set the process and status window
                if (ii_displayMode == 0) {//process
                    m_setWindowHandle = pb_status.Handle;
                    setDisplayMode(0, false);
                    if (m_singleIs16x9) {
                        pb_status.Width = xWidth;
                        pb_status.Height = yHeight;
                        pb_status.Location = new System.Drawing.Point(1, 2);
                    }
                    else {
                        // A 4:3 source shrinks the area along one axis to keep 4:3, then centres
                        // it in the original width using integer division. Example: an area of
                        // 1080 by 469 fails 469 >= 810, so width becomes 469*4/3 = 625 and x = 1 +
                        // (1080 - 625)/2 = 228. An area of 804 by 637 keeps width 804 and gets
                        // height 804*3/4 = 603.
                        int tWidth = xWidth;
                        if (yHeight < xWidth * 3 / 4) {
                            xWidth = yHeight * 4 / 3;
                        }
                        else {
                            yHeight = xWidth * 3 / 4;
                        }
                        pb_status.Width = xWidth;
                        pb_status.Height = yHeight;
                        pb_status.Location = new System.Drawing.Point(1 + (tWidth - xWidth) / 2, 2);
                    }
                }
                else if (ii_displayMode == 4) { //thumbs
                    m_setWindowHandle = pb_ch1thumb.Handle;
                    setDisplayMode(4, false);
                    // The thumbnail and single views keep their current height and only adjust
                    // width. A 16:9 source fills the fixed 256-pixel (thumb) or 512-pixel (single)
                    // slot, while a 4:3 source takes height*4/3 and is centred in that slot.
                    // Example: a thumb 144 high gives width 192 and x = 1 + (256 - 192)/2 = 33.
                    if (m_singleIs16x9) {
                        pb_ch1thumb.Width = 256;
                        pb_ch1thumb.Location = new System.Drawing.Point(1, pb_ch1thumb.Location.Y);//no change to height here
                    }
                    else {
                        xWidth = pb_ch1thumb.Height * 4 / 3;
                        pb_ch1thumb.Width = xWidth;
                        pb_ch1thumb.Location = new System.Drawing.Point(1 + (256 - xWidth) / 2, pb_ch1thumb.Location.Y);//no change to height here
                    }
                }
                else { // single
                    m_setWindowHandle = pb_ch1.Handle;
                    setDisplayMode(2, false);
                    if (m_singleIs16x9) {
                        pb_ch1.Width = 512;
                        pb_ch1.Location = new System.Drawing.Point(1, pb_ch1.Location.Y);//no change to height here
                    }
                    else {
                        // Same centring as the thumbnail in a 512-pixel slot: a height of 288
                        // gives width 384 and x = 1 + 128/2 = 65.
                        xWidth = pb_ch1.Height * 4 / 3;
                        pb_ch1.Width = xWidth;
                        pb_ch1.Location = new System.Drawing.Point(1 + (512 - xWidth) / 2, pb_ch1.Location.Y);//no change to height here
                    }
                }
            }
            #endregion displays
            #region setup_capture
            // Open SD and Open the Encoder
            m_appOptions.gx_encoder_dvcihd.encoderSHM = m_singleSHM;
            // The SHM name chosen above has just been stored into the encoder options. The colour
            // format is fixed to YUY2, matching the format string passed to openCapture.
            m_appOptions.gx_encoder_dvcihd.videoColourFormat = "YUY2";
            m_appOptions.runFlag = 0; //prevent any restarts code should use ImageWait and VideoWait to make this safe!
            // The flag is saved as well as set on each change. It is set back to 1 and saved at
            // setup_enable whether or not the capture opened.
            m_appOptions.saveOption("runFlag");

            if (isSourceAllowed) {
                // openCapture receives m_singleDevice by reference, and success is judged by
                // whether that field is non-null afterwards, not by the returned string. The
                // preview is drawn into the handle picked in the display step.
                openResult = openCapture(1, 1024, ref m_singleDevice, m_singleSource, m_appOptions.gx_encoder_dvcihd.videoSource, "YUY2", m_appOptions.gx_encoder_dvcihd.encoderSHM,
                                         m_appOptions.gx_encoder_dvcihd.shmRingSize, m_setWindowHandle, true);

                // A failed open leaves the encoder unopened and ix_encoder unchanged, and the
                // method goes on to the error GUI and returns false.
                if (m_singleDevice == null) {
                    Console.WriteLine("{0} Connect: openCapture({1}) Failed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_singleSource);
                    ib_previewActive = false;
                    st_filename_Text = "Error. [Open " + m_singleSource + " Failed]";
                    wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR NOT READY NO CAPTURE SOURCE " + m_singleSource);
                }
                else {
                    // Preview counts as active as soon as the device opens; the encoder step below
                    // can still clear it.
                    ib_previewActive = true;
                    st_filename_Text = "Init. [Capture Started..Encoder Warm Up]";
                    mediaTimer.Enabled = false;
                    Console.WriteLine("{0} Connect: openCapture({1}) opened at {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_singleSource, m_appOptions.gx_encoder_dvcihd.encoderSHM);

                    // Open Encoder
                    m_singleEncoder = new dvrENC_instance(this.Handle, 1094);
                    // The encoder is opened on the same SHM name that was given to the capture
                    // device. A failure here only clears ib_previewActive, and the device is
                    // closed after the wrapper below.
                    if (m_singleEncoder.open(m_singleSHM, false, 0, m_appOptions.gx_encoder_dvcihd.encoderTarget) == false) {
                        st_filename_Text = "Error. [EncStart " + m_singleSource + " Failed]";
                        Console.WriteLine("{0} Connect: openEncoder({1}) Failed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_singleSHM);
                        wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR EncStart " + m_singleSource + " Failed");
                        ib_previewActive = false;
                    }
                    else {
                        // Only this branch reports 1 with an OK message to
                        // wf_DVRinfo_setCmdReturn; every failure passes -1 with an ERR message.
                        st_filename_Text = "Ready.";
                        Console.WriteLine("{0} Connect: openEncoder({1}) opened OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_singleSHM);
                        wf_DVRinfo_setCmdReturn(0, 1, "OK DVR READY");
                    }
                    // The wrapper is built and started whether or not the encoder open succeeded.
                    // It takes its transcoding, audio recording and metering settings from
                    // options, reports state through guiStateCallback, and serves images to
                    // ix_httpd through image_SaveToStream.
                    ix_encoder = new PelnoVoEncoder(ref m_singleEncoder);
                    ix_encoder.transcodeEnable = m_appOptions.transcodeEnable;
                    ix_encoder.transcodePath = m_appOptions.transcoderPath;
                    ix_encoder.transcoderName = m_appOptions.transcoderName;
                    ix_encoder.enableAudioRecording = m_appOptions.gx_encoder_dvcihd.encoderEnableWavAudio;
                    ix_encoder.peakAudioMetering = m_appOptions.gb_vu_peakMeter;
                    ix_encoder.updateGui += new PelnoVoGuiStatusUpdate(guiStateCallback);
                    ix_httpd.imageServer += new PelnoVoImageServer(ix_encoder.image_SaveToStream);
                    ix_encoder.httpd_basePath = ix_httpd.FileBasePath;
                    // encoderStart is always given pb_status.Handle, whatever window the capture
                    // preview was bound to, together with the configured audio delay.
                    ix_encoder.encoderStart(true, pb_status.Handle, m_appOptions.audioDelay);
                    Console.WriteLine("{0} Connect: AudioEncoder Started ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    setTitle("");
                    // Unwinds an encoder open failure. The capture device is closed and both
                    // m_singleDevice and ix_encoder are cleared, so later code sees no device.
                    if (!ib_previewActive) {
                        st_filename_Text = "Error. [H264 Encoder Start Failed]";
                        openResult = closeCapture(ref m_singleDevice);
                        Console.WriteLine("{0} Connect: openEncoder({1}) ENC StartFailed {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_singleSHM, openResult);
                        m_singleDevice = null;
                        ix_encoder = null;
                        wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR H264 Encoder Start Failed");

                    }
                }
            }
            else {
                // Reached for an unknown ident or a missing license; nothing is opened.
                ib_previewActive = false; // no source or no license
                wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR NOT READY NO CAPTURE SOURCE");
            }
            #endregion setup_capture
            #region setup_enable
            // Set whatever the outcome above, so the flag is never left at 0 when the method
            // returns normally.
            m_appOptions.runFlag = 1; // enable database caller ImageWait to Register/VideoWait to Store to Database
            m_appOptions.saveOption("runFlag");
            // On failure the status icons and record buttons go into their error state and
            // recording is marked inactive. Windowed mode switches to display mode 0 so pb_status,
            // now holding the error image, is shown. False is returned before any full-screen bar,
            // black-box or input-switch setup.
            if (!ib_previewActive) {
                Console.WriteLine("{0} Connect: GUI - Not Ready", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                p_spaz.Image = ix_spaz_errImage;
                ib_recordActive = false;
                cb_stop.Enabled = false;
                cb_stop.ImageIndex = 1;
                cb_rec.ImageIndex = 0;
                pb_status.Image = ix_previewError;
                if (m_appOptions.useFullScreen == false) setDisplayMode(0, true);
                setTitle("");
                // wf_DVRinfo_set is called with the same arguments on this path and on the success
                // path below.
                wf_DVRinfo_set(524288, true);
                return false;
            }
            // The full-screen status bar is created and wired to st_store_Click only once, then
            // reused on later connects. In windowed mode any existing bar is unhooked,
            // force-closed and dropped, so a later full-screen connect builds a fresh one.
            if (m_appOptions.useFullScreen) {
                if (m_FS_StatusBar == null) {
                    m_FS_StatusBar = new FS_statusBar(m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS);
                    m_FS_StatusBar.storeClickEvent += st_store_Click;
                    m_FS_StatusBar.Show();
                    m_FS_StatusBar.BringToFront();
                }
                else {// already running its the SW mode restart
                    m_FS_StatusBar.BringToFront();
                }
                this.BringToFront();
            }
            else {
                if (m_FS_StatusBar != null) {
                    // Removing a newly created delegate works because delegates compare equal by
                    // target and method, so it matches the method-group handler added earlier.
                    m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent(st_store_Click);
                    m_FS_StatusBar.ForceClose();
                    m_FS_StatusBar = null;
                }
            }

            //run the watchdog for blackbox recording
            if (vu_license.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1 || (vu_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) == 1 && ib_isDedicatedBlackBox)) {
                // Black-box recording starts only with a BLACKBOX license, or a RECORD license on
                // a dedicated black-box unit, and only when both the record and delete-agent
                // options are on. Application.DoEvents first handles pending window messages, so
                // the GUI changes made above are processed before recording starts.
                if (m_appOptions.gb_bboxRecordEnable && m_appOptions.deleteAgentEnable) {
                    Console.WriteLine("{0} DVCiHDmain_Connect: Flush Events", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    Application.DoEvents();
                    Console.WriteLine("{0} DVCiHDmain_Connect: StartingBlackBox", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    startBlackBoxRecording();
                }
            }
            wf_DVRinfo_set(524288, true);
            #endregion setup_enable
            #region initialise SWInput if IP or SWITCH source type
            //HD switch encoders support RTSP->RTSP transcoding and input switching
            if (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper().StartsWith("IP")) {
                // Reaching this point requires ib_previewActive, which is only true while
                // m_singleDevice is set, so ipCommand can be called on it. An IP source offers
                // input switching only when its numbered RTSP options return a non-empty
                // alternative URL for index -1. Otherwise only the main stream is used and the
                // selector stays hidden.
                bool m_transcodeOK = false;
                m_singleDevice.ipCommand("osd", "disable");
                switch (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper()) {
                    case "IP1":
                        if (m_appOptions.gx_encoder_rtsp1.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP2":
                        if (m_appOptions.gx_encoder_rtsp2.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP3":
                        if (m_appOptions.gx_encoder_rtsp3.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP4":
                        if (m_appOptions.gx_encoder_rtsp4.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP5":
                        if (m_appOptions.gx_encoder_rtsp5.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP6":
                        if (m_appOptions.gx_encoder_rtsp6.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP7":
                        if (m_appOptions.gx_encoder_rtsp7.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP8":
                        if (m_appOptions.gx_encoder_rtsp8.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP9":
                        if (m_appOptions.gx_encoder_rtsp9.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP10":
                        if (m_appOptions.gx_encoder_rtsp10.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP11":
                        if (m_appOptions.gx_encoder_rtsp11.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                    case "IP12":
                        if (m_appOptions.gx_encoder_rtsp12.getAltUrl(-1) != "") m_transcodeOK = true;
                        break;
                }
                if (m_transcodeOK) {
                    wf_inputSelectorShow();
                    // Every switch-input slot is zeroed before slot 0 gets the value returned by
                    // setInputSelection, so no selection from an earlier connect survives.
                    for (int i = 0; i < m_multiSWinput.Length; i++) m_multiSWinput[i] = 0;
                    switch (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper()) {
                        case "IP1":
                            // IP sources pass null as the device to setInputSelection, while SW
                            // sources below pass m_singleDevice. In both, the options object
                            // passed is the one numbered like the ident.
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp1);
                            break;
                        case "IP2":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp2);
                            break;
                        case "IP3":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp3);
                            break;
                        case "IP4":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp4);
                            break;
                        case "IP5":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp5);
                            break;
                        case "IP6":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp6);
                            break;
                        case "IP7":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp7);
                            break;
                        case "IP8":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp8);
                            break;
                        case "IP9":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp9);
                            break;
                        case "IP10":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp10);
                            break;
                        case "IP11":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp11);
                            break;
                        case "IP12":
                            m_multiSWinput[0] = setInputSelection(null, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_rtsp12);
                            break;
                        default:
                            m_multiSWinput[0] = 0;
                            btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
                            btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
                            btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
                            btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
                            break;
                    }
                }
                else { // only main stream for IP Encoder
                    wf_inputSelectorShow(false, "");
                }
            }
            else if (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper().StartsWith("SW")) {
                // Switch sources always show the input selector, with no alternative-URL check,
                // after the same ipCommand("osd", "disable") call that IP sources make.
                m_singleDevice.ipCommand("osd", "disable");
                wf_inputSelectorShow();
                for (int i = 0; i < m_multiSWinput.Length; i++) m_multiSWinput[i] = 0;

                switch (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper()) {
                    case "SW1":
                        m_multiSWinput[0] = setInputSelection(m_singleDevice, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_sw1);
                        break;
                    case "SW2":
                        m_multiSWinput[0] = setInputSelection(m_singleDevice, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_sw2);
                        break;
                    case "SW3":
                        m_multiSWinput[0] = setInputSelection(m_singleDevice, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_sw3);
                        break;
                    case "SW4":
                        m_multiSWinput[0] = setInputSelection(m_singleDevice, m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper(), m_appOptions.gx_encoder_sw4);
                        break;
                    default:
                        m_multiSWinput[0] = 0;
                        btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
                        btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
                        btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
                        btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
                        break;
                }
            }
            else { //only main stream for HD-SDI and HDMI Encoders
                // Every other source, SD included, hides the selector.
                wf_inputSelectorShow(false, "");
            }
            #endregion initialise SWInput

            // Capture and encoder are running and any switch inputs have been set.
            return true;
        }
        #endregion manageConnection
    }
}
