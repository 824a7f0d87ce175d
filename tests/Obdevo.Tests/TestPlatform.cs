using System;
using System.IO;
using LANRITEC.Core.Runtime.Impl;
using Xunit;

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
	public sealed class TestPlatform
	{
		public const string Collection = "Platform";

		private static readonly object sync = new object();
		private static bool started;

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
				PluginAssemblies.Install();
				// Tests may contribute manifests of their own in Data/Plugins (copied beside the tests).
				string testPlugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Plugins");
				string[] pluginPaths = Directory.Exists(testPlugins)
					? new string[] { PluginAssemblies.PluginsRoot, testPlugins }
					: new string[] { PluginAssemblies.PluginsRoot };
				InternalPlatform.Startup(pluginPaths, PluginAssemblies.BuildRoot, new string[0]);
				started = true;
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
