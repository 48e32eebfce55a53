using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
	/// <summary>
	/// The status bar shown along the bottom of the screen in full-screen mode: a store bar that
	/// the user clicks to switch the store display, and an optional VU bar. The main window fades
	/// it through FS_Opacity and closes it with ForceClose.
	/// </summary>
	public class FS_statusBar : Form
	{
		public event FS_storeClickEvent storeClickEvent;

		private ProgressBar pb_store = new ProgressBar();
		private ProgressBar pb_vu = new ProgressBar();
		private bool ib_forceClose = false;

		public FS_statusBar(bool a_vuShow, bool a_vuAnalog)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackColor = Color.Black;
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Bounds = new Rectangle(screen.Left, screen.Bottom - 24, screen.Width, 24);
			pb_store.SetBounds(4, 4, 200, 16);
			pb_store.Click += (s, e) => storeClickEvent?.Invoke(this, e);
			pb_vu.SetBounds(212, 4, 200, 16);
			pb_vu.Visible = a_vuShow;
			Controls.Add(pb_store);
			Controls.Add(pb_vu);
			FormClosing += (s, e) => e.Cancel = !ib_forceClose && e.CloseReason == CloseReason.UserClosing;
		}

		public double FS_Opacity
		{
			get { return Opacity; }
			set { if (InvokeRequired) BeginInvoke((Action)(() => Opacity = value)); else Opacity = value; }
		}

		public bool vu_Show
		{
			get { return pb_vu.Visible; }
			set { pb_vu.Visible = value; }
		}

		public void ForceClose()
		{
			ib_forceClose = true;
			Close();
		}
	}
}
