/*
 * Adds a measurement point under the first selected navigator item, provided it is a BPD_Base. It
 * builds a BPD_CreateMeasurePointTransaction from the target's tree and parent diagram, runs it,
 * and then selects the created object in the navigator.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;

#endregion

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Action for when user wants to add a new measurement point to an BPD object.
    /// </summary>
    public class NewMeasurePoint : NewBPObjectBase
    {
        #region ActionDelegate implementation

        public override void Run(IAction action)
        {
            // A selection of any other kind, or no selection at all, makes Run do nothing.
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    // Only the first item counts and any further selected items are ignored; a
                    // first item that is not a BPObject leaves target null and ends the run.
                    target = selections[0] as BPObject;
                }

                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewMeasurePoint");
                    // ParentDiagram is read through BPD_Object, so the target has to be a
                    // BPD_Object as well as a BPD_Base; an empty string goes in as the fourth
                    // constructor argument.
                    BPD_CreateMeasurePointTransaction createPropertyTransaction =
                        new BPD_CreateMeasurePointTransaction(
                            commandName,
                            target.Tree as BPMNTree,
                            target,
                            "",
                            ((target as BPD_Base) as BPD_Object).ParentDiagram);

                    if (createPropertyTransaction != null)
                    {
                        // The transaction is run directly through Do, not handed to
                        // ExecuteInEditor as in the trigger and property actions.
                        createPropertyTransaction.Do();
                    }

                    if (createPropertyTransaction.TargetObject != null)
                    {
                        // Selects the created object, passing its parent first; the final true is
                        // forwarded unchanged.
                        SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                    }
                }
            }
        }

        #endregion
    }
}
