/*
 * Holds the main window's constants, state fields, Invoke delegates and the small helpers around
 * them. On load the window brings up its parts in a fixed order, connecting in single or multi
 * mode from the stored capture mode. The display and disconnect helpers work on the shared
 * quad/thumb panes, the selected-pane index and the per-channel encoder, capture and pop-out
 * arrays. The source helpers re-read the comma list encoderIdent on every call. The overlay
 * translator, delete agent and DDL are child processes, each stopped with at most a two-second
 * wait and then killed. Control writes from other threads go through onUi onto the form's thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using PelnoVo.AudioDevice;
using PelnoVo.DVCiHD.GPIO;
using PelnoVo.HDEncoder;
using PelnoVo.HttpdNG;
using PelnoVo.MediaResume;

namespace PelnoVo.DVCiHD
{
	/// <summary>
	/// The main window's state fields, constants, delegates and the small members that its other
	/// parts call.
	/// </summary>
	public partial class DVCi2HDmain
	{
		#region constants and enums
		const int WM_SETTEXT = (int)WINPROC.WM_SETTEXT;
		const int WM_GETTEXT = (int)WINPROC.WM_GETTEXT;
		const int WM_GETTEXTLENGTH = (int)WINPROC.WM_GETTEXTLENGTH;
		/// <summary>
		/// 0x8000 is the Win32 DBT_DEVICEARRIVAL event code, carried in the wParam of
		/// WM_DEVICECHANGE.
		/// </summary>
		const int DBT_DEVICEARRIVAL = 0x8000;
		const int DVRINFO_DVR_INITIALIZED = 0x8001;

		// capture callbacks arrive at WM_USER+0..15, encoder callbacks at WM_USER+70..77 (WndProc)
		const int UMSG_ENCODER_CONNECT = WINPROC.WM_USER;
		const int UMSG_ENCODER_ENCODE = WINPROC.WM_USER + 70;
		const int CODEC_NOT_CREATED = 1;
		const int CAPTUREMODE_MULTIALL = dvrOptions.CAPTUREMODE_MULTIALL;
		/// <summary>
		/// These match DisplayMode's Single, Quad and Thumb values (0, 2, 4), so ii_displayMode can
		/// be compared against either.
		/// </summary>
		const int ENCODER_DISPLAY_SINGLE = 0;
		const int ENCODER_DISPLAY_MULTI = 2;
		const int ENCODER_DISPLAY_THUMB = 4;

		/// <summary>dvrOptions.captureMode: 0 single source, 1 multi (quad), 3 every source.</summary>
		public enum CaptureMode { Single = 0, Multi = 1, Multiall = dvrOptions.CAPTUREMODE_MULTIALL }
		public static class CaptureModes { public const int CAPTURE_SINGLE = 0; }
		public static class displayMode { public const int single = 0; public const int heirarchal = 1; }
		/// <summary>ii_displayMode: the SINGLE / QUAD / THUMB choice of ddlb_mode.</summary>
		public enum DisplayMode { MODE_SINGLE = 0, Single = 0, MODE_QUAD = 2, Quad = 2, Thumb = 4 }
		public enum enumClipMode { SINGLE = 0 }
		public enum enumVideoSource { COMPOSITE = 0, Y_C_INT = 1, YPbPr_INT = 2, Y_C_BASEBAND_BNC = 3 }
		public enum eRecordButtonState { RECORD_BUTTON_READY = 0, RECORD_BUTTON_DISABLED = 1 }
		public enum eStopButtonState { STOP_BUTTON_READY = 0, STOP_BUTTON_DISABLED = 1 }
		public enum DVRsetTag { NeoPixels = 0x10000 }
		public static class dvrLicense { public enum dvrLICENCE_MAX { DVRV_SDI = 16 } }
		public static class NMC { public const int G_CMDUPDATE = 1; public const int G_CMDOK = 0; public const int G_CMDERR = -1; }
		public static class PelnoVoDVC
		{
			public const int CAPTURE_SINGLE = 0;
			public const int CAPTURE_MANUAL = 1;
			public const int CAPTURE_PREVIEW = 2;
			public const int DISPLAY_FULLPAUSE = 5;
			public const int DISPLAY_LIVEPAUSE = 6;
			public const int OVERLAY_LEVEL_TYPEWRITER = 1;
			public const int STANDARD_PAL = 0;
			public const int STANDARD_NTSC = 1;
		}
		public static class PelnoVoIPCVU
		{
			public const int IPCVU_KeyboardChar = 200;
			public const int IPCVU_KeyboardKeyCode = 201;
			public const int IPCVU_KeyboardFunctionKey = 202;
			public const int IPCVU_KeyboardControlKeyCode = 203;
			public const int IPCVU_KeyboardHomeClean = 204;
		}
		#endregion

		#region delegates (for Invoke onto the form's thread)
		public delegate bool cf_recordDelegate(string as_alternateFilename);
		public delegate bool cf_stopDelegate();
		public delegate bool cf_stillDelegate(string as_alternateFilename, string as_format);
		public delegate bool cf_clipStartDelegate(string as_alternateFilename, int ai_duration, bool allowGui);
		public delegate bool cf_clipStopDelegate(bool allowGui);
		public delegate string cf_getStatusDelegate(bool writeHtml);
		public delegate string cf_getMessageDelegate();
		public delegate string cf_setOptionDelegate(string as_optionName, string as_optionValue);
		public delegate string cf_getOptionDelegate(string as_optionName);
		public delegate bool cf_setOverlayTextDelegate(string overlayText, int aX, int aY);
		public delegate bool cf_setOverlayImageDelegate(string overlayText, int aX, int aY);
		public delegate bool cf_setOverlayRegionDelegate(string overlayText, int aX, int aY);
		public delegate bool cf_setOverlayStateDelegate(bool switchOn);
		public delegate bool cf_clearOverlayDelegate();
		public delegate void updateRecTimecodeDelegate(UInt64 timecode, UInt64 startTimecode);
		public delegate void updateClipTimecodeDelegate(UInt64 timecode, UInt64 startTimecode);
		public delegate void guiStateCallbackDeligate(string StatusMessage, bool bConnected, bool bStreaming, bool bRecordActive, bool bClipActive);
		public delegate void fadeSettingsTest(fullScreenCursorInfo aCursorInfo, Boolean testMax);
		public delegate void fadeSettingsClose(fullScreenCursorInfo aCursorInfo, Boolean bSaveSettings);
		#endregion

		/// <summary>A logical volume's device-change record (WM_DEVICECHANGE).</summary>
		[StructLayout(LayoutKind.Sequential)]
		struct DEV_BROADCAST_VOLUME
		{
			/// <summary>
			/// Sequential layout keeps the fields in the Win32 order, so the record a device-change
			/// message points to can be read field by field.
			/// </summary>
			public int dbcv_size;
			public int dbcv_devicetype;
			public int dbcv_reserved;
			/// <summary>
			/// Each set bit is one drive letter, bit 0 being A; for example 0x8 (bit 3 only) is
			/// drive D.
			/// </summary>
			public int dbcv_unitmask;
			public short dbcv_flags;
		}

		#region Win32
		/// <summary>
		/// With CharSet.Ansi both names are marshalled as ANSI strings; a null argument matches any
		/// class or title.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi)]
		static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		/// <summary>
		/// SendMessage blocks until the target window's procedure has handled the message.
		/// </summary>
		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// PostThreadMessage queues the message on the thread's queue and returns without waiting
		/// for it to be handled.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool PostThreadMessage(uint threadId, uint msg, IntPtr wParam, IntPtr lParam);
		#endregion

		#region fields
		public static bool gb_exitIgnored = false;

		PelnoVoLicenseInfo m_licenseInfo = new PelnoVoLicenseInfo();
		dvrOptions m_appRemoteOptions;
		public MSTinfo ix_MSTinfo;
		PelnoVoMNET ix_mnet;
		PelnoVoHTTPListener ix_httpd;
		public PelnoVoHTTPListener httpd { get { return ix_httpd; } }
		PelnoVoEncoder ix_encoder;
		gpioInterface ix_gpio;
		dvrOS_instance m_singleDevice;
		IntPtr m_singleDeviceWindow;
		dvrENC_instance m_singleEncoder;
		public Process ix_MST;
		Process ix_BBDA;
		Process ix_DDL;
		bbdaSHM ix_shm_BBDA;
		sMediaResume ix_recordResumeMedia;
		sMediaResume ix_clipResumeMedia;
		serialOutput m_overlayExternalSerial;
		FS_statusBar m_FS_StatusBar;
		fullScreenCursorInfo m_cursorInfo;
		setupFade iw_FadeSetup;
		/// <summary>
		/// One slot per channel, indexed by the same channel number as m_multiDevice in
		/// DVCiHDmain_MultiDisconnect, so m_multiDevice must hold at most 16 channels.
		/// </summary>
		w_VideoPreview[] iw_PopOutVideoWindow = new w_VideoPreview[16];
		ToolStrip ix_channelRecordMenu;

		int m_multiNoSource;
		/// <summary>
		/// -1 means no quad pane is selected: cf_selectedEncoder_highlight then frames none, and
		/// setDisplayMode with bReset puts it back to -1.
		/// </summary>
		int m_multiSelectedSingle = -1;
		/// <summary>
		/// Copied from m_appOptions.captureMode on load; 0 takes the single connect, any other
		/// value the multi reconnect.
		/// </summary>
		int ii_captureMode;
		int ii_displayMode;
		bool ib_previewActive;
		bool ib_unloading;
		bool ib_isDedicatedBlackBox;
		bool ib_allowThumbEncodeMenu;
		bool m_bTranscoding;
		bool m_bEncoderOpenRetry;
		bool m_bAutoClear_SelectedEncoderHighlight;

		bool ib_recordActive, ib_recordPaused, ib_recordResumed, ib_recordPauseEnding, ib_recordPauseAllowed;
		bool ib_recordRemoteStarted, ib_recordStopSignalled;
		int ib_recordStopping;
		bool ib_clipActive, ib_clipPaused, ib_clipResumed, ib_clipPauseEnding, ib_clipPauseAllowed, ib_clipRemoteStarted;
		int ib_clipStopping;
		bool ib_bboxActive;
		bool ib_audioActive, ib_audio_detected;
		bool ib_MST_isDualOutput, ib_MST_allowMultiOverlay;
		bool ib_lamp_MouseDown;
		bool ib_gpio_recordActive, gpio_recordActive;

		int m_singleRecordTaskId, m_singleClipTaskId, m_singleBBoxTaskId;
		int il_window_wHnd, il_window_msgID;
		int il_bootTime, il_encStartTime, il_lastEncTime, il_lastTimeSync;
		int il_recStartTime, il_recFileStartTime, il_recLastTimecode;
		int il_clipStartTime, il_clipLastTimecode;
		int il_BBoxStartTime, il_BBoxFileStartTime, il_BBoxLastTimecode;
		int il_adhoc_clipping;
		int il_signalRemote;
		long il_signalRemoteHwnd;
		long il_previewRemote;
		int il_previewRemoteChannel;
		double id_videoTimecode, id_clipTimecode, id_BBoxTimecode;
		double id_store_capacity, id_store_remaining;
		int ii_typewriterWidth, ii_typewriterHeight;
		int ii_mouseDown_x, ii_mouseDown_y;
		int ii_mediaTic, ii_mediaTicTCUpdate;
		int ii_audio_maxLevel;
		int ii_lampLast;
		int ii_gpio_heartbeatTic, ii_disk_heartbeatTic;
		int ii_BBDAstatus;
		long gl_serial, gl_dserial, gl_keyserial, gl_keydserial;
		string is_path;

		Image ix_preview_image, ix_preview_Configured, ix_preview_NotConfigured, ix_previewWait, ix_previewError, ix_logo_image;
		Image ix_spaz_okImage, ix_spaz_recImage, ix_spaz_stopImage, ix_spaz_errImage, ix_spaz_transWaitImage, ix_spaz_transWait2Image;
		Image ix_rec_enabled, ix_rec_disabled, ix_recPaused_enabled, ix_recPaused_disabled, ix_stop_enabled, ix_stop_disabled;
		#endregion

		#region wrapper properties (the controls are written on the form's thread)
		/// <summary>
		/// Invoke blocks the calling thread until the action has run on the form's thread; on that
		/// thread the action runs directly.
		/// </summary>
		void onUi(Action a) { if (InvokeRequired) Invoke(a); else a(); }
		public string st_filename_Text { get { return st_filename.Text; } set { onUi(() => st_filename.Text = value); } }
		public string st_info_Text { get { return st_info.Text; } set { onUi(() => st_info.Text = value); } }
		public string st_timecode_Text { get { return st_timecode.Text; } set { onUi(() => st_timecode.Text = value); } }
		Color st_timecode_ForeColor { get { return st_timecode.ForeColor; } set { onUi(() => st_timecode.ForeColor = value); } }
		Color st_timecode_BackColor { get { return st_timecode.BackColor; } set { onUi(() => st_timecode.BackColor = value); } }
		string st_transcodeQ_Text { get { return st_transcodeQ.Text; } set { onUi(() => st_transcodeQ.Text = value); } }
		string st_storeValue_Text { get { return st_storeValue.Text; } set { onUi(() => st_storeValue.Text = value); } }
		/// <summary>
		/// The clamp runs inside the action, reading the bounds on the form's thread; with Minimum
		/// 0 and Maximum 100, a value of 130 is written as 100 and -5 as 0.
		/// </summary>
		int st_store_Value { get { return st_store.Value; } set { onUi(() => st_store.Value = Math.Max(st_store.Minimum, Math.Min(st_store.Maximum, value))); } }
		Color st_store_ForeColor { get { return st_store.ForeColor; } set { onUi(() => st_store.ForeColor = value); } }
		string st_audioDefaultChanged_Text { get { return st_audioDefaultChanged.Text; } set { onUi(() => st_audioDefaultChanged.Text = value); } }
		bool st_audioDefaultChanged_Visible { get { return st_audioDefaultChanged.Visible; } set { onUi(() => st_audioDefaultChanged.Visible = value); } }
		/// <summary>
		/// Same clamp as st_store_Value, so the meter never gets a level outside its bounds.
		/// </summary>
		int volMeter_Level { get { return vuMeter1.Value; } set { onUi(() => vuMeter1.Value = Math.Max(vuMeter1.Minimum, Math.Min(vuMeter1.Maximum, value))); } }
		Color volMeter_BackColor { get { return vuMeter1.BackColor; } set { onUi(() => vuMeter1.BackColor = value); } }
		public Button mcb_rec { get { return cb_rec; } }
		public Button mcb_stop { get { return cb_stop; } }
		public Button mcb_clip { get { return cb_clip; } }
		public string defaultAudioDevice { get { return is_defaultAudioDevice; } }
		/// <summary>
		/// Read-only views of the record, clip and black-box flags.
		/// </summary>
		bool m_recordActive { get { return ib_recordActive; } }
		bool m_clipActive { get { return ib_clipActive; } }
		bool m_bboxActive { get { return ib_bboxActive; } }
		#endregion
		#region methods
		/// <summary>
		/// Starts what the window runs once it is up: the licence check, the capture device scan,
		/// the GPIO board, the audio device notifications, the HTTP server, the lamp box, the CAMERA
		/// box from the stored camera, and the connect for the stored capture mode; then clears
		/// ib_formLoading for the handlers.
		/// </summary>
		private void DVCi2HDmain_Load(object sender, EventArgs e)
		{
			DVCiHDmain_LicenseInit();
			// The scan's result is only written to the console.
			Console.WriteLine(scanCaptureDevices());
			ix_gpio = new gpioInterface(0, 0, 0);
			// The handler is attached before notifications are switched on, so the first
			// notification already finds it.
			ix_audioDevManager.AudioDeviceEvent += new EventHandler<AudioDeviceNotificationEventArgs>(audioEventCallback);
			ix_audioDevManager.RegisterForNotification = true;
			wf_StartHttpListener();
			lampBox.Visible = m_appOptions.enableLamp;
			// Checked means the alternate camera is not selected; the image index is 0 for the
			// alternate camera and 1 otherwise.
			cbx_cameraSelect.Checked = !m_appOptions.gb_cameraAltSelected;
			cbx_cameraSelect.ImageIndex = m_appOptions.gb_cameraAltSelected ? 0 : 1;
			ii_captureMode = m_appOptions.captureMode;
			// Only captureMode 0 connects the single source; 1, 3 or any other value goes through
			// the multi reconnect.
			if (m_appOptions.captureMode == 0) DVCiHDmain_Connect(); else DVCiHDmain_MultiReConnect();
			ib_formLoading = false;
		}

		/// <summary>
		/// Shows the preview panes of a display mode: SINGLE the one status preview, QUAD the four
		/// channel panes, THUMB the preview with the channel thumbnails.
		/// </summary>
		private void setDisplayMode(int aMode, bool bReset)
		{
			ii_displayMode = aMode;
			// Only exactly 2 counts as quad and exactly 4 as thumb; 0 or any other value shows the
			// status preview alone.
			bool quad = (aMode == (int)DisplayMode.Quad);
			bool thumb = (aMode == (int)DisplayMode.Thumb);
			// The status preview is hidden only in quad; in thumb mode (4) it stays visible beside
			// the twelve thumbnails, and the four quad panes are hidden.
			pb_status.Visible = !quad;
			foreach (PictureBox pb in new[] { pb_ch1, pb_ch2, pb_ch3, pb_ch4 }) pb.Visible = quad;
			foreach (PictureBox pb in new[] { pb_ch1thumb, pb_ch2thumb, pb_ch3thumb, pb_ch4thumb, pb_ch5thumb, pb_ch6thumb,
				pb_ch7thumb, pb_ch8thumb, pb_ch9thumb, pb_ch10thumb, pb_ch11thumb, pb_ch12thumb }) pb.Visible = thumb;
			// Without bReset the earlier quad selection survives the mode change.
			if (bReset) m_multiSelectedSingle = -1;
		}

		private void DVCi2HDmain_Resize(object sender, EventArgs e)
		{
			// Minimizing also raises Resize; that case is skipped so the previews are not refitted
			// to a minimized window.
			if (WindowState != FormWindowState.Minimized) cf_UpdatePreviewVisuals(true);
		}

		private void ddlb_mode_SelectedIndexChanged(object sender, EventArgs e)
		{
			cf_UpdatePreviewVisuals(true);
		}

		/// <summary>
		/// Single-source counterpart of DVCiHDmain_MultiReConnect.
		/// </summary>
		private bool DVCiHDmain_ReConnect()
		{
			// Disconnects only when a preview is running; the connect is attempted in either case
			// and its result returned.
			if (ib_previewActive) DVCiHDmain_Disconnect();
			return DVCiHDmain_Connect();
		}

		/// <summary>
		/// Closes every channel's encoder and capture, as cf_disableSource does for one.
		/// </summary>
		private bool DVCiHDmain_MultiDisconnect()
		{
			// For each channel the encoder is closed first, then the capture, then the pop-out
			// window.
			for (int channel = 0; channel < m_multiDevice.Length; channel++)
			{
				// m_multiEncoder may be null or shorter than m_multiDevice, so both are checked
				// before indexing.
				if (m_multiEncoder != null && channel < m_multiEncoder.Length && m_multiEncoder[channel] != null)
				{
					m_multiEncoder[channel].close(true);
					m_multiEncoder[channel] = null;
				}
				if (m_multiDevice[channel] != null)
				{
					// closeCapture gets the slot by ref and returns the text that is logged; the
					// slot and its window handle are then cleared.
					string st_dev = closeCapture(ref m_multiDevice[channel]);
					m_multiDevice[channel] = null;
					m_multiDeviceWindow[channel] = (IntPtr)0;
					Console.WriteLine("{0} DVCiHDmain_MultiDisconnect: closeCapture({1} = {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), channel, st_dev);
				}
				if (iw_PopOutVideoWindow[channel] != null)
				{
					iw_PopOutVideoWindow[channel].Close();
					iw_PopOutVideoWindow[channel] = null;
				}
			}
			// Cleared after every channel is done; the method returns true in every case.
			ib_previewActive = false;
			return true;
		}

		/// <summary>The sources of encoderIdent, in order.</summary>
		private string[] encoderIdents()
		{
			// Split on commas and trimmed on every call; for example "cam1, cam2 ,cam3" gives
			// cam1, cam2 and cam3.
			return m_appOptions.gx_encoder_dvcihd.encoderIdent.Split(',').Select(x => x.Trim()).ToArray();
		}

		/// <summary>The 0-based place of a source in encoderIdent, or -1.</summary>
		private int getEncoderIndexFromShortName(string aShortName)
		{
			// Exact, case-sensitive match; with a duplicate name the first place is returned, and
			// "cam2" in the list above gives 1.
			return Array.IndexOf(encoderIdents(), aShortName);
		}

		/// <summary>The source at a 0-based place of encoderIdent, or "".</summary>
		private string getSourceShortNameFromIndex(int aIndex)
		{
			string[] idents = encoderIdents();
			// With three sources, index 3 or -1 gives "" rather than an exception.
			return (aIndex >= 0 && aIndex < idents.Length) ? idents[aIndex] : "";
		}

		/// <summary>
		/// The title layer set for the source's stream in slot aOffset (1 to 4), or -1 when none is
		/// set.
		/// </summary>
		private int getOverlayTitleLayerFromId(tbl_rtspConfig aConfig, int aOffset, string aUrl)
		{
			// Slot n reads urlN_titleOverride; for example aOffset 2 with url2_titleOverride 5
			// gives 5.
			int[] layers = { aConfig.url1_titleOverride, aConfig.url2_titleOverride, aConfig.url3_titleOverride, aConfig.url4_titleOverride };
			// Offsets outside 1 to 4 return -1 without indexing, as does an override of 0 or
			// below.
			if (aOffset >= 1 && aOffset <= 4 && layers[aOffset - 1] > 0) return layers[aOffset - 1];
			return -1;
		}

		/// <summary>
		/// Switches the source behind a device to its alternate stream aProfile (1 to 4) and keeps
		/// the choice in its configuration; false when the device refuses or there is no such
		/// stream.
		/// </summary>
		private bool inputSelectChange(dvrOS_instance aSource, tbl_rtspConfig aConfig, int aProfile)
		{
			if (aSource == null || aConfig == null) return false;
			string url = aConfig.getAltUrl(aProfile);
			// With no alternate stream the device is not asked at all; if the device refuses,
			// nothing is changed or saved.
			if (url == "" || !aSource.ipCommand("url", url)) return false;
			// Only after the device has accepted the stream is the configuration updated, saved
			// and applied to the input selection.
			aConfig.url = url;
			aConfig.save();
			setInputSelection(aSource, "", aConfig);
			return true;
		}

		/// <summary>
		/// Writes a source's overlay shared memory and title layer into its overlay config file
		/// (the file createOverlayConfigFile makes), keeping its other settings.
		/// </summary>
		public bool saveOverlayConfigFile(string asFile, string asServiceSHM, string asOverlaySHM, string asOverlayLayer)
		{
			// A missing file is created first, so the load below always finds one.
			if (!File.Exists(asFile)) createOverlayConfigFile(asFile, "", asServiceSHM, asOverlaySHM, asOverlayLayer);
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(asFile);
			// Walks the appSettings add entries of the .NET config layout; keys that are not
			// matched are left untouched, and keys that are absent are not added.
			foreach (System.Xml.XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
			{
				switch (add.GetAttribute("key"))
				{
					case "SharedMemory": add.SetAttribute("value", asServiceSHM); break;
					case "OVERLAY_TEXT_SHM": add.SetAttribute("value", asOverlaySHM); break;
					case "OVERLAY_TEXT_LAYER": add.SetAttribute("value", asOverlayLayer); break;
				}
			}
			// The edited document replaces the file; a malformed file makes Load throw before
			// anything is written.
			doc.Save(asFile);
			return true;
		}

		/// <summary>The input selector's buttons 1 to 4 pick that stream of the source in view.</summary>
		private void btn_inputSelect_Click(object sender, EventArgs e)
		{
			// The button's caption is parsed as the stream number, so a caption of "3" picks
			// stream 3; a caption that is not a number makes Convert.ToInt32 throw.
			inputSelectChange(m_appOptions.gx_encoder_dvcihd.encoderInView, Convert.ToInt32(((Button)sender).Text));
		}

		/// <summary>Frames the selected quad pane, or clears the frame.</summary>
		private void cf_selectedEncoder_highlight(bool bOn)
		{
			PictureBox[] panes = { pb_ch1, pb_ch2, pb_ch3, pb_ch4 };
			for (int i = 0; i < panes.Length; i++)
			{
				// Only the pane whose index equals m_multiSelectedSingle gets the frame, and only
				// when bOn; with bOn false or a selection of -1, all four are cleared.
				panes[i].BorderStyle = (bOn && i == m_multiSelectedSingle) ? BorderStyle.Fixed3D : BorderStyle.None;
			}
		}

		/// <summary>
		/// Starts the overlay translator (MST.exe beside this program) and hands it this window.
		/// Without the program there is no overlay: it says so in the log.
		/// </summary>
		public void startMST(bool bShow, bool bAttach)
		{
			string exe = Path.Combine(Application.StartupPath, "MST.exe");
			if (!File.Exists(exe))
			{
				Console.WriteLine("MST : {0} not found, overlay not started", exe);
				return;
			}
			ix_MST = Process.Start(exe);
			// The window handle is sent before the show or hide command.
			if (bAttach) cf_send2overlay("attach", this.Handle);
			cf_send2overlay(bShow ? "show" : "hide", 0);
		}

		public void stopMST()
		{
			// Quit is asked for first; the process then has up to 2000 ms to exit before it is
			// killed, and with no process started only the quit is sent.
			cf_send2overlay("quit", 0);
			if (ix_MST != null && !ix_MST.WaitForExit(2000)) ix_MST.Kill();
			// Cleared so the typewriter and setup buttons, which test ix_MST for null, start it
			// again.
			ix_MST = null;
		}

		/// <summary>
		/// Starts the delete agent (bbda.exe beside this program), which answers at WM_USER+60.
		/// Without the program it says so in the log.
		/// </summary>
		private void startDeleteAgent(bool bShow, bool bAttach)
		{
			string exe = Path.Combine(Application.StartupPath, "bbda.exe");
			if (!File.Exists(exe))
			{
				Console.WriteLine("BBDA : {0} not found, delete agent not started", exe);
				return;
			}
			// The window handle is passed as decimal text; a handle of 0x1A2B is passed as "6699".
			// The status is reset to 0 for the new agent.
			ix_BBDA = Process.Start(exe, ((long)this.Handle).ToString());
			ii_BBDAstatus = 0;
		}

		private void stopDeleteAgent()
		{
			// Quit is sent only once the agent's window handle is known; the handle and shared
			// memory are then cleared so a later start begins from nothing.
			if (ix_hWnd_BBDA != IntPtr.Zero) cf_send2deleteAgent("quit", 0);
			if (ix_BBDA != null && !ix_BBDA.WaitForExit(2000)) ix_BBDA.Kill();
			ix_BBDA = null;
			ix_shm_BBDA = null;
			ix_hWnd_BBDA = IntPtr.Zero;
		}

		private void stopDDL()
		{
			// Killed outright, without a quit message or a wait.
			if (ix_DDL != null && !ix_DDL.HasExited) ix_DDL.Kill();
			ix_DDL = null;
		}

		private static bool IsAdministrator()
		{
			// Checks the current process token; under UAC an administrator's non-elevated process
			// reports false.
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Copies a font file into the system fonts folder and registers it under its name.
		/// </summary>
		private static void OverlayInstallFont(string aFontName, string aFontFile)
		{
			string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			string target = Path.Combine(fonts, Path.GetFileName(aFontFile));
			// An existing file of the same name is kept, not overwritten.
			if (!File.Exists(target)) File.Copy(aFontFile, target);
			// The value holds only the file name, which Windows resolves in the Fonts folder;
			// Registry.SetValue creates the key if it is missing.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", aFontName, Path.GetFileName(aFontFile));
		}

		/// <summary>
		/// The default recording device changed: the housekeeper compares the names and shows the
		/// audio bar.
		/// </summary>
		private void audioEventCallback(object sender, AudioDeviceNotificationEventArgs e)
		{
			// Only a change of default device is handled; other notifications are ignored.
			if (e.Reason == AudioDeviceNotificationEventType.DefaultDeviceChanged)
			{
				// A null device id is stored as "".
				is_defaultAudioDeviceId = e.DeviceId ?? "";
				// The name is read from the manager, not from the event.
				is_defaultAudioDevice = ix_audioDevManager.DefaultRecordDeviceName;
			}
		}

		private void btn_typewriter_open_Click(object sender, EventArgs e)
		{
			// If the translator is not running it is started hidden and attached to this window
			// before the open command is sent.
			if (ix_MST == null) startMST(false, true);
			cf_send2overlay("typewriter.open", this.Handle);
		}

		private void btn_typewriter_close_Click(object sender, EventArgs e)
		{
			// Sent without starting the translator.
			cf_send2overlay("typewriter.close", 0);
		}

		private void btn_typewriter2_open_Click(object sender, EventArgs e)
		{
			if (ix_MST == null) startMST(false, true);
			cf_send2overlay("typewriter2.open", this.Handle);
		}

		private void btn_typewriter2_close_Click(object sender, EventArgs e)
		{
			cf_send2overlay("typewriter2.close", 0);
		}

		private void btn_overlay_setup_Click(object sender, EventArgs e)
		{
			// startMST(false, …) sends hide, so the show sent next is what brings the setup into
			// view.
			if (ix_MST == null) startMST(false, true);
			cf_send2overlay("show", 0);
		}
		#endregion
	}
}
