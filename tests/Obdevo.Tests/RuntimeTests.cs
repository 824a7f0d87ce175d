/*
 * Runs the runtime layer of the shared, already started platform through xunit facts. It covers
 * reading plug-in manifests into a registry, the platform's run entry point and its logging event,
 * the external loader process, path arithmetic, XML preferences, persistent property files,
 * background jobs and the shared undo stack. Each test instance gets its own temporary folder,
 * created in the constructor and removed in Dispose. Tests that touch static or shared state (the
 * logging event, the runtime's preferences, the undo stack) undo their change in a finally block
 * or clear it. The small helper classes at the end adapt a delegate, a trace list or a name to the
 * job and command interfaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Impl.Registry;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Runtime.Registry;
using Xunit;
using RPath = LANRITEC.Core.Runtime.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// Joining the TestPlatform collection makes xunit supply the shared TestPlatform fixture to
	/// the constructor and keeps these tests from running in parallel with the collection's other
	/// classes.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class RuntimeTests : IDisposable
	{
		/// <summary>
		/// xunit builds a new instance for every fact, so each test writes into a fresh folder of
		/// its own.
		/// </summary>
		private readonly string temp;

		public RuntimeTests(TestPlatform platform)
		{
			// The "N" format gives 32 hex digits with no dashes, so concurrent or leftover runs
			// never share a folder.
			temp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obdevo-rt-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(temp);
		}

		public void Dispose()
		{
			// The recursive delete also removes everything a test wrote beneath the folder, such
			// as Plugins, state or property files.
			Directory.Delete(temp, true);
		}

		/// <summary>
		/// Writes plugin.xml into Plugins/&lt;folder&gt; under the temp folder and returns the
		/// Plugins folder itself, so the result of the last call lets the reader scan every
		/// manifest written so far.
		/// </summary>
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
			// The runtime plug-in must already be registered and activated, and its descriptor's
			// Plugin must be the same object as the static instance.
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
				// Run returns -1 when no application has the given id, and it also logs an error
				// through the event the handler collects.
				Assert.Equal(-1, InternalPlatform.Run("No.Such.Application"));
			}
			finally
			{
				// Detached in finally, so that a failing Run does not leave this handler on the
				// static event for later tests.
				Platform.Logging -= handler;
			}
			// The message must carry the id in double quotes, which separates it from unrelated
			// entries logged during the call.
			IStatus notFound = logged.Find(s => s.Message != null && s.Message.Contains("\"No.Such.Application\""));
			Assert.NotNull(notFound);
			Assert.Equal(StatusSeverities.Error, notFound.Severity);
		}

		[Fact]
		public void ResolveKeepsSatisfiedImportsAndDropsPluginWithMissingImport()
		{
			// A imports B at version 1.0 while B is 1.2, so the import is satisfied by a newer
			// version. B contributes extension "one" to A's point, whose full id is A's plug-in
			// id, a dot and the local id "Things". The XML comment inside the extension must not
			// become a configuration element.
			Manifest("A", "<plugin id='Demo.A' version='1.0' name='A'><requires><import plugin-id='Demo.B' version='1.0'/></requires>"
				+ "<extension-points><extension-point id='Things' name='Things' schema='x.xsd'/></extension-points></plugin>");
			Manifest("B", "<plugin id='Demo.B' version='1.2' name='B'><extensions><extension point-id='Demo.A.Things' id='one'><!-- a comment --><thing/></extension></extensions></plugin>");
			// C imports a plug-in that no manifest provides, so resolving must drop C and report
			// the missing id.
			string folder = Manifest("C", "<plugin id='Demo.C' version='1.0' name='C'><requires><import plugin-id='Demo.Missing'/></requires>"
				+ "<extension-points><extension-point id='Q' name='Q' schema='q.xsd'/></extension-points></plugin>");
			// Collects every problem that reading and resolving report, as child statuses;
			// Messages flattens them for the asserts.
			MultiStatus problems = new MultiStatus("test", 0, null, null);

			PluginRegistry registry = RegistryReading.Read(folder, problems);

			IPluginDescriptor a = registry.GetPluginDescriptor("Demo.A");
			Assert.NotNull(a);
			// ResolvedVersion is the version actually found, 1.2, not the 1.0 the import asked
			// for.
			Assert.Equal(new Version(1, 2), a.Prerequisites[0].ResolvedVersion);
			Assert.Null(registry.GetPluginDescriptor("Demo.C"));
			IExtension one = registry.GetExtensionPoint("Demo.A.Things").GetExtension("one");
			Assert.Equal("Demo.B", one.PluginDescriptor.Identifier);
			// Assert.Single proves that the comment node was skipped and only the "thing" element
			// became a configuration.
			Assert.Equal("thing", Assert.Single(one.Configurations).Name);
			Assert.Contains(RegistryReading.Messages(problems), m => m.Contains("Demo.Missing"));
		}

		[Fact]
		public void BrokenManifestIsSkippedWithItsProblemReported()
		{
			Manifest("Good", "<plugin id='Demo.Good' version='1.0' name='Good'><extension-points><extension-point id='P' name='P' schema='p.xsd'/></extension-points></plugin>");
			// This manifest has no version attribute, so it is rejected while the good manifest
			// next to it still loads.
			string folder = Manifest("Broken", "<plugin id='Demo.Broken' name='No version'><extension-points><extension-point id='P' name='P' schema='p.xsd'/></extension-points></plugin>");
			MultiStatus problems = new MultiStatus("test", 0, null, null);

			PluginRegistry registry = RegistryReading.Read(folder, problems);

			Assert.NotNull(registry.GetPluginDescriptor("Demo.Good"));
			Assert.Null(registry.GetPluginDescriptor("Demo.Broken"));
			// A rejected manifest raises the collected severity to Error, and its message names
			// the missing attribute in quotes.
			Assert.Equal(StatusSeverities.Error, problems.Severity);
			Assert.Contains(RegistryReading.Messages(problems), m => m.Contains("\"version\""));
		}

		[Fact]
		public void LoaderTakesPluginPathAndApplicationFromCommandLine()
		{
			// Starts the built loader under mono with two -pluginPath options, one of which does
			// not exist, and an application id that nothing provides.
			string exe = System.IO.Path.Combine(PluginAssemblies.BuildRoot, "ObdevoLoader.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" -consoleLog -pluginPath \"" + PluginAssemblies.PluginsRoot
				+ "\" -pluginPath /no/such/folder -application Demo.Nothing");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			start.RedirectStandardOutput = true;
			using (Process loader = Process.Start(start))
			{
				// Standard error is read to its end before waiting, so the child cannot stall on a
				// full error pipe while the test waits for it to exit.
				string log = loader.StandardError.ReadToEnd();
				Assert.True(loader.WaitForExit(60000));
				// On Unix an exit status keeps only its low 8 bits, so an exit code of -1 reads as
				// 255.
				Assert.Equal(255, loader.ExitCode);
				// With -consoleLog the log goes to standard error, and it must show that a session
				// started and that the lookup of the application failed.
				Assert.Contains("<sessionStart", log);
				Assert.Contains("No application \"Demo.Nothing\" was found", log);
			}
		}

		[Fact]
		public void CommandLineFromPreferencesKeepsAQuotedPathWithSpaces()
		{
			IPreferences prefs = Platform.PluginRegistry.GetPluginDescriptor(RuntimePlugin.Identifier).PluginPreferences;
			// The quoted path contains a space, so splitting must keep it as one argument and drop
			// the quotes.
			prefs.SetValue("General", "CommandLine", "-pluginPath \"/opt/My Plugins\" -consoleLog");
			try
			{
				Assert.Equal(new[] { "-pluginPath", "/opt/My Plugins", "-consoleLog" }, InternalPlatform.GetPreferencesCommandLine());
			}
			finally
			{
				// Removed in finally, since these preferences belong to the runtime descriptor
				// that every test shares.
				prefs.RemoveEntry("General", "CommandLine");
			}
		}

		[Fact]
		public void PathCanonicalizesAndRelates()
		{
			// The trailing slash is remembered. Appending "../Log.txt" cancels the last segment
			// "State", giving the Obdevo folder plus Log.txt.
			IPath state = new RPath("/home/u/.config/Obnemex-Tec/Obdevo/State/");
			Assert.True(state.HasTrailingSeparator);
			Assert.Equal("/home/u/.config/Obnemex-Tec/Obdevo/Log.txt", state.Append("../Log.txt").ToString());
			// Backslashes count as separators, the "." segment is dropped and "C:" becomes the
			// device. The extension is whatever follows the last dot of the last segment, here
			// "model" without a dot.
			IPath file = new RPath(@"C:\Data\Projects\.\model.bpmn.model");
			Assert.Equal("C:", file.Device);
			Assert.Equal("model", file.FileExtension);
			// After the "." segment is dropped the segments are Data, Projects and
			// model.bpmn.model, and removing the last two leaves C:/Data.
			Assert.Equal("C:/Data", file.RemoveLastSegments(2).ToString());
			Assert.True(new RPath("C:/Data").IsPrefixOf(file));
			// Prefixes are compared segment by segment, so "Dat" does not match "Data" even though
			// it is a string prefix of it.
			Assert.False(new RPath("C:/Dat").IsPrefixOf(file));
			// The common prefix is /x. One ".." leaves "a", and then "b/c.txt" follows.
			Assert.Equal("../b/c.txt", new RPath("/x/b/c.txt").RelativeTo(new RPath("/x/a")).ToString());
			// Dropping the first segment also drops the leading separator, so the result is
			// relative.
			Assert.Equal("b/c.txt", new RPath("/x/b/c.txt").RemoveFirstSegments(1).ToString());
			// "a" and the first ".." cancel each other. The second ".." has nothing left to
			// cancel, so it stays at the front of the relative path.
			Assert.Equal("../up", new RPath("a/../../up").ToString());
			Assert.True(RPath.Empty.IsEmpty);
			Assert.Throws<ArgumentNullException>(() => new RPath(null));
			// Both the slash and the colon are replaced by underscores, giving one usable file
			// name.
			Assert.Equal("a_b_c", RPath.GetFilteredFileNameSmart("a/b:c"));
		}

		[Fact]
		public void PreferencesRoundTripThroughFile()
		{
			// The state subfolder does not exist yet, and no Save is ever called. The second
			// instance still reads every change, so each SetValue and RemoveEntry reaches the
			// file, creating the folder when needed.
			string file = System.IO.Path.Combine(temp, "state", "preferences.xml");
			XMLPreferences prefs = new XMLPreferences(file);
			prefs.SetValue("General", "DocumentsLocation", "/home/u/Obdevo Projects");
			// Values keep their type through the file: an int, a bool and a Rectangle are each
			// read back as that type.
			prefs.SetValue("workbench", "Form.State", 2);
			prefs.SetValue("workbench", "Form.FullScreen", true);
			prefs.SetValue("workbench", "Form.Bounds", new Rectangle(1, 2, 300, 200));
			prefs.SetValue("workbench", "Gone", "x");
			// The removed entry must not appear in the entry names read back.
			prefs.RemoveEntry("workbench", "Gone");

			IReadOnlyPreferences read = new XMLPreferences(file);
			Assert.Equal("/home/u/Obdevo Projects", read.GetValue("General", "DocumentsLocation", ""));
			Assert.Equal(2, read.GetValue("workbench", "Form.State", 0));
			Assert.True(read.GetValue("workbench", "Form.FullScreen", false));
			Assert.Equal(new Rectangle(1, 2, 300, 200), read.GetValue<Rectangle>("workbench", "Form.Bounds", Rectangle.Empty));
			// The stored text cannot be read as an int, so the default 7 is returned instead of an
			// exception being thrown.
			Assert.Equal(7, read.GetValue("General", "DocumentsLocation", 7));
			// Entry names come back in the order they were first set, without the removed one.
			Assert.Equal(new string[] { "Form.State", "Form.FullScreen", "Form.Bounds" }, read.GetEntryNames("workbench"));
			// An unknown section yields null, not an empty array.
			Assert.Null(read.GetEntryNames("none"));

			XMLPreferences locked = new XMLPreferences(file);
			// With ReadOnly set, any SetValue throws InvalidOperationException.
			locked.ReadOnly = true;
			Assert.Throws<InvalidOperationException>(() => locked.SetValue("General", "x", "y"));
		}

		[Fact]
		public void PersistentPropertiesWrittenAreReadBackWithTheirTypes()
		{
			string file = System.IO.Path.Combine(temp, "plugin.properties");
			Dictionary<string, object> written = new Dictionary<string, object>();
			// The characters <, & and " must be escaped on writing and restored on reading.
			written["name"] = "Process <1> & \"2\"";
			written["flag"] = false;
			written["ratio"] = 0.25;
			// Covers the extreme byte values 0 and 255 as well as neighbours, so the binary
			// encoding must keep every byte.
			written["blob"] = new byte[] { 0, 1, 254, 255 };
			// The second argument is null. A successful write reports an OK status.
			Assert.True(new PersistentPropertiesWriter(written).Write(file, null).IsOK);
			// A failed write reports its cause.
			Assert.IsAssignableFrom<IOException>(new PersistentPropertiesWriter(written).Write(System.IO.Path.Combine(temp, "no", "plugin.properties"), null).Exception);

			Dictionary<string, object> read = new Dictionary<string, object>();
			Assert.True(new PersistentPropertiesReader(read).Read(file, null).IsOK);

			Assert.Equal("Process <1> & \"2\"", read["name"]);
			Assert.Equal(false, read["flag"]);
			Assert.Equal(0.25, read["ratio"]);
			Assert.Equal(new byte[] { 0, 1, 254, 255 }, (byte[])read["blob"]);
			// Exactly four entries were written, so reading must add nothing else.
			Assert.Equal(4, read.Count);

			// Inside a larger document the reader goes on after the element.
			PersistentPropertiesHolder holder = new PersistentPropertiesHolder();
			// The first properties element is empty. The second holds one value as an attribute
			// and one as element text, and a sibling follows both.
			System.Xml.XmlReader xml = System.Xml.XmlReader.Create(new StringReader(
				"<set><properties/><properties><property name='a' value='1.5'/><property name='b'>x</property></properties><next/></set>"));
			// Moves the reader onto the first properties element. Each Read then consumes one
			// whole element and stops at the next sibling.
			xml.ReadStartElement("set");
			Assert.True(new PersistentPropertiesReader(holder).Read(xml, null).IsOK);
			Assert.True(new PersistentPropertiesReader(holder).Read(xml, null).IsOK);
			// After two reads the reader must stand on the following sibling, not inside or past
			// it.
			Assert.True(xml.IsStartElement("next"));
			// The value stored in an attribute comes back as a double, 1.5, rather than as the
			// default 0.0.
			Assert.Equal(1.5, holder.GetPersistentProperty("a", 0.0));
			Assert.Equal("x", holder.GetPersistentProperty("b", ""));
		}

		[Fact]
		public void FailingJobIsLoggedAndCanBeScheduledAgain()
		{
			List<IStatus> logged = new List<IStatus>();
			System.Threading.ManualResetEvent seen = new System.Threading.ManualResetEvent(false);
			// Runs on the job's thread, so it collects only this job's entries and signals the
			// waiting test thread through the event.
			LoggingEventHandler handler = delegate(object sender, LoggingEventArgs e)
			{
				if (e.Status.Message != null && e.Status.Message.Contains("broken job"))
				{
					logged.Add(e.Status);
					seen.Set();
				}
			};
			Platform.Logging += handler;
			try
			{
				// The work throws instead of returning a status. The job framework must catch this
				// and log an Error status that carries the exception and whose message contains
				// the job name.
				DelegateJob job = new DelegateJob("broken job", delegate { throw new InvalidOperationException("no"); });
				job.Schedule();
				Assert.True(seen.WaitOne(10000));
				Assert.Equal(StatusSeverities.Error, logged[0].Severity);
				Assert.IsType<InvalidOperationException>(logged[0].Exception);
				// Waits up to 5 s for the failed job to go back to None, so the next schedule
				// starts from an idle framework.
				System.Threading.SpinWait.SpinUntil(() => job.State == LANRITEC.Core.Runtime.Jobs.Internal.InternalJob.None, 5000);
				bool ran = false;
				DelegateJob second = new DelegateJob("second", delegate { ran = true; return Status.OK; });
				second.Schedule();
				// The second job running proves that a failure does not stop later jobs from being
				// run.
				Assert.True(System.Threading.SpinWait.SpinUntil(() => ran, 10000));
			}
			finally
			{
				Platform.Logging -= handler;
			}
		}

		[Fact]
		public void UndoAndRedoTakeTheLatestCommandTheFilterAccepts()
		{
			// The undo stack is a process-wide singleton, so it is cleared before and after the
			// test to keep other tests' commands out.
			UndoStackUtility stack = UndoStackUtility.Instance;
			stack.ClearAll(null);
			List<string> trace = new List<string>();
			// A macro groups a and b under the name "macro". Doing it runs both in order and
			// pushes the macro, after which "other" lands above it on the stack.
			CommandMacro macro = new CommandMacro("macro");
			macro.AddCommand(new TracingCommand("a", trace));
			macro.AddCommand(new TracingCommand("b", trace));
			Assert.True(macro.Do());
			Assert.True(new TracingCommand("other", trace).Do());

			// The filter skips "other" on top and undoes the newest accepted command, the macro,
			// which undoes its parts in reverse order: -b, then -a.
			stack.Undo(new NameFilter("macro"));
			Assert.Equal(new string[] { "+a", "+b", "+other", "-b", "-a" }, trace.ToArray());
			Assert.True(stack.CanUndo(new NameFilter("other")));
			Assert.False(stack.CanUndo(new NameFilter("macro")));
			// Redo runs the macro's parts again in their original order, so the last trace entry
			// is +b.
			stack.Redo(new NameFilter("macro"));
			Assert.Equal("+b", trace[trace.Count - 1]);
			// Doing a new command empties the redo stack, so even with no filter there is nothing
			// left to redo.
			Assert.True(new TracingCommand("new", trace).Do());
			Assert.False(stack.CanRedo(null));
			stack.ClearAll(null);
		}

		[Fact]
		public void PathVariablesExpandToPlatformFolders()
		{
			// The segments in front of the variable are dropped and ${state} becomes the state
			// location, so the single result is that folder plus x.txt.
			IPath[] state = Platform.ExpandPathVariables(new RPath("ignored/${state}/x.txt"));
			Assert.Single(state);
			Assert.Equal(InternalPlatform.GetStateLocation(false).Append("x.txt").ToString(), state[0].ToString());
			// An unknown variable is not expanded, and the path is returned as written.
			IPath[] plain = Platform.ExpandPathVariables(new RPath("a/${unknown}/b"));
			Assert.Equal("a/${unknown}/b", plain[0].ToString());
		}
	}

	/// <summary>
	/// Reads a plug-ins folder into a registry of its own (not the running platform's).
	/// Kept out of the test class: xunit reflects its methods before the plug-in assemblies resolve.
	/// </summary>
	internal static class RegistryReading
	{
		/// <summary>
		/// Fills a new registry, separate from the running platform's. Problems go into the given
		/// status only while attached. Resolve runs only when loading the paths succeeded, and
		/// detaching afterwards keeps later problems out of the caller's status.
		/// </summary>
		internal static PluginRegistry Read(string pluginsFolder, MultiStatus problems)
		{
			PluginRegistry registry = new PluginRegistry();
			registry.AttachStatus(problems);
			if (registry.LoadPluginPaths(new string[] { pluginsFolder }))
				registry.Resolve();
			registry.DetachStatus();
			return registry;
		}

		/// <summary>
		/// Walks the status tree depth first, parent before children, and skips statuses with no
		/// message.
		/// </summary>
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

	/// <summary>
	/// The job's result is whatever the delegate returns. An exception thrown by the delegate
	/// leaves Run uncaught and is handled by the job framework.
	/// </summary>
	internal class DelegateJob : LANRITEC.Core.Runtime.Jobs.Job
	{
		private readonly Func<IStatus> work;

		public DelegateJob(string name, Func<IStatus> work) : base(name)
		{
			this.work = work;
		}

		public override IStatus Run(IProgressMonitor monitor)
		{
			return work();
		}
	}

	/// <summary>
	/// Records "+name" on execute and "-name" on unexecute in a shared list before calling the
	/// base, so a test can read the exact order of steps.
	/// </summary>
	internal class TracingCommand : CommandBase
	{
		private readonly List<string> trace;

		public TracingCommand(string name, List<string> trace) : base(name)
		{
			this.trace = trace;
		}

		public override bool Execute()
		{
			trace.Add("+" + Name);
			return base.Execute();
		}

		public override bool Unexecute()
		{
			trace.Add("-" + Name);
			return base.Unexecute();
		}
	}

	/// <summary>
	/// Accepts a command only when its Name equals the given name exactly.
	/// </summary>
	internal class NameFilter : ICommandFilter
	{
		private readonly string name;

		public NameFilter(string name)
		{
			this.name = name;
		}

		public bool Accept(ICommand command)
		{
			return command.Name == name;
		}
	}
}
