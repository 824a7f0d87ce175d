/*
 * Deletes a sub-process as an undoable tree transaction. Execute runs the link helper, detaches
 * the object and queues its removal. Unexecute reattaches it, queues its re-addition and then
 * undoes the link helper, the reverse of Execute's order.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_DeleteSubProcessTransaction : BPTreeTransactionBase
	{
		public BPD_DeleteSubProcessTransaction(string CmdName,BPMNTree itsTree,BPD_SubProcess theProcess,Object itsContext) :base(CmdName,itsTree,itsContext)
		{
			fTree=itsTree;
			fObj=theProcess;
			linkHelper=new DeleteConnectableObjectHelper(fObj,this);
		}

		public override bool Execute()
		{
			if(fObj!=null)
			{
				linkHelper.Do();
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);
			}
			return base.Execute();
		}

		public override bool Unexecute()
		{
			if(fObj!=null)
			{
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
				linkHelper.Undo();
			}
			return base.Unexecute();
		}

		private BPD_SubProcess fObj=null;
		private DeleteConnectableObjectHelper linkHelper;
	}
}
