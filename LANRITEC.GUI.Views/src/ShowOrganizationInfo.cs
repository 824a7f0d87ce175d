using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Action to show the organization info of the resources in the tree
	/// </summary>
    public class ShowOrganizationInfo : LANRITEC.GUI.Actions.ViewActionDelegate
    {
        #region Fields

        #region tree
        /// <summary>
        /// Cleared on each selection change and only set when the first selected element yields a
        /// BPMNTree.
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
                // Files reach their tree through this session property key. A file without one
                // disables the action.
                tree = ((IFile)((IStructuredSelection)selection).FirstElement).GetSessionProperty(ModelFileManager.FileSessionProperty) as BPMNTree;
            }
            else if (((IStructuredSelection)selection).FirstElement is BPObject)
            {
                // Model objects carry their own tree. Any other element type leaves tree null and
                // disables the action.
                tree = (((IStructuredSelection)selection).FirstElement as BPObject).Tree as BPMNTree;
            }

            action.Enabled = (tree != null);

            // check the action if the current visibility register states that the display is on
            if (tree != null)
            {
                // Mask 3 covers two bits (1 and 2). The action shows as checked if either of them
                // is set.
                action.Checked = (tree.VisibilityMask & BPTree.SHOW_ORGANIZATION_TREE) != 0;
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
                    // Both bits are set or cleared together, so a mask holding only one of them
                    // becomes both or neither.
                    tree.VisibilityMask |= BPTree.SHOW_ORGANIZATION_TREE;
                }
                else
                {
                    tree.VisibilityMask &= ~BPTree.SHOW_ORGANIZATION_TREE;
                }

                // The whole navigator is refreshed so the tree shows the new mask.
                ResourceNavigator nav = ResourceNavigator.Instance;

                // refresh all
                nav.Refresh();
            }
        }
        #endregion

        #endregion
    }
}
