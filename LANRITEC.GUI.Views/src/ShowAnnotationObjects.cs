using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Action to show the annotation objects of the resources in the tree
	/// </summary>
    public class ShowAnnotationObjects : LANRITEC.GUI.Actions.ViewActionDelegate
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
                // Bit 2048 of VisibilityMask is the flag this action reflects and toggles.
                action.Checked = (tree.VisibilityMask & BPMNTree.SHOW_ANNOTATIONS) != 0;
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
                    // Only bit 2048 is set or cleared; the other visibility flags stay as they
                    // are.
                    tree.VisibilityMask |= BPMNTree.SHOW_ANNOTATIONS;
                }
                else
                {
                    tree.VisibilityMask &= ~BPMNTree.SHOW_ANNOTATIONS;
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
