using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
	/// <summary>
	/// A console writer that drops everything written to it (Main uses it when no debug log is
	/// wanted).
	/// </summary>
	public class NulTextWriter : TextWriter
	{
		public override Encoding Encoding { get { return Encoding.UTF8; } }
		public override void Write(char value) { }
	}

	/// <summary>
	/// Hides the program's console window.
	/// </summary>
	public static class PelnoVoConsole
	{
		[DllImport("kernel32")]
		static extern IntPtr GetConsoleWindow();
		[DllImport("user32.dll")]
		static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		public static void Hide()
		{
			IntPtr hWnd = GetConsoleWindow();
			if (hWnd != IntPtr.Zero) ShowWindow(hWnd, 0);
		}
	}

	/// <summary>
	/// Keeps the machine from shutting down or idling while a recording runs, and flashes a
	/// window to get the user's attention.
	/// </summary>
	public static class PelnoVoExecutionState
	{
		const uint ES_CONTINUOUS = 0x80000000;
		const uint ES_SYSTEM_REQUIRED = 0x00000001;
		const uint ES_DISPLAY_REQUIRED = 0x00000002;

		[DllImport("kernel32")]
		static extern uint SetThreadExecutionState(uint esFlags);
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern bool ShutdownBlockReasonCreate(IntPtr hWnd, string pwszReason);
		[DllImport("user32.dll")]
		static extern bool ShutdownBlockReasonDestroy(IntPtr hWnd);
		[DllImport("user32.dll")]
		static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

		public static void StartPreventShutdown(IntPtr hWnd, string reason)
		{
			ShutdownBlockReasonCreate(hWnd, reason);
			SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
		}

		public static void EndPreventShutdown(IntPtr hWnd)
		{
			ShutdownBlockReasonDestroy(hWnd);
		}

		public static void EndPreventIdle()
		{
			SetThreadExecutionState(ES_CONTINUOUS);
		}

		public static void FlashWindow(IntPtr hWnd)
		{
			FlashWindow(hWnd, true);
		}
	}

	/// <summary>
	/// Brings a window to the front.
	/// </summary>
	public static class PelnoVoWindowControl
	{
		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		public static bool FocusOnWindow(IntPtr hWnd)
		{
			return hWnd != IntPtr.Zero && SetForegroundWindow(hWnd);
		}
	}

	/// <summary>
	/// The displays attached to this machine, with their areas in desktop coordinates.
	/// </summary>
	public static class PelnoVoMonitor
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT { public int left, top, right, bottom; }

		public class DisplayInfo
		{
			public RECT MonitorArea;
			public RECT WorkArea;
			public IntPtr hWnd;
		}

		public class DisplayInfoCollection : List<DisplayInfo> { }

		public static DisplayInfoCollection GetDisplays()
		{
			DisplayInfoCollection displays = new DisplayInfoCollection();
			foreach (Screen s in Screen.AllScreens)
			{
				displays.Add(new DisplayInfo
				{
					MonitorArea = new RECT { left = s.Bounds.Left, top = s.Bounds.Top, right = s.Bounds.Right, bottom = s.Bounds.Bottom },
					WorkArea = new RECT { left = s.WorkingArea.Left, top = s.WorkingArea.Top, right = s.WorkingArea.Right, bottom = s.WorkingArea.Bottom },
					hWnd = IntPtr.Zero,
				});
			}
			return displays;
		}
	}

	/// <summary>
	/// Date text for the SDK's time values (seconds since 1970).
	/// </summary>
	public static class PelnoVoESDK
	{
		public static string time2datestr(long a_time)
		{
			return DateTimeOffset.FromUnixTimeSeconds(a_time).LocalDateTime.ToString("yyyy-MM-dd");
		}
	}
}
