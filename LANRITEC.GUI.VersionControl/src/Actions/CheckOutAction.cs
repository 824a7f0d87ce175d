/*
 * Checks out a CVS module into the workspace after the user fills in an import wizard. DoCheckOut
 * holds CvsManager.ActionLockObject throughout; it records the repository if it is new, asks
 * before replacing an existing project or folder, deletes the old folder and its CVS info, then
 * runs CheckOutHelper inside a progress dialog. The helper runs a list command and then the
 * checkout command, keeping the checkout status. DoCheckOut reads that status afterwards and
 * either reports the error or adds the project node and stores its connection string.
 */
using System;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.VersionControl.Util;
using LANRITEC.GUI.VersionControl.Views;

namespace LANRITEC.GUI.VersionControl.Actions
{
	/// <summary>
	/// 從 Repository 下載/簽出專案。
	/// </summary>
	/// <remarks>
	/// 不用考慮來哪一個 view，所以繼承自 WorkbenchActionDelegate。
	/// </remarks>
	public class CheckOutAction : WorkbenchActionDelegate
	{
		public override void Run(IAction action)
		{
			DoCheckOut();
		}

		/// <summary>
		/// 簽出
		/// </summary>
		public static void DoCheckOut()
		{
			// Serializes the whole prompt, delete and checkout sequence with other code that locks
			// the same object, including while the modal dialogs are open.
			lock (CvsManager.ActionLockObject)
			{
				SettingsHelper.PromptIfTrial();

				LANRITEC.GUI.Dialogs.Wizard.WizardDialog importDialog =
					LANRITEC.GUI.Dialogs.Wizard.WizardDialog.CreateWizard("LANRITEC.GUI.VersionControl.Wizards.ImportProject");
				if (importDialog.ShowDialog() != DialogResult.OK)
					return;

				// The string form of the connection built from the wizard state is the key for the
				// known-repository settings.
				CvsConnectionString cs = CvsConnectionString.Create(importDialog.StateObject);
				string connectionString = cs.ToString();

				// 把此新 repository 取得的新 record 存到使用者設定檔內。
				// 需要立即知道此 repository 敘述是否已存在内
				bool knowRepository = RepositorySettings.HasKnownRepository(connectionString);
				// Adding only unknown repositories keeps the settings free of duplicates; the
				// repository view is refreshed only when one exists.
				if (!knowRepository)
				{
					RepositorySettings.AddKnownRepository(connectionString);
					CvsRepositoryView.TheView?.Refresh(true);
				}

				// Example: ProjectPath C:\work and ModuleAlias Foo give C:\work\Foo and
				// C:\work\Foo\.amproject; the workspace lookup uses the .amproject path.
				string projectFullPath = Path.Combine(cs.ProjectPath, cs.ModuleAlias);
				string amprojectFullPath = Path.Combine(projectFullPath, ".amproject");

				// 檢查專案是否已存在於此工作目錄内
				IProject project = ResourcesPlugin.Workspace.FindProject(amprojectFullPath);
				string caption = DialogHelper.WorkbenchTitle;
				if (project != null)
				{
					string message = CvsGuiPlugin.Message.GetString("Message.Actions.CheckOut.ProjectInWorkspaceError");
					// Button2 (No) is the default, so pressing Enter cancels the checkout.
					DialogResult msgRes = MessageBox.Show(DialogHelper.WorkbenchWindow, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (msgRes == DialogResult.No)
						return;
				}
				else
				{
					// The project is not in the workspace but its .amproject file or its folder exists on disk.
					// Checking out will overwrite that folder, so the user must confirm first.
					if (File.Exists(amprojectFullPath) || Directory.Exists(projectFullPath))
					{
						string message = CvsGuiPlugin.Message.GetString("Message.Actions.CheckOut.ProjectExist");
						DialogResult msgRes = MessageBox.Show(DialogHelper.WorkbenchWindow, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if (msgRes == DialogResult.No)
							return;
					}
				}

				// 如果專案已存在則把它砍掉
				if (project != null)
				{
					// 如果檔案被修改且不想儲存就中止
					if (!DialogHelper.SaveAndCloseEditors(project))
						return;

					// 首先移除 Solution Explorer 中的專案節點
					new DeleteWorkspaceNodeTransaction("", project).Do();

					// 關閉專案
					project.Close(new NullProgressMonitor(), false);
				}

				// 然後刪掉專案目錄 'cause cvs probably won't overwrite locally modified files :), let's be sure we delete all files
				try
				{
					// The recursive delete runs whether or not the project was in the workspace;
					// any exception, such as a missing folder, is caught so the checkout still
					// proceeds.
					Directory.Delete(projectFullPath,true);
				}
				catch(Exception e) 
				{
					e.ToString();
				}
				
				
					
				// 並砍掉 CVS 相關檔案
				DisconnectCommand.RemoveCVSInfo(projectFullPath, true);

				// 由 cvs 取得專案原本的檔案
				CvsProgressDialog progressDialog = new CvsProgressDialog();
				importDialog.Text = CvsGuiPlugin.Message.Format("Message.Actions.CheckOut.ProgressTitle", cs.ModuleAlias);

				// The checkout target is the parent folder, so the module lands in
				// projectFullPath.
				CheckOutHelper helper = new CheckOutHelper(cs, cs.ProjectPath);
				// Blocks until CheckOutHelper.Run returns, so ResultStatus can be read immediately
				// afterwards.
				progressDialog.Run(true, false, helper);

				IStatus status = helper.ResultStatus;
				if (!status.IsOK)
				{
					MessageBox.Show(DialogHelper.WorkbenchWindow, status.Message,
						CvsGuiPlugin.Message.GetString("Message.Actions.CheckOut.ErrorTitle"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					CvsGuiPlugin.Instance.Log(status);
					return;
				}

				// 新增專案, 現在該專案已在工作區中
				AddWorkspaceNodeTransaction transaction = new AddWorkspaceNodeTransaction("Add project from rep", amprojectFullPath,
					typeof(IProject).FullName, ResourcesPlugin.Workspace);
				// The project is added from the freshly checked-out .amproject file; only an
				// IProject result gets the CVS string and the end-of-action call.
				transaction.Do();

				if (transaction.WorkspaceNode is IProject)
				{
					CvsManager.SetCvsString(transaction.WorkspaceNode as IProject, cs);

					CvsActionUtil.EndCvsAction(transaction.WorkspaceNode);
				}
			}
		}

		/// <summary>
		/// Runs the two CVS commands on the progress dialog's monitor and exposes the checkout
		/// command's status to DoCheckOut.
		/// </summary>
		internal class CheckOutHelper : IRunnableWithProgress
		{
			private string projectLocation = null;
			private CvsConnectionString connectionString = null;
			private IStatus resultStatus = null;

			public CheckOutHelper(CvsConnectionString connectionString, string projectLocation)
			{
				this.connectionString = connectionString;
				this.projectLocation = projectLocation;
			}

			public void Run(IProgressMonitor monitor)
			{
				// The using block ends the task on the monitor even if a command throws.
				using (DisposableTask task = new DisposableTask(monitor,
					CvsCorePlugin.Message.Format("Command.CheckOut.Progress", connectionString.ModuleName), -1))
				{
					// 先執行 list 看看此模組是否存在
					ListCommand list = new ListCommand(connectionString);
					// The 25 and 75 split the parent monitor's progress between the list and
					// checkout commands; the list result is not stored.
					list.Execute(new InfiniteSubProgressMonitor(monitor, 25));					
					
					CheckOutCommand checkout = new CheckOutCommand(connectionString, projectLocation);
					resultStatus = checkout.Execute(new InfiniteSubProgressMonitor(monitor, 75));
				}
			}

			/// <summary>
			/// Stays null until Run has executed the checkout command.
			/// </summary>
			public IStatus ResultStatus
			{
				get { return resultStatus; }
			}
		}
	}

	/// <summary>
	/// Check-Out from view.
	/// </summary>
	public class CheckOutViewerAction : ViewActionDelegate
	{
		/// <summary>
		/// Entry point from a view; it runs the same flow as the workbench action.
		/// </summary>
		public override void Run(IAction action)
		{
			CheckOutAction.DoCheckOut();
		}
	}
}
