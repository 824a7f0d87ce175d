/*
 * Undoable edits to a BPMN tree, each a BPTreeTransactionBase whose Execute applies a change and
 * queues it on the tree before calling the base, and whose Unexecute reverses it and queues the
 * reverse. One reconnects a connection to a new source, target or both; the others detach a
 * property, a process or a diagram from its parent and queue its removal, then reattach it and
 * queue an addition on undo.
 */
using System.Collections.Generic;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection; 
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    public class BPD_JoinerTransaction : BPTreeTransactionBase
    {
                 
        private BPD_Base fOldSource = null;
        private BPD_Base fOldTarget = null;

        private BPD_Base fTargetObj = null;
        private BPD_Base fSourceObj = null;

        private BPD_Connection fConnection = null;
    
        /// <summary>
        /// The current endpoints are saved here so Unexecute can put them back.
        /// </summary>
        public BPD_JoinerTransaction(string CmdName, BPMNTree itsTree, BPD_Connection itsConnection,
            BPD_Base itsSource, BPD_Base itsTarget, object itsContext)
          : base(CmdName, itsTree, itsContext)
        {
            fConnection = itsConnection;
            fTree = itsTree;
            fTargetObj = itsTarget;
            fSourceObj = itsSource;
            fOldSource = fConnection.Source;
            fOldTarget = fConnection.Target;
        }

        public override bool Execute()
        {
            bool changed = false;

            // A null new source or target leaves that end as it is; the modification is queued
            // only when at least one end was set.
            if (fTargetObj != null)
            {
                fConnection.Target = fTargetObj;
                changed = true;
            }

            if (fSourceObj != null)
            {
                fConnection.Source = fSourceObj;
                changed = true;
            }

            if (changed)
                fTree.EnqueueModification(fConnection);

            return base.Execute();
        }

        public override bool Unexecute()
        {
            // Both ends are restored and the modification queued even if Execute changed neither.
            fConnection.Target = fOldTarget;
            fConnection.Source = fOldSource;
            fTree.EnqueueModification(fConnection);
            return base.Unexecute();
        }
    }
    public class BPD_DeletePropertyTransaction : BPTreeTransactionBase
    {
        private BPD_Property fObj = null;      
        public BPD_DeletePropertyTransaction(string CmdName, BPMNTree itsTree,
            BPD_Property theProperty, object itsContext)
            : base(CmdName, itsTree, itsContext)
        {

            fObj = theProperty;
            fTree = itsTree;
            
        }

        /// <summary>
        /// The property is taken out of its parent's Property dictionary by ID before being
        /// detached, which requires Parent to be a BPD_Base at this point.
        /// </summary>
        public override bool Execute()
        {
            if (fObj != null)
            {
                (fObj.Parent as BPD_Base).Property.Remove(fObj.ID);
                fObj.DetachFromParent();
                fTree.EnqueueRemoval(fObj);
            }
            return base.Execute();
        }
        public override bool Unexecute()
        {
            if (fObj != null)
            {
                fObj.SetParentEx(fObj.Parent);
                fTree.EnqueueAddition(fObj);
            }
            return base.Unexecute();
        }


    }
public class BPD_DeleteProcessTransaction : BPTreeTransactionBase
    {
        DeleteConnectableObjectHelper linkHelper;

        BPMN.Process.BPD_Process fObj = null;
       
        public BPD_DeleteProcessTransaction(string CmdName, BPMNTree itsTree,
            BPMN.Process.BPD_Process theProcess,  object itsContext)
            : base(CmdName, itsTree, itsContext)
        {

            fTree = itsTree;          
            fObj = theProcess;

          
        }

        public override bool Execute()
        {


            if (fObj != null)
            {
                // A process inside a pool is also cleared from the pool's Process property so the
                // pool no longer refers to it.
                if (fObj.Parent is BPMN.Grouping.BPD_Pool)
                    ((BPMN.Grouping.BPD_Pool)fObj.Parent).Process = null;
                fObj.DetachFromParent();
                fTree.EnqueueRemoval(fObj);
            }
            return base.Execute();
        }
        public override bool Unexecute()
        {
            // Undo reattaches the process and puts it back into the pool's Process property.
            if (fObj != null)
            {
                // Reattaching and the pool check below both rely on Parent still naming the former
                // parent after DetachFromParent ran in Execute.
                fObj.SetParentEx(fObj.Parent);
                if (fObj.Parent is BPMN.Grouping.BPD_Pool)
                    ((BPMN.Grouping.BPD_Pool)fObj.Parent).Process = fObj;
                fTree.EnqueueAddition(fObj);
            }
            return base.Unexecute();
        }
    }
    public class BPD_DeleteDiagramTransaction : BPTreeTransactionBase
    {
        BPMN.Document.BPD_Diagram fObj = null;

        public BPD_DeleteDiagramTransaction(string CmdName, BPMNTree itsTree,
            BPMN.Document.BPD_Diagram theDiagram, object itsContext)
            : base(CmdName, itsTree, itsContext)
        {

            fObj = theDiagram;
            fTree = itsTree;

        }

        /// <summary>
        /// Deleting a diagram only detaches it and queues its removal; nothing else is unlinked.
        /// </summary>
        public override bool Execute()
        {
            if (fObj != null)
            {
                fObj.DetachFromParent();
                fTree.EnqueueRemoval(fObj);
            }
            return base.Execute();
        }
        public override bool Unexecute()
        {
            if (fObj != null)
            {
                fObj.SetParentEx(fObj.Parent);
                fTree.EnqueueAddition(fObj);
            }
            return base.Unexecute();
        }


    }
}
