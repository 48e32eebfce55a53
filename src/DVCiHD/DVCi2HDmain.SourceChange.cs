/*
 * Switches the source shown on one pane of the four-pane QUAD preview, and clears a pane. The menu
 * handler takes a slot ident such as SD1 or HDMI2 from the clicked item's text and passes it, with
 * the channel, to cf_changeSource. That method closes any encoder and capture already on the
 * channel and records the ident in the comma-separated encoderIdent option. It then maps the ident
 * to a device string and a slot name, sizes the preview box, opens capture, and once capture is
 * open starts an encoder on the same slot name. cf_disableSource does the same teardown and writes
 * BNK into that channel's position. Both work only in QUAD capture mode, on channels 0 to 3, and
 * share the per-channel m_multi arrays indexed by channel.
 */
#region namespace_imports
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;  // Encoding
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using System.Linq;
using System.Management;
using System.Web;

using PelnoVo.AudioDevice;
#endregion namespace_imports
namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        #region constructor
        #endregion constructor

        #region callbacks
        #endregion callbacks
        #region usercontrols

        #region comboBoxControls
        /// <summary>
        /// Returns true only when both the capture device and the encoder opened for this channel.
        /// Every false return after the early checks also reports "ERR DVR NOT READY" through
        /// wf_DVRinfo_setCmdReturn. The two early returns (wrong mode, channel out of range) report
        /// nothing and change no state.
        /// </summary>
        private bool cf_changeSource(int channel, string sourceString) // user selects "SD1:" for example; switches capture to SD1
        {
            // A fresh license object is created on each call, so license state is read again every
            // time a source is switched.
            PelnoVoLicense     g_cLicense = new PelnoVoLicense();
            bool bDisableOverlays = true;

            int leftEdge = this.Width - 210;
            int displayHeight = this.Height;

            // Outside QUAD mode the call is refused before anything is checked or torn down.
            if (ii_captureMode != (int)dvrOptions.Modes.QUAD) return false;

            // cf_checkLicense counts as granted only when it returns exactly 1; any other value
            // means the feature is absent. The plain name and its single-channel form are treated
            // as the same license.
            bool b_SD = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 ||
                   g_cLicense.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1;

            bool b_SD2 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1;
            bool b_SD3 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1;
            bool b_SD4 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1;

            bool b_HD = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 ||
                   g_cLicense.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1;

            bool b_HD2 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1;
            bool b_HD3 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1;
            bool b_HD4 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1;

            bool b_HDMI = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 ||
                   g_cLicense.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1;
            
            bool b_HDMI2 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1;
            bool b_HDMI3 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1;
            bool b_HDMI4 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1;

            // Any of three license names grants the first IP channel.
            bool b_IP1 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1 ||
                g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1 ||
                g_cLicense.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1;

            bool b_IP2 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1;
            
            bool b_IP3 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1;
            // A four-channel IP license can come from either of two license names.
            bool b_IP4 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 ||
                g_cLicense.cf_checkLicense(ref m_licenseInfo, "RTSP-QUAD", false) == 1;
            bool b_IP8 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1;
            bool b_IP12 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1;

            bool b_SW1 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SW1C", false) == 1;
            bool b_SW2 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1;
            bool b_SW3 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1;
            bool b_SW4 = g_cLicense.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1;

            bool b_DUALENC = g_cLicense.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) == 1;
            bool b_TRIENC = g_cLicense.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) == 1;
            bool b_QUADENC = g_cLicense.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) == 1;

            // The most capable encoder license wins: QUADENC gives 4 even when DUALENC is also
            // held, and with none of the three the limit stays at 1.
            int i_channelLimit = 1;
            
            if (b_QUADENC) i_channelLimit = 4;
            
            else if (b_TRIENC) i_channelLimit = 3;
            
            else if (b_DUALENC) i_channelLimit = 2;
            
            else i_channelLimit = 1;

            // Keeps the limit within the four QUAD channels.
            if (i_channelLimit > 4) i_channelLimit = 4;

            // Sixteen per-call entries, all reset to off and empty below. The source switch fills
            // only the entry for the channel being changed.
            bool[] m_maskEnable = new bool[16];
            string[] m_maskFile = new string[16];

            for (int idx = 0; idx < 16; idx++)
            {
                m_maskEnable[idx] = false;
                m_maskFile[idx] = "";
            }


            // Guards every per-channel array access below. Nothing is torn down for an
            // out-of-range channel.
            if (channel < 0 || channel >= 4)
                return false;

            // The encoder is closed before the capture device. This is the reverse of setup
            // further down, where capture opens first and the encoder then opens on the same slot
            // name.
            if (m_multiEncoder[channel] != null)
            {
                m_multiEncoder[channel].close(true);
                m_multiEncoder[channel] = null;
            }

            PictureBox pb_selectedChannelWindow;
            CheckBox   cb_selectedPopOutCheckbox;
            // Picks the preview box and its UnDock checkbox for the channel: 0 to pb_ch1 and
            // cbx_QpopOut_CH1, up to 3 to pb_ch4 and cbx_QpopOut_CH4.
            switch (channel)
            {
                case 0:
                    pb_selectedChannelWindow = pb_ch1;
                    cb_selectedPopOutCheckbox = cbx_QpopOut_CH1;
                    break;
                case 1:
                    pb_selectedChannelWindow = pb_ch2;
                    cb_selectedPopOutCheckbox = cbx_QpopOut_CH2;
                    break;
                case 2:
                    pb_selectedChannelWindow = pb_ch3;
                    cb_selectedPopOutCheckbox = cbx_QpopOut_CH3;
                    break;
                case 3:
                    pb_selectedChannelWindow = pb_ch4;
                    cb_selectedPopOutCheckbox = cbx_QpopOut_CH4;
                    break;
                default:
                    Console.WriteLine("{0} MultiConnect: iPreviewQUAD Selection failed for {1}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[channel]);

                    pb_selectedChannelWindow = pb_ch1;
                    cb_selectedPopOutCheckbox = cbx_QpopOut_CH1;
                    break;
            }

            // Clears the previous connection on this channel: the device, its window handle, the
            // ident (reset to the BNK placeholder) and any pop-out window. The UnDock checkbox is
            // hidden and unchecked with Tag -1, and it only becomes visible again after a later
            // successful encoder open.
            if (m_multiDevice[channel] != null) // reset after previous connect
            {
                closeCapture(ref m_multiDevice[channel]);
                m_multiDevice[channel] = null;
                m_multiDeviceWindow[channel] = (IntPtr)0;
                m_multiSourceEncodeSlotIdent[channel] = "BNK";

                if (iw_PopOutVideoWindow[channel] != null)
                { // just in case the form object pointer is not null
                    if (m_appOptions.enablePipMode)
                        iw_PopOutVideoWindow[channel].Close();
                    else
                        iw_PopOutVideoWindow[channel].Close();
                }

                cb_selectedPopOutCheckbox.Checked = false;
                cb_selectedPopOutCheckbox.Text    = "UnDock";
                cb_selectedPopOutCheckbox.Tag     = -1;
                cb_selectedPopOutCheckbox.Visible = false;
            }

            // encoderInView is read before the channel's ident changes. That lets the comparison
            // below tell whether the newly chosen source is the one already selected for single
            // view.
            string st_encoderInView = m_appOptions.gx_encoder_dvcihd.encoderInView;
            m_multiSelectedSingle = -1;
            
            string wk_string = m_appOptions.gx_encoder_dvcihd.encoderIdent;
            // encoderIdent holds one ident per channel, in channel order, separated by commas.
            String[] sCh_array = wk_string.Split(',');
            
            // Pads the list when it has fewer entries than the target channel needs. Example:
            // encoderIdent "SD1" and channel 2 split to one entry, are resized to three and padded
            // to SD1,BNK,BNK, then position 2 is set below, so SD1,BNK,SD2 is saved with
            // m_multiNoSource 3.
            if (channel >= sCh_array.Length)
            {   //SPECIAL CASE:: src swap events in QUAD, when no channels have been selected...
                int oldLength = sCh_array.Length;
                Array.Resize<String>(ref sCh_array, channel + 1);
                for (int i = oldLength; i <= channel; i++)
                    sCh_array[i] = "BNK";
                m_multiNoSource = channel + 1;
            }
            
            // Only this channel's position is replaced; the other channels' idents are written
            // back unchanged.
            sCh_array[channel] = sourceString;

            wk_string = String.Join(",", sCh_array);
            m_appOptions.gx_encoder_dvcihd.encoderIdent = wk_string;
            // Saved before capture is attempted, so the chosen ident stays in the option even if
            // opening the device fails below.
            m_appOptions.saveOption("encoderIdent");
            m_multiSourceEncodeSlotIdent[channel] = sourceString;

            if (m_multiSourceEncodeSlotIdent[channel] == st_encoderInView)
                m_multiSelectedSingle = channel;

            // Starts as widescreen. Only the SD cases switch it to 4:3, and that choice drives the
            // preview box width and position further down.
            m_multiIs16x9[channel] = true;
            // Maps the ident to its capture device string and slot name, and sets the mask flag
            // when a license covering that slot is held. Licenses are tiered: each slot accepts
            // its own license or any higher count. For example, SD2 is enabled by SD2C, SD3C or
            // SD4C but not by SD1C.
            switch(m_multiSourceEncodeSlotIdent[channel])
            {
                case "SD1":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD1;
                    m_multiSHM[channel] = "NMC1SHM";
                    if (b_SD || b_SD2 || b_SD3 || b_SD4) m_maskEnable[channel] = true;
                    break;
                case "SD2":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD2;
                    m_multiSHM[channel] = "NMC2SHM";
                    if (b_SD2 || b_SD3 || b_SD4) m_maskEnable[channel] = true;
                    break;
                case "SD3":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD3;
                    m_multiSHM[channel] = "NMC3SHM";
                    if (b_SD3 || b_SD4) m_maskEnable[channel] = true;
                    break;
                case "SD4":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD4;
                    m_multiSHM[channel] = "NMC4SHM";
                    if (b_SD4) m_maskEnable[channel] = true;
                    break;
                // SD5 to SD8 share slot names with HDMI1 to HDMI4 and also accept the HDMI
                // licenses, each at its matching count or higher.
                case "SD5":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD5;
                    m_multiSHM[channel] = "NMCASHM";
                    if (b_SD4 || b_HDMI || b_HDMI2 || b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "SD6":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD6;
                    m_multiSHM[channel] = "NMCBSHM";
                    if (b_SD4 || b_HDMI2 || b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "SD7":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD7;
                    m_multiSHM[channel] = "NMCCSHM";
                    if (b_SD4 || b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "SD8":
                    m_multiIs16x9[channel] = false;
                    m_multiSourceDeviceString[channel] = m_captureSD8;
                    m_multiSHM[channel] = "NMCDSHM";
                    if (b_SD4 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "HD1":
                    m_multiSourceDeviceString[channel] = m_captureHD1;
                    m_multiSHM[channel] = "NMC5SHM";
                    if (b_HD || b_HD2 || b_HD3 || b_HD4) m_maskEnable[channel] = true;
                    break;
                case "HD2":
                    m_multiSourceDeviceString[channel] = m_captureHD2;
                    m_multiSHM[channel] = "NMC6SHM";
                    if (b_HD2 || b_HD3 || b_HD4) m_maskEnable[channel] = true;
                    break;
                case "HD3":
                    m_multiSourceDeviceString[channel] = m_captureHD3;
                    m_multiSHM[channel] = "NMC7SHM";
                    if (b_HD3 || b_HD4) m_maskEnable[channel] = true;
                    break;
                case "HD4":
                    m_multiSourceDeviceString[channel] = m_captureHD4;
                    m_multiSHM[channel] = "NMC8SHM";
                    if (b_HD4) m_maskEnable[channel] = true;
                    break;
                case "HDMI1":
                    m_multiIs16x9[channel] = true;
                    m_multiSourceDeviceString[channel] = m_captureHDMI1;
                    m_multiSHM[channel] = "NMCASHM";
                    if (b_HDMI || b_HDMI2 || b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "HDMI2":
                    m_multiIs16x9[channel] = true;
                    m_multiSourceDeviceString[channel] = m_captureHDMI2;
                    m_multiSHM[channel] = "NMCBSHM";
                    if (b_HDMI2 || b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "HDMI3":
                    m_multiIs16x9[channel] = true;
                    m_multiSourceDeviceString[channel] = m_captureHDMI3;
                    m_multiSHM[channel] = "NMCCSHM";
                    if (b_HDMI3 || b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "HDMI4":
                    m_multiIs16x9[channel] = true;
                    m_multiSourceDeviceString[channel] = m_captureHDMI4;
                    m_multiSHM[channel] = "NMCDSHM";
                    if (b_HDMI4) m_maskEnable[channel] = true;
                    break;
                case "IP1":
                    m_multiSourceDeviceString[channel] = m_captureIP1;
                    m_multiSHM[channel] = "NMCWSHM";
                    if (b_IP1 || b_IP2 || b_IP3 || b_IP4 || b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP2":
                    m_multiSourceDeviceString[channel] = m_captureIP2;
                    m_multiSHM[channel] = "NMCXSHM";
                    if (b_IP2 || b_IP3 || b_IP4 || b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP3":
                    m_multiSourceDeviceString[channel] = m_captureIP3;
                    m_multiSHM[channel] = "NMCYSHM";
                    if (b_IP3 || b_IP4 || b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP4":
                    m_multiSourceDeviceString[channel] = m_captureIP4;
                    m_multiSHM[channel] = "NMCZSHM";
                    if (b_IP4 || b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                // IP5 to IP8 need the eight- or twelve-channel IP license, and IP9 to IP12 need
                // the twelve-channel one.
                case "IP5":
                    m_multiSourceDeviceString[channel] = m_captureIP5;
                    m_multiSHM[channel] = "NIP5SHM";
                    if (b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP6":
                    m_multiSourceDeviceString[channel] = m_captureIP6;
                    m_multiSHM[channel] = "NIP6SHM";
                    if (b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP7":
                    m_multiSourceDeviceString[channel] = m_captureIP7;
                    m_multiSHM[channel] = "NIP7SHM";
                    if (b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP8":
                    m_multiSourceDeviceString[channel] = m_captureIP8;
                    m_multiSHM[channel] = "NIP8SHM";
                    if (b_IP8 || b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP9":
                    m_multiSourceDeviceString[channel] = m_captureIP9;
                    m_multiSHM[channel] = "NIP9SHM";
                    if (b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP10":
                    m_multiSourceDeviceString[channel] = m_captureIP10;
                    m_multiSHM[channel] = "NIPASHM";
                    if (b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP11":
                    m_multiSourceDeviceString[channel] = m_captureIP11;
                    m_multiSHM[channel] = "NIPBSHM";
                    if (b_IP12) m_maskEnable[channel] = true;
                    break;
                case "IP12":
                    m_multiSourceDeviceString[channel] = m_captureIP12;
                    m_multiSHM[channel] = "NIPCSHM";
                    if (b_IP12) m_maskEnable[channel] = true;
                    break;
                case "SW1":
                    m_multiSourceDeviceString[channel] = m_captureSW1;
                    m_multiSHM[channel] = "NMCJSHM";
                    if (b_SW1 || b_SW2 || b_SW3 || b_SW4) m_maskEnable[channel] = true;
                    break;
                case "SW2":
                    m_multiSourceDeviceString[channel] = m_captureSW2;
                    m_multiSHM[channel] = "NMCKSHM";
                    if ( b_SW2 || b_SW3 || b_SW4) m_maskEnable[channel] = true;
                    break;
                case "SW3":
                    m_multiSourceDeviceString[channel] = m_captureSW3;
                    m_multiSHM[channel] = "NMCLSHM";
                    if ( b_SW3 || b_SW4) m_maskEnable[channel] = true;
                    break;
                case "SW4":
                    m_multiSourceDeviceString[channel] = m_captureSW4;
                    m_multiSHM[channel] = "NMCMSHM";
                    if (b_SW4) m_maskEnable[channel] = true;
                    break;
                // An unrecognised ident still proceeds to openCapture, using the BNK device string
                // and a fixed slot name with masking off. The failure branch below then handles a
                // device that does not open.
                default:
                    Console.WriteLine("{0} MultiConnect: SOURCE Unknown ID={1} Ident=[{2}]",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),channel, m_multiSourceEncodeSlotIdent[channel]);
                    m_multiSourceDeviceString[channel] = "BNK";
                    m_multiSHM[channel] = "NMC5SHM";
                    m_maskEnable[channel] = false;
                    break;
            }

            // PROBLEM:: QUAD, any selection changes channel 1. tweak encoderInView ("SD1") so we get to CH2-CH4 
            if (m_multiSelectedSingle == -1)
            {
                // When the new source is not the one in single view, single view falls back to
                // channel 0. encoderInView is rewritten to channel 0's ident, so a later switch on
                // channels 1 to 3 is compared against channel 0 rather than an older value. Only
                // encoderIdent is passed to saveOption here.
                m_multiSelectedSingle = 0;
                st_encoderInView = m_multiSourceEncodeSlotIdent[0];
                m_appOptions.gx_encoder_dvcihd.encoderInView = st_encoderInView;
            }
            
            // The box's window handle is captured for openCapture, and the channel number goes
            // into Tag so the box can be traced back to its channel.
            m_multiDeviceWindow[channel] = pb_selectedChannelWindow.Handle;

            pb_selectedChannelWindow.Tag = channel;

            if (m_multiIs16x9[channel])
            {   //long layout: horiztonal preview: HD or HDMI

                // Widescreen panes take a full 512-pixel column. Even channels (0, 2) start at x =
                // 1 and odd channels (1, 3) at x = 513. The vertical position is kept.
                pb_selectedChannelWindow.Width = 512;

                //re-assign starting window position for CH2, CH4
                pb_selectedChannelWindow.Location = new System.Drawing.Point
                    ( 1 + (channel%2 * 512), pb_selectedChannelWindow.Location.Y);
            }
            else
            {   //SD:source; adjust based on actual HxW @4:3 portrait, set aspect ratio 4:3; 
                // 4:3 width comes from the current height with integer division. Example: height
                // 288 gives 384. Channel 1 is then placed at 1 + 512 + (512 - 384) / 2 = 577,
                // centred in its 512-pixel column.
                int calcWidth = pb_selectedChannelWindow.Height * 4 / 3;

                pb_selectedChannelWindow.Width = calcWidth;  // square pixels

                //re-assign starting window position for CH2, CH4
                pb_selectedChannelWindow.Location = new System.Drawing.Point
                    ( 1 + (channel%2 * 512) + ((512-calcWidth)/2), pb_selectedChannelWindow.Location.Y);
            }

            // Overlays stay enabled only for idents listed in overlayDeSelectionList; every other
            // source opens with overlays disabled.
            if (m_appOptions.overlayDeSelectionList.Contains(m_multiSourceEncodeSlotIdent[channel]))
                bDisableOverlays = false;
            else
                bDisableOverlays = true;

            // Records the channel as its own device id. The failure branch resets it to -1.
            m_multiSourceEncodeSourceDevId[channel] = channel;

            // Capture ids are 1024 plus the channel, and encoder ids further down are 1094 plus
            // the channel, which keeps the four channels' ids distinct. The frame format is fixed
            // to YUY2, and the slot name chosen above is passed along with the ring size and
            // preview window handle.
            openCapture(1, 1024 + channel,
                ref m_multiDevice[channel], m_multiSourceDeviceString[channel],
                m_appOptions.gx_encoder_dvcihd.videoSource,
                "YUY2",
                m_multiSHM[channel],
                m_appOptions.gx_encoder_dvcihd.shmRingSize,
                m_multiDeviceWindow[channel],
                bDisableOverlays);

            // A null device means openCapture failed. The slot is marked BNK with device id -1,
            // the status text shows the failing device, and the failure is reported before
            // returning. The encoderIdent already saved above is not rolled back.
            if (m_multiDevice[channel] == null)
            {
                Console.WriteLine("{0} MultiConnect: openCapture({1}) Failed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),m_multiSourceDeviceString[channel]);
                st_filename_Text = "Error. [Open " + m_multiSourceDeviceString[channel] + " Failed]";
                m_multiSourceEncodeSlotIdent[channel] = "BNK";
                m_multiSourceEncodeSourceDevId[channel] = -1;
                this.cf_UpdatePreviewVisuals(true);
                wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR NOT READY");

                return false; // encoder doesnt have a source
            }
            // Preview visuals are refreshed on both the failure and the success path.
            this.cf_UpdatePreviewVisuals(true);

            // capture started; select appropriate signal on the QUAD switch, if used:
            if (m_multiSourceEncodeSlotIdent[channel].StartsWith("SW"))
            {
                switch (m_multiSourceEncodeSlotIdent[channel])
                {
                    case "SW1":
                        m_multiSWinput[channel] = setInputSelection(m_multiDevice[channel],
                          m_multiSourceEncodeSlotIdent[channel], m_appOptions.gx_encoder_sw1);
                        break;
                    case "SW2":
                        m_multiSWinput[channel] = setInputSelection(m_multiDevice[channel],
                          m_multiSourceEncodeSlotIdent[channel], m_appOptions.gx_encoder_sw2);
                        break;
                    case "SW3":
                        m_multiSWinput[channel] = setInputSelection(m_multiDevice[channel],
                          m_multiSourceEncodeSlotIdent[channel], m_appOptions.gx_encoder_sw3);
                        break;
                    case "SW4":
                        m_multiSWinput[channel] = setInputSelection(m_multiDevice[channel],
                          m_multiSourceEncodeSlotIdent[channel], m_appOptions.gx_encoder_sw4);
                        break;
                    default:
                        break;
                    }
            }

            Console.WriteLine("{0} MultiConnect: openCapture(CH{1}, DEV{2}, SHM{3}) OK", 
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), channel, m_multiSourceDeviceString[channel],
                m_multiSHM[channel]);

            // Marks preview as running once at least one capture has opened. This is set before
            // the encoder is tried, so it stays true even if the encoder open below fails.
            ib_previewActive = true;

            this.cf_UpdatePreviewVisuals(true);

            this.cf_UpdatePreviewVisuals(true);

            // Stays false unless openEx succeeds, so a capture that is not open, or a failed
            // encoder, both end in the error report below.
            bool b_connectOk = false;

            if (m_multiDevice[channel] != null)
            {
                // The encoder is created only for an open capture. The window handle is passed so
                // the encoder instance is tied to this form, and openEx receives the same slot
                // name that capture was given, plus the encoder target and the channel's ident.
                if (m_multiDevice[channel].isOpen())
                {
                    m_multiEncoder[channel] = new dvrENC_instance(this.Handle, 1094 + channel);

                    // On encoder failure the capture stays open and the failure is shown in the
                    // status text. The method still returns false.
                    if (m_multiEncoder[channel].openEx(m_multiSHM[channel], false, 0, m_appOptions.gx_encoder_dvcihd.encoderTarget, m_multiSourceEncodeSlotIdent[channel]) == false)
                    {
                        st_filename_Text = "Error. [EncStart " + m_multiSourceDeviceString[channel] + " Failed]";
                        Console.WriteLine("{0} MultiConnect: openEncoder(CH{1}, {2}) Failed",
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), channel,  m_multiSHM[channel]);
                    }
                    else
                    {   
                        st_filename_Text = "Ready.";
                        b_connectOk = true;
                        Console.WriteLine("{0} MultiConnect: openEncoder(CH{1}, {2}) opened OK",
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), channel, m_multiSHM[channel]);
                        // The UnDock checkbox is shown only when undocking is enabled, the form is
                        // not in full screen, and the display mode is MULTICONNECT.
                        if (m_appOptions.enableUnDock  // not showing this button in single popout, 
                            && !m_appOptions.useFullScreen
                            && (this.ii_displayMode == (int)dvrOptions.displayModes.MULTICONNECT))
                            cb_selectedPopOutCheckbox.Visible = true;
                    }
                }
                else
                {
                    Console.WriteLine("{0} MultiConnect: openEncoder( CH{1}, {2}) CaptureNotOpen SKIPPED",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), channel,  m_multiSHM[channel]);
                }
            }

            // The outcome is reported once here: 1 with "OK DVR READY" on success, -1 with "ERR
            // DVR NOT READY" otherwise. The returned bool matches the reported flag.
            if (b_connectOk)
            {   
                wf_DVRinfo_setCmdReturn(0, 1, "OK DVR READY");     // command, success_flag, status_string
                return true;
            }
            else
            {
                wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR NOT READY");     // command, success_flag, status_string
                return false;
            }
        }// end service function cf_changeSource
        #endregion comboBoxControls

        #region capturesAndTimeLines
        /// <summary>
        /// Uses the same mode and range checks and the same teardown order as cf_changeSource. It
        /// returns true whenever those checks pass, even if nothing was open on the channel.
        /// </summary>
        private bool cf_disableSource(int channel) // user selects "UnDock" ; this version pulls window from PopOutWindos and closes.
        {
            if (ii_captureMode != (int)dvrOptions.Modes.QUAD) return false;

            if (channel < 0 || channel >= 4)
                return false;

            // Encoder first, then capture, matching the teardown order in cf_changeSource.
            if (m_multiEncoder[channel] != null)
            {
                m_multiEncoder[channel].close(true);
                m_multiEncoder[channel] = null;
            }

            if (m_multiDevice[channel] != null) // reset after previous connect
            {
                // closeCapture returns a string that is only written to the console log.
                string st_dev = closeCapture(ref m_multiDevice[channel]);
                m_multiDevice[channel] = null;
                m_multiDeviceWindow[channel] = (IntPtr)0;
                m_multiSourceEncodeSlotIdent[channel] = "BNK";
                Console.WriteLine(
                    "{0} DVCiHDmain_MultiDisconnect: closeCapture({1} = {2}",
                    (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")), channel, st_dev);

                if (iw_PopOutVideoWindow[channel] != null)
                { // just in case the form object pointer is not null
                    if (m_appOptions.enablePipMode)
                        iw_PopOutVideoWindow[channel].Close();
                    else
                        iw_PopOutVideoWindow[channel].Close();
                }

                // Resets the channel's UnDock checkbox to its hidden, unchecked state with Tag -1.
                // This is the same state cf_changeSource gives the checkbox before it reconnects.
                switch (channel)
                {
                    case 0:
                        cbx_QpopOut_CH1.Checked = false;
                        cbx_QpopOut_CH1.Text = "UnDock";
                        cbx_QpopOut_CH1.Visible = false;
                        cbx_QpopOut_CH1.Tag = -1;
                        break;
                    case 1:
                        cbx_QpopOut_CH2.Checked = false;
                        cbx_QpopOut_CH2.Text = "UnDock";
                        cbx_QpopOut_CH2.Visible = false;
                        cbx_QpopOut_CH2.Tag = -1;
                        break;
                    case 2:
                        cbx_QpopOut_CH3.Checked = false;
                        cbx_QpopOut_CH3.Text = "UnDock";
                        cbx_QpopOut_CH3.Visible = false;
                        cbx_QpopOut_CH3.Tag = -1;
                        break;
                    case 3:
                        cbx_QpopOut_CH4.Checked = false;
                        cbx_QpopOut_CH4.Text = "UnDock";
                        cbx_QpopOut_CH4.Visible = false;
                        cbx_QpopOut_CH4.Tag = -1;
                        break;
                    default:
                        cbx_QpopOut_CH1.Checked = false;
                        cbx_QpopOut_CH1.Text = "UnDock";
                        cbx_QpopOut_CH1.Visible = false;
                        cbx_QpopOut_CH1.Tag = -1;
                        break;
                }

            }

            string st_encoderInView = m_appOptions.gx_encoder_dvcihd.encoderInView;
            // Single-view selection is reset to none. Unlike cf_changeSource, this method does not
            // pick a fallback channel.
            m_multiSelectedSingle = -1;

            string wk_string = m_appOptions.gx_encoder_dvcihd.encoderIdent;
            String[] sCh_array = wk_string.Split(',');
            // Same padding as cf_changeSource, so a channel past the end of the list can still be
            // cleared. Unlike that method, m_multiNoSource is left unchanged here.
            if (channel >= sCh_array.Length)
            {
                int oldLength = sCh_array.Length;
                Array.Resize<String>(ref sCh_array, channel + 1);
                for (int i = oldLength; i <= channel; i++)
                    sCh_array[i] = "BNK";
            }
            // Only this channel's position becomes BNK; the other channels keep their saved
            // idents.
            sCh_array[channel] = "BNK";
            wk_string = String.Join(",", sCh_array);
            m_appOptions.gx_encoder_dvcihd.encoderIdent = wk_string;
            m_appOptions.saveOption("encoderIdent");

            return true;
        } // end service function cf_DisableSource

        /// <summary>
        /// Menu click handler for source selection. The clicked item's parent menu entry must hold
        /// the channel as a boxed int in Tag; any other Tag type throws when it is cast to int.
        /// </summary>
        private void tsmi_channelSourceSelection_click(Object sender, EventArgs e)
        {
            ToolStripItem tsmi_newChannelSelection = (ToolStripItem)sender;

            ToolStripItem tsmi_ownerSelected = (ToolStripItem)tsmi_newChannelSelection.OwnerItem;

            int channel = (int)tsmi_ownerSelected.Tag;

            string wk_text = tsmi_newChannelSelection.Text;

            // The ident is the text before the first colon, taken as is. Example: "SD1: Composite"
            // passes "SD1". Items with no colon, or with a colon as the first character, are
            // ignored.
            int idx = wk_text.IndexOf(':');

            if (idx > 0) cf_changeSource(channel, wk_text.Substring(0, idx));

        } //end event handler
        /// <summary>
        /// Builds display text for an IP source entry. A GENERIC source type is shown by its
        /// protocol; any other type is shown by the source type itself. Example: index 2 with
        /// GENERIC and protocol rtsp gives "IP2 : rtsp:" followed by the address.
        /// </summary>
        public string getUrlFromConfig(int index, tbl_rtspConfig aConfig)
        {
            string wk_url;
            if (aConfig.sourceType.Contains("GENERIC"))
            {
                wk_url = "IP" + index.ToString() + " : " + aConfig.protocol + ":" + aConfig.ipAddress;
            }
            else
            {
                wk_url = "IP" + index.ToString() + " : " + aConfig.sourceType + ":" + aConfig.ipAddress;
            }
            return wk_url;
        }
        #endregion capturesAndTimeLines
        #endregion usercontrols
    } // end class DVCi2HDmain
} // end namespace PelnoVo.DVCiHD
