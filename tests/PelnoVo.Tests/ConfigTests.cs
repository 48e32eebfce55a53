/*
 * Presses the settings window's save button after one edited option, then loads a fresh
 * dvrOptions, so the check sees the value only if it reached the registry.
 */
using System.Windows.Forms;
using PelnoVo.DVCiHD;
using Xunit;

namespace PelnoVo.Tests
{
	/// <summary>The settings window that "--config" opens.</summary>
	public class ConfigTests
	{
		public ConfigTests() { TestEnv.Init(); }

		[Fact]
		public void GlobalConfig_SaveStoresTheEditedOptions()
		{
			dvrOptions options = new dvrOptions();
			options.loadREG();
			using (w_globalConfig form = new w_globalConfig(ref options, false))
			{
				form.Show();
				options.httpBaseUrl = "http://*:8088/";
				Button save = TestEnv.Field<Button>(form, "btn_save");
				save.PerformClick();
			}
			dvrOptions fresh = new dvrOptions();
			fresh.loadREG();
			Assert.Equal("http://*:8088/", fresh.httpBaseUrl);
		}
	}
}
