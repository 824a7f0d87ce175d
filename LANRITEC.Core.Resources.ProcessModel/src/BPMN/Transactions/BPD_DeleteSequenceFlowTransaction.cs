using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions 
{
	/// <summary>
	/// Handles deletion of a BPD_SequenceFlow from its parent tree element,
	/// together with a gate that is its parent.
	/// </summary>
	public class BPD_DeleteSequenceFlowTransaction : BPTreeTransactionBase 
	{
		BPD_SequenceFlow fObj=null;

		public BPD_DeleteSequenceFlowTransaction(String CmdName, BPMNTree itsTree, BPD_SequenceFlow theFlow, Object itsContext) : base(CmdName,itsTree,itsContext) 
		{
			fTree = itsTree;		
			fObj = theFlow;
		}

		/// <summary>
		/// Execute the transaction. This will delete the object from its parent, and also delete a parent gate.
		/// </summary>
		public override bool Execute() 
		{
			if (fObj!=null) 
			{
				// Parent is read after detaching, both here and in Unexecute, so detaching must
				// leave Parent pointing at the former owner.
				fObj.DetachFromParent();
				fTree.EnqueueRemoval(fObj);
				// A flow owned by a gate takes the gate with it when it is deleted.
				if (fObj.Parent is BPD_Gate)
				{
					fObj.Parent.DetachFromParent();
					fTree.EnqueueRemoval(fObj.Parent);
				}
			} // if
			return base.Execute();
		} // Execute()

		/// <summary>
		/// Unexecute the transaction to undo the deletion of the sequence flow and of its parent gate.
		/// </summary>
		public override bool Unexecute() 
		{
			if (fObj!=null) 
			{
				// The gate is restored first, so the flow is re-attached to an owner that is
				// already back in the tree. The gate comes back hidden from the tree view.
				if (fObj.Parent is BPD_Gate)
				{
					fObj.Parent.OnCollect();
					(fObj.Parent).SetParentEx(fObj.Parent.Parent);
					fTree.EnqueueAddition(fObj.Parent);
					fTree.EnqueueModification(fObj.Parent.Parent);
					fObj.Parent.VisibleInTree = false;
				}
				fObj.SetParentEx(fObj.Parent);
				fTree.EnqueueAddition(fObj);
			}
			return base.Unexecute();
		} // unexecute()
	} //BPD_DeleteSequenceFlowTransaction
}
