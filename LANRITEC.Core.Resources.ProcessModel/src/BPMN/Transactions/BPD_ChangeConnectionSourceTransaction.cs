/*
 * Undoable command that moves a connection to a new source object, reparenting the connection and
 * queuing tree changes for both the old and new parents. A sequence flow leaving a gateway hangs
 * under a BPD_Gate child rather than under the gateway itself, so Execute builds such a gate when
 * the new source is a gateway and removes the old one, and Unexecute restores both. The
 * constructor captures the old source and parent, so it must run before the connection is moved,
 * and Unexecute relies on Execute having run first.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// This transaction allows us to change the source for the connection object
    /// </summary>
    public class BPD_ChangeConnectionSourceTransaction : BPTreeTransactionBase
    {
        BPD_Connection theConnection;
        BPD_Base newSource, oldSource;
        /// <summary>
        /// Set only when a sequence flow leaves a gateway: it is the connection's current parent if
        /// that parent is a BPD_Gate, otherwise null.
        /// </summary>
        BPD_Gate oldGate = null;
        BPD_Gate newGate = null;

        BPD_Object oldParent = null;
        BPD_Object newParent = null;

        public BPD_ChangeConnectionSourceTransaction( BPD_Connection theConnection,
                                                      BPD_Base       newSource,
                                                      BPTree itsTree,
                                                      object itsContext ) : base( "Change connection source", itsTree, itsContext )
		{
            this.theConnection = theConnection;
            this.newSource = newSource;
            oldSource = theConnection.Source;
            oldParent = theConnection.Parent as BPD_Object;
            // The default parent is the new source itself; Execute swaps in a gate when the new
            // source is a gateway.
            newParent = newSource;

            if (theConnection is BPD_SequenceFlow && oldSource is BPD_Gateway)
                oldGate = oldParent as BPD_Gate;

			TargetObject = theConnection;
        }

        public override bool Execute()
        {
            if (newSource is BPD_Gateway && theConnection is BPD_SequenceFlow)
            {
                // Created only on the first run, so redoing the transaction reuses the same gate
                // and its ID.
                if (newGate == null)
                {
                    newGate = new BPD_Gate(fTree as BPMNTree, "");
                    newGate.ID = newGate.UniqueID();
                    newGate.Name = theConnection.Name;
                    newGate.SequenceflowID = theConnection.ID;
                    
                    newParent = newGate;
                }

                newGate.SetParentEx(newSource);
                fTree.EnqueueAddition(newGate);
            }

            if (oldGate != null)
            {
                oldGate.DetachFromParent();
                fTree.EnqueueRemoval(oldGate);
            }

            theConnection.DetachFromParent();
            theConnection.SetParentEx(newParent);
            theConnection.Source = newSource;
            fTree.EnqueueModification(theConnection);

            // Both parents are queued because each one's set of children changed.
            fTree.EnqueueModification(oldParent);
            fTree.EnqueueModification(newParent);
            return base.Execute();
        }

        public override bool Unexecute()
        {
            // Non-null only if Execute built a gate, which is now taken out again.
            if (newGate != null)
            {
                newGate.DetachFromParent();
                fTree.EnqueueRemoval(newGate);
            }

            if (oldGate != null)
            {
                oldGate.SetParentEx(oldSource);
                fTree.EnqueueAddition(oldGate);
            }

            theConnection.DetachFromParent();
            theConnection.SetParentEx(oldParent);
            theConnection.Source = oldSource;
            fTree.EnqueueModification(theConnection);

            fTree.EnqueueModification(newParent);
            fTree.EnqueueModification(oldParent);
            return base.Unexecute();
        }

        public BPD_Connection Connection
        {
            get { return theConnection; }
        }
    }
}
