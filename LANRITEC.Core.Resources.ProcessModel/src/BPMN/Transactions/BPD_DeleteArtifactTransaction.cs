using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions 
{
	/// <summary>
	/// Handles deletion of a DataObject from a parent tree element. If the 
	/// object has connections, it automatically deletes them
	/// </summary>
	public class BPD_DeleteArtifactTransaction: BPTreeTransactionBase 
	{
        private DeleteConnectableObjectHelper linkHelper;
        BPD_Artifact fObj=null;
        BPObject parent = null;

        public BPD_DeleteArtifactTransaction(String CmdName, BPMNTree itsTree, BPD_Artifact toDelete, Object itsContext)
            : base(CmdName, itsTree, itsContext)
		{
			fTree = itsTree;		
			fObj = toDelete;
            // The parent is captured before anything is detached, so undo restores the original
            // owner. toDelete must not be null here.
            parent = fObj.Parent;
            linkHelper = new DeleteConnectableObjectHelper(fObj, this); 
		}

		/// <summary>
		/// Execute the transaction. This will delete the object from its parent, and also delete all crossreferences to this object from other objects.
		/// </summary>
		public override bool Execute() 
		{
            if (fObj != null)
            {
                // Connections are removed before the object leaves its parent. Unexecute reverses
                // this, re-attaching the object before its links are restored.
                linkHelper.Do();
                fObj.DetachFromParent();
                fTree.EnqueueRemoval(fObj);
            } // if
            return base.Execute();
        } // Execute()

		/// <summary>
		/// Unexecute the transaction to undo the deletion of the BPD_Object and also of all its crossreferences.
		/// </summary>
		public override bool Unexecute() 
		{
			if (fObj!=null) 
			{
                fObj.SetParentEx(parent);
				fTree.EnqueueAddition(fObj);
                linkHelper.Undo();
			}
			return base.Unexecute(); 
		} // unexecute()
	} //BPD_DeleteArtifactTransaction
}
