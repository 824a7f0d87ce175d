using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /** Transaction that is generated when a event trigger is to be
     * deleted (i.e., removed from its parent event). */

    public class BPD_DeleteEventTriggerTransaction : BPTreeTransactionBase
    {
        BPD_EventTrigger fToDelete = null;
        BPD_Event fParent = null;
        /**
         * Creates a new <code>BPD_DeleteEventTriggerTransaction</code> instance.
         *
         * @param CmdName a <code>String</code> value containing the name of the transaction used in the
         * graphical and menu feedbacks to the user (in the form "X XXX", where X is the verb
         * describing the action carried out, such as Create, Move, Changed, etc., and X is the
         * type of the object acted upon). 
         * 
         * @param itsTree a <code>BPMNTree</code> value containing the process model the
         * transaction is related to.
         * 
         * @param theEventTrigger a <code>BPD_EventTrigger</code> value containing the trigger
         * to remove from its parent event.
         * 
         * @param itsContext an <code>Object</code> value containing the context in which the
         * transaction has been created.
         */
        public BPD_DeleteEventTriggerTransaction(
            String CmdName, BPMNTree itsTree,
            BPD_EventTrigger theEventTrigger,
            Object itsContext): base(CmdName, itsTree, itsContext)
        {
            // The parent is captured at construction so Unexecute can reattach the trigger after
            // Execute has detached it.
            fTree = itsTree;
            fToDelete = theEventTrigger;
            fParent = fToDelete.Parent as BPD_Event;

        }

        /**
        *
        * Removes the reference between the parent event and the trigger
        */
        public override bool Execute()
        {
            // A trigger with no event parent is not removed; only the base step runs.
            if (fParent != null)
            {
                // The child entry is removed by ID before detaching. The parent is then queued as
                // modified so it is refreshed without the trigger.
                fParent.Children.Remove(fToDelete.ID);
                fToDelete.DetachFromParent();
                fTree.EnqueueRemoval(fToDelete);
                fTree.EnqueueModification(fParent);
            }

            return base.Execute();
        }

        public override bool Unexecute()
        {
            if ((fParent != null) && (fToDelete != null))
            {
                // The trigger is put back under its original ID, so lookups by that ID work again
                // after undo.
                fParent.Children.Add(fToDelete.ID, fToDelete);
                fToDelete.SetParentEx(fToDelete.Parent);
                fTree.EnqueueAddition(fToDelete);
                fTree.EnqueueModification(fParent);
            }

            return base.Unexecute();
        }

    }

}
