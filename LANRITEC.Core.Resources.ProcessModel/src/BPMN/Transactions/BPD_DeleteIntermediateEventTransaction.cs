/*
 * Deletes an event from its parent and the tree and can restore it. A
 * DeleteConnectableObjectHelper handles the event's connections on both paths. A null event makes
 * both directions do nothing beyond the base call.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_DeleteIntermediateEventTransaction : BPTreeTransactionBase
	{
		private BPD_Event fObj = null;
		private DeleteConnectableObjectHelper linkHelper;
		public BPD_DeleteIntermediateEventTransaction(string CmdName, BPMNTree itsTree, BPD_Event theEvent, object itsContext) : base(CmdName, itsTree, itsContext)
		{
			fTree = itsTree;			
			fObj = theEvent;
			linkHelper = new DeleteConnectableObjectHelper(fObj, this);
		}
		public override bool Execute()
		{
			if(fObj != null)
			{
				// Connections are handled before the detach; Undo reverses this order.
				linkHelper.Do();
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);
			}
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(fObj != null)
			{
				// Re-attaching reads fObj.Parent, so it relies on Parent still naming the old
				// parent after DetachFromParent.
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
				linkHelper.Undo();
			}
			return base.Unexecute();
		}
	}
}
