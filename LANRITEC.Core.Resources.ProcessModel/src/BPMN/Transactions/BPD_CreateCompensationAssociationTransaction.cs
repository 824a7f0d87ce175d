/*
 * Builds a compensation boundary event on a parent, a compensation trigger under it, and an
 * association from that event to a target. All three are created on the first Execute and kept in
 * fields. A redo after Unexecute therefore re-attaches the same instances with the same IDs.
 * Unexecute dereferences all three, so it needs a prior Execute.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_CreateCompensationAssociationTransaction : BPTreeTransactionBase
	{
		private BPObject fParent = null;
		private BPD_IntermediateEvent newEvent = null;
		private BPD_EventTrigger trigger = null;
		private BPD_Association assoc = null;
		private BPD_Base target = null;
		private string fName;
		private string fid = null;
		public BPD_CreateCompensationAssociationTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsTarget, object itsContext) : base(CmdName, itsTree, itsContext)
		{
			fName = itsName;
			fParent = itsParent;
			target = itsTarget;
			fTree = itsTree;
			newEvent = null;
			assoc = null;
		}
		public BPD_CreateCompensationAssociationTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_Base itsTarget, object itsContext, string id) : base(CmdName, itsTree, itsContext)
		{
			fName = itsName;
			fParent = itsParent;
			target = itsTarget;
			fTree = itsTree;
			newEvent = null;
			assoc = null;
			// The optional id is used only for the association; the event and trigger always get
			// generated IDs.
			fid = id;
		}
		public override bool Execute()
		{
			if(newEvent == null)
			{
				newEvent = new BPD_IntermediateEvent(fTree as BPMNTree, "");
				newEvent.ID = newEvent.UniqueID();
			}
			newEvent.Name = "Compensation";
			newEvent.OnCollect();
			newEvent.SetParentEx(fParent);
			newEvent.IsBoundaryEvent = true;

			// Only an activity parent becomes the event's Target; any other parent leaves Target
			// unset.
			if(fParent is BPD_Activity) newEvent.Target = fParent as BPD_Activity;
		
			if(assoc == null)
			{
				assoc = new BPD_Association(fTree, "");
                // A non-null id is taken as given, and null falls back to a generated one.
                if (fid == null) assoc.ID = assoc.UniqueID(); else assoc.ID = fid;
			}
			assoc.Target = target;
			assoc.Source = newEvent;
			assoc.Direction = BPD_Association.AssociationDirection.To;
			assoc.OnCollect();
			assoc.SetParentEx(newEvent);

			if(trigger == null)
			{
				trigger = newEvent.CreateTrigger(BPD_EventTrigger.BPD_Triggers.Compensation, "", "");
				trigger.ID = trigger.UniqueID();
			}
			trigger.SetParentEx(newEvent);
			trigger.Tree = fTree;
			trigger.OnCollect();
		
			// The event is the transaction's target object; the association is exposed separately
			// through the Association property.
			TargetObject = newEvent;
			fTree.EnqueueAddition(newEvent);
			fTree.EnqueueAddition(trigger);
			fTree.EnqueueAddition(assoc);
			// Parent and target are queued as modified alongside the three additions.
			fTree.EnqueueModification(fParent);
			fTree.EnqueueModification(target);
			return base.Execute();
		}
		public override bool Unexecute()
		{
			// The trigger and association are detached before the event they are parented to, and
			// then all three are queued for removal.
			trigger.DetachFromParent();
			assoc.DetachFromParent();
			newEvent.DetachFromParent();

			fTree.EnqueueRemoval(trigger);
			fTree.EnqueueRemoval(assoc);
			fTree.EnqueueRemoval(newEvent);
			fTree.EnqueueModification(fParent);
			fTree.EnqueueModification(target);
			return base.Unexecute();
		}
		public BPD_Association Association
		{
			get{ return assoc;}
		}
	}

}
