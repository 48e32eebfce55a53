/*
 * Starts a Windows Forms DVR application and declares the main form's shared fields. Main first
 * checks for another process with the same name. If one is running, only the global config window
 * may open; any other start shows an error and exits. It then checks the primary screen size and
 * chooses where Console output goes from marker files under C:\temp\debug. The format switches
 * rewrite the stored video source, a "FORMAT RESOLUTION" string split on its space, then exit
 * without opening the main form. With no switch it runs the main form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Linq;
using System.Web;
using PelnoVo.AudioDevice;
using System.Xml.Serialization;
using System.Management;
using PelnoVoIPCCU;

namespace PelnoVo.DVCiHD {
	public partial class DVCi2HDmain : System.Windows.Forms.Form {

		/// <summary>
		/// Returns true when any other process has exactly the same ProcessName (ordinal,
		/// case-sensitive compare), skipping this process by its Id; a second copy launched from
		/// any folder under the same executable name counts.
		/// </summary>
		static bool cf_detectAlreadyRunning() {
			Process currentProcess = Process.GetCurrentProcess();

			// FirstOrDefault yields null when no other process matches, which the check below
			// turns into false.
			var running = Process.GetProcesses().Where(
				process => process.Id != currentProcess.Id && process.ProcessName.Equals(
				currentProcess.ProcessName,
				StringComparison.Ordinal)).FirstOrDefault();

			if (running!=null) {
				return true;
			}
			return false;
		}

		//Main function for startup
		[STAThread()]
		static void Main(string[] args) {
			//Check for existing instance
			if (cf_detectAlreadyRunning()) {
				// While another instance runs, "--config" is the only way through; it opens the
				// config window with true as the second argument, where the single-instance path
				// further down passes false.
				if (args.Length>0&&args[0]=="--config") {
					dvrOptions dvrOpt = new dvrOptions();
					dvrOpt.loadREG();
					Application.Run(new w_globalConfig(ref(dvrOpt),true));
					return;
                } else {

					// Every other launch while a copy is running stops here before any screen
					// check or settings load.
					System.Windows.Forms.MessageBox.Show(
						"Another instance of this DVR application is running.\n\n" + 
						"If you believe this not to be the case then please restart the DVR.\n\n"+ 
						"If this situation persists please contact PelnoVo support.",
						"MULTIPLE INSTANCES DETECTED", 
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Error, 
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return;
                }
			}

			//detect screen resolution
			if (
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width < 1280 || 
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < 768) {
				// Two thresholds apply. Either dimension below 1024x748 exits outright. Anything
				// else below 1280x768 only warns and lets OK continue. Example: 1024x768 fails the
				// outer test (1024<1280) but passes this one, so it warns; 1366x720 fails here
				// (720<748) and exits.
				if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width < 1024 || System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < 748) {
					System.Windows.Forms.MessageBox.Show(
						"This application requires a screen resolution of atleast 1280x768(16:9) or 1280x1024(4:3)\n\n" +
						"Your display resolution is not supported.\n\n" +
						"Please attach a display capable of 1280x768 or higher and make sure atleast this resolution is selected.\n\n"+
						"We recommend a FullHD 1920x1080 monitor for best results", 
						"UNSUPPORTED DISPLAY RESOLUTION DETECTED",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error,
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return;
				} else {
					if (
						System.Windows.Forms.MessageBox.Show(
							"This application requires a screen resolution of atleast 1280x768(16:9) or 1280x1024(4:3)\n\n" +
							"You may continue but it is not recommended.",
							"UNSUPPORTED DISPLAY RESOLUTION DETECTED", 
							System.Windows.Forms.MessageBoxButtons.OKCancel, 
							System.Windows.Forms.MessageBoxIcon.Warning, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1)!=System.Windows.Forms.DialogResult.OK) {
						return;
					}
				}
			}

			//Console and debug output
			Console.Title = "DVR2 Console";
			Console.OpenStandardOutput();
			Console.OpenStandardError();
			Console.WriteLine("STARTING PelnoVoDVR in USER SPACE");
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			try {
				// If the "Four264" marker exists, Console output goes to a debug text file and the
				// console is hidden. Otherwise, unless "Four264.console" exists, output is
				// discarded through NulTextWriter and the console is hidden. With only the
				// .console marker, output stays on the visible console.
				if (File.Exists("C:\\temp\\debug\\Four264")) {
					// false truncates the debug file on each start, and AutoFlush writes every
					// line at once rather than holding it in a buffer.
					StreamWriter l_debugWriter = new StreamWriter("C:\\temp\\debug\\Four264_debug.txt", false);
					l_debugWriter.AutoFlush = true;
					Console.SetOut(l_debugWriter);
					PelnoVoConsole.Hide();
				} else if (!File.Exists("C:\\temp\\debug\\Four264.console")) {
					Console.SetOut(new NulTextWriter());
					PelnoVoConsole.Hide();
				}
			} catch (System.Exception) {
				// If setting up the debug file throws, output is discarded only when the marker
				// exists; otherwise the stream is left as it was.
				if (File.Exists("C:\\temp\\debug\\Four264")) {
					Console.SetOut(new NulTextWriter());
				}
			}

			//Check for ntsc
			if (args.Length>0&&args[0]=="--ntsc") {
				// "--ntsc" loads the stored options, swaps the format token for "NTSC" and keeps
				// the resolution token. Example: "PAL 1920x1080p" becomes "NTSC 1920x1080p", is
				// saved and the program exits. If the token already reads ntsc in any case, it
				// only warns and exits without saving.
				dvrOptions l_opt = new dvrOptions();
				l_opt.loadREG();
				string[] l_resolutionSplit = l_opt.gx_encoder_dvcihd.videoSource.Split(' ');
				if (l_resolutionSplit.Length>0) {
					if (l_resolutionSplit[0].ToLower()!="ntsc") {
						// l_resolutionSplit[1] is the resolution half of the stored value and is
						// carried over unchanged.
						l_opt.gx_encoder_dvcihd.videoSource = "NTSC " + l_resolutionSplit[1];
						l_opt.saveREG();
						System.Windows.Forms.MessageBox.Show(
							"Video Format set to 30FPS/NTSC" , 
							"SOURCE RECONFIGURE TO 30FPS/NTSC", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return;
					} else {
						System.Windows.Forms.MessageBox.Show(
							"Video Format already set to 30FPS/NTSC" , 
							"SOURCE RECONFIGURE TO 30FPS/NTSC", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Warning, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
					}
				}
				return;
			}

			//Check for pal
			if (args.Length>0&&args[0]=="--pal") {
				// "--pal" mirrors the NTSC switch: it replaces the format token with "PAL", keeps
				// the resolution, saves and exits, or warns if already PAL.
				dvrOptions l_opt = new dvrOptions();
				l_opt.loadREG();
				string[] l_resolutionSplit = l_opt.gx_encoder_dvcihd.videoSource.Split(' ');
				if (l_resolutionSplit.Length>0) {
					if (l_resolutionSplit[0].ToLower()!="pal") {
						l_opt.gx_encoder_dvcihd.videoSource = "PAL " + l_resolutionSplit[1];
						l_opt.saveREG();
						System.Windows.Forms.MessageBox.Show(
							"Video Format set to 25FPS/PAL", 
							"SOURCE RECONFIGURE TO 25FPS/PALC", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return;
					} else {
						System.Windows.Forms.MessageBox.Show("Video Format already set to 25FPS/PAL", "SOURCE RECONFIGURE TO 25FPS/PAL", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					}
				}
				return;
			}

			//Check for 25P, 30P, 50P, 60P
			if (args.Length>0&&(args[0]=="--25"||args[0]=="--30"||args[0]=="--50"||args[0]=="--60")) {
				// Frame-rate switches "--25", "--30", "--50" and "--60" set the format token. An
				// optional second argument sets the resolution; without one the stored resolution
				// is kept.
				dvrOptions l_opt = new dvrOptions();
				l_opt.loadREG();
				string[] l_resolutionSplit = l_opt.gx_encoder_dvcihd.videoSource.Split(' ');
				if (l_resolutionSplit.Length>0) {
					string ls_formatMode="F25";
					// Starts from the stored resolution, so an unrecognised second argument leaves
					// it unchanged.
					string ls_resMode=l_resolutionSplit[1];

					if (args.Length>1) {
						// The second argument is upper-cased, so "--1080p" and "--1080P" both
						// match; the first argument must match exactly. "--SD" and the HD aliases
						// all map to 1280x720p.
						switch (args[1].ToUpper()) {
						case "--SD":
							ls_resMode = "1280x720p";
							break;
						case "--SHD":
						case "--HD":
						case "--720P":
							ls_resMode = "1280x720p";
							break;
						case "--FHD":
						case "--1080P":
							ls_resMode = "1920x1080p";
							break;
						case "--2KP":
						case "--UHD":
							ls_resMode = "2560x1440p";
							break;
						}
					}

					// args[0] has already matched one of the four switches, so one case always
					// replaces the "F25" starting value.
					switch (args[0]) {
					case "--25":
						ls_formatMode = "F25";
						break;
					case "--30":
						ls_formatMode = "F30";
						break;
					case "--50":
						ls_formatMode = "F50";
						break;
					case "--60":
						ls_formatMode = "F60";
						break;
					}

					// Both tokens are compared case-insensitively and the value is saved only if
					// either differs. Example: stored "PAL 1920x1080p" with "--50 --720p" becomes
					// "F50 1280x720p"; "--50" alone gives "F50 1920x1080p".
					if (l_resolutionSplit[0].ToLower()!=ls_formatMode.ToLower()||l_resolutionSplit[1].ToLower()!=ls_resMode.ToLower()) {
						l_opt.gx_encoder_dvcihd.videoSource = ls_formatMode+" " + ls_resMode;
						l_opt.saveREG();
						System.Windows.Forms.MessageBox.Show(
							"Video Format set to " + ls_formatMode, 
							"SOURCE RECONFIGURE",
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return;
					} else {
						System.Windows.Forms.MessageBox.Show(
							"Video Format already set to " + ls_formatMode, 
							"SOURCE RECONFIGURE",
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Warning, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return;
					}
				} else {
					System.Windows.Forms.MessageBox.Show(
						"Video Format was corrupted\n\nI have RESET TO FACTORY DEFAULT.\n\nReRun confioguration. If this persists contact support.", 
						"SOURCE CONFIGURE CORRUPT",
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Warning, 
						System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return;
				}
			}

			//Check for launch with config
			if (args.Length>0&&args[0]=="--config") {
				// "--config" with no other instance running opens only the config window, passing
				// false, and never the main form.
				dvrOptions l_opt = new dvrOptions();
				l_opt.loadREG();
				Application.Run(new w_globalConfig(ref(l_opt),false));
				return;
			}

			//Run Regular DVR
			try {
				// An exception that escapes the form's message loop ends up here and is reported
				// as a missing component.
				Application.Run(new DVCi2HDmain());
			} catch (System.Exception ex) {
				// The report is skipped while the static flag gb_exitIgnored is true.
				if (!gb_exitIgnored) {
					System.Windows.Forms.MessageBox.Show("This application was unable to start due to a missing component ("+ex.ToString()+"\n\nPlease check installation.", "Unable to run application");
				}
			}
		}

		//Globals
		string gs_title;
		/// <summary>
		/// Audio device manager plus the names and id of the current and default audio devices,
		/// tracked as plain strings next to it.
		/// </summary>
		AudioDeviceManager ix_audioDevManager;
		String is_currentAudioDevice;
		String is_defaultAudioDevice;
		String is_defaultAudioDeviceId;

		//Fields for UDP
		int il_udp_port;

		//Fields for GPIO
		int ii_gpio_heartbestFreq;

		//Fields for Blackmagic Design
		public string m_sBlackMagicIProDetected;

		//Encoder Capture Devices
		#region LIST
		//iHD CAPTURE INPUTS
		public string m_captureSD1 = "CAPTURE 1 SDI";
		public string m_captureSD2 = "CAPTURE 2 SDI";
		public string m_captureSD3 = "CAPTURE 3 SDI";
		public string m_captureSD4 = "CAPTURE 4 SDI";
		public string m_captureSD5 = "CAPTURE 5 SDI";
		public string m_captureSD6 = "CAPTURE 6 SDI";
		public string m_captureSD7 = "CAPTURE 7 SDI";
		public string m_captureSD8 = "CAPTURE 8 SDI";
		/// <summary>
		/// Labels follow the pattern "CAPTURE n KIND": 8 SDI, 5 HD, 4 HDMI, 12 IP UDP and 4 SW
		/// inputs in all. They are public instance fields rather than constants.
		/// </summary>
		public string m_captureHD1 = "CAPTURE 1 HD";
		public string m_captureHD2 = "CAPTURE 2 HD";
		public string m_captureHD3 = "CAPTURE 3 HD";
		public string m_captureHD4 = "CAPTURE 4 HD";
		public string m_captureHD5 = "CAPTURE 5 HD";
		public string m_captureHDMI1 = "CAPTURE 1 HDMI";
		public string m_captureHDMI2 = "CAPTURE 2 HDMI";
		public string m_captureHDMI3 = "CAPTURE 3 HDMI";
		public string m_captureHDMI4 = "CAPTURE 4 HDMI";
		public string m_captureIP1 = "CAPTURE 1 IP UDP";
		public string m_captureIP2 = "CAPTURE 2 IP UDP";
		public string m_captureIP3 = "CAPTURE 3 IP UDP";
		public string m_captureIP4 = "CAPTURE 4 IP UDP";
		public string m_captureIP5 = "CAPTURE 5 IP UDP";
		public string m_captureIP6 = "CAPTURE 6 IP UDP";
		public string m_captureIP7 = "CAPTURE 7 IP UDP";
		public string m_captureIP8 = "CAPTURE 8 IP UDP";
		public string m_captureIP9 = "CAPTURE 9 IP UDP";
		public string m_captureIP10 = "CAPTURE 10 IP UDP";
		public string m_captureIP11 = "CAPTURE 11 IP UDP";
		public string m_captureIP12 = "CAPTURE 12 IP UDP";
		public string m_captureSW1 = "CAPTURE 1 SW";
		public string m_captureSW2 = "CAPTURE 2 SW";
		public string m_captureSW3 = "CAPTURE 3 SW";
		public string m_captureSW4 = "CAPTURE 4 SW";
		#endregion
		//Monitors
		public int m_screen_no;
		public Rectangle[] m_screen_size;
		public IntPtr[] m_screen_handle;
		public string[] m_screen_name;

		//Common Encoder globals
		public string m_encDefaults;
		/// <summary>
		/// Encoder retry counter, starting at zero for each form instance.
		/// </summary>
		int m_iEncoderRetryCount = 0;
		

		//Encoder globals
		int[] m_videoSourceStandard;
		/// <summary>
		/// Single-source state: the source and SHM strings start empty, and the picture is taken as
		/// 16:9 until changed.
		/// </summary>
		public string m_singleSource = "";
		public string m_singleSHM = "";
		bool m_singleIs16x9 = true;

		//Multiviewer globals
		string[] m_multiSourceEncodeSlotIdent;
		/// <summary>
		/// Multiviewer state is kept as separate arrays per slot: slot ident, source device id,
		/// encoder, device and window handle, plus the public names, SHM, aspect and SW input
		/// arrays.
		/// </summary>
		int[] m_multiSourceEncodeSourceDevId;
		dvrENC_instance[] m_multiEncoder;
		dvrOS_instance[] m_multiDevice;
		IntPtr[] m_multiDeviceWindow;
		public string[] m_multiSourceShortNames;
		public string[] m_multiSourceDeviceString;
		public string[] m_multiSHM;
		public bool[] m_multiIs16x9;
		public int[] m_multiSWinput;
		int ii_audio_minThreshold;
		int ii_audio_sampleWindow;
		/// <summary>
		/// Audio sample window has a default of 10; the minimum threshold and the current window
		/// start at zero.
		/// </summary>
		int ii_audio_sampleWindowDefault=10;
		/// <summary>
		/// ib_formLoading starts true for a new form.
		/// </summary>
		bool ib_formLoading=true;
		bool ib_storeShowUsed=false;
		int ii_disk_heartbestFreq;
		string is_licKey;

		/// <summary>
		/// Ad hoc encode limit is a public field, not a const, so other code can change it at run
		/// time. The ad hoc arrays below hold source, file names, task ids and encoders.
		/// </summary>
		public int c_adhocEncodeMaxNumber = 5;
		int[] m_adhoc_EncodeSourceDevId;
		string[] m_adhoc_EncodeSourceIdent;
		string[] m_adhoc_EncodeClipFilename;
		string[] m_adhoc_EncodeClipAudioFilename;
		int[] m_adhoc_EncodeClipTaskIds;
		string[] m_adhoc_EncodeRecordFilename;
		string[] m_adhoc_EncodeRecordAudioFilename;
		int[] m_adhoc_EncodeRecordTaskIds;
		dvrENC_instance[] m_adhoc_Encoder;
		/// <summary>
		/// -1 is outside any array index range and marks that no encoder index has been chosen for
		/// channel recording yet.
		/// </summary>
		int ii_channelRecordEncIdx = -1;
		int[] m_multiRecordTaskIds;
		string is_singleRecordFilename;
		string[] is_multiRecordFilenames;
		string is_singleRecordAudioFilename;
		string[] is_multiRecordAudioFilenames;
		/// <summary>
		/// Record, clip and bbox outputs each keep a single-source file name, a per-slot name array
		/// and matching audio file names, plus task id arrays for the multi case.
		/// </summary>
		bool ib_recPreserveTC;
		int[] m_multiClipTaskIds;
		string is_singleClipFilename;
		string[] is_multiClipFilenames;
		string is_singleClipAudioFilename;
		string[] is_multiClipAudioFilenames;
		/// <summary>
		/// m_bboxTranscode starts true.
		/// </summary>
		bool m_bboxTranscode = true;
		int[] m_multiBBoxTaskIds;
		string is_singleBBoxFilename;
		string[] is_multiBBoxFilenames;
		string is_singleBBoxAudioFilename;
		string[] is_multiBBoxAudioFilenames;
		string is_singleStillFilename;


		/// <summary>
		/// Remote signalling settings: a UDP string and a flag named for allowing any remote.
		/// </summary>
		string is_signalRemoteUdp;
		bool ib_allowAnyRemote;

		/// <summary>
		/// Native window handles start as IntPtr.Zero until assigned.
		/// </summary>
		IntPtr ix_hWnd_BBDA;
		IntPtr ix_hWnd_typewriter;
	}
}
