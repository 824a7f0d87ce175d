using System;
using System.Text;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// A cvs command on a workspace node (or on a repository alone, without a node): its
	/// connection, the folder it runs in, the client and the progress monitor.
	/// </summary>
	public abstract class CvsCommandBase
	{
		private CvsConnectionString connectionString;
		private IWorkspaceNode node;
		private IProgressMonitor monitor = ProgressMonitor.MonitorFor(null);
		private Cvs cvs = new Cvs();

		protected CvsCommandBase(CvsConnectionString connectionString, IWorkspaceNode node)
		{
			this.connectionString = connectionString;
			this.node = node;
		}

		public CvsConnectionString ConnectionString
		{
			get { return connectionString; }
		}

		public IWorkspaceNode TheWorkspaceNode
		{
			get { return node; }
		}

		/// <summary>
		/// The node's project; null without a node.
		/// </summary>
		public IProject Project
		{
			get { return node is IProject ? (IProject)node : node is IProjectNode ? ((IProjectNode)node).Project : null; }
		}

		/// <summary>
		/// The folder the command runs in: the node itself, a project's root folder or a file's
		/// folder.
		/// </summary>
		public IFolder CurrentFolder
		{
			get { return node is IFolder ? (IFolder)node : node is IProject ? ((IProject)node).RootFolder : node is IFile ? ((IFile)node).ParentFolder : null; }
		}

		protected Cvs Cvs
		{
			get { return cvs; }
		}

		/// <summary>
		/// The monitor that AddWorked reports to (a do-nothing one for null).
		/// </summary>
		protected void UpdateMonitor(IProgressMonitor monitor)
		{
			this.monitor = ProgressMonitor.MonitorFor(monitor);
		}

		protected void AddWorked(int work)
		{
			monitor.AddWorked(work);
		}

		/// <summary>
		/// An error status of the command with the error lines of the client.
		/// </summary>
		protected static IStatus ErrorStatus(string message)
		{
			return new Status(StatusSeverities.Error, CvsCorePlugin.Identifier, 0, message, null);
		}

		/// <summary>
		/// The status of a connection that cannot be used, or null for a valid one.
		/// </summary>
		protected IStatus CheckConnection()
		{
			return connectionString != null && connectionString.IsValid ? null : ErrorStatus(CvsCorePlugin.Message.GetString("Command.ConnectionString.Error"));
		}

		/// <summary>
		/// Runs client commands on the command's repository, with the other commands kept out,
		/// and gives an error status with the error lines they report (OK without any).
		/// </summary>
		protected IStatus RunClient(Action commands)
		{
			StringBuilder errors = new StringBuilder();
			ErrorEventHandler collect = delegate (string errorLine)
			{
				errors.Append(errors.Length == 0 ? string.Empty : Environment.NewLine).Append(errorLine);
			};
			lock (CvsManager.CommandLockObject)
			{
				Cvs.CvsRoot = connectionString.ToCvsString();
				Cvs.Error += collect;
				try
				{
					commands();
				}
				finally
				{
					Cvs.Error -= collect;
				}
			}
			return errors.Length == 0 ? Status.OK : ErrorStatus(errors.ToString());
		}

		public abstract IStatus Execute(IProgressMonitor monitor);
	}
}
