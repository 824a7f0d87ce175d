/*
 * Undoable command that places an already existing object under a given parent in the tree.
 * Execute registers the object in the tree's lookup tables through OnCollect, attaches it to the
 * parent, and queues it as an addition. Unexecute undoes these three steps and queues a removal.
 * fSourceTree keeps the tree the object belonged to when the command was built.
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
	///  Add an existing object to the tree under the given parent
	/// 
	public class BPD_AddBPMNObjectTransaction : BPTreeTransactionBase
	{
		public BPD_AddBPMNObjectTransaction (string CmdName, BPMNTree itsTree, BPObject addee, BPObject itsParent, object itsContext) : base(CmdName, itsTree, itsContext)
		{
         fInsertee = addee;
         fParent = itsParent;
         fTree = itsTree;
         // addee is read here, so it must be non-null when the command is constructed.
         fSourceTree = addee.Tree as BPMNTree;
      }

      public override bool Execute()
      {
         if (fInsertee != null)
         {
            fInsertee.OnCollect();
            fInsertee.SetParentEx(fParent);
            fTree.EnqueueAddition(fInsertee);
         }

     	   return base.Execute();
      }

		public override bool Unexecute()
		{
         // Reverses Execute: unregister first, then detach, then queue the removal.
         fInsertee.OnUnCollect();
         fInsertee.DetachFromParent();
         fTree.EnqueueRemoval(fInsertee);

   	   return base.Unexecute();
      }

      BPObject	fInsertee;
      BPObject	fParent;
      BPMNTree	fSourceTree;
   }

}
