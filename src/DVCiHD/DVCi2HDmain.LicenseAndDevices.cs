/*
 * Handles closing of the capture window, license checks, capture-source lookup, overlay config
 * file creation and the input-selector buttons. On close, the handler refuses while transcoding,
 * recording or clipping is active; otherwise it stops helpers, saves window options, disconnects
 * hardware and stops the HTTP server and encoder under a watchdog. The license check runs at load
 * through DVCiHDmain_LicenseInit and then through licenseTimer, whose Interval value doubles as
 * its state. getDeviceInfo turns a source key such as "HD2" into a device string, shared-memory
 * name and config file name. The selector helpers keep the input group, the setup button and the
 * bbox checkbox in one of two layouts.
 */
using System;
using System.Web;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using NAudio;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using PelnoVo;
using PelnoVo.HttpdNG;
using PelnoVo.HDEncoder;

namespace PelnoVo.DVCiHD
{
	public partial class DVCi2HDmain: Form
	{
		public void DVCi2HDmain_UnLoad(object sender, FormClosingEventArgs e)
		{
			// Once ib_unloading is set below, a later close request returns at once, so teardown
			// never runs twice.
			if (ib_unloading) return;
			// While any capture job is running the close is cancelled and the window flashes; the
			// user must stop the job and close again.
			if (m_bTranscoding || m_recordActive || m_clipActive)
			{
				e.Cancel = true;
				PelnoVoExecutionState.FlashWindow(this.Handle);
				return;
			}

		// start the closing
			if (m_bboxActive) stopBlackBoxRecording(ii_captureMode);

			// Set only after the cancel check, so a cancelled close can still be retried in full.
			ib_unloading = true;
		// cleanup VU Meter audio device events
			try
			{
				// A null manager or failed unsubscribe throws inside the try and is swallowed, so
				// shutdown goes on either way.
				ix_audioDevManager.AudioDeviceEvent -= new EventHandler<PelnoVo.AudioDevice.AudioDeviceNotificationEventArgs>(audioEventCallback);
				ix_audioDevManager.RegisterForNotification = false;
				ix_audioDevManager = null;
			}
			catch{}

			// Each helper is stopped only if it exists, so a partly started session closes without
			// null errors.
			if (ix_DDL != null)
			{
				stopDDL();
			}

			if (ix_MST != null)
			{
				stopMST();
			}

			if (ix_MSTinfo != null)
			{
				ix_MSTinfo.close();
				ix_MSTinfo = null;
			}
			
			if (ix_BBDA != null)
			{
				stopDeleteAgent();
			}
			
		// cleanup statusBar
			if (m_FS_StatusBar != null)
			{
				m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent(st_store_Click);
				m_FS_StatusBar.ForceClose();
				m_FS_StatusBar = null;
			}

		// release Idle locks
			Console.WriteLine("{0} DVRi#2_Load: Removing Idle locks", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			// Runs on every close that gets past the busy check, so the idle lock taken for
			// capture is always released.
			PelnoVoExecutionState.EndPreventIdle();

		// cleanup the option save when startup
			if (m_appOptions.enablePipMode)
			{
				// Window position and size are saved only in PIP mode; the pipMode flag itself is
				// saved in both branches.
				m_appOptions.gl_startX = this.Location.X;
				m_appOptions.gl_startY = this.Location.Y;
				m_appOptions.gl_startHeight = this.Height;
				m_appOptions.gl_startWidth = this.Width;

				m_appOptions.saveOption("startHeight");
				m_appOptions.saveOption("startWidth");
				m_appOptions.saveOption("startX");
				m_appOptions.saveOption("startY");
				m_appOptions.saveOption("pipMode");
			}
			else
			{
				m_appOptions.saveOption("pipMode");
			}

		// watchdog timer on main encoder.Disconnect
			Console.WriteLine("{0} DVRi#2_UnLoad : starting watchdog", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			// Created before the hardware disconnect and stopped only after the encoder shutdown,
			// so it covers both steps. If a step in between throws, Stop is never reached.
			WatchDog wdt = new WatchDog("DVR2 EncoderShutdown Slow\n\nIf this happens often please contact PelnoVo support.", 10000);

		// close out the hardware
			Console.WriteLine("{0} DVRi#2_UnLoad : executing DVCiHDmain_Disconnect()", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			// A captureMode of 0 means single-source capture; any other value uses the
			// multi-source disconnect.
			if (m_appOptions.captureMode != 0) DVCiHDmain_MultiDisconnect(); else DVCiHDmain_Disconnect();


		// stop the HTTPD server
			if (ix_httpd != null)
			{
				Console.WriteLine("{0} DVRi#2_UnLoad : stopping HTTPD", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				ix_httpd.httpdStop();
			}
			else
			{
				Console.WriteLine("{0} DVRi#2_UnLoad : SKIP HTTPD", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			}


		// shutdown the encoder
			Console.WriteLine("{0} DVRi#2_UnLoad : shutting down encoder if necessary", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			if (ix_encoder != null)
			{
				Console.WriteLine("{0} DVRi#2_UnLoad : encoderShutdown Started", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				// The encoder is shut down after HTTPD is stopped, so the server no longer serves
				// requests while the encoder goes away.
				ix_encoder.encoderShutdown(false);
				ix_encoder = null;
				if (ix_httpd != null)
				{
					ix_httpd = null;  // inform PelnoVo HTTP page not to call encoder
				}
			}
			else
			{
				Console.WriteLine("{0} DVRi#2_UnLoad : SKIP encoderShutdown", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			}
		// conclude watchdog test
			wdt.Stop();					// stop watchdog test
		}

		/// <summary>
		/// cf_checkLicense must return exactly 1 for the product to count as licensed; any other
		/// value marks it unlicensed. The result is stored in m_licenseInfo and also returned.
		/// showDialogWindow is not read.
		/// </summary>
		private bool licenseCheck(bool showDialogWindow)
		{
			PelnoVoLicense lobj_lic = new PelnoVoLicense();
			// The serial lookup fills m_licenseInfo before the check, which reads it by ref.
			lobj_lic.getSerialNumber(ref m_licenseInfo, "", "");
			if (lobj_lic.cf_checkLicense(ref m_licenseInfo, "BASE", false) == 1)
			{
				m_licenseInfo.productIsLicensed = true;
				lobj_lic.cf_dump(ref m_licenseInfo);
			}
			else
			{
				m_licenseInfo.productIsLicensed = false;
				lobj_lic.cf_dump(ref m_licenseInfo);
			}

			// Logs the drive, serial numbers and outcome on every check, licensed or not.
			Console.WriteLine ("{0} LIC-CHECK Drive={1} SN={2} USBsn={3} IsLic={4}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
													m_licenseInfo.licDrive, m_licenseInfo.unitSerial, m_licenseInfo.USBserialNumber, m_licenseInfo.productIsLicensed);
			return m_licenseInfo.productIsLicensed;
		}


		/// <summary>
		/// Interval acts as the state. 1 means do the first check, and 120000 (two minutes on a
		/// Forms timer) means the grace period has ended. The timer is disabled on entry to each
		/// case, so each tick fires once. Any new Interval value must match a case here, or the
		/// default simply stops the timer.
		/// </summary>
		private void licenseTimer_Tick(object sender, EventArgs e)
		{
			switch (licenseTimer.Interval)
			{
				case 1:	// first check 1mSec after app starts
					licenseTimer.Enabled = false;
					// A licensed result leaves the timer off for good; an unlicensed one re-arms
					// it for the two-minute grace tick.
					if (licenseCheck(false) == false)
					{
						setTitle(" : UNLICENSED PRODUCT");
						licenseTimer.Interval = 120000;
						licenseTimer.Enabled = true;
					}
					break;

				case 120000:	// show alert message box after msg box is shown 2 mins
					licenseTimer.Enabled = false;
					System.Windows.Forms.MessageBox.Show("THIS PRODUCT IS UNLICENSED\n\nPlease contact your supplier.", "UNLICENSED PRODUCT - INSERT LICENSE SERIAL KEY", (MessageBoxButtons.OK), (MessageBoxIcon.Warning));
					// The app exits once the warning box is dismissed, and that exit runs
					// DVCi2HDmain_UnLoad like any other close.
					Application.Exit();
					break;

				default:
					licenseTimer.Enabled = false;
				break;
			}
		}

		/// <summary>
		/// Builds a fresh m_licenseInfo from the module name and version in the options, then
		/// checks the license. On failure it arms the timer straight at 120000, skipping the
		/// Interval-1 step, so the next tick shows the warning and exits. It returns the check
		/// result.
		/// </summary>
		private bool DVCiHDmain_LicenseInit()
		{
			m_licenseInfo = new PelnoVoLicenseInfo();
			m_licenseInfo.unitModel = m_appOptions.gs_module_name;
			m_licenseInfo.unitVersion = m_appOptions.gs_module_version;
			m_licenseInfo.unitDateOfManufacture = "2018-01-01 00:00:00";

			m_licenseInfo.unitSerial = "NMCM-INVALID-SERIAL";

		// check for valid product license
			if (licenseCheck(false) == false)
			{
				licenseTimer.Interval = 120000;
				licenseTimer.Enabled = true;
				setTitle(" : UNLICENSED PRODUCT");
				return false;
			}
			return true;
		}

///
/// return device info for the passed in string; some decode is performed to select an actual device
///
		public bool getDeviceInfo(string ls_device, out string oDeviceInfo, out string oDeviceSHM, out string oDeviceConfigFile)
		{
			// Keys are matched case-sensitively, so "sd1" falls to the default. The SD1, HD1, HD2,
			// HDMI1 and HDMI2 cases call Contains on their field, so those fields must not be null
			// when those keys are asked for.
			switch (ls_device)
			{
				case "SD1":
							// The config file depends on the device model text: for example, a
							// device string with the matching model substring selects
							// DVRSRC-SA.config, otherwise DVRSRC-S1.config.
							oDeviceInfo = m_captureSD1;
							oDeviceSHM = "RENVOFEN1SHM";
							if  (m_captureSD1.Contains("Osprey-4"))
								oDeviceConfigFile = "DVRSRC-SA.config";
							else
								oDeviceConfigFile = "DVRSRC-S1.config";
							return true;

				case "SD2":
							oDeviceInfo = m_captureSD2;
							oDeviceSHM = "RENVOFEN2SHM";
							oDeviceConfigFile = "DVRSRC-SB.config";
							return true;

				case "SD3":
							oDeviceInfo = m_captureSD3;
							oDeviceSHM = "RENVOFEN3SHM";
							oDeviceConfigFile = "DVRSRC-SC.config";
							return true;

				case "SD4":
							oDeviceInfo = m_captureSD4;
							oDeviceSHM = "RENVOFEN4SHM";
							oDeviceConfigFile = "DVRSRC-SD.config";
							return true;

				case "SD5":
							oDeviceInfo = m_captureSD5;
							// SD5–SD8 share their shared-memory names with HDMI1–HDMI4 (NMCASHM
							// through NMCDSHM).
							oDeviceSHM = "NMCASHM";
							oDeviceConfigFile = "DVRSRC-S5.config";
							return true;

				case "SD6":
							oDeviceInfo = m_captureSD6;
							oDeviceSHM = "NMCBSHM";
							oDeviceConfigFile = "DVRSRC-S6.config";
							return true;

				case "SD7":
							oDeviceInfo = m_captureSD7;
							oDeviceSHM = "NMCCSHM";
							oDeviceConfigFile = "DVRSRC-S7.config";
							return true;

				case "SD8":
							oDeviceInfo = m_captureSD8;
							oDeviceSHM = "NMCDSHM";
							oDeviceConfigFile = "DVRSRC-S8.config";
							return true;

				case "HD1":
							oDeviceInfo = m_captureHD1;
							oDeviceSHM = "RENVOFEN5SHM";
							// HD1 and HD2 both map to DVRSRC-H1.config for the listed models; only
							// other models get their own file (HA or HB).
							if (m_captureHD1.Contains("Osprey-81") || m_captureHD1.Contains("Osprey-91"))
								oDeviceConfigFile = "DVRSRC-H1.config";
							else
								oDeviceConfigFile = "DVRSRC-HA.config";
							return true;

				case "HD2":
							oDeviceInfo = m_captureHD2;
							oDeviceSHM = "RENVOFEN6SHM";
							if (m_captureHD2.Contains("Osprey-81") || m_captureHD2.Contains("Osprey-91"))
							oDeviceConfigFile = "DVRSRC-H1.config";
							else
								oDeviceConfigFile = "DVRSRC-HB.config";
							return true;

				case "HD3":
							oDeviceInfo = m_captureHD3;
							oDeviceSHM = "RENVOFEN7SHM";
							oDeviceConfigFile = "DVRSRC-HC.config";
							return true;

				case "HD4":
							oDeviceInfo = m_captureHD4;
							oDeviceSHM = "RENVOFEN8SHM";
							oDeviceConfigFile = "DVRSRC-HD.config";
							return true;

				case "HDMI1":
							oDeviceInfo = m_captureHDMI1;
							oDeviceSHM = "NMCASHM";
							// As with HD1/HD2, HDMI1 and HDMI2 share DVRSRC-M1.config for the
							// listed models.
							if (m_captureHDMI1.Contains("Osprey-81") || m_captureHDMI1.Contains("Osprey-91")) 
								oDeviceConfigFile = "DVRSRC-M1.config";
							else
								oDeviceConfigFile = "DVRSRC-MA.config";
							return true;

				case "HDMI2":
							oDeviceInfo = m_captureHDMI2;
							oDeviceSHM = "NMCBSHM";
							if (m_captureHDMI2.Contains("Osprey-81") || m_captureHDMI2.Contains("Osprey-91")) 
								oDeviceConfigFile = "DVRSRC-M1.config";
							else
								oDeviceConfigFile = "DVRSRC-MB.config";
							return true;

				case "HDMI3":
							oDeviceInfo = m_captureHDMI3;
							oDeviceSHM = "NMCCSHM";
							oDeviceConfigFile = "DVRSRC-MC.config";
							return true;

				case "HDMI4":
							oDeviceInfo = m_captureHDMI4;
							oDeviceSHM = "NMCDSHM";
							oDeviceConfigFile = "DVRSRC-MD.config";
							return true;

				case "IP1":
							oDeviceInfo = m_captureIP1;
							oDeviceSHM = "NMCWSHM";
							oDeviceConfigFile = "DVRSRC-I1.config";
							return true;

				case "IP2":
							oDeviceInfo = m_captureIP2;
							oDeviceSHM = "NMCXSHM";
							oDeviceConfigFile = "DVRSRC-I2.config";
							return true;

				case "IP3":
							oDeviceInfo = m_captureIP3;
							oDeviceSHM = "NMCYSHM";
							oDeviceConfigFile = "DVRSRC-I3.config";
							return true;

				case "IP4":
							oDeviceInfo = m_captureIP4;
							oDeviceSHM = "NMCZSHM";
							oDeviceConfigFile = "DVRSRC-I4.config";
							return true;

				case "IP5":
							oDeviceInfo = m_captureIP5;
							oDeviceSHM = "NIP5SHM";
							oDeviceConfigFile = "DVRSRC-I5.config";
							return true;

				case "IP6":
							oDeviceInfo = m_captureIP6;
							oDeviceSHM = "NIP6SHM";
							oDeviceConfigFile = "DVRSRC-I6.config";
							return true;

				case "IP7":
							oDeviceInfo = m_captureIP7;
							oDeviceSHM = "NIP7SHM";
							oDeviceConfigFile = "DVRSRC-I7.config";
							return true;

				case "IP8":
							oDeviceInfo = m_captureIP8;
							oDeviceSHM = "NIP8SHM";
							oDeviceConfigFile = "DVRSRC-I8.config";
							return true;


				case "IP9":
							oDeviceInfo = m_captureIP9;
							oDeviceSHM = "NIP9SHM";
							oDeviceConfigFile = "DVRSRC-I9.config";
							return true;

				case "IP10":
							oDeviceInfo = m_captureIP10;
							oDeviceSHM = "NIPASHM";
							oDeviceConfigFile = "DVRSRC-I10.config";
							return true;

				case "IP11":
							oDeviceInfo = m_captureIP11;
							oDeviceSHM = "NIPBSHM";
							oDeviceConfigFile = "DVRSRC-I11.config";
							return true;

				case "IP12":
							oDeviceInfo = m_captureIP12;
							oDeviceSHM = "NIPCSHM";
							oDeviceConfigFile = "DVRSRC-I12.config";
							return true;


				case "SW1":
							oDeviceInfo = m_captureSW1;
							oDeviceSHM = "NMCJSHM";
							oDeviceConfigFile = "DVRSRC-X1.config";
							return true;

				case "SW2":
							oDeviceInfo = m_captureSW2;
							oDeviceSHM = "NMCKSHM";
							oDeviceConfigFile = "DVRSRC-X2.config";
							return true;

				case "SW3":
							oDeviceInfo = m_captureSW3;
							oDeviceSHM = "NMCLSHM";
							oDeviceConfigFile = "DVRSRC-X3.config";
							return true;

				case "SW4":
							oDeviceInfo = m_captureSW4;
							oDeviceSHM = "NMCMSHM";
							oDeviceConfigFile = "DVRSRC-X4.config";
							return true;

				default:   // blank or other uhandled
							// All out parameters are still filled with the SD1 values, so callers
							// must check the false return before using them.
							oDeviceInfo = m_captureSD1;
							oDeviceSHM = "RENVOFEN1SHM";
							oDeviceConfigFile = "DVRSRC-S1.config";
							return false;
			}

		}// public bool getDeviceInfo

		public bool createOverlayConfigFile(string asFile, string asDeviceName, string asServiceSHM, string asOverlaySHM, string asOverlayLayer)
		{
			// An existing file is never overwritten; the method leaves it as it is and returns.
			if(File.Exists(asFile) == true) return false;

		// create the file
			FileStream IOstream = new FileStream( asFile, FileMode.Create, FileAccess.ReadWrite);
			// Closing the writer below also closes the FileStream under it, so no separate close
			// is needed.
			StreamWriter Writer = new StreamWriter(IOstream);

			Writer.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
			Writer.WriteLine("<configuration>");
			Writer.WriteLine("<appSettings>");

			// Device name, SHM names and layer are written as given into appSettings values; the
			// renderer, ring and overlay keys are fixed.
			Writer.WriteLine("   <add key=\"DeviceName\"     value=\"" + asDeviceName + "\" />");
			Writer.WriteLine("   <add key=\"SharedMemory\"   value=\"" + asServiceSHM + "\" />");
			Writer.WriteLine("   <add key=\"Renderer\"       value=\"WINDOW\" />");
			Writer.WriteLine("   <add key=\"RING\"           value=\"15\" />");
			Writer.WriteLine("   <add key=\"OVERLAY\"        value=\"0\" />");

			Writer.WriteLine("   <add key=\"OVERLAY_TEXT_SHM\"       value=\"" + asOverlaySHM + "\" />");
			Writer.WriteLine("   <add key=\"OVERLAY_TEXT_LAYER\"     value=\"" + asOverlayLayer + "\" />");

			Writer.WriteLine("</appSettings>");
			Writer.WriteLine("</configuration>");

			Writer.Close();

			return false;


		}// createOverlayConfigFile

		/// <summary>
		/// Shows the selector first, then lights button swInput (1–4) Lime and the others Gray. For
		/// example, 3 lights btn_inputSelect3 only; 0 or any out-of-range value leaves all four
		/// Gray.
		/// </summary>
		private void wf_inputSelectorSelect(int swInput)
		{
			wf_inputSelectorShow();
			switch (swInput)
			{
				case 0:
					btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
				break;

				case 1:
					btn_inputSelect1.BackColor = System.Drawing.Color.Lime;
					btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
				break;

				case 2:
					btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect2.BackColor = System.Drawing.Color.Lime;
					btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
				break;

				case 3:
					btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect3.BackColor = System.Drawing.Color.Lime;
					btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
				break;

				case 4:
					btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect4.BackColor = System.Drawing.Color.Lime;
				break;

				default:
					btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
					btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
				break;
			}
		}

		/// <summary>
		/// Hides the group and clears all highlights. If the small bbox checkbox was showing, it
		/// swaps back to the full-size one, and the full-size setup button is always restored.
		/// </summary>
		private void wf_inputSelectorHide()
		{
			gb_inputSelect.Visible = false;
			btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
			btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
			btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
			btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
			if (cbx_bboxActiveSmall.Visible) cbx_bboxActive.Visible = true;
			cbx_bboxActiveSmall.Visible = false;
			cb_setupSmall.Visible = false;
			cb_setup.Visible = true;
		}

		/// <summary>
		/// Two layouts: while a black-box session is active, the small setup and bbox controls
		/// replace the full-size ones to make room for the group. Otherwise the full-size ones come
		/// back. The swaps happen only on a change, which the visibility of cbx_bboxActiveSmall
		/// shows.
		/// </summary>
		private void wf_inputSelectorShow()
		{
			gb_inputSelect.Visible = true;
			if (m_bboxActive == true)
			{
			// check for the bband checkbox control visibility
				if (cbx_bboxActiveSmall.Visible == false)
				{
					cbx_bboxActive.Visible = false;
					cb_setup.Visible = false;
					cb_setupSmall.Visible = true;
					cbx_bboxActiveSmall.Visible = true;
				}
			}
			else
			{
				if (cbx_bboxActiveSmall.Visible == true)	// restore buttons to normal size and position
				{
					cb_setupSmall.Visible = false;
					cbx_bboxActiveSmall.Visible = false;
					cbx_bboxActive.Visible = true;
					cb_setup.Visible = true;
				}
			}
		}

		/// <summary>
		/// Both branches do the same calls; the bbox layout is handled inside
		/// wf_inputSelectorShow() and wf_inputSelectorHide(). encoderInView is upper-cased, so
		/// "sw2" matches SW2, and a null string throws.
		/// </summary>
		private void wf_inputSelectorShow(bool bShow, string encoderInView)
		{
			if (m_bboxActive == true)
			{
				if (bShow == false)
				{				// hide input select + bbox session active
					wf_inputSelectorHide();
				}
				else
				{				// show input select + bbox session active
					wf_inputSelectorShow();
					switch (encoderInView.ToUpper())
					{
						case "SW1":
							// Passes null as the sender, with the encoder key and its switch input
							// from the options, so the buttons show the saved selection.
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw1);
							break;

						case "SW2":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw2);
							break;

						case "SW3":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw3);
							break;

						case "SW4":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw4);
							break;

						default: // none of the above; so deselect all
							btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
							break;
					}
				}
			}
			else
			{
				if (bShow == false)
				{				// hide input select
					wf_inputSelectorHide();
				}
				else
				{				// show input select
					wf_inputSelectorShow();
					switch (encoderInView.ToUpper())
					{
						case "SW1":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw1);
							break;

						case "SW2":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw2);
							break;

						case "SW3":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw3);
							break;

						case "SW4":
							setInputSelection(null, encoderInView.ToUpper(), m_appOptions.gx_encoder_sw4);
							break;

						default: // none of the above; so deselect all
							btn_inputSelect1.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect2.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect3.BackColor = System.Drawing.Color.Gray;
							btn_inputSelect4.BackColor = System.Drawing.Color.Gray;
							break;
					}
				}
			}
		}
		/// <summary>
		/// Tears down an active preview first, so connecting never runs over a live one.
		/// captureMode 1 reconnects through DVCiHDmain_MultiConnect and any other value through
		/// DVCiHDmain_MultiConnectAll, and the connect result is returned.
		/// </summary>
		private bool DVCiHDmain_MultiReConnect()
		{
			if (ib_previewActive) DVCiHDmain_MultiDisconnect();
			if (m_appOptions.captureMode == 1)
				return DVCiHDmain_MultiConnect();
			else
				return DVCiHDmain_MultiConnectAll();
		}
	}

}
