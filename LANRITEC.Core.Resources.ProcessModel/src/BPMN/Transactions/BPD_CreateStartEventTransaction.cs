/*
 * Creates a start event under a parent, optionally with one trigger of the requested kind, and
 * queues it for addition. The event is built once and kept, so a redo reuses it and its ID. Undo
 * detaches only the event and queues it for removal.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
	public class BPD_CreateStartEventTransaction : BPTreeTransactionBase
	{
		private BPObject fParent = null;
		private BPD_StartEvent fEvent = null;
		private string fName;
		private BPD_EventTrigger.BPD_Triggers fTrigger = BPD_EventTrigger.BPD_Triggers.None;
		private string fid = null;
		public BPD_CreateStartEventTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_EventTrigger.BPD_Triggers itsTrigger, object itsContext) : base(CmdName, itsTree, itsContext)
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
			fTrigger = itsTrigger;
		}
		public BPD_CreateStartEventTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, BPD_EventTrigger.BPD_Triggers itsTrigger, object itsContext, string id) : base(CmdName, itsTree, itsContext)
		{
			fParent = itsParent;
			fName = itsName;
			fTree = itsTree;
			fTrigger = itsTrigger;
			fid = id;
		}
		public override bool Execute()
		{
			if(fEvent == null)
			{
				fEvent = new BPD_StartEvent();
                // A supplied id is used as is; otherwise a unique ID is generated.
                if (fid == null) fEvent.ID = fEvent.UniqueID(); else fEvent.ID = fid;
			}
			fEvent.Tree = fTree;
			fEvent.SetParentEx(fParent);
			// The requested trigger is added on the first run; a redo finds it still on the event.
			if (fTrigger != BPD_EventTrigger.BPD_Triggers.None && fEvent.Triggers.Count == 0)
			{
				BPD_EventTrigger trigger = fEvent.CreateTrigger(fTrigger, null, null);
				// CreateTrigger may yield null. In that case the event is still added, just
				// without a trigger.
				if (trigger != null)
				{
					trigger.SetParentEx(fEvent);
					fTree.EnqueueAddition(trigger);
				}
			}
			// An empty name keeps whatever name the event already has; a null name passes this
			// test and is assigned.
			if(fName != "") fEvent.Name = fName;
			TargetObject = fEvent;
			fTree.EnqueueAddition(fEvent);
			return base.Execute();
		}
		public override bool Unexecute()
		{
			// The trigger is not detached or queued for removal. It stays on the event, which is
			// why a redo sees a non-empty Triggers list and skips creating another.
			fEvent.DetachFromParent();
			fTree.EnqueueRemoval(fEvent);
			return base.Unexecute();
		}
	}
}
