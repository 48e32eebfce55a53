using System;
using System.IO;
using System.Reflection;
using Xunit;

// Mono's Windows Forms drives X11 from one thread at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelnoVo.Tests
{
	/// <summary>
	/// A folder for the test run's files. Mono keeps the registry under $HOME, which the test
	/// command points at a folder of its own, so no test touches a user's settings.
	/// </summary>
	static class TestEnv
	{
		public static readonly string Dir = Path.Combine(Path.GetTempPath(), "pelnovo-tests-" + Guid.NewGuid().ToString("N"));

		static TestEnv()
		{
			Directory.CreateDirectory(Dir);
		}

		public static void Init() { }

		/// <summary>A control or member of a form that the form keeps private.</summary>
		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}
	}
}
