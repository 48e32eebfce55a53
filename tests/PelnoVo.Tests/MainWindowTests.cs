using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PelnoVo.DVCiHD;
using Xunit;

namespace PelnoVo.Tests
{
	/// <summary>
	/// The main window as the program starts it, and the program's command-line switches.
	/// </summary>
	public class MainWindowTests
	{
		public MainWindowTests() { TestEnv.Init(); }

		internal static void Pump(Func<bool> done, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
		}

		/// <summary>Shows a main window, runs the check and closes it.</summary>
		internal static void WithMainWindow(Action<DVCi2HDmain> check)
		{
			DVCi2HDmain main = new DVCi2HDmain();
			try
			{
				main.Show();
				Pump(() => main.Text.Contains("(UnLicensed)"), 20);
				check(main);
			}
			finally
			{
				main.Close();
				// the window leaves its UDP listener (port 1259) to the process's end: free it for
				// the next window of this test run
				TestEnv.Field<PelnoVoMNET>(main, "ix_mnet").CloseListener();
				main.Dispose();
			}
		}

		[Fact]
		public void MainWindow_WithoutLicence_ShowsTheUnlicensedTitle()
		{
			WithMainWindow(main => Assert.Contains("(UnLicensed)", main.Text));
		}

		[Theory]
		[InlineData(1)]
		[InlineData(3)]
		public void MainWindow_StartsInTheStoredMultiCaptureMode(int captureMode)
		{
			dvrOptions options = new dvrOptions();
			options.loadREG();
			options.captureMode = captureMode;
			options.gb_cameraAltSelected = true;
			options.saveREG();
			try
			{
				WithMainWindow(main =>
				{
					Assert.True(main.Visible && main.Text.Contains("(UnLicensed)"));
					// the CAMERA box shows the stored alternate camera
					Assert.False(TestEnv.Field<CheckBox>(main, "cbx_cameraSelect").Checked);
				});
			}
			finally
			{
				options.captureMode = 0;
				options.gb_cameraAltSelected = false;
				options.saveREG();
			}
		}

		[Fact]
		public void UdpRemoteControl_AnswersACommandUnlicensed()
		{
			WithMainWindow(main =>
			{
				using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				{
					byte[] cmd = Encoding.ASCII.GetBytes("status");
					client.Send(cmd, cmd.Length, new IPEndPoint(IPAddress.Loopback, 1259));
					string reply = null;
					client.Client.ReceiveTimeout = 200;
					Pump(() =>
					{
						try { IPEndPoint from = null; reply = Encoding.ASCII.GetString(client.Receive(ref from)).TrimEnd('\0'); }
						catch (SocketException) { }
						return reply != null;
					}, 10);
					Assert.Equal("CINSP: ERR remote control is not available. Check product license.", reply);
				}
			});
		}

		[Fact]
		public void MstStatusRequest_ReportsAnIdleDvrAsIdle()
		{
			WithMainWindow(main =>
			{
				// a previewing DVR, neither recording nor clipping (the licence gates the preview)
				FieldInfo preview = typeof(DVCi2HDmain).GetField("ib_previewActive", BindingFlags.NonPublic | BindingFlags.Instance);
				preview.SetValue(main, true);
				try
				{
					// the companion's status request: WM_USER+61, wParam DNG_CB_DVR_STATUS, lParam its id
					Message m = Message.Create(main.Handle, 0x0400 + 61, (IntPtr)323, (IntPtr)7);
					object[] args = { m };
					typeof(DVCi2HDmain).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
					Assert.Equal(1, main.ix_MSTinfo.iDVRCmdStatus);
					Assert.Equal(7, main.ix_MSTinfo.iDVRCmdId);
					Assert.StartsWith("OK DVR state=1 tc=0.0 cState=1", main.ix_MSTinfo.szDVRCmdMessage);
				}
				finally
				{
					preview.SetValue(main, false);
				}
			});
		}

		/// <summary>
		/// Runs the program with a switch in a home of its own, and gives back the stored video
		/// source once the program has saved it (it then shows its message box and is ended).
		/// </summary>
		static string RunSwitch(string home, string args, string expected)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + typeof(DVCi2HDmain).Assembly.Location + "\" " + args) { UseShellExecute = false };
			psi.EnvironmentVariables["HOME"] = home;
			string values = Path.Combine(home, ".mono/registry/CurrentUser/software/pelnovo/dmri2/dmri2/values.xml");
			using (Process p = Process.Start(psi))
			{
				DateTime until = DateTime.Now.AddSeconds(30);
				string stored = "";
				while (DateTime.Now < until && !stored.Contains(expected))
				{
					System.Threading.Thread.Sleep(200);
					if (File.Exists(values)) try { stored = File.ReadAllText(values); } catch (IOException) { }
				}
				p.Kill();
				return stored;
			}
		}

		[Fact]
		public void CommandLineSwitches_ChangeTheStoredVideoSource()
		{
			string home = Path.Combine(TestEnv.Dir, "switch-home");
			Directory.CreateDirectory(home);
			Assert.Contains(">NTSC 1920x1080p<", RunSwitch(home, "--ntsc", ">NTSC 1920x1080p<"));
			Assert.Contains(">PAL 1920x1080p<", RunSwitch(home, "--pal", ">PAL 1920x1080p<"));
			Assert.Contains(">F50 1920x1080p<", RunSwitch(home, "--50 --FHD", ">F50 1920x1080p<"));
		}
	}
}
