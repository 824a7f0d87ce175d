using System;
using System.IO;
using LANRITEC.Core.Runtime.Impl;
using Xunit;

// The test classes run one after another: a class run beside the platform's start (which loads the
// plug-in assemblies) crashed Mono now and then (SIGSEGV in strlen under the loading of a generic type).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obdevo.Tests
{
	/// <summary>
	/// Starts the platform once in this test process on build/Plugins (and the tests' own
	/// Data/Plugins folder, when there is one), as the loader does
	/// (InternalPlatform.Startup), so that tests reach plug-ins through the registry
	/// (Platform.PluginRegistry, Platform.GetPlugin). Use it through the "Platform" collection:
	/// <c>[Collection(TestPlatform.Collection)]</c>. It has no member of a plug-in type, because
	/// xunit reflects public classes before the plug-in assemblies can be resolved.
	/// </summary>
	public sealed class TestPlatform : IDisposable
	{
		public const string Collection = "Platform";

		private static readonly object sync = new object();
		private static bool started;
		private static readonly string home = Path.Combine(Path.GetTempPath(), "obdevo-home-" + Guid.NewGuid().ToString("N"));

		public TestPlatform()
		{
			EnsureStarted();
		}

		/// <summary>
		/// Starts the platform if it is not running yet (no application is run).
		/// </summary>
		public static void EnsureStarted()
		{
			lock (sync)
			{
				if (started)
					return;
				// The platform's state (workspace, preferences, evaluation) starts from a folder of this
				// run: what a killed run left in ~/.config changes no test. Programs the tests start
				// (the loader, cvs) get it as their home.
				Environment.SetEnvironmentVariable("HOME", home);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
				PluginAssemblies.Install();
				// Tests may contribute manifests of their own in Data/Plugins (copied beside the tests).
				string testPlugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Plugins");
				string[] pluginPaths = Directory.Exists(testPlugins)
					? new string[] { PluginAssemblies.PluginsRoot, testPlugins }
					: new string[] { PluginAssemblies.PluginsRoot };
				InternalPlatform.Startup(pluginPaths, PluginAssemblies.BuildRoot, new string[0]);
				// Mono keeps the home it read first for the documents folder: the run's own is set.
				InternalPlatform.SetDocumentsLocation(new LANRITEC.Core.Runtime.Path(Path.Combine(home, "Obdevo Projects")), true);
				started = true;
			}
		}

		/// <summary>
		/// After the tests of the collection, their home folder goes (the platform still runs: a file
		/// it writes meanwhile may stay).
		/// </summary>
		public void Dispose()
		{
			try
			{
				Directory.Delete(home, true);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>
	/// The tests that share the running platform; they run one after another.
	/// </summary>
	[CollectionDefinition(TestPlatform.Collection)]
	public class TestPlatformCollection : ICollectionFixture<TestPlatform>
	{
	}
}
