using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl.Views;
using LANRITEC.GUI.Dialogs;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.GUI.VersionControl.Actions
{
	/// <summary>
	/// Used from package explorer
	/// </summary>
	public class ShareAction : ObjectActionDelegate
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="project"></param>
		internal static void PerformShare( IProject project )
		{
			// return if got invalid project
			if( null == project ) return;
			// show message of trial if not licensed
			if( ! VersionControl.Util.SettingsHelper.DefaultSettings(true) && ! VersionControl.Util.SettingsHelper.CanWorkInTrial(project, true) ) return;
			// close all editor
			if( ! VersionControl.Util.DialogHelper.SaveAndCloseEditors( project ) ) return;

			// call wizard
			WizardDialog dialog = WizardDialog.CreateWizard("LANRITEC.GUI.VersionControl.Wizards.ShareProject");
			// set project name
			dialog.StateObject.SetSessionProperty( "ProjectName", project.Name );
			
			// Cancelling the wizard returns before any repository setting or project metadata is
			// touched.
			if( DialogResult.OK != dialog.ShowDialog() ) return;
			// get repository name from user-input

			// get cvs connection string
			CvsConnectionString connectionString = CvsConnectionString.Create(dialog.StateObject);
			// The string form is the key used for the known-repository list.
			string connectionStr = connectionString.ToString();
			// add as known repositor if not existed
			if( ! RepositorySettings.HasKnownRepository( connectionStr ) )
			{
				// The repository view is refreshed only when a new entry is added.
				RepositorySettings.AddKnownRepository( connectionStr );
				// refresh repository view
				CvsRepositoryView.TheView?.Refresh( true );
			}
			// make sure is cleared
			Core.VersionControl.Commands.DisconnectCommand.RemoveCVSInfo( project.RootFolder, true );

			// message
            ProgressMonitorDialog progressMonitorDialog = new VersionControl.Dialogs.CvsProgressDialog();
			// The progress title uses the module alias from the wizard input.
			progressMonitorDialog.Text = CvsGuiPlugin.Message.Format("Message.Actions.Share.ProgressTitle", connectionString.ModuleAlias );
			// Old version control info was removed just before this, so the import starts from an
			// unshared project.
			ShareHelper shareHelper = new ShareHelper( connectionString, project );
			// This blocks until the import finishes, so the result status is set when it is read.
			progressMonitorDialog.Run( true, false, shareHelper );
			
			// get result status
			Core.Runtime.IStatus status = shareHelper.ResultStatus;
			// if failed
			if( ! status.IsOK )
			{
				// On failure the project is disconnected with an empty connection string, so it is
				// not left half shared.
				MessageBox.Show( VersionControl.Util.DialogHelper.WorkbenchWindow,
					status.Message, CvsGuiPlugin.Message.GetString("Message.Actions.Share.ErrorTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				// disconnect
				new Core.VersionControl.Commands.DisconnectCommand( LANRITEC.Core.VersionControl.CvsConnectionString.Empty, project )
					.Execute( new LANRITEC.Core.Runtime.ProgressMonitors.NullProgressMonitor() );
				// output to console
				CvsGuiPlugin.Instance.Log( status );
			}
			// if successful
			else
			{
				// save cvsconnection string
				connectionString.ProjectPath = project.RootFolder.URI;
				// ProjectPath must be set before saving, because the stored string is later looked
				// up for this project.
				Core.VersionControl.CvsManager.SetCvsString(project, connectionString);
				// This runs only after a successful import and after the connection string is
				// stored.
				CvsActionUtil.EndCvsAction( project );
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="action"></param>
		public override void Run( IAction action )
		{
			// run action
			PerformShare( (Selection as StructuredSelection).FirstElement as IProject );
		}

		/// <summary>
		/// 
		/// </summary>
		internal class ShareHelper : IRunnableWithProgress
		{
			/// <summary>
			/// 
			/// </summary>
			IProject project = null;
            /// <summary>
            /// 
            /// </summary>
            Core.VersionControl.CvsConnectionString connectionString = null;
			/// <summary>
			/// 
			/// </summary>
			Core.Runtime.IStatus resultStatus = null;

			/// <summary>
			/// 
			/// </summary>
			/// <param name="connectionString"></param>
			/// <param name="project"></param>
			public ShareHelper( Core.VersionControl.CvsConnectionString connectionString, IProject project )
			{
				// The values are only stored here. The import runs later, in Run.
				this.connectionString = connectionString;
				this.project = project;
			}

			#region IRunnableWithProgress
			/// <summary>
			/// This is an explicit interface implementation, so Run is reachable only through
			/// IRunnableWithProgress.
			/// </summary>
			void IRunnableWithProgress.Run( Core.Runtime.IProgressMonitor monitor)
			{
				// import into repository
                Core.VersionControl.Commands.ImportCommand cmd = new LANRITEC.Core.VersionControl.Commands.ImportCommand( connectionString, project );
				// The result status stays null until this line runs.
				resultStatus = cmd.Execute( monitor );
			}

            /// <summary>
			/// get result status
			/// </summary>
			public Core.Runtime.IStatus ResultStatus
			{
				// This returns null if read before the helper has run.
				get
				{
					return resultStatus;
				}
			}

			#endregion


		}
	}

	/// <summary>
	/// Implementation for WorkbenchAction
	/// </summary>
	public class ShareWorkbenchAction : WorkbenchActionDelegate
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="action"></param>
		public override void Run( IAction action )
		{
			// run action
			ShareAction.PerformShare( (Selection as StructuredSelection).FirstElement as IProject );
		}
	}
}
