/*
 * Adds an existing project file to the workspace. AddExistingProject opens a file picker that
 * starts in the platform documents location. If the chosen file exists, it runs an add-node
 * transaction typed as IProject and shows a localized error message if that throws. The workbench
 * action shows the navigator view first, while the view action calls the static method directly.
 */
namespace LANRITEC.GUI.Views.Navigator
{
	using System.IO;
	using System.Windows.Forms;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Resources;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
	using LANRITEC.GUI.Actions;
	using System.Resources;

	public class OpenExistingProjectAction : WorkbenchActionDelegate
	{
		public static void AddExistingProject()
		{
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.Filter = ViewsPlugin.Message.GetString("OpenExistingProjectAction.FileFilter");
			openDialog.FilterIndex = 1;
			openDialog.InitialDirectory = Platform.DocumentsLocation.ToOSString();
			openDialog.RestoreDirectory = true;

			if (openDialog.ShowDialog() != DialogResult.OK)
				return;

			// A cancelled dialog returns early, and a chosen path that no longer exists is ignored
			// without any message.
			if ( File.Exists(openDialog.FileName) )
			{
				IWorkspace wSpace = ResourcesPlugin.Workspace;
				try
				{
					AbstractWorkspaceNodeTransaction cmd = new AddWorkspaceNodeTransaction ("Add project " + openDialog.FileName, openDialog.FileName, typeof(IProject).FullName, wSpace);
					if (cmd != null)
						cmd.Do ();
				}
				catch
				{
					MessageBox.Show(ViewsPlugin.Message.GetString("OpenExistingProjectAction.Error"));
				}
			}
		}

		public override void Run(IAction action)
		{
			this.WorkbenchLayout.ShowView("LANRITEC.GUI.Views.Navigator");
			AddExistingProject();
		}
	}

	public class AddExistingProjectAction : ViewActionDelegate
	{
		public override void Run(IAction action)
		{
			OpenExistingProjectAction.AddExistingProject();
		}
	}
}
