using System;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
	/// <summary>
	/// The settings window of "--config": a standalone editor of the stored dvrOptions. Save
	/// writes them to the registry (saveREG) and closes; Cancel closes without saving. With
	/// a_dvrRunning the DVR is already running beside it and takes the changes at its next start.
	/// </summary>
	public partial class w_globalConfig : Form
	{
		private dvrOptions ix_options;

		public w_globalConfig(ref dvrOptions a_options, bool a_dvrRunning)
		{
			InitializeComponent();
			ix_options = a_options;
			pg_options.SelectedObject = ix_options;
			if (a_dvrRunning)
			{
				this.Text += " - the running DVR takes the changes at its next start";
			}
		}

		private void btn_save_Click(object sender, EventArgs e)
		{
			ix_options.saveREG();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btn_cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
