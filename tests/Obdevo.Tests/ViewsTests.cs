using System;
using System.Collections;
using System.IO;
using System.Threading;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Log;
using Xunit;

namespace Obdevo.Tests
{
	/// <summary>
	/// The GUI plug-ins of the views: the Log view (LANRITEC.GUI.Log) and the organisation
	/// structure (LANRITEC.GUI.OrgStructure).
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class ViewsTests
	{
		public ViewsTests(TestPlatform platform)
		{
			Platform.GetPlugin(LogPlugin.Identifier);
		}

		[Fact]
		public void LogReaderShowsTheNewestSessionOfAWrittenLogThroughTheFilters()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ObdevoLogTest-" + Guid.NewGuid().ToString("N") + ".txt");
			bool[] saved = { LogViewSettings.ShowInfo, LogViewSettings.ShowWarnings, LogViewSettings.ShowErrors, LogViewSettings.UseLogLimit, LogViewSettings.ShowAllSessions };
			try
			{
				// Two sessions, written as the platform writes its log.
				new PlatformLogWriter(file).Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Error, "Old", 0, "old error", null)));
				Thread.Sleep(20);
				PlatformLogWriter writer = new PlatformLogWriter(file);
				MultiStatus warning = new MultiStatus("Test", 16, "registry problems", null);
				warning.Add(new Status(StatusSeverities.Warning, "Test", 0, "a manifest <problem>", null));
				writer.Platform_Logging(null, new LoggingEventArgs(warning));
				writer.Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Error, "Test", 3, "new error", new InvalidOperationException("broken"))));
				writer.Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Info, "Test", 0, "started", null)));

				LogViewSettings.ShowInfo = LogViewSettings.ShowWarnings = LogViewSettings.ShowErrors = true;
				LogViewSettings.UseLogLimit = LogViewSettings.ShowAllSessions = false;
				ArrayList entries = new ArrayList();
				LogReader.ParseLogFile(file, entries);
				Assert.Equal(3, entries.Count);
				// Newest first; the sub entry hangs under its entry.
				LogEntry error = (LogEntry)entries[1];
				Assert.Equal("new error", error.Message);
				Assert.Equal(typeof(InvalidOperationException).FullName, error.ExceptionType);
				LogEntry registry = (LogEntry)entries[2];
				Assert.Equal(StatusSeverities.Warning, registry.Severity);
				Assert.Equal("a manifest <problem>", ((LogEntry)registry.GetChildren(registry)[0]).Message);
				// The warnings button (Cancel) counts warnings, not information entries.
				Assert.Equal("Warning (1)", new LogEntryFilterAction(null, StatusSeverities.Cancel).Text);
				Assert.Equal("Error (1)", new LogEntryFilterAction(null, StatusSeverities.Error).Text);

				LogViewSettings.ShowInfo = LogViewSettings.ShowWarnings = false;
				LogReader.ParseLogFile(file, entries = new ArrayList());
				Assert.Equal(new string[] { "new error" }, Array.ConvertAll(entries.ToArray(), delegate(object e) { return ((LogEntry)e).Message; }));

				LogViewSettings.ShowAllSessions = true;
				LogReader.ParseLogFile(file, entries = new ArrayList());
				Assert.Equal(2, entries.Count);
				Assert.Equal("old error", ((LogEntry)entries[1]).Message);
			}
			finally
			{
				LogViewSettings.ShowInfo = saved[0];
				LogViewSettings.ShowWarnings = saved[1];
				LogViewSettings.ShowErrors = saved[2];
				LogViewSettings.UseLogLimit = saved[3];
				LogViewSettings.ShowAllSessions = saved[4];
				File.Delete(file);
			}
		}
	}
}
