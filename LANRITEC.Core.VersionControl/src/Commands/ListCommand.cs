/*
 * Runs a remote listing and collects each entry the client reports into a list, which Entries
 * returns once Execute is done.
 */
using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// Lists the files and folders of a repository (without its CVSROOT folder).
	/// </summary>
	public class ListCommand : CvsCommandBase
	{
		private string remotePath;
		private bool recurse;
		private List<ICvsEntry> entries = new List<ICvsEntry>();

		/// <summary>
		/// Lists the top of the repository: its modules.
		/// </summary>
		public ListCommand(CvsConnectionString connectionString) : this(connectionString, string.Empty, false)
		{
		}

		public ListCommand(CvsConnectionString connectionString, string remotePath, bool recurse) : base(connectionString, null)
		{
			this.remotePath = remotePath;
			this.recurse = recurse;
		}

		public override IStatus Execute(IProgressMonitor monitor)
		{
			UpdateMonitor(monitor);
			// A non-null status from the connection check is returned and nothing is listed.
			IStatus status = CheckConnection();
			if (status != null)
				return status;
			// -1 leaves the total work open; each reported entry adds one unit.
			using (new DisposableTask(monitor, CvsCorePlugin.Message.Format("RemoteFolder.Retrieve"), -1))
			{
				// Cleared so a repeated Execute returns only the latest listing.
				entries.Clear();
				ListEventHandler list = delegate (ICvsEntry entry)
				{
					entries.Add(entry);
					AddWorked(1);
				};
				Cvs.List += list;
				try
				{
					return RunClient(delegate { Cvs.Rls(remotePath, recurse); });
				}
				finally
				{
					// Removed in finally so the handler stops adding entries after this command,
					// even when the client throws.
					Cvs.List -= list;
				}
			}
		}

		public ICvsEntry[] Entries
		{
			// A copy: changing the array does not change the list.
			get { return entries.ToArray(); }
		}
	}
}
