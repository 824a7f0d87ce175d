/*
 * Deletes a message flow by detaching it from its parent and queuing its removal, and undo
 * re-attaches and re-adds it. Unlike the other delete transactions, no connection helper is
 * involved. A null flow makes both directions do nothing beyond the base call.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_DeleteMessageFlowTransaction : BPTreeTransactionBase
	{
		private BPD_MessageFlow fObj = null;
		public BPD_DeleteMessageFlowTransaction(string CmdName, BPMNTree itsTree, BPD_MessageFlow theMessage, object itsContext) : base(CmdName, itsTree, itsContext)
		{			
			fTree = itsTree;
			fObj = theMessage;
		}
		public override bool Execute()
		{
			if(fObj != null)
			{
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);
			}
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(fObj != null)
			{
				// This passes the flow's own Parent back in, so it depends on that reference
				// surviving DetachFromParent.
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
			}
			return base.Unexecute();
		}
	}
}
