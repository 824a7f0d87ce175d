/*
 * Two context actions set or clear a project's default category file, based on the first element
 * of the current structured selection. Both do nothing when the selection is missing or empty, or
 * when its first element is not an IFile.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

using LANRITEC.Core.Resources;

using LANRITEC.Core.Resources.Workspace;

using LANRITEC.Core.Categories;

namespace LANRITEC.GUI.Categories.Actions
{
	internal class SetDefaultCategoryFileAction : GUI.Actions.ObjectActionDelegate
	{
		#region Override Methods

		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile file = (null == selection || selection.IsEmpty) ? null : selection.FirstElement as IFile;
			if(null != file)
				CategoriesManager.ProjectDefaultManager.SetDefault(file.Project, file);
		}

		#endregion // Override Methods
	}

	internal class RemoveDefaultCategoryFileAction : GUI.Actions.ObjectActionDelegate
	{
		#region Override Methods

		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile file = (null == selection || selection.IsEmpty) ? null : selection.FirstElement as IFile;
			// Clearing passes null as the default. The selected file only serves to find its
			// project, so choosing any file in that project clears the project's default, whether
			// or not that file was the default.
			if(null != file)
				CategoriesManager.ProjectDefaultManager.SetDefault( file.Project, null);
		}

		#endregion // Override Methods
	}
}
