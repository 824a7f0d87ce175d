using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Impl.Registry;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Runtime.Registry;
using Xunit;
using RPath = LANRITEC.Core.Runtime.Path;

namespace Obdevo.Tests
{
	[Collection(TestPlatform.Collection)]
	public class RuntimeTests : IDisposable
	{
		private readonly string temp;

		public RuntimeTests(TestPlatform platform)
		{
			temp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obdevo-rt-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(temp);
		}

		public void Dispose()
		{
			Directory.Delete(temp, true);
		}

		private string Manifest(string folder, string xml)
		{
			string dir = System.IO.Path.Combine(temp, "Plugins", folder);
			Directory.CreateDirectory(dir);
			File.WriteAllText(System.IO.Path.Combine(dir, "plugin.xml"), xml);
			return System.IO.Path.Combine(temp, "Plugins");
		}

		[Fact]
		public void StartedPlatformHasRegistryAndReportsUnknownApplication()
		{
			IPluginDescriptor runtime = Platform.PluginRegistry.GetPluginDescriptor(RuntimePlugin.Identifier);
			Assert.NotNull(runtime);
			Assert.True(runtime.IsActivated);
			Assert.NotNull(Platform.PluginRegistry.GetExtensionPoint("LANRITEC.Core.Runtime.Applications"));
			Assert.Same(runtime.Plugin, RuntimePlugin.Instance);

			List<IStatus> logged = new List<IStatus>();
			LoggingEventHandler handler = delegate(object sender, LoggingEventArgs e) { logged.Add(e.Status); };
			Platform.Logging += handler;
			try
			{
				Assert.Equal(-1, InternalPlatform.Run("No.Such.Application"));
			}
			finally
			{
				Platform.Logging -= handler;
			}
			IStatus notFound = logged.Find(s => s.Message != null && s.Message.Contains("\"No.Such.Application\""));
			Assert.NotNull(notFound);
			Assert.Equal(StatusSeverities.Error, notFound.Severity);
		}

		[Fact]
		public void ResolveKeepsSatisfiedImportsAndDropsPluginWithMissingImport()
		{
			Manifest("A", "<plugin id='Demo.A' version='1.0' name='A'><requires><import plugin-id='Demo.B' version='1.0'/></requires>"
				+ "<extension-points><extension-point id='Things' name='Things' schema='x.xsd'/></extension-points></plugin>");
			Manifest("B", "<plugin id='Demo.B' version='1.2' name='B'><extensions><extension point-id='Demo.A.Things' id='one'><thing/></extension></extensions></plugin>");
			string folder = Manifest("C", "<plugin id='Demo.C' version='1.0' name='C'><requires><import plugin-id='Demo.Missing'/></requires>"
				+ "<extension-points><extension-point id='Q' name='Q' schema='q.xsd'/></extension-points></plugin>");
			MultiStatus problems = new MultiStatus("test", 0, null, null);

			PluginRegistry registry = RegistryReading.Read(folder, problems);

			IPluginDescriptor a = registry.GetPluginDescriptor("Demo.A");
			Assert.NotNull(a);
			Assert.Equal(new Version(1, 2), a.Prerequisites[0].ResolvedVersion);
			Assert.Null(registry.GetPluginDescriptor("Demo.C"));
			IExtension one = registry.GetExtensionPoint("Demo.A.Things").GetExtension("one");
			Assert.Equal("Demo.B", one.PluginDescriptor.Identifier);
			Assert.Contains(RegistryReading.Messages(problems), m => m.Contains("Demo.Missing"));
		}

		[Fact]
		public void BrokenManifestIsSkippedWithItsProblemReported()
		{
			Manifest("Good", "<plugin id='Demo.Good' version='1.0' name='Good'><extension-points><extension-point id='P' name='P' schema='p.xsd'/></extension-points></plugin>");
			string folder = Manifest("Broken", "<plugin id='Demo.Broken' name='No version'><extension-points><extension-point id='P' name='P' schema='p.xsd'/></extension-points></plugin>");
			MultiStatus problems = new MultiStatus("test", 0, null, null);

			PluginRegistry registry = RegistryReading.Read(folder, problems);

			Assert.NotNull(registry.GetPluginDescriptor("Demo.Good"));
			Assert.Null(registry.GetPluginDescriptor("Demo.Broken"));
			Assert.Equal(StatusSeverities.Error, problems.Severity);
			Assert.Contains(RegistryReading.Messages(problems), m => m.Contains("\"version\""));
		}

		[Fact]
		public void LoaderTakesPluginPathAndApplicationFromCommandLine()
		{
			string exe = System.IO.Path.Combine(PluginAssemblies.BuildRoot, "ObdevoLoader.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" -consoleLog -pluginPath \"" + PluginAssemblies.PluginsRoot
				+ "\" -pluginPath /no/such/folder -application Demo.Nothing");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			start.RedirectStandardOutput = true;
			using (Process loader = Process.Start(start))
			{
				string log = loader.StandardError.ReadToEnd();
				Assert.True(loader.WaitForExit(60000));
				Assert.Equal(255, loader.ExitCode);
				Assert.Contains("<sessionStart", log);
				Assert.Contains("No application \"Demo.Nothing\" was found", log);
			}
		}

