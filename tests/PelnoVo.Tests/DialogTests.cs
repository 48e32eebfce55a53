/*
 * Opens each setup dialog over a main window from MainWindowTests.WithMainWindow. Each test sets
 * controls by their field names through TestEnv.Field and presses the dialog's apply, save or
 * finish button. It then checks the options object it passed in, or a fresh registry load through
 * Stored after the main window has closed. AnswerBoxes closes the path caution boxes on a timer
 * while the dialog is open. The licence test opens its dialog without a main window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelnoVo.DVCiHD;
using PelnoVo.DVCiHD.GPIO;
using Xunit;

namespace PelnoVo.Tests
{
	/// <summary>
	/// The setup dialogs, each through its own save path, opened over a running main window.
	/// </summary>
	public class DialogTests
	{
		public DialogTests() { TestEnv.Init(); }

		/// <summary>
		/// Answers the message boxes of these titles as the user would (OK), while it is alive:
		/// setup cautions that a path is not a Windows drive or share path.
		/// </summary>
		static Timer AnswerBoxes(params string[] titles)
		{
			// Polls every 200 ms and closes any open form whose title matches. The timer is
			// returned for a using block, and disposing it stops the polling.
			Timer t = new Timer { Interval = 200 };
			t.Tick += (o, e) =>
			{
				// OpenForms is copied to a list first, because closing a form changes that
				// collection during the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (titles.Contains(f.Text)) f.Close();
			};
			t.Start();
			return t;
		}

		static dvrOptions Stored()
		{
			// A new instance loaded from the registry, so a check sees only what was stored.
			dvrOptions o = new dvrOptions();
			o.loadREG();
			return o;
		}

		[Fact]
		public void Setup_ApplyStoresTheStorePath()
		{
			string store = Path.Combine(TestEnv.Dir, "store");
			Directory.CreateDirectory(store);
			MainWindowTests.WithMainWindow(main =>
			{
				dvrOptions options = Stored();
				PelnoVoLicenseInfo lic = new PelnoVoLicenseInfo();
				gpioInterface gpio = null;
				using (setup dlg = new setup(ref options, ref lic, ref gpio, false, main))
				using (AnswerBoxes("INVALID PATH"))
				{
					dlg.Show();
					TestEnv.Field<TextBox>(dlg, "sle_storePath").Text = store;
					TestEnv.Field<TextBox>(dlg, "sle_stillPath").Text = store;
					// Both path boxes get the same existing folder, and gs_file_base is expected
					// to take the store path.
					TestEnv.Field<Button>(dlg, "cb_apply").PerformClick();
				}
			});
			Assert.Equal(store, Stored().gs_file_base);
		}

		[Fact]
		public void SetupFade_SaveStoresTheFadeSettings()
		{
			MainWindowTests.WithMainWindow(main =>
			{
				main.showFadeControls();
				setupFade fade = TestEnv.Field<setupFade>(main, "iw_FadeSetup");
				// The control holds a percentage: 7 is stored as 0.07, compared to three decimal
				// places.
				TestEnv.Field<NumericUpDown>(fade, "sle_controlMin").Value = 7;
				TestEnv.Field<Button>(fade, "cb_finished").PerformClick();
			});
			Assert.Equal(0.07, Stored().fade_controlsMinFade, 3);
		}

		[Fact]
		public void HttpSetup_ApplyTakesThePort()
		{
			MainWindowTests.WithMainWindow(main =>
			{
				dvrOptions options = Stored();
				using (PelnoVo_HTTPsetup dlg = new PelnoVo_HTTPsetup(ref options, main))
				{
					dlg.Show();
					TestEnv.Field<TextBox>(dlg, "sle_port").Text = "8099";
					TestEnv.Field<Button>(dlg, "cb_apply").PerformClick();
					Assert.Equal(DialogResult.Yes, dlg.DialogResult);
				}
				Assert.Equal("http://*:8099/", options.httpBaseUrl);
			});
		}

		[Fact]
		public void VideoPreview_ClosingStoresItsGeometry()
		{
			MainWindowTests.WithMainWindow(main =>
			{
				dvrOptions options = Stored();
				w_VideoPreview pop = new w_VideoPreview(main, options, 1920, 1080);
				pop.SetMonitors(1, new[] { new Rectangle(0, 0, 1920, 1080) });
				pop.w_VideoPreview_init(2, "SD3", true, false, null);
				pop.Show();
				// The window is moved after Show, so the position read back (300,200) must come
				// from closing it. It is stored for channel 2, the first argument to
				// w_VideoPreview_init.
				pop.DesktopLocation = new Point(300, 200);
				pop.Close();
			});
			tbl_previewWindowConfig.pwc_Window w;
			Assert.True(Stored().getPreviewWindowConfig(2, out w));
			Assert.Equal(300, w.x);
			Assert.Equal(200, w.y);
		}

		[Fact]
		public void SourceSetup_FinishingKeepsTheChannelNames()
		{
			MainWindowTests.WithMainWindow(main =>
			{
				dvrOptions options = Stored();
				using (setup_ipsrc2 dlg = new setup_ipsrc2())
				{
					dlg.ix_options = options;
					dlg.isMultiChannel = true;
					// Four encoder entries. The two name boxes filled below are expected in
					// gs_channelNames[0] and [1].
					dlg.selectedEncoders = "SD1,HD1,BNK,BNK";
					dlg.parentMasterForm = main;
					dlg.Show();
					TestEnv.Field<TextBox>(dlg, "sle_channelName1").Text = "BRIDGE";
					TestEnv.Field<TextBox>(dlg, "sle_channelName2").Text = "DECK";
					TestEnv.Field<Button>(dlg, "btn_finished").PerformClick();
				}
				Assert.Equal("BRIDGE", options.gs_channelNames[0]);
				Assert.Equal("DECK", options.gs_channelNames[1]);
			});
		}

		[Fact]
		public void License_ShowsEachFeaturesState()
		{
			string file = Path.Combine(TestEnv.Dir, "user-license.xml");
			File.WriteAllText(file,
				"<Licenses><Unit><OptionList><Option name=\"RECORD\" requires=\"BASE\" installed=\"YES\" /></OptionList>" +
				"<Licenses><Feature name=\"RECORD\" startDate=\"\" endDate=\"\" featureKey=\"NOT-A-KEY\" /></Licenses></Unit></Licenses>");
			PelnoVoLicenseInfo info = new PelnoVoLicenseInfo();
			new PelnoVoLicense().cf_loadLicenseFromFile(file, ref info, 2, file);
			using (PelnoVo_license dlg = new PelnoVo_license(ref info))
			{
				dlg.Show();
				ListView list = TestEnv.Field<ListView>(dlg, "lv_licenses");
				Assert.Equal("RECORD", list.Items[0].Text);
				// The feature with the failing key is listed by name, with "NOT LICENSED" in one
				// of its columns.
				Assert.Contains(list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>(), s => s.Text == "NOT LICENSED");
			}
		}
	}
}
