namespace LANRITEC.GUI.VersionControl.Actions
{
	using System;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.Core.Resources.Workspace;

	/// <summary>
	/// Menu action for workspace window
	///	called from Project -> CVS -> Update... from menu strip.
	/// defined in plugin.xml file (module: GUI/VersionControl)
	/// </summary>
	public class UpdateWorkbenchAction : WorkbenchActionDelegate
	{
		/// <summary>
		/// principal (abstract) function that must be implemented in the Action Window
		/// </summary>
		/// <param name="action"></param>
		public override void Run(IAction action)
		{
			// Uses the same update as the context action, taking the first element of the
			// selection; PerformUpdate ignores a null node.
			UpdateAction.PerformUpdate((Selection as StructuredSelection)
				.FirstElement as IWorkspaceNode);
		}
	}
}
