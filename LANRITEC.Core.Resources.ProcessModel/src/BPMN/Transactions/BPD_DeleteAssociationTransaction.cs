/*
 * Undoable deletion of one association. Execute detaches it from its parent and queues its
 * removal. Unexecute attaches it again under whatever fObj.Parent returns after the detach and
 * queues its re-addition. A null association makes both steps do nothing beyond the base call.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
   public class BPD_DeleteAssociationTransaction : BPTreeTransactionBase
   {

      //************************************************************************************
      ///
      /// implement transaction commands here
      /// 
      public BPD_DeleteAssociationTransaction(string CmdName, BPMNTree itsTree, BPD_Association theObj, object itsContext)
         : base(CmdName, itsTree, itsContext)
      {
         // The association is held for the lifetime of the command so undo can restore the same
         // object.
         fObj = theObj;
         fTree = itsTree;
      }

      BPD_Association fObj = null;

      public override bool Execute()
      {
         if (fObj != null)
         {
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
            // The cast passes the association to EnqueueAddition as a BPObject.
            fTree.EnqueueAddition((BPObject)fObj);
         }
         return base.Unexecute();
      }
   } 
}
