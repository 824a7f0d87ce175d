using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.VersionControl;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Actions;

namespace LANRITEC.GUI.VersionControl.Actions
{
	/// <summary>
	/// Used from package explorer
	/// </summary>
	public class LogAction : ObjectActionDelegate
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="node"></param>
		internal static void PerformLog( IWorkspaceNode node )
		{
			// return if not got valid node
			if( null == node ) return;
			// show message of trial if not licensed
			if( ! VersionControl.Util.SettingsHelper.DefaultSettings(true) && ! VersionControl.Util.SettingsHelper.CanWorkInTrial(node, true) ) return;
			// get connection string
			CvsConnectionString cstr = Core.VersionControl.CvsManager.GetCvsString( node );
			// return if does not have cvs string (the user is told)
			if( ! CvsActionUtil.IsShared( node, cstr ) ) return;

			// if project not in cvs
			if( null == CvsManager.ForceIsInCvs( node ) )
			{
				// The project has a connection string but is not in the repository, so there is no
				// history to fetch.
				MessageBox.Show( VersionControl.Util.DialogHelper.WorkbenchWindow,
					CvsGuiPlugin.Message.GetString("Message.Actions.History.ErrorTitle"), VersionControl.Util.DialogHelper.WorkbenchTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				// Stop here so that no progress dialog opens for a project outside the repository.
				return;
			}

			// message
            ProgressMonitorDialog dialog = new VersionControl.Dialogs.CvsProgressDialog();
			// The progress dialog and the history dialog use the same title, formatted with the
			// node name.
			dialog.Text = CvsGuiPlugin.Message.Format("Message.Actions.History.DialogTitle", node.Name);
			// The helper carries the result out of the progress run, because Run on the dialog
			// returns nothing that the caller reads here.
			LogHelper logHelper = new LogHelper( cstr, node );
			// This blocks until the helper finishes, so status and entries are ready on the next
			// line.
			dialog.Run( true, false, logHelper );

			// get result status
			Core.Runtime.IStatus status = logHelper.ResultStatus;
			// if failed
			if( ! status.IsOK )
			{
				// The title here is the workbench title and the error title joined with no
				// separator.
				MessageBox.Show( VersionControl.Util.DialogHelper.WorkbenchWindow,
					status.Message, VersionControl.Util.DialogHelper.WorkbenchTitle + CvsGuiPlugin.Message.GetString("Message.Actions.History.ErrorTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				// output to console
				CvsGuiPlugin.Instance.Log( status );
			}
			// if successful
			else
			{
				// create string to display
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// iterate
				foreach( Core.VersionControl.CvsCore.CvsLogEntry e in logHelper.Entries )
				{
					// Each entry goes on its own line. With no entries the dialog gets an empty
					// string.
					sb.AppendFormat( "{0}{1}", e.ToString(), System.Environment.NewLine );
				}
				// The node name is passed separately from the formatted text.
				CvsLogDialog dlgCvsLog = new CvsLogDialog(node.Name, sb.ToString());
				dlgCvsLog.Text = CvsGuiPlugin.Message.Format("Message.Actions.History.DialogTitle", node.Name);
				dlgCvsLog.ShowDialog( VersionControl.Util.DialogHelper.WorkbenchWindow );
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="action"></param>
		public override void Run( IAction action )
		{
			// show
			PerformLog( (Selection as StructuredSelection).FirstElement as IWorkspaceNode );
		}

		/// <summary>
		/// 
		/// </summary>
		internal class LogHelper : Progress.IRunnableWithProgress
		{
			/// <summary>
			/// 
			/// </summary>
			IWorkspaceNode node = null;
			/// <summary>
			/// 
			/// </summary>
			Core.VersionControl.CvsConnectionString cstr = null;
			/// <summary>
			/// 
			/// </summary>
			Core.Runtime.IStatus status = Core.Runtime.Status.OK;
			/// <summary>
			/// 
			/// </summary>
			Core.VersionControl.CvsCore.CvsLogEntry[] entries = new Core.VersionControl.CvsCore.CvsLogEntry[0];

			/// <summary>
			/// 
			/// </summary>
			/// <param name="monitor"></param>
			public void Run( Core.Runtime.IProgressMonitor monitor )
			{
				// The task wraps the command so the monitor's task is ended even if the command
				// throws.
				using ( new Core.Runtime.ProgressMonitors.DisposableTask( monitor, Core.VersionControl.CvsCorePlugin.Message.Format("Command.Log.Progress", node.Name), -1 ) )
				{
					// The command runs on whatever thread the progress dialog uses for the helper.
					Core.VersionControl.Commands.LogCommand cmd = new Core.VersionControl.Commands.LogCommand( cstr, node );
					// Status starts as OK, so a helper that never runs reports success with no
					// entries.
					status = cmd.Execute( monitor );
					// Entries start as an empty array, so a caller can iterate them even before
					// Run.
					entries = cmd.Entries;
				}
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="cstr"></param>
			/// <param name="node"></param>
			public LogHelper( Core.VersionControl.CvsConnectionString cstr, IWorkspaceNode node )
			{
				// Both values are only stored here. Nothing is checked until Run uses them.
				this.node = node;
				this.cstr = cstr;
			}

			/// <summary>
			/// 
			/// </summary>
			public Core.Runtime.IStatus ResultStatus
			{
				get
				{
					return status;
				}
			}

			/// <summary>
			/// 
			/// </summary>
			public Core.VersionControl.CvsCore.CvsLogEntry[] Entries
			{
				get
				{
					return entries;
				}
			}
		}
	}

	/// <summary>
	/// Implementation for WorkbenchAction
	/// </summary>
	public class LogWorkbenchAction : WorkbenchActionDelegate
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="action"></param>
		public override void Run( IAction action )
		{
			// If the selection is not a workspace node, null is passed and PerformLog returns at
			// once.
			LogAction.PerformLog( (Selection as StructuredSelection).FirstElement as IWorkspaceNode );
		}
	}
}
