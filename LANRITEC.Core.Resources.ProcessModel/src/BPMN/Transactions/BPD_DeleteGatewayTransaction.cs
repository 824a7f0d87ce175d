/*
 * Undoable deletion of a gateway along with its connections. At construction, a
 * DeleteConnectableObjectHelper is bound to the gateway and to this transaction. Execute first
 * runs the helper to remove the gateway's connections, then detaches the gateway and queues its
 * removal. Unexecute reverses this order: it reattaches and re-adds the gateway, then has the
 * helper restore the connections, so they come back once their endpoint is in place again.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// 
    /// Delete Gateway
    /// 
    public class BPD_DeleteGatewayTransaction : BPTreeTransactionBase
    {
        BPD_Gateway fObj = null;
        DeleteConnectableObjectHelper linkHelper;

        /// 
        /// <param name="theGateway"></param>
        public BPD_DeleteGatewayTransaction(string CmdName, BPMNTree itsTree, BPD_Gateway theGateway, object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fObj = theGateway;
            fTree = itsTree;
            // One helper instance serves both Do and Undo, so whatever it records during Do is
            // available to Undo.
            linkHelper = new DeleteConnectableObjectHelper(fObj, this);
        }

        public override bool Execute()
        {
            if (fObj != null)
            {
                // Connections are removed before the gateway itself is detached.
                linkHelper.Do(); //remove all connections from list

                fObj.DetachFromParent(); //remove object from hierarchical tree
                fTree.EnqueueRemoval(fObj);
            }

            return base.Execute();
        }

        public override bool Unexecute()
        {
            if (fObj != null)
            {
                //we have to put the object back at the end of the collection
                fObj.SetParentEx(fObj.Parent);
                fTree.EnqueueAddition((BPObject)fObj);

                // Runs after the gateway is back, so restored connections find their endpoint in
                // the tree.
                linkHelper.Undo();
            }

            return base.Unexecute();
        }
    } 
}
