/*
 * Creates a new, empty project in the workspace from a dialog. MakeNewProject collects the names
 * of the workspace's current projects and passes them to the dialog. It seeds the dialog with the
 * platform documents location and creates the chosen directory if it is missing. It then registers
 * the project by running an add-node transaction. The workbench action shows the navigator view
 * before calling MakeNewProject, while the view action calls it directly.
 */
namespace LANRITEC.GUI.Views.Navigator
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Resources;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
	using LANRITEC.Core.Runtime.Command;
	using LANRITEC.GUI.Actions;
	using System.Resources;
	using LANRITEC.GUI.Viewers;

	public class NewProjectAction : WorkbenchActionDelegate
	{
		public static IProject MakeNewProject()
		{
			IProject[] projArr = ResourcesPlugin.Workspace.Projects;
			// When the workspace has no projects, the dialog's shared empty-name array is passed
			// instead of a freshly built one.
			string[] projNames = NewProjectDialog.EmptyProjectNames;
			if (projArr.Length > 0)
			{
				int count = projArr.Length;
				projNames = new string[count];
				for (int i=0; i<count; i++)
					projNames[i] = projArr[i].Name;
			}

			// Stays null if the dialog is cancelled, the workspace returns no project or the
			// transaction throws, so callers get null in each of those cases.
			IProject ret = null;
			NewProjectDialog dialog = new NewProjectDialog();
			dialog.ProjectLocation = Platform.DocumentsLocation.ToOSString();
			dialog.ExistingProjectNames = projNames;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				string projPath = dialog.ProjectPath;
				if ( !Directory.Exists(projPath) )
					Directory.CreateDirectory (projPath);

				IWorkspace wSpace = ResourcesPlugin.Workspace;
				IProject newProj = wSpace.CreateProject(dialog.ProjectPath);

				if ( newProj != null )
				{
					try
					{      
						AbstractWorkspaceNodeTransaction cmd = new AddWorkspaceNodeTransaction ("Add project " + newProj.Name, newProj, wSpace);
						if (cmd != null)
							cmd.Do ();
						// The result is the node the transaction holds, cast to IProject, not
						// newProj itself.
						ret = cmd.WorkspaceNode as IProject;
					}
					catch (Exception ) {;}

				}
			}
			
			return ret;
		}



		public override void Run (IAction action)
		{
			this.WorkbenchLayout.ShowView("LANRITEC.GUI.Views.Navigator");
			MakeNewProject();
		}
		
		public void SelectInNavigator(object element)
		{
			ResourceNavigator view = null;
			TreeViewer viewer = view == null ? null : view.Viewer;
			if (viewer != null)
			{
				viewer.SetExpandedElement(element, true);
				viewer.Selection = new StructuredSelection(element);
			}
		}
	}

	public class AddNewProjectAction : ViewActionDelegate
	{
		public override void Run (IAction action)
		{
			NewProjectAction.MakeNewProject();
		}
	}
}
