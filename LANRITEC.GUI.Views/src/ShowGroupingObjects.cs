using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Action to show the grouping objects of the resources in the tree
	/// </summary>
    public class ShowGroupingObjects : LANRITEC.GUI.Actions.ViewActionDelegate
	{
		#region Fields

		#region tree
		/// <summary>
		/// Tree of the current selection. It is reset on every selection change so Run never acts
		/// on a tree from an earlier selection.
		/// </summary>
		private BPMNTree tree = null;
		#endregion
		
		#endregion

		#region Methods


		#region SelectionChanged
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			tree = null;
			
			// check if there is a selection 
			if (selection as IStructuredSelection == null) return;

			// if the first element of the selection is an ifile
			if (((IStructuredSelection)selection).FirstElement is IFile)
			{
				// A file's tree is found through a session property stored under this key. A file
				// without it leaves the action disabled.
				tree = ((IFile)((IStructuredSelection)selection).FirstElement).GetSessionProperty(ModelFileManager.FileSessionProperty) as BPMNTree;
			}
            else if (((IStructuredSelection)selection).FirstElement is BPObject)
            {
                tree = (((IStructuredSelection)selection).FirstElement as BPObject).Tree as BPMNTree;
            }

			action.Enabled = (tree != null);
			
			// check the action if the current visibility register states that the display is on
			if (tree != null)
			{
				// Bit 4096 of VisibilityMask is the flag this action reflects and toggles.
				action.Checked = (tree.VisibilityMask & BPMNTree.SHOW_GROUPINGS) != 0;
			}
		}

		#endregion

		#region Run
		public override void Run(IAction action) 
		{			
			if (tree != null)
			{
				// change the tree visibility
				if (action.Checked) 
				{
					// The mask follows the action's checked state, and only bit 4096 changes.
					tree.VisibilityMask|= BPMNTree.SHOW_GROUPINGS;
				}
				else
				{
					tree.VisibilityMask&= ~BPMNTree.SHOW_GROUPINGS;
				}

				// Direct cast, so this throws if the navigator instance is not a
				// ResourceNavigator.
				ResourceNavigator nav = ResourceNavigator.Instance;
			
				// refresh all
				nav.Refresh();
			}
		}
		#endregion

		#endregion
	}
}
