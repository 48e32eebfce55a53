using System;
using System.IO;

namespace PelnoVo.Tests
{
	/// <summary>
	/// Points Mono's registry at a folder of the test run's own before the first registry use,
	/// so that no test touches a user's settings.
	/// </summary>
	static class TestEnv
	{
		public static readonly string Dir = Path.Combine(Path.GetTempPath(), "pelnovo-tests-" + Guid.NewGuid().ToString("N"));

		static TestEnv()
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
		}

		public static void Init() { }
	}
}
