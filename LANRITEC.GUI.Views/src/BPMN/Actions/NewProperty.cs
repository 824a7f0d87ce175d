/*
 * Adds a new string-typed property to the first selected BPD_Base in the navigator. It builds a
 * BPD_CreatePropertyTransaction from the target's tree and parent diagram, executes it through
 * ExecuteInEditor and then selects the created property. The transaction is only built after the
 * selection checks pass, so an empty or unsuitable selection creates nothing.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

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
    /// Action for when user wants to add a new property to a BPMN object.
    /// </summary>
    public class NewProperty : NewBPObjectBase
    {
        #region ActionDelegate implementation

        public override void Run(IAction action)
        {
            // Without a structured selection Run returns without effect.
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;
                
                if (selections.Count > 0)
                {
                    // Only the first selected item is considered; a non-BPObject first item leaves
                    // target null.
                    target = selections[0] as BPObject;
                }
                
                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewProperty");
                    // TypeCode.String fixes the new property's type, and the two empty strings
                    // fill the third and sixth arguments. Tree is cast with as, so a target whose
                    // tree is not a BPMNTree passes null here.
                    BPD_CreatePropertyTransaction createPropertyTransaction = new BPD_CreatePropertyTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        "",
                        target,
                        TypeCode.String,
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);
                    
                    if (createPropertyTransaction != null)
                    {
                        // The target is passed along with the transaction, and TargetObject is
                        // only read after this call returns.
                        ExecuteInEditor(target, createPropertyTransaction);
                        
                        if (createPropertyTransaction.TargetObject != null)
                        {
                            // Nothing is selected when the transaction left TargetObject null.
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
