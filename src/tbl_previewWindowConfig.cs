/*
 * Parses the window setting string into a dictionary keyed by channel, hands windows out and takes
 * them back by channel, and writes them back in the same form through settingString. An entry is
 * dropped unless it has exactly eight fields with the first five whole numbers. A later entry for
 * a channel replaces an earlier one. Parsing keeps any channel number, but getPreviewWindow and
 * setPreviewWindow accept only channels 0 to 15.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelnoVo
{
	/// <summary>
	/// Each channel's pop-out video window geometry, kept in one setting string: one
	/// "channel,x,y,width,height,isMaximised,isAspectLocked,isUndockedAtStartup" entry per window,
	/// entries separated by ';'.
	/// </summary>
	public class tbl_previewWindowConfig
	{
		public struct pwc_Window
		{
			public int channel;
			public int x;
			public int y;
			public int width;
			public int height;
			public bool isMaximised;
			public bool isAspectLocked;
			public bool isUndockedAtStartup;
		}

		private const int MAX_CHANNELS = 16;
		/// <summary>
		/// Holds only parsed or stored windows, so settingString writes nothing for a channel still
		/// on its default.
		/// </summary>
		private Dictionary<int, pwc_Window> m_windows = new Dictionary<int, pwc_Window>();

		public tbl_previewWindowConfig(string a_setting)
		{
			foreach (string entry in (a_setting ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] f = entry.Split(',');
				int[] n = new int[5];
				// A flag counts as set only when it is exactly "1". Example:
				// "2,300,200,640,360,0,1,0" gives channel 2 at (300,200), 640x360, aspect locked.
				if (f.Length != 8 || !f.Take(5).Select((v, k) => int.TryParse(v, out n[k])).All(ok => ok))
				{
					continue;
				}
				m_windows[n[0]] = new pwc_Window { channel = n[0], x = n[1], y = n[2], width = n[3], height = n[4],
					isMaximised = f[5] == "1", isAspectLocked = f[6] == "1", isUndockedAtStartup = f[7] == "1" };
			}
		}

		public string settingString
		{
			get
			{
				return string.Join(";", m_windows.Values.Select(w => string.Join(",", w.channel, w.x, w.y, w.width, w.height,
					w.isMaximised ? 1 : 0, w.isAspectLocked ? 1 : 0, w.isUndockedAtStartup ? 1 : 0)));
			}
		}

		/// <summary>
		/// False only for a channel out of range; a channel not yet saved gets a default window.
		/// </summary>
		public bool getPreviewWindow(int a_channel, out pwc_Window a_window)
		{
			if (a_channel < 0 || a_channel >= MAX_CHANNELS)
			{
				a_window = new pwc_Window();
				return false;
			}
			if (!m_windows.TryGetValue(a_channel, out a_window))
			{
				// The default window is not stored. Defaults step 40 pixels per channel, so
				// channel 2 starts at (180,180), 640x360.
				a_window = new pwc_Window { channel = a_channel, x = 100 + 40 * a_channel, y = 100 + 40 * a_channel, width = 640, height = 360, isAspectLocked = true };
			}
			return true;
		}

		public bool setPreviewWindow(int a_channel, pwc_Window a_window)
		{
			if (a_channel < 0 || a_channel >= MAX_CHANNELS)
			{
				return false;
			}
			// The key wins over the struct's own channel, so the window is written under the
			// channel it was stored for.
			a_window.channel = a_channel;
			m_windows[a_channel] = a_window;
			return true;
		}
	}
}
