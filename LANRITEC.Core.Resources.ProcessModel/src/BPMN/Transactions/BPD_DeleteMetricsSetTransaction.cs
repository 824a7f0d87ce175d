/*
 * Removes a property set from its parent element as an undoable transaction. Execute clears the
 * parent's PropertySet, detaches the set and queues its removal, and does nothing when the set has
 * no parent. Unexecute acts only if the set still reports a parent. It then restores the set as
 * that parent's PropertySet, adds it back to the parent's children by ID and queues the addition.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_DeleteMetricsSetTransaction:BPTreeTransactionBase
	{
		private BPObject fToDelete=null;
		public BPD_DeleteMetricsSetTransaction(string CmdName, BPMNTree itsTree,BPD_PropertySet toDelete,object itsContext)
			:base(CmdName,itsTree,itsContext)
		{
			fToDelete=toDelete;
			fTree  = itsTree;
		}
		public override bool Execute()
		{
			if(fToDelete!=null)
			{
				if(fToDelete.Parent!=null)
				{
					(fToDelete.Parent as BPD_Base).PropertySet=null;
					fToDelete.DetachFromParent();
					fTree.EnqueueRemoval(fToDelete);
				}
			}
			return base.Execute();
		}
		public override bool Unexecute()
		{
			if(fToDelete!=null)
			{
				if(fToDelete.Parent!=null && fToDelete!=null)
				{
					(fToDelete.Parent as BPD_Base).PropertySet=fToDelete as BPD_PropertySet;
					fToDelete.Parent.Children.Add(fToDelete.ID,fToDelete);
					fTree.EnqueueAddition(fToDelete);
				}
			}
			return base.Unexecute();
		}
	}
}
