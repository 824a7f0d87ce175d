/*
 * Runs "cvs log" on the command's node and collects the revisions the client reports. Execute
 * checks the connection, then picks the working folder and the file names. It hooks the shared
 * static LogEntry event only for the run inside RunClient, and each entry adds one unit of work.
 * Entries gives what the last Execute collected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// The history of a file (of a project: of its project file), or of the files of a folder.
	/// </summary>
	public class LogCommand : CvsCommandBase
	{
		private string progressText;
		private bool headOnly;
		private List<CvsLogEntry> entries = new List<CvsLogEntry>();

		public LogCommand(CvsConnectionString connectionString, IWorkspaceNode node)
			: this(connectionString, node, null, false)
		{
		}

		/// <param name="headOnly">Only the newest revision of each file.</param>
		public LogCommand(CvsConnectionString connectionString, IWorkspaceNode node, string progressText, bool headOnly)
			: base(connectionString, node)
		{
			this.progressText = progressText;
			this.headOnly = headOnly;
		}

		public override IStatus Execute(IProgressMonitor monitor)
		{
			UpdateMonitor(monitor);
			IStatus status = CheckConnection();
			if (status != null)
				return status;
			string text = progressText != null ? progressText : CvsCorePlugin.Message.Format("Command.Log.Progress", TheWorkspaceNode.Name);
			using (new DisposableTask(monitor, text, -1))
			{
				// Cleared so that running Execute again does not pile up entries from earlier
				// runs.
				entries.Clear();
				bool isFolder = TheWorkspaceNode is IFolder;
				string dir = isFolder ? TheWorkspaceNode.URI : Path.GetDirectoryName(TheWorkspaceNode.URI);
				// With no file names the client logs every file of the folder; otherwise only the
				// named file is logged.
				string[] files = isFolder ? new string[0] : new string[] { Path.GetFileName(TheWorkspaceNode.URI) };
				LogEntryEventHandler logEntry = delegate (CvsLogEntry entry)
				{
					entries.Add(entry);
					AddWorked(1);
				};
				Cvs.LogEntry += logEntry;
				try
				{
					return RunClient(delegate { Cvs.Log(dir, true, headOnly, files); });
				}
				finally
				{
					// Unhooked in finally because LogEntry is static: a handler left behind would
					// keep collecting from later commands.
					Cvs.LogEntry -= logEntry;
				}
			}
		}

		/// <summary>
		/// The revisions, newest first for each file.
		/// </summary>
		public CvsLogEntry[] Entries
		{
			// Gives a copy, so callers cannot change the collected list.
			get { return entries.ToArray(); }
		}
	}
}