		[Fact]
		public void PathCanonicalizesAndRelates()
		{
			IPath state = new RPath("/home/u/.config/Obnemex-Tec/Obdevo/State/");
			Assert.True(state.HasTrailingSeparator);
			Assert.Equal("/home/u/.config/Obnemex-Tec/Obdevo/Log.txt", state.Append("../Log.txt").ToString());
			IPath file = new RPath(@"C:\Data\Projects\.\model.bpmn.model");
			Assert.Equal("C:", file.Device);
			Assert.Equal("model", file.FileExtension);
			Assert.Equal("C:/Data", file.RemoveLastSegments(2).ToString());
			Assert.True(new RPath("C:/Data").IsPrefixOf(file));
			Assert.False(new RPath("C:/Dat").IsPrefixOf(file));
			Assert.Equal("../b/c.txt", new RPath("/x/b/c.txt").RelativeTo(new RPath("/x/a")).ToString());
			Assert.Equal("b/c.txt", new RPath("/x/b/c.txt").RemoveFirstSegments(1).ToString());
			Assert.Equal("../up", new RPath("a/../../up").ToString());
			Assert.True(RPath.Empty.IsEmpty);
			Assert.Equal("a_b_c", RPath.GetFilteredFileNameSmart("a/b:c"));
		}

		[Fact]
		public void PreferencesRoundTripThroughFile()
		{
			string file = System.IO.Path.Combine(temp, "state", "preferences.xml");
			XMLPreferences prefs = new XMLPreferences(file);
			prefs.SetValue("General", "DocumentsLocation", "/home/u/Obdevo Projects");
			prefs.SetValue("workbench", "Form.State", 2);
			prefs.SetValue("workbench", "Form.FullScreen", true);
			prefs.SetValue("workbench", "Form.Bounds", new Rectangle(1, 2, 300, 200));
			prefs.SetValue("workbench", "Gone", "x");
			prefs.RemoveEntry("workbench", "Gone");

			IReadOnlyPreferences read = new XMLPreferences(file);
			Assert.Equal("/home/u/Obdevo Projects", read.GetValue("General", "DocumentsLocation", ""));
			Assert.Equal(2, read.GetValue("workbench", "Form.State", 0));
			Assert.True(read.GetValue("workbench", "Form.FullScreen", false));
			Assert.Equal(new Rectangle(1, 2, 300, 200), read.GetValue<Rectangle>("workbench", "Form.Bounds", Rectangle.Empty));
			Assert.Equal(7, read.GetValue("General", "DocumentsLocation", 7));
			Assert.Equal(new string[] { "Form.State", "Form.FullScreen", "Form.Bounds" }, read.GetEntryNames("workbench"));
			Assert.Null(read.GetEntryNames("none"));

			XMLPreferences locked = new XMLPreferences(file);
			locked.ReadOnly = true;
			Assert.Throws<InvalidOperationException>(() => locked.SetValue("General", "x", "y"));
		}

		[Fact]
		public void PersistentPropertiesWrittenAreReadBackWithTheirTypes()
		{
			string file = System.IO.Path.Combine(temp, "plugin.properties");
			Dictionary<string, object> written = new Dictionary<string, object>();
			written["name"] = "Process <1> & \"2\"";
			written["flag"] = false;
			written["ratio"] = 0.25;
			written["blob"] = new byte[] { 0, 1, 254, 255 };
			Assert.True(new PersistentPropertiesWriter(written).Write(file, null).IsOK);

			Dictionary<string, object> read = new Dictionary<string, object>();
			Assert.True(new PersistentPropertiesReader(read).Read(file, null).IsOK);

			Assert.Equal("Process <1> & \"2\"", read["name"]);
			Assert.Equal(false, read["flag"]);
			Assert.Equal(0.25, read["ratio"]);
			Assert.Equal(new byte[] { 0, 1, 254, 255 }, (byte[])read["blob"]);
			Assert.Equal(4, read.Count);
		}
	}

	/// <summary>
	/// Reads a plug-ins folder into a registry of its own (not the running platform's).
	/// Kept out of the test class: xunit reflects its methods before the plug-in assemblies resolve.
	/// </summary>
	internal static class RegistryReading
	{
		internal static PluginRegistry Read(string pluginsFolder, MultiStatus problems)
		{
			PluginRegistry registry = new PluginRegistry();
			registry.AttachStatus(problems);
			if (registry.LoadPluginPaths(new string[] { pluginsFolder }))
				registry.Resolve();
			registry.DetachStatus();
			return registry;
		}

		internal static List<string> Messages(IStatus status)
		{
			List<string> all = new List<string>();
			if (status.Message != null)
				all.Add(status.Message);
			foreach (IStatus child in status.Children)
				all.AddRange(Messages(child));
			return all;
		}
	}
}
