using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.OrgStructure.Actions
{
	/// <summary>
	/// Makes the selected organisation structure file the default of its project: the file whose
	/// departments and roles the project's pools and lanes are linked to (OrgStructureManager).
	/// </summary>
	public class SetDefaultOrgStructureFileAction : ObjectActionDelegate
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile file = selection == null || selection.IsEmpty ? null : selection.FirstElement as IFile;
			if (file != null)
				OrgStructureManager.ProjectDefaultManager.SetDefault(file.Project, file);
		}
	}
}
