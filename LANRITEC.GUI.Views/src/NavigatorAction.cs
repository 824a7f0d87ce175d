using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Base for navigator actions: reads the current selection from the navigator singleton.
	/// </summary>
	public abstract class NavigatorAction : LANRITEC.GUI.Actions.Action
	{
		public IStructuredSelection Selection
		{
			get
			{
				// The navigator in the workbench, none once it is disposed: Instance would show a
				// new one, active, when its Paste action follows a clipboard change.
				ResourceNavigator navigator = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.GetView(ResourceNavigator.ID) as ResourceNavigator;

				// With no navigator, site or provider, an empty selection is returned so callers
				// need not test for null.
				if ( ( navigator == null ) || ( navigator.ViewSite == null ) || ( navigator.ViewSite.SelectionProvider == null ) )   return new StructuredSelection();

				// A selection that is not a StructuredSelection comes back as null, not empty.
				return navigator.ViewSite.SelectionProvider.Selection as StructuredSelection;
			}
		}

		public ResourceNavigator Navigator
		{
			get
			{
				return ResourceNavigator.Instance;
			}
		}

		public virtual void UpdateState()
		{
			IStructuredSelection selection = Selection;

			// Enabled only when the first selected element is a process object or a workspace
			// node.
			this.Enabled = ( selection != null ) && !selection.IsEmpty &&
				( ( selection.FirstElement is BPObject ) || ( selection.FirstElement is LANRITEC.Core.Resources.Workspace.IWorkspaceNode ) );
		}
	}
}
