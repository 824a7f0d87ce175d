using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// Transaction that is generated when an activity is to be
    /// deleted from the model.
    /// </summary>
    public class BPD_DeleteActivityTransaction : BPTreeTransactionBase
    {
        BPObject fObj = null;
        DeleteConnectableObjectHelper linkHelper;
        /// <summary>
        /// Creates a new <code>BPD_DeleteActivityTransaction</code> instance.
        /// 
        /// @param CmdName
        ///            a <code>String</code> value containing the name of the
        ///            transaction used in the graphical and menu feedbacks to the
        ///            user (in the form "X XXX", where X is the verb describing
        ///            the action carried out, such as Create, Move, Changed, etc.,
        ///            and X is the type of the object acted upon).
        /// 
        /// @param itsTree
        ///            a <code>BPMNTree</code> value containing the process model
        ///            the transaction is related to.
        /// 
        /// @param theObj
        ///            a <code>BPObject</code> value containing the
        ///            object to be removed.
        /// 
        /// @param itsContext
        ///            an <code>Object</code> value containing the context in which
        ///            the transaction has been created.
        /// 
        /// </summary>
        public BPD_DeleteActivityTransaction(String CmdName, BPMNTree itsTree, 
            BPObject theObj, Object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fObj = theObj;
            fTree = itsTree;
            linkHelper = new DeleteConnectableObjectHelper(fObj as BPD_Base, this);
        }

        /**
        *
        * Removes the object from the model
        */
        public override bool Execute()
        {
            // Links are removed before the activity is detached, while its supplier and target
            // lists still point to them.
            if (fObj != null)
            {
                linkHelper.Do();
                fObj.DetachFromParent();
                fTree.EnqueueRemoval(fObj);
            }

            return base.Execute();
        }

        public override bool Unexecute()
        {
            if (fObj != null)
            {
                // Undo re-attaches the very instance that was removed, keeping its ID and
                // settings, to the Parent it still records; its links come back after it.
                fObj.SetParentEx(fObj.Parent);
                fTree.EnqueueAddition(fObj);
                linkHelper.Undo();
            }

            return base.Unexecute();
        }
    }
}
