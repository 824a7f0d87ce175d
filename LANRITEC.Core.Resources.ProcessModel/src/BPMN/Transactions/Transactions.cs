/*
 * Undoable edits of a BPMN tree: one transaction creates a sequence flow between two elements, and
 * the other moves an existing connection to a new target. Each Execute changes the objects and
 * queues them on the tree as additions or modifications before handing control to the base class.
 * Each Unexecute reverses those changes and queues removals or modifications of its own.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    public class BPD_CreateSequenceFlowTransaction : BPTreeTransactionBase
    {
        private string fName;
        private BPD_Base fSource;
        private BPD_Base fTarget;
        private BPObject fParent = null;
        private BPD_Gate fGate = null;
        private BPD_SequenceFlow fNewObject = null;
        private string fid = null;

        public BPD_CreateSequenceFlowTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsSource, BPD_Base itsTarget, object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fParent = itsParent;
            fTree = itsTree;
            fName = itsName;
            fSource = itsSource;
            fTarget = itsTarget;
        }

        public BPD_CreateSequenceFlowTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsSource, BPD_Base itsTarget, object itsContext, string id)
            : base(CmdName, itsTree, itsContext)
        {
            fParent = itsParent;
            fTree = itsTree;
            fName = itsName;
            fSource = itsSource;
            fTarget = itsTarget;
            fid = id;
        }

        /// <summary>
        /// The flow and gate are created only on the first run and reused on later runs, so they
        /// keep the IDs they got first; a supplied id takes precedence over a generated one.
        /// </summary>
        public override bool Execute()
        {
            if (fNewObject == null)
            {
                fNewObject = new BPD_SequenceFlow(fTree as BPMNTree, "");
                if (fid == null)
                    fNewObject.ID = fNewObject.UniqueID();
                else
                    fNewObject.ID = fid;
            }
            // For a gateway source, a gate is placed under the gateway and becomes the flow's
            // parent, with its SequenceflowID pointing at the flow; the gate is queued before the
            // flow.
            if (fSource is BPD_Gateway)
            {
                if (fGate == null)
                {
                    fGate = new BPD_Gate(fTree as BPMNTree, "");
                    fGate.ID = fGate.UniqueID();
                }
                fGate.SetParentEx(fSource);
                if (fName != "")
                    fGate.Name = fName;
                fTree.EnqueueAddition(fGate);
                fParent = fGate;
                fGate.SequenceflowID = fNewObject.ID;
            }
            fNewObject.SetParentEx(fParent);
            if (fName != "")
                fNewObject.Name = fName;
            fNewObject.Target = fTarget;
            fNewObject.Source = fSource;
            fTree.EnqueueAddition(fNewObject);
            TargetObject = fNewObject;
            return base.Execute();
        }

        public override bool Unexecute()
        {
            // This branch runs only when Execute created a gate; after it, the flow itself is
            // always detached and queued for removal.
            if (fSource is BPD_Gateway && fGate != null)
            {
                fGate.DetachFromParent();
                fTree.EnqueueRemoval(fGate);
            }
            fNewObject.DetachFromParent();
            fTree.EnqueueRemoval(fNewObject);
            return base.Unexecute();
        }
    }

    public class BPD_ChangeConnectionTargetTransaction : BPTreeTransactionBase
    {
        private BPD_Connection theConnection;
        private BPD_Base newTarget;
        private BPD_Base oldTarget;

        /// <summary>
        /// The current target is captured here, so Unexecute restores the target the connection had
        /// when the transaction was built, not when Execute ran.
        /// </summary>
        public BPD_ChangeConnectionTargetTransaction(BPD_Connection theConnection, BPD_Base newTarget, BPTree itsTree, object itsContext)
            : base("Change connection target", itsTree, itsContext)
        {
            this.theConnection = theConnection;
            this.newTarget = newTarget;
            oldTarget = theConnection.Target;
            TargetObject = theConnection;
        }

        public override bool Execute()
        {
            // Both directions queue a modification so the tree is told that the connection
            // changed.
            theConnection.Target = newTarget;
            fTree.EnqueueModification(theConnection);
            return base.Execute();
        }

        public override bool Unexecute()
        {
            theConnection.Target = oldTarget;
            fTree.EnqueueModification(theConnection);
            return base.Unexecute();
        }

        public BPD_Connection Connection
        {
            get
            {
                return theConnection;
            }
        }
    }

}
