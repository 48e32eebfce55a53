/*
 * Starts the multichannel capture path of the main form. It first prepares the external overlay
 * serial port. It then uses license checks to decide which source families, and how many encoders,
 * are allowed, and parses the comma-separated encoder ident list into parallel per-slot arrays:
 * ident, device string, shared-memory name, aspect flag and license flag. Each slot gets a preview
 * window handle from either the quad grid or the thumbnail strip. A capture is opened for each
 * licensed slot, and for every capture that opened, a slot encoder reading the same shared-memory
 * name; if any encoder opened, one PelnoVoEncoder over m_singleEncoder is wired to the GUI and
 * HTTP image server and started. The method returns true when already active or when at least one
 * capture opened, returns false after switching the GUI to its error state, and throws when the
 * capture mode is not 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Management.Automation;
using System.Management;
using System.Web;
using System.Security.Principal;
using System.Net.Mail;
using PelnoVo;
using PelnoVo.HDEncoder;

using NAudio;
using NAudio.CoreAudioApi;

namespace PelnoVo.DVCiHD {
	public partial class DVCi2HDmain: System.Windows.Forms.Form {
		///<summary>
		///Start Multichannel Input (Capture)
		///</summary>
		private bool DVCiHDmain_MultiConnect() {
			// One license checker serves every cf_checkLicense call below. Each call passes
			// m_licenseInfo by ref, so the checker can update that shared field, and only a result
			// of 1 is treated as licensed.
			var l_licenseCheck = new PelnoVoLicense();

			// Hiding the input selector and zeroing every m_multiSWinput entry happen before the
			// preview-active early return, so they run on every call, including repeat calls while
			// capture is already running.
			wf_inputSelectorShow(false, "");
			for (int ii=0; ii<m_multiSWinput.Length; ii++) {
				m_multiSWinput[ii] = 0;
			}

			// The external overlay port follows the option on each call: it is opened or reopened
			// when the option is on and closed when it is off.
			if (m_appOptions.gb_overlayUseExternal) {
				if (m_overlayExternalSerial == null) {
					// The port is created only once; later calls reuse the same object and just
					// reopen it. The port name comes from options, and the line settings are fixed
					// at 9600 baud, 8 data bits, 1 stop bit, no parity and no handshake.
					m_overlayExternalSerial = new serialOutput(m_appOptions.gs_overlayExternalPort, "9600", "8", "1", "N", "None");
					// A failed open is only logged. Connecting continues without the overlay port,
					// and the object stays assigned, so the next call takes the reopen branch.
					if (m_overlayExternalSerial.Open() != serialOutput.serialResult.Success) {
						Console.WriteLine("{0} MultiConnect: ERR: Opening COM port {1} for Overlay", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_appOptions.gs_overlayExternalPort);
					}
				} else  {
					// The result of reopening an existing port is not checked.
					m_overlayExternalSerial.Open();
				}
			} else {
				// With the external overlay disabled, an existing port is closed but the object is
				// kept, so re-enabling the option later reopens the same instance.
				if (m_overlayExternalSerial != null) {
					m_overlayExternalSerial.Close();
				}
			}

			// Repeat calls while a preview is running stop here and report success, so everything
			// below runs only when no capture is active. ib_previewActive is set further down as
			// soon as one capture opens.
			if (ib_previewActive) return true;

			// Only capture mode 1 is handled here. Any other mode throws instead of returning
			// false, so callers must switch mode before calling.
			if (ii_captureMode != 1) throw new Exception("DVRConnect(CAPTUREMODE_MULTI)");

			// The IP-source-closed button is hidden, and its tag reset to 0, on every fresh
			// connect.
			btn_ipsrc_closed.Tag = 0;
			btn_ipsrc_closed.Visible = false;

			// When picture-in-picture is disabled, the configured quad default replaces the
			// current mode.
			if (!m_appOptions.enablePipMode) ii_displayMode = m_appOptions.displayModeQuadDefault;
			// After this line the display mode is either 0 or 2, because every nonzero value, 4
			// included, becomes 2. The layout loop below uses 2 for the four-pane grid and any
			// other value for one large view plus thumbnails.
			if (ii_displayMode == 4 || ii_displayMode != 0) ii_displayMode = 2;

			// Audio is marked active and the no-audio warning is hidden with its text reset, so a
			// warning left from an earlier session is not shown while audio connects.
			ib_audioActive = true;
			btn_noAudioInput.Visible = false;
			btn_noAudioInput.Text = "NO AUDIO INPUT";
			housekeeper.Interval = 2000; // So audio can connect.

			Console.WriteLine("{0} MultiConnect: Set Encoder Config", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

			// In windowed mode the status box is made visible for the waiting image; in full
			// screen its visibility is left as it is.
			if (!m_appOptions.useFullScreen) {
				pb_status.Visible = true;
			}
			// The status box shows the waiting image until capture starts. On failure it is
			// switched to the error image near the end of the method.
			pb_status.Image = ix_previewWait;
			p_spaz.Image = ix_spaz_stopImage;
			// The colour checkbox and its icon mirror the force-black-and-white option: checked
			// with image 1 for colour, unchecked with image 0 when forced to black and white.
			if (m_appOptions.gb_videoForceBW) {
				cbx_videoColour.Checked = false;
				cbx_videoColour.ImageIndex = 0;
			} else {
				cbx_videoColour.Checked = true;
				cbx_videoColour.ImageIndex = 1;
			}

			// Each family is licensed in tiers, and an N-channel license also covers lower channel
			// numbers. For example, with only SD3C held, SD1 to SD3 are licensed and SD4 is not,
			// because SD4 accepts only SD4C.
			int l_licenseSDI = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SD", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SD1C", false) == 1) ? 1 : 0;
			int l_licenseSDI2 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SD2C", false) == 1) ? 1 : 0;
			int l_licenseSDI3 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SD3C", false) == 1) ? 1 : 0;
			int l_licenseSDI4 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1) ? 1 : 0;

			// These are the HD-SDI tier flags, used the same way for HD1 to HD4. The plain HD
			// license and HD1C both count as the one-channel tier.
			int l_licenseHDSDI = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HD1C", false) == 1) ? 1 : 0;
			int l_licenseHDSDI2 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HD2C", false) == 1) ? 1 : 0;
			int l_licenseHDSDI3 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HD3C", false) == 1) ? 1 : 0;
			int l_licenseHDSDI4 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1) ? 1 : 0;

			// These are the HDMI tier flags. They license HDMI1 to HDMI4, and also SD5 to SD8
			// alongside SD4C, matching tier for tier: SD6 needs HDMI2C or higher, SD8 needs
			// HDMI4C.
			int l_licenseHDMI = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HDMI", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HDMI1C", false) == 1) ? 1 : 0;
			int l_licenseHDMI2 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HDMI2C", false) == 1) ? 1 : 0;
			int l_licenseHDMI3 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HDMI3C", false) == 1) ? 1 : 0;
			int l_licenseHDMI4 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "HDMI4C", false) == 1) ? 1 : 0;

			// IP tiers go up to twelve channels. IP1 accepts IP1C, IP or RTSP-IN; IP4C or
			// RTSP-QUAD covers IP1 to IP4; IP8C covers IP1 to IP8; IP12C covers all twelve.
			int l_licenseIP = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1) ? 1 : 0;
			int l_licenseIP2 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1) ? 1 : 0;
			int l_licenseIP3 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1) ? 1 : 0;
			int l_licenseIP4 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1 || l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "RTSP-QUAD", false) == 1) ? 1 : 0;
			int l_licenseIP8 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) ? 1 : 0;
			int l_licenseIP12 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1) ? 1 : 0;

			// Switcher tiers, applied the same way to SW1 to SW4.
			int l_licenseSWI = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SW1C", false) == 1) ? 1 : 0;
			int l_licenseSWI2 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1) ? 1 : 0;
			int l_licenseSWI3 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1) ? 1 : 0;
			int l_licenseSWI4 = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1) ? 1 : 0;

			// Encoder-count licenses, read only to size l_encoderCount below.
			int l_licenseDualEnc = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "DUALENC", false) == 1) ? 1 : 0;
			int l_licenseTriEnc = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "TRIENC", false) == 1) ? 1 : 0;
			int l_licenseQuadEnc = (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "QUADENC", false) == 1) ? 1 : 0;

			// The highest encoder license wins: QUADENC gives 4 even if DUALENC is also held, and
			// with none of the three the count is 1. The count limits how many comma-terminated
			// idents the parser accepts.
			int l_encoderCount=1;
			if (l_licenseQuadEnc == 1) l_encoderCount = 4;
			else if (l_licenseTriEnc == 1) l_encoderCount = 3;
			else if (l_licenseDualEnc == 1) l_encoderCount = 2;
			else l_encoderCount = 1;
			// Keeps the count within 4 whichever branch set it.
			if (l_encoderCount > 4) l_encoderCount = 4;

			Console.WriteLine("{0} MultiConnect: GUI - Init WarmingUp", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			// This status text is shown in the GUI during start-up; later steps overwrite it with
			// progress, Ready or the last error.
			st_filename_Text = "Init. [Warming Up]";

			// Holds the license result per parsed slot, indexed like the m_multi arrays. Slots
			// that are never filled stay false.
			bool[] l_isLicensed = new bool[16];

			for (int ii=0; ii<16; ii++) {
				l_isLicensed[ii] = false;
			}

			for (int ii=0; ii<16; ii++) {
				// All 16 slots are reset to the same standard value, whether or not they are
				// filled by the parse below.
				m_videoSourceStandard[ii] = 100;  //"AUTO-DETECT";
			}

			// m_multiNoSource is the next slot index during parsing and the number of slots
			// afterwards. Every per-slot loop below runs up to it.
			m_multiNoSource = 0;

			// encoderIdent is a comma-separated list such as "SD1, HD1, IP1", and encoderInView
			// names the slot to select. Spaces around each ident are trimmed before matching.
			string l_encoderIdent = m_appOptions.gx_encoder_dvcihd.encoderIdent;
			string l_encoderView = m_appOptions.gx_encoder_dvcihd.encoderInView;
			
			// Multi is the only mode that can check this before probing capture resources for video window handles.
			// this is useful as we want the video window handles(for capture) to point in the right location.

			m_multiSelectedSingle = -1;
			// Clears every ident entry up to c_adhocEncodeMaxNumber, so no ident from an earlier
			// run survives past the end of the new list.
			for (int ii=0; ii<c_adhocEncodeMaxNumber; ii++) {
				m_multiSourceEncodeSlotIdent[ii] = "";
			}

			// Each comma-terminated piece becomes one slot, and the text after the last comma is
			// handled inside the loop once no comma remains. Trace with count 4 and "SD1, HD1,
			// IP1": slot 0 gets SD1; the remainder " HD1, IP1" still has a comma, so slot 1 gets
			// HD1; the remainder " IP1" has none, so slot 2 gets IP1 and the count ends at 3.
			if (l_encoderIdent.IndexOf(",") >= 0) {
				// The loop also stops once m_multiNoSource reaches the licensed encoder count. Any
				// idents still left in the string are then not parsed.
				while (l_encoderIdent.IndexOf(",") >= 0 && m_multiNoSource < l_encoderCount) {
					m_multiSourceEncodeSlotIdent[m_multiNoSource] = l_encoderIdent.Substring(0, l_encoderIdent.IndexOf(",")).Trim();
					// A slot whose trimmed ident equals the in-view name exactly, case included,
					// becomes the selected slot. If the same ident appears twice, the later slot
					// wins.
					if (m_multiSourceEncodeSlotIdent[m_multiNoSource] == l_encoderView) m_multiSelectedSingle = m_multiNoSource;

					// Every slot starts as 16:9 and only the SD cases switch it to 4:3, so unknown
					// idents are laid out as 16:9.
					m_multiIs16x9[m_multiNoSource] = true;

					// Each known ident maps to three things: its capture device string, a fixed
					// shared-memory name that both openCapture and the slot encoder are given, and
					// its license flag.
					switch (m_multiSourceEncodeSlotIdent[m_multiNoSource]) {
						case "SD1":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD1;
							m_multiSHM[m_multiNoSource] = "NMC1SHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI == 1 || l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
							break;
						case "SD2":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD2;
							m_multiSHM[m_multiNoSource] = "NMC2SHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
							break;
						case "SD3":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD3;
							m_multiSHM[m_multiNoSource] = "NMC3SHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
							break;
						case "SD4":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD4;
							m_multiSHM[m_multiNoSource] = "NMC4SHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1;
							break;
						case "SD5":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD5;
							m_multiSHM[m_multiNoSource] = "NMCASHM";
							// SD5 uses the same shared-memory name as HDMI1, and SD6 to SD8
							// likewise match HDMI2 to HDMI4.
							l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "SD6":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD6;
							m_multiSHM[m_multiNoSource] = "NMCBSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "SD7":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD7;
							m_multiSHM[m_multiNoSource] = "NMCCSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "SD8":
							m_multiIs16x9[m_multiNoSource] = false;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSD8;
							m_multiSHM[m_multiNoSource] = "NMCDSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI4 == 1;
							break;
						case "HD1":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHD1;
							m_multiSHM[m_multiNoSource] = "NMC5SHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDSDI == 1 || l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
							break;
						case "HD2":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHD2;
							m_multiSHM[m_multiNoSource] = "NMC6SHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
							break;
						case "HD3":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHD3;
							m_multiSHM[m_multiNoSource] = "NMC7SHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
							break;
						case "HD4":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHD4;
							m_multiSHM[m_multiNoSource] = "NMC8SHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDSDI4 == 1;
							break;
						case "HDMI1":
							m_multiIs16x9[m_multiNoSource] = true;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI1;
							m_multiSHM[m_multiNoSource] = "NMCASHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "HDMI2":
							m_multiIs16x9[m_multiNoSource] = true;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI2;
							m_multiSHM[m_multiNoSource] = "NMCBSHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "HDMI3":
							m_multiIs16x9[m_multiNoSource] = true;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI3;
							m_multiSHM[m_multiNoSource] = "NMCCSHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
							break;
						case "HDMI4":
							m_multiIs16x9[m_multiNoSource] = true;
							m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI4;
							m_multiSHM[m_multiNoSource] = "NMCDSHM";
							l_isLicensed[m_multiNoSource] = l_licenseHDMI4 == 1;
							break;
						case "IP1":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP1;
							m_multiSHM[m_multiNoSource] = "NMCWSHM";
							// IP slots use their own shared-memory names: letters W to Z for IP1
							// to IP4, and the NIP-prefixed names for IP5 to IP12.
							l_isLicensed[m_multiNoSource] = l_licenseIP == 1 || l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP2":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP2;
							m_multiSHM[m_multiNoSource] = "NMCXSHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP3":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP3;
							m_multiSHM[m_multiNoSource] = "NMCYSHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP4":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP4;
							m_multiSHM[m_multiNoSource] = "NMCZSHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP5":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP5;
							m_multiSHM[m_multiNoSource] = "NIP5SHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP6":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP6;
							m_multiSHM[m_multiNoSource] = "NIP6SHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP7":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP7;
							m_multiSHM[m_multiNoSource] = "NIP7SHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP8":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP8;
							m_multiSHM[m_multiNoSource] = "NIP8SHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
							break;
						case "IP9":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP9;
							m_multiSHM[m_multiNoSource] = "NIP9SHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
							break;
						case "IP10":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP10;
							m_multiSHM[m_multiNoSource] = "NIPASHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
							break;
						case "IP11":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP11;
							m_multiSHM[m_multiNoSource] = "NIPBSHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
							break;
						case "IP12":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureIP12;
							m_multiSHM[m_multiNoSource] = "NIPCSHM";
							l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
							break;
						case "SW1":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSW1;
							m_multiSHM[m_multiNoSource] = "NMCJSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSWI == 1 || l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
							break;
						case "SW2":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSW2;
							m_multiSHM[m_multiNoSource] = "NMCKSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
							break;
						case "SW3":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSW3;
							m_multiSHM[m_multiNoSource] = "NMCLSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
							break;
						case "SW4":
							m_multiSourceDeviceString[m_multiNoSource] = m_captureSW4;
							m_multiSHM[m_multiNoSource] = "NMCMSHM";
							l_isLicensed[m_multiNoSource] = l_licenseSWI4 == 1;
							break;
						// An unrecognised ident, including an empty one left by a trailing comma,
						// gets the placeholder device "BNK", the HD1 shared-memory name and no
						// license. The open loop then reports it as not licensed and never opens
						// it.
						default:
							Console.WriteLine("{0} MultiConnect: SOURCE Unknown ID={1} Ident=[{2}]", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
							m_multiSourceDeviceString[m_multiNoSource] = "BNK";
							m_multiSHM[m_multiNoSource] = "NMC5SHM";
							l_isLicensed[m_multiNoSource] = false;
							break;

					}
					// Advances to the next slot before the remainder is examined, so the tail
					// handling below writes into the following slot.
					m_multiNoSource++;
					// Drops the parsed ident and its comma. The remainder keeps any leading space,
					// which the Trim calls remove.
					l_encoderIdent = l_encoderIdent.Substring(l_encoderIdent.IndexOf(",") + 1);
					// When the remainder has no comma it is the final ident. It goes through the
					// same mapping, and the outer while then ends because no comma is left.
					if (l_encoderIdent.IndexOf(",") == -1) {
						// List terminator - last source in list.
						m_multiSourceEncodeSlotIdent[m_multiNoSource] = l_encoderIdent.Trim();
						if (m_multiSourceEncodeSlotIdent[m_multiNoSource] == l_encoderView) m_multiSelectedSingle = m_multiNoSource;

						m_multiIs16x9[m_multiNoSource] = true;
						// Same mapping as the switch above, except that the HDMI cases rely on the
						// 16:9 default set just before.
						switch (m_multiSourceEncodeSlotIdent[m_multiNoSource]) {
							case "SD1":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD1;
								m_multiSHM[m_multiNoSource] = "NMC1SHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI == 1 || l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
								break;
							case "SD2":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD2;
								m_multiSHM[m_multiNoSource] = "NMC2SHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
								break;
							case "SD3":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD3;
								m_multiSHM[m_multiNoSource] = "NMC3SHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
								break;
							case "SD4":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD4;
								m_multiSHM[m_multiNoSource] = "NMC4SHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1;
								break;
							case "SD5":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD5;
								m_multiSHM[m_multiNoSource] = "NMCASHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "SD6":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD6;
								m_multiSHM[m_multiNoSource] = "NMCBSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "SD7":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD7;
								m_multiSHM[m_multiNoSource] = "NMCCSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "SD8":
								m_multiIs16x9[m_multiNoSource] = false;
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSD8;
								m_multiSHM[m_multiNoSource] = "NMCDSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI4 == 1;
								break;
							case "HD1":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHD1;
								m_multiSHM[m_multiNoSource] = "NMC5SHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDSDI == 1 || l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
								break;
							case "HD2":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHD2;
								m_multiSHM[m_multiNoSource] = "NMC6SHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
								break;
							case "HD3":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHD3;
								m_multiSHM[m_multiNoSource] = "NMC7SHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
								break;
							case "HD4":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHD4;
								m_multiSHM[m_multiNoSource] = "NMC8SHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDSDI4 == 1;
								break;
							case "HDMI1":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI1;
								m_multiSHM[m_multiNoSource] = "NMCASHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "HDMI2":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI2;
								m_multiSHM[m_multiNoSource] = "NMCBSHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "HDMI3":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI3;
								m_multiSHM[m_multiNoSource] = "NMCCSHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
								break;
							case "HDMI4":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI4;
								m_multiSHM[m_multiNoSource] = "NMCDSHM";
								l_isLicensed[m_multiNoSource] = l_licenseHDMI4 == 1;
								break;
							case "IP1":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP1;
								m_multiSHM[m_multiNoSource] = "NMCWSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP == 1 || l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP2":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP2;
								m_multiSHM[m_multiNoSource] = "NMCXSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP3":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP3;
								m_multiSHM[m_multiNoSource] = "NMCYSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP4":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP4;
								m_multiSHM[m_multiNoSource] = "NMCZSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP5":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP5;
								m_multiSHM[m_multiNoSource] = "NIP5SHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP6":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP6;
								m_multiSHM[m_multiNoSource] = "NIP6SHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP7":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP7;
								m_multiSHM[m_multiNoSource] = "NIP7SHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP8":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP8;
								m_multiSHM[m_multiNoSource] = "NIP8SHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
								break;
							case "IP9":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP9;
								m_multiSHM[m_multiNoSource] = "NIP9SHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
								break;
							case "IP10":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP10;
								m_multiSHM[m_multiNoSource] = "NIPASHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
								break;
							case "IP11":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP11;
								m_multiSHM[m_multiNoSource] = "NIPBSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
								break;
							case "IP12":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureIP12;
								m_multiSHM[m_multiNoSource] = "NIPCSHM";
								l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
								break;
							case "SW1":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSW1;
								m_multiSHM[m_multiNoSource] = "NMCJSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSWI == 1 || l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
								break;
							case "SW2":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSW2;
								m_multiSHM[m_multiNoSource] = "NMCKSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
								break;
							case "SW3":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSW3;
								m_multiSHM[m_multiNoSource] = "NMCLSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
								break;
							case "SW4":
								m_multiSourceDeviceString[m_multiNoSource] = m_captureSW4;
								m_multiSHM[m_multiNoSource] = "NMCMSHM";
								l_isLicensed[m_multiNoSource] = l_licenseSWI4 == 1;
								break;
							default:
								Console.WriteLine("{0} MultiConnect: SOURCE Unknown ID={1} Ident=[{2}]", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
								m_multiSourceDeviceString[m_multiNoSource] = "BNK";
								m_multiSHM[m_multiNoSource] = "NMC5SHM";
								l_isLicensed[m_multiNoSource] = false;
								break;

						}
						// Counts the final ident, so m_multiNoSource equals the number of parsed
						// slots.
						m_multiNoSource++;
					}
				}
			} else {
				// No commas - one source;
				// List terminator - last source in list.
				m_multiSourceEncodeSlotIdent[m_multiNoSource] = l_encoderIdent.Trim();
				// Without commas the whole ident becomes slot 0, and the licensed encoder count is
				// not consulted. An empty ident reaches the default case below.
				if (m_multiSourceEncodeSlotIdent[m_multiNoSource] == l_encoderView) m_multiSelectedSingle = m_multiNoSource;

				m_multiIs16x9[m_multiNoSource] = true;
				// Same ident-to-device, shared-memory and license mapping as the list branch.
				switch (m_multiSourceEncodeSlotIdent[m_multiNoSource]) {
					case "SD1":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD1;
						m_multiSHM[m_multiNoSource] = "NMC1SHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI == 1 || l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
						break;
					case "SD2":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD2;
						m_multiSHM[m_multiNoSource] = "NMC2SHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI2 == 1 || l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
						break;
					case "SD3":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD3;
						m_multiSHM[m_multiNoSource] = "NMC3SHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI3 == 1 || l_licenseSDI4 == 1;
						break;
					case "SD4":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD4;
						m_multiSHM[m_multiNoSource] = "NMC4SHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1;
						break;
					case "SD5":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD5;
						m_multiSHM[m_multiNoSource] = "NMCASHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "SD6":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD6;
						m_multiSHM[m_multiNoSource] = "NMCBSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "SD7":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD7;
						m_multiSHM[m_multiNoSource] = "NMCCSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "SD8":
						m_multiIs16x9[m_multiNoSource] = false;
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSD8;
						m_multiSHM[m_multiNoSource] = "NMCDSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSDI4 == 1 || l_licenseHDMI4 == 1;
						break;
					case "HD1":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHD1;
						m_multiSHM[m_multiNoSource] = "NMC5SHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDSDI == 1 || l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
						break;
					case "HD2":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHD2;
						m_multiSHM[m_multiNoSource] = "NMC6SHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDSDI2 == 1 || l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
						break;
					case "HD3":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHD3;
						m_multiSHM[m_multiNoSource] = "NMC7SHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDSDI3 == 1 || l_licenseHDSDI4 == 1;
						break;
					case "HD4":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHD4;
						m_multiSHM[m_multiNoSource] = "NMC8SHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDSDI4 == 1;
						break;
					case "HDMI1":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI1;
						m_multiSHM[m_multiNoSource] = "NMCASHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDMI == 1 || l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "HDMI2":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI2;
						m_multiSHM[m_multiNoSource] = "NMCBSHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDMI2 == 1 || l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "HDMI3":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI3;
						m_multiSHM[m_multiNoSource] = "NMCCSHM"; 
						l_isLicensed[m_multiNoSource] = l_licenseHDMI3 == 1 || l_licenseHDMI4 == 1;
						break;
					case "HDMI4":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureHDMI4;
						m_multiSHM[m_multiNoSource] = "NMCDSHM";
						l_isLicensed[m_multiNoSource] = l_licenseHDMI4 == 1;
						break;
					case "IP1":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP1;
						m_multiSHM[m_multiNoSource] = "NMCWSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP == 1 || l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP2":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP2;
						m_multiSHM[m_multiNoSource] = "NMCXSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP2 == 1 || l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP3":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP3;
						m_multiSHM[m_multiNoSource] = "NMCYSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP3 == 1 || l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP4":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP4;
						m_multiSHM[m_multiNoSource] = "NMCZSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP4 == 1 || l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP5":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP5;
						m_multiSHM[m_multiNoSource] = "NIP5SHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP6":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP6;
						m_multiSHM[m_multiNoSource] = "NIP6SHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP7":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP7;
						m_multiSHM[m_multiNoSource] = "NIP7SHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP8":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP8;
						m_multiSHM[m_multiNoSource] = "NIP8SHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP8 == 1 || l_licenseIP12 == 1;
						break;
					case "IP9":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP9;
						m_multiSHM[m_multiNoSource] = "NIP9SHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
						break;
					case "IP10":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP10;
						m_multiSHM[m_multiNoSource] = "NIPASHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
						break;
					case "IP11":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP11;
						m_multiSHM[m_multiNoSource] = "NIPBSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
						break;
					case "IP12":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureIP12;
						m_multiSHM[m_multiNoSource] = "NIPCSHM";
						l_isLicensed[m_multiNoSource] = l_licenseIP12 == 1;
						break;
					case "SW1":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSW1;
						m_multiSHM[m_multiNoSource] = "NMCJSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSWI == 1 || l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
						break;
					case "SW2":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSW2;
						m_multiSHM[m_multiNoSource] = "NMCKSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSWI2 == 1 || l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
						break;
					case "SW3":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSW3;
						m_multiSHM[m_multiNoSource] = "NMCLSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSWI3 == 1 || l_licenseSWI4 == 1;
						break;
					case "SW4":
						m_multiSourceDeviceString[m_multiNoSource] = m_captureSW4;
						m_multiSHM[m_multiNoSource] = "NMCMSHM";
						l_isLicensed[m_multiNoSource] = l_licenseSWI4 == 1;
						break;
					default:
						Console.WriteLine("{0} MultiConnect: SOURCE Unknown ID={1} Ident=[{2}]", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource, m_multiSourceEncodeSlotIdent[m_multiNoSource]);
						m_multiSourceDeviceString[m_multiNoSource] = "BNK";
						m_multiSHM[m_multiNoSource] = "NMC5SHM";
						l_isLicensed[m_multiNoSource] = false;
						break;

				}
				// A single-source list always ends with exactly one slot.
				m_multiNoSource++;
			}

			// When no slot matched the in-view name, slot 0 is selected and its ident is written
			// back into the options. From here on encoderInView names a parsed source, though this
			// method does not save that option.
			if (m_multiSelectedSingle == -1) {
				m_multiSelectedSingle = 0;
				l_encoderView = m_multiSourceEncodeSlotIdent[0];
				m_appOptions.gx_encoder_dvcihd.encoderInView = l_encoderView;
			}

			// NOW open the captures
			Console.WriteLine("{0} MultiConnect: Starting {1} encoders", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiNoSource);

			int l_drawWidth = this.Width - 210;

			// The display mode is applied before the windows are sized. Every quad box is tagged
			// -1, so boxes not given a slot below read as unassigned.
			setDisplayMode(ii_displayMode, false);
			pb_ch1.Tag = -1;
			pb_ch2.Tag = -1;
			pb_ch3.Tag = -1;
			pb_ch4.Tag = -1;
			PictureBox l_pictureBox = null;
			// Each slot gets a window handle for its capture to render into. The geometry assumes
			// a preview area 1024 pixels wide.
			for (int ii=0; ii<m_multiNoSource; ii++) {
				if (ii_displayMode == 2) {
					switch (ii) {
						case 0:
							l_pictureBox = pb_ch1;
							break;
						case 1:
							l_pictureBox = pb_ch2;
							break;
						case 2:
							l_pictureBox = pb_ch3;
							break;
						case 3:
							l_pictureBox = pb_ch4;
							break;
						default:
							// Slots past the fourth fall back to pb_ch1 and so share its handle
							// and position with slot 0.
							Console.WriteLine("{0} MultiConnect: iPreviewQUAD Selection failed for {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[ii]);
							l_pictureBox = pb_ch1;
							break;
					}
					m_multiDeviceWindow[ii] = l_pictureBox.Handle;
					l_pictureBox.Tag = ii;
					// 16:9 panes take half the width, 512 pixels, and slot parity picks the
					// column: slots 0 and 2 start at x 1, slots 1 and 3 at x 513.
					if (m_multiIs16x9[ii]) {
						l_pictureBox.Width = (1024/2);
						l_pictureBox.Location = new Point(1+(ii % 2)*(1024/2), l_pictureBox.Location.Y);
					} else {
						// 4:3 panes keep their height and are centred in their 512-pixel half.
						// With height 288 the width is 384, and slot 0 sits at x 1 + 0 + 64 = 65.
						l_drawWidth = l_pictureBox.Height*4/3;
						l_pictureBox.Width = l_drawWidth;
						l_pictureBox.Location = new Point(1+(ii % 2)*(1024/2)+(1024/2-l_drawWidth)/2, l_pictureBox.Location.Y);
					}
				} else {
					// Thumbnails are chosen by ident, not by slot: SD, HD and HDMI each have four
					// thumbnails numbered 0 to 3 by channel, and IP1 to IP4 reuse the HDMI ones.
					// Other idents, such as SD5 to SD8, IP5 and above, and the SW sources, fall
					// back to pb_ch1thumb.
					int l_thumbNo = 0;
					switch (m_multiSourceEncodeSlotIdent[ii]) {
						case "SD1":
							l_pictureBox = pb_ch1thumb;
							l_thumbNo = 0;
							break;
						case "SD2":
							l_pictureBox = pb_ch2thumb;
							l_thumbNo = 1;
							break;
						case "SD3":
							l_pictureBox = pb_ch3thumb;
							l_thumbNo = 2;
							break;
						case "SD4":
							l_pictureBox = pb_ch4thumb;
							l_thumbNo = 3;
							break;
						case "HD1":
							l_pictureBox = pb_ch5thumb;
							l_thumbNo = 0;
							break;
						case "HD2":
							l_pictureBox = pb_ch6thumb;
							l_thumbNo = 1;
							break;
						case "HD3":
							l_pictureBox = pb_ch7thumb;
							l_thumbNo = 2;
							break;
						case "HD4":
							l_pictureBox = pb_ch8thumb;
							l_thumbNo = 3;
							break;
						case "HDMI1":
							l_pictureBox = pb_ch9thumb;
							l_thumbNo = 0;
							break;
						case "HDMI2":
							l_pictureBox = pb_ch10thumb;
							l_thumbNo = 1;
							break;
						case "HDMI3":
							l_pictureBox = pb_ch11thumb;
							l_thumbNo = 2;
							break;
						case "HDMI4":
							l_pictureBox = pb_ch12thumb;
							l_thumbNo = 3;
							break;
						case "IP1":
							l_pictureBox = pb_ch9thumb;
							l_thumbNo = 0;
							break;
						case "IP2":
							l_pictureBox = pb_ch10thumb;
							l_thumbNo = 1;
							break;
						case "IP3":
							l_pictureBox = pb_ch11thumb;
							l_thumbNo = 2;
							break;
						case "IP4":
							l_pictureBox = pb_ch12thumb;
							l_thumbNo = 3;
							break;
						default:
							Console.WriteLine("{0} MultiConnect: iPreviewThumb Selection failed for {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceEncodeSlotIdent[ii]);
							l_pictureBox = pb_ch1thumb;
							l_thumbNo = 0;
							break;
					}
					// The thumbnail is tagged with the slot even when that slot is the selected
					// one and renders into pb_status instead.
					l_pictureBox.Tag = ii;
					// The selected slot renders into pb_status, at the full 1024 width for 16:9,
					// or centred at height*4/3 for 4:3. A 576-pixel-high box gives width 768 at x
					// 1 + 128 = 129.
					if (ii == m_multiSelectedSingle) {
						l_pictureBox = pb_status;
						l_pictureBox.Tag = ii;
						m_multiDeviceWindow[ii] = l_pictureBox.Handle;
						if (m_multiIs16x9[ii]) {
							l_pictureBox.Width = 1024;
							l_pictureBox.Location = new Point(1, l_pictureBox.Location.Y);
						} else {
							l_pictureBox.Width = l_pictureBox.Height*4/3;
							l_pictureBox.Location = new Point(1+(1024 - l_pictureBox.Width)/2, l_pictureBox.Location.Y);
						}
					} else {
						// Other slots render into their thumbnail, at a quarter width of 256
						// placed at x 1 + thumbNo*256, or as a centred 4:3 box. For example,
						// height 144 gives width 192 with an offset of 32 inside its quarter.
						m_multiDeviceWindow[ii] = l_pictureBox.Handle;
						if (m_multiIs16x9[ii]) {
							l_pictureBox.Width = 1024/4;
							l_pictureBox.Location = new Point(1+l_thumbNo*(1024/4), l_pictureBox.Location.Y);
						} else {
							l_drawWidth = l_pictureBox.Height*4/3;
							l_pictureBox.Width = l_drawWidth;
							l_pictureBox.Location = new Point(1+l_thumbNo*(1024/4)+(1024/4-l_drawWidth)/2, l_pictureBox.Location.Y);
						}
					}
				}
			}

			// The shared options take the YUY2 format that is also passed to every openCapture
			// call below.
			m_appOptions.gx_encoder_dvcihd.encoderSHM = m_singleSHM;
			m_appOptions.gx_encoder_dvcihd.videoColourFormat = "YUY2";

			// runFlag is saved as 0 before any device is opened and as 1 only after the open loop
			// finishes, so a stored 0 means that loop never completed.
			m_appOptions.runFlag = 0;
			m_appOptions.saveOption("runFlag");
			bool l_threadedOpenCapture = true;

			// Only licensed slots are opened. An unlicensed slot gets source id -1, and the status
			// text names it.
			for (int ii=0; ii<m_multiNoSource; ii++) {
				if (l_isLicensed[ii]) {
					bool l_threaded = true;
					// Sources listed in overlayDeSelectionList are opened with threading off, and
					// every other source is opened threaded.
					if (m_appOptions.overlayDeSelectionList.Contains(m_multiSourceEncodeSlotIdent[ii])) l_threaded = false;
					else l_threaded = true;
					l_threadedOpenCapture = l_threaded;

					// A licensed slot records its own index as its source id, whether or not the
					// open below succeeds.
					m_multiSourceEncodeSourceDevId[ii] = ii;
					// openCapture fills m_multiDevice[ii] through the ref argument. It is given
					// the slot's device string, its shared-memory name, the ring size from options
					// and the window handle chosen above, and the id passed to it differs per slot
					// by ii.
					openCapture(1, 1024+ii, ref m_multiDevice[ii], m_multiSourceDeviceString[ii], m_appOptions.gx_encoder_dvcihd.videoSource, "YUY2", m_multiSHM[ii], m_appOptions.gx_encoder_dvcihd.shmRingSize, m_multiDeviceWindow[ii], l_threadedOpenCapture);
					// A null device means the open failed. The loop moves on, and the status text
					// keeps whichever failure came last.
					if (m_multiDevice[ii] == null) {
						Console.WriteLine("{0} MultiConnect: openCapture({1}) Failed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceDeviceString[ii]);
						st_filename_Text = "Error. [Open " + m_multiSourceDeviceString[ii] + " Failed]";
					} else {
						// Switcher slots then select their input from their own option block, and
						// the returned value replaces the zero stored at the start.
						if (m_multiSourceEncodeSlotIdent[ii].StartsWith("SW")) {
							switch (m_multiSourceEncodeSlotIdent[ii]) {
							case "SW1":
								m_multiSWinput[ii] = setInputSelection(m_multiDevice[ii], m_multiSourceEncodeSlotIdent[ii], m_appOptions.gx_encoder_sw1);
								break;
							case "SW2":
								m_multiSWinput[ii] = setInputSelection(m_multiDevice[ii], m_multiSourceEncodeSlotIdent[ii], m_appOptions.gx_encoder_sw2);
								break;
							case "SW3":
								m_multiSWinput[ii] = setInputSelection(m_multiDevice[ii], m_multiSourceEncodeSlotIdent[ii], m_appOptions.gx_encoder_sw3);
								break;
							case "SW4":
								m_multiSWinput[ii] = setInputSelection(m_multiDevice[ii], m_multiSourceEncodeSlotIdent[ii], m_appOptions.gx_encoder_sw4);
								break;							
							}
						}

						Console.WriteLine("{0} MultiConnect: openCapture(CH{1}, DEV{2}, SHM{3}) OK", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ii, m_multiSourceDeviceString[ii], m_multiSHM[ii]);
						// One successful open is enough to mark the preview active, even if other
						// slots failed.
						ib_previewActive = true;
					}
				} else {
					Console.WriteLine("{0} MultiConnect: openCapture({1}) NOT LICENSED", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_multiSourceDeviceString[ii]);
					st_filename_Text = "Error. [Open " + m_multiSourceDeviceString[ii] + " NO LICENSE]";
					m_multiSourceEncodeSourceDevId[ii] = -1;
				}
			}

			m_appOptions.runFlag = 1;
			m_appOptions.saveOption("runFlag");

			mediaTimer.Enabled = false;

			// The start-up status depends only on whether any capture opened; encoder results
			// below may overwrite it.
			if (ib_previewActive) st_filename_Text = "Init. [Capture Started..Encoder Warm Up]";
			else st_filename_Text = "Init. [Capture...Failed to startup]";

			bool l_encoderReady = false;

			// Mode 0 shows SINGLE and other modes show QUAD, and the preview visuals are refreshed
			// in every case.
			if (ii_displayMode != 4) {
				if (ii_displayMode == 0) ddlb_mode.Text = "SINGLE";
				else ddlb_mode.Text = "QUAD";
				cf_UpdatePreviewVisuals(true);
			} else {
				ddlb_mode.Text = "QUAD";
				cf_UpdatePreviewVisuals(true);
			}

			// Encoders are opened only for slots whose capture exists and reports open. Each
			// encoder reads the slot's shared-memory name and is given the encoder target from
			// options and the slot ident.
			for (int ii=0; ii<m_multiNoSource; ii++) {
				if (m_multiDevice[ii] != null) {
					if (m_multiDevice[ii].isOpen()) {
						// The encoder instance is bound to the form's window handle, with an id
						// that differs per slot by the slot index.
						m_multiEncoder[ii] = new dvrENC_instance(this.Handle, 1094+ii);

						// The status text follows the last slot processed, so a later failure
						// overwrites an earlier Ready.
						if (m_multiEncoder[ii].openEx(m_multiSHM[ii], false, 0, m_appOptions.gx_encoder_dvcihd.encoderTarget, m_multiSourceEncodeSlotIdent[ii]) == false) {
							st_filename_Text = "Error. [EncStart " + m_multiSourceDeviceString[ii] + " Failed]";
							Console.WriteLine("{0} MultiConnect: openEncoder(CH{1}, {2}) Failed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ii, m_multiSHM[ii]);
						} else {
							st_filename_Text = "Ready.";
							l_encoderReady = true;
							Console.WriteLine("{0} MultiConnect: openEncoder(CH{1}, {2}) opened OK", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ii, m_multiSHM[ii]);
							// With undocking allowed, windowed mode and the quad layout, each slot
							// whose encoder opened shows its pop-out checkbox. Slot 0, and any
							// slot past 3, maps to CH1.
							if (m_appOptions.enableUnDock && !m_appOptions.useFullScreen && ii_displayMode == 2) { // Quad Popout - temporarily show UI.
								switch (ii) {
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
					} else  {
						Console.WriteLine("{0} MultiConnect: openEncoder( CH{1}, {2}) CaptureNotOpen SKIPPED", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ii, m_multiSHM[ii]);
					}
				}
			}
			// The PelnoVoEncoder is created and started only when at least one slot encoder
			// opened, and a new instance is built on each such call.
			if (l_encoderReady) {
				wf_DVRinfo_setCmdReturn(0, 1, "OK DVR READY");
				ix_encoder = new PelnoVo.HDEncoder.PelnoVoEncoder(ref m_singleEncoder);
				ix_encoder.transcodeEnable = m_appOptions.transcodeEnable;
				ix_encoder.transcodePath = m_appOptions.transcoderPath;
				ix_encoder.transcoderName = m_appOptions.transcoderName;
				ix_encoder.enableAudioRecording = m_appOptions.gx_encoder_dvcihd.encoderEnableWavAudio;
				ix_encoder.peakAudioMetering = m_appOptions.gb_vu_peakMeter;
				// The GUI status callback and the HTTP image server handler are attached before
				// encoderStart, so both are subscribed when it runs.
				ix_encoder.updateGui += new PelnoVoGuiStatusUpdate(guiStateCallback);
				ix_httpd.imageServer += new PelnoVo.HttpdNG.PelnoVoImageServer(ix_encoder.image_SaveToStream);
				ix_encoder.httpd_basePath = ix_httpd.FileBasePath;
				// The encoder is started with the status box handle and the configured audio
				// delay.
				ix_encoder.encoderStart(true, pb_status.Handle, m_appOptions.audioDelay);
				Console.WriteLine("{0} MultiConnect: AudioEncoder Started ", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			} else {
				// With no slot encoder open, the command return reports not ready, and the method
				// continues to the preview check.
				wf_DVRinfo_setCmdReturn(0, -1, "ERR DVR NOT READY");
			}

			setTitle("");

			// ib_previewActive tracks captures, not encoders. If no capture opened, the GUI
			// switches to its error state and the method returns false.
			if (!ib_previewActive) {
				Console.WriteLine("{0} MultiConnect: GUI - Not Ready", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

				p_spaz.Image = ix_spaz_errImage;
				ib_recordActive = false;
				cb_stop.Enabled = false;
				cb_stop.ImageIndex = 1; 
				cb_rec.ImageIndex = 0;
				pb_status.Image = ix_previewError;
				// In windowed mode the preview boxes of the current layout, and the quad pop-out
				// checkboxes, are hidden, and only pb_status is shown with the error image.
				if (!m_appOptions.useFullScreen) {
					switch (ii_displayMode) {
						case 4:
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
						case 2:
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
				} else {
					// In full screen, pb_status is hidden as well.
					pb_status.Visible = false;
				}
				setTitle("");

				// The same info flag is set on both the failure and the success paths.
				wf_DVRinfo_set(524288, true);

				return false;
			} else {
				// Blackbox recording starts only with the BLACKBOX license and both options on.
				// Pending window messages are processed first, via DoEvents.
				if (l_licenseCheck.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1 && m_appOptions.gb_bboxRecordEnable && m_appOptions.deleteAgentEnable) {
					Console.WriteLine("{0} DVCiHDmain_MultiConnect: Flush Events", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
					Application.DoEvents();
					Console.WriteLine("{0} DVCiHDmain_MultiConnect: StartBlackbox", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
					startBlackBoxRecording();
				}

				wf_DVRinfo_set(524288, true);

				// For a switcher view, the input selector is shown only when the ident list
				// mentions SW and the view is not IP. The list check is case-insensitive, but the
				// StartsWith tests on the view are case-sensitive.
				if (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper().Contains("SW") && !l_encoderView.StartsWith("IP")) {
					if (!l_encoderView.StartsWith("SW")) {
						wf_inputSelectorShow(false, "");
					} else {
						wf_inputSelectorShow(true, l_encoderView);
					}
				} else if (m_appOptions.gx_encoder_dvcihd.encoderIdent.ToUpper().Contains("IP")) {
					// For IP lists, the selector appears only when the viewed IP source has a
					// non-empty alternate URL in its RTSP options. Any other view hides it.
					string l_altUrl = "";
					bool l_sourceIPCameraSW = false;
					if (!l_encoderView.StartsWith("IP")) {
						l_sourceIPCameraSW = false;
					} else {
					
						// The view is upper-cased for this match, and getAltUrl is called with -1
						// on the RTSP option block that matches the view.
						switch (l_encoderView.ToUpper()) {
							case "IP1":
								l_altUrl = m_appOptions.gx_encoder_rtsp1.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP2":
								l_altUrl = m_appOptions.gx_encoder_rtsp2.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP3":
								l_altUrl = m_appOptions.gx_encoder_rtsp3.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP4":
								l_altUrl = m_appOptions.gx_encoder_rtsp4.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP5":
								l_altUrl = m_appOptions.gx_encoder_rtsp5.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP6":
								l_altUrl = m_appOptions.gx_encoder_rtsp6.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP7":
								l_altUrl = m_appOptions.gx_encoder_rtsp7.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP8":
								l_altUrl = m_appOptions.gx_encoder_rtsp8.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP9":
								l_altUrl = m_appOptions.gx_encoder_rtsp9.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP10":
								l_altUrl = m_appOptions.gx_encoder_rtsp10.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP11":
								l_altUrl = m_appOptions.gx_encoder_rtsp11.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
							case "IP12":
								l_altUrl = m_appOptions.gx_encoder_rtsp12.getAltUrl(-1);
								l_sourceIPCameraSW = l_altUrl != "";
								break;
						}
					}
					if (l_sourceIPCameraSW) {
						wf_inputSelectorShow(true, "");
					} else {
						wf_inputSelectorShow(false, "");
					}
				}

			}

			// This is reached when at least one capture opened, whether or not any encoder did.
			return true;
		}
	}
}
