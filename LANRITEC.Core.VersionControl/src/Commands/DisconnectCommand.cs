/*
 * Strips CVS bookkeeping from a project by deleting every folder named CVS under a starting
 * folder, which Execute sets to the project's root. A failure in one folder is swallowed so the
 * walk goes on with the others.
 */
using System.IO;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;


namespace LANRITEC.Core.VersionControl.Commands
{
	public class DisconnectCommand : CvsCommandBase
	{
		public const string CVS_DIR = "CVS";

		private IProject project;

		public DisconnectCommand (CvsConnectionString conn, IProject project)
			: base(conn, project)
		{
			this.project = project;
		}

		#region ICommand Members

		public override IStatus Execute(IProgressMonitor monitor) {
			using (DisposableTask task = new DisposableTask(monitor, "", 100))
			{
				DisconnectCommand.RemoveCVSInfo(project.RootFolder, true);
			}
			// Reports OK in every case, since RemoveCVSInfo swallows its own errors.
			return Status.OK;
		}
		#endregion

		public static void RemoveCVSInfo(IFolder folder, bool recursive)
		{
			RemoveCVSInfo(folder.URI, recursive);
		}

		public static void RemoveCVSInfo(string folder, bool recursive)
		{
			if (!Directory.Exists(folder))
				return;

			try {
				string cvsPath = System.IO.Path.Combine(folder, CVS_DIR);
				// Deleted before the subfolders are listed, so the recursion never descends into
				// the removed CVS folder.
				Directory.Delete(cvsPath, true);
			}
			catch { }

			if (recursive) {
				try {
					string[] folders = Directory.GetDirectories(folder);
					for (int i = 0; i < folders.Length; i++)
						RemoveCVSInfo(folders[i], true);
				}
				catch { }
			}
		}
	}
}
