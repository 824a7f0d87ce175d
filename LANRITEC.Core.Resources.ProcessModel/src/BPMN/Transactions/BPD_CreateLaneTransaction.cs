/*
 * Undoable command that creates a swimlane under a given parent. The first Execute builds the
 * lane, and redo reuses that object, so the same lane and ID come back after undo. The second
 * constructor supplies a fixed ID; without one, the lane takes its own UniqueID. Unexecute
 * detaches the lane and queues its removal but keeps the instance.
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
        /// Create a swimlane
        /// 
	public class BPD_CreateLaneTransaction : BPTreeTransactionBase
	{
		public BPD_CreateLaneTransaction (string CmdName, BPMNTree itsTree, BPObject itsParent ,  string itsName , object  itsContext  ) : base(CmdName, itsTree, itsContext)
		{

			fParent = itsParent;
         fTree = itsTree;
         fName = itsName;
      }      public BPD_CreateLaneTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, object itsContext, string id) : base(CmdName, itsTree, itsContext)
      {

          fParent = itsParent;
          fTree = itsTree;
          fName = itsName;
          fid = id;
      }

      string fName;
      BPD_Swimlane fLane = null;
      BPObject fParent = null;
      string fid = null;

      public override bool Execute()
      {
			// Builds the lane only once, so repeated Execute calls after Unexecute reattach the
			// same object.
			if(fLane == null)
			{
				fLane = new BPD_Swimlane(fTree as BPMNTree,"");
             if (fid == null)
                fLane.ID = fLane.UniqueID();
             else
                 fLane.ID = fid;
			}
	      // Lets callers of the transaction reach the created lane.
	      TargetObject = fLane;

         fLane.SetParentEx(fParent);
         // An empty name keeps the name the lane got when it was constructed.
         if (fName != "")
            fLane.Name = fName;

         fTree.EnqueueAddition(fLane);

         return base.Execute();
	 	}
	
		public override bool Unexecute()
        {
         // fLane is kept after detaching, which is what lets the next Execute reuse it.
         fLane.DetachFromParent();
         fTree.EnqueueRemoval( fLane);

         return base.Unexecute();
		}
	}
}
