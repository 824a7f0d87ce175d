using System;
using System.IO;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// Shares a project: makes its module in the repository (ModuleName of the connection),
	/// turns the project's folder into a working folder of the module, and commits the project
	/// file with the project's folders and files.
	/// </summary>
	public class ImportCommand : CvsCommandBase
	{
		public const string VendorTag = "LANRITEC";
		public const string ReleaseTag = "start";

		private IProject project;

		public ImportCommand(CvsConnectionString connectionString, IProject project) : base(connectionString, project)
		{
			this.project = project;
		}

		public override IStatus Execute(IProgressMonitor monitor)
		{
			UpdateMonitor(monitor);
			IStatus status = CheckConnection();
			if (status != null)
				return status;
			using (new DisposableTask(monitor, CvsCorePlugin.Message.Format("Command.Import.Progress", ConnectionString.ModuleName), 100))
			{
				string projectFolder = project.RootFolder.URI;
				string emptyFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cvs-import-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(emptyFolder);
				try
				{
					// The module is made from an empty folder, so that the files get their first
					// revisions (1.1) from the commit below rather than from a vendor branch.
					status = RunClient(delegate
					{
						Cvs.Import(emptyFolder, ConnectionString.ModuleName, CvsDefaults.LogMessage, VendorTag, ReleaseTag);
						Cvs.Checkout(ConnectionString.ModuleName, System.IO.Path.GetFileName(projectFolder), System.IO.Path.GetDirectoryName(projectFolder), string.Empty, false);
						Cvs.Add(projectFolder, new string[] { System.IO.Path.GetFileName(project.URI) }, CvsManager.GetFileType(project.URI));
					});
				}
				finally
				{
					Directory.Delete(emptyFolder, true);
				}
				AddWorked(30);
				if (!status.IsOK)
					return status;
				project.SetSessionProperty(CvsManager.IsInCvsProperty, true);
				return new CommitCommand(ConnectionString, project, false, true).Execute(ProgressMonitor.SubMonitorFor(monitor, 70));
			}
		}
	}
}
