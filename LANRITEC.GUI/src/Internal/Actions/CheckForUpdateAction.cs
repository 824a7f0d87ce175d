/*
 * Offers a workbench action that checks for updates. Run shows a progress dialog driving a
 * CheckForUpdateWorker, then either reports a network error in a message box or lists the worker's
 * new installers in a dialog. The constructor sets the workbench reference and Dispose clears it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime.Update;
using LANRITEC.GUI.Update;

namespace LANRITEC.GUI.Internal.Actions
{
	public class CheckForUpdateAction : LANRITEC.GUI.Actions.Action, IWorkbenchAction
	{
		#region Fields
		/// <summary>
		/// Held only to gate Run; the dialogs are parented to GUIPlugin.Workbench instead.
		/// </summary>
		IWorkbench workbench;
		#endregion

		#region Constructors
		public CheckForUpdateAction(IWorkbench workbench)
		{
			// A null workbench is rejected here, so Run can return early only after Dispose.
			if (workbench == null)
				throw new ArgumentNullException("workbench");
			this.workbench = workbench;

			// The identifier is fixed; text and description come from plugin resources.
			this.Identifier = "Actions.CheckForUpdate";
			this.Text = GUIPlugin.Plugin.GetResourceString("Actions.CheckForUpdate.Name");
			this.Description = GUIPlugin.Plugin.GetResourceString("Actions.CheckForUpdate.Description");
		}
		#endregion

		#region Methods
		public override void Run()
		{
			if (workbench == null)
				return;

			ObdevoUpdateProgressDialog dlg = new ObdevoUpdateProgressDialog();
			CheckForUpdateWorker worker = new CheckForUpdateWorker();

			// Blocks until the check finishes or is cancelled; cancelling shows nothing further.
			dlg.Run(true, true, worker);

			if (worker.IsCanceled)
				return;

			// The installers dialog opens whenever the check was neither cancelled nor stopped by
			// a network error.
			if (worker.NetworkError)
			{
				string message = GUIPlugin.Message.GetString("Update.Check.NetworkError");
				string title = GUIPlugin.Message.GetString("Actions.CheckForUpdate.Name");
				MessageBox.Show(GUIPlugin.Workbench, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				AvailableInstallersDialog availInstDlg = new AvailableInstallersDialog(worker.GetNewInstallers());
				availInstDlg.ShowDialog(GUIPlugin.Workbench);
			}
		}
		#endregion

		#region IWorkbenchAction Members
		public void Dispose()
		{
			// After Dispose, Run does nothing.
			this.workbench = null;
		}
		#endregion
	}
}
