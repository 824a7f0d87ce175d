/*
 * Undoable command that creates a pool under a given parent. Execute builds the pool once, with a
 * supplied or self-generated ID, and reuses it on redo. It then attaches the pool, applies the
 * name and exposes the pool as TargetObject. The pool's boundary is made visible unless the name
 * is "Main". Unexecute detaches the pool and queues its removal while keeping the instance for
 * redo.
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
        /// Create a pool
        /// 
	public class BPD_CreatePoolTransaction : BPTreeTransactionBase
	{
		public BPD_CreatePoolTransaction (string CmdName, BPMNTree itsTree , BPObject itsParent , string itsName , object itsContext  ) : base(CmdName, itsTree , itsContext)
		{
			fName = itsName;
			fParent = itsParent;
         fTree = itsTree;
         fNewPool = null;
      }


      public BPD_CreatePoolTransaction(string CmdName, BPMNTree itsTree , BPObject itsParent , string itsName , object itsContext  , string id) : base(CmdName, itsTree , itsContext)
	   {
		   fName = itsName;
		   fParent = itsParent;
         fTree= itsTree;
         fNewPool = null;
        fid= id;
      }

        string fName;
        BPObject fParent = null;
        BPD_Pool fNewPool = null ;
        string fid = null;

      public override bool Execute()
      {

        // The pool is built only on the first Execute; after undo, the same object and ID are
        // reattached.
        if (fNewPool == null)
        {
      	    fNewPool = new BPD_Pool(fTree as BPMNTree,"");
           if (fid == null)
               fNewPool.ID = fNewPool.UniqueID();
           else
               fNewPool.ID = fid;
        }
        fNewPool.SetParentEx(fParent);

			// An empty name leaves the pool's constructed name in place.
			if(fName != "" )
				fNewPool.Name = fName;

			TargetObject = fNewPool;

        // Only a pool named exactly "Main" keeps its boundary setting as constructed; e.g.
        // "Customer" gets BoundaryVisible = true, and so does an empty name.
        if(fName != "Main" )
          fNewPool.BoundaryVisible = true;

			fTree.EnqueueAddition(fNewPool);

	        return base.Execute();
	 	}
		
		public override bool Unexecute()
        {
         // The pool instance is kept so a redo can reattach it.
         fNewPool.DetachFromParent();
         fTree.EnqueueRemoval( fNewPool);

   	   return base.Unexecute();
		}
	}

}
