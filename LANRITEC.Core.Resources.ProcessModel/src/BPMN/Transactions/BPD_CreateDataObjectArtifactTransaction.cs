using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// Handles the creation of a BPD_DataObject Artifact in a BPMNTree
    /// </summary>
    public class BPD_CreateDataObjectArtifactTransaction : BPTreeTransactionBase
    {
        BPObject fParent = null;
        string fName;
        BPD_Artifact fNewObject = null;
        string fid = null;
		
		public BPD_CreateDataObjectArtifactTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, Object itsContext) : base(CmdName,itsTree,itsContext)
		{
			fParent=itsParent;
			fTree=itsTree;

			fName=itsName;
        }
	
		public BPD_CreateDataObjectArtifactTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, Object itsContext, string id) : base(CmdName,itsTree,itsContext)
		{
			fParent=itsParent;
			fTree=itsTree;
			fName=itsName;
			fid=id;
		}
		/// <summary>
		/// Creates a new BPD_Artifact object and adds it to the indicated parent object. 
		/// This method should only be used by a controller as part of a TreeCommand.
		/// </summary>
		/// <returns>if the object was created</returns>
		public override bool Execute()
		{
			if (fNewObject==null)
			{
				// As with task creation, redo reuses the first object and ID. The as-cast yields
				// null when fTree is not a BPMNTree.
				fNewObject=new BPD_Artifact(fTree as BPMNTree,"");
				if (fid==null)fNewObject.ID=fNewObject.UniqueID();
				else fNewObject.ID=fid;
				if (fName!="") fNewObject.Name=fName;
			}

            // Set on every run, outside the creation block, so each redo yields a data object
            // whatever the type was changed to in between.
            fNewObject.ArtifactType = BPD_Artifact.ArtifactKind.DataObject;

			fNewObject.SetParentEx(fParent);
			fTree.EnqueueAddition(fNewObject);
			TargetObject = fNewObject;
			return base.Execute();
		} // Execute
		/// <summary>
		/// Undo the creation of the BPD_Artifact. 
		/// </summary>
		/// <returns>if the object was deleted.</returns>
		public override bool Unexecute()
		{

			// Valid only after Execute has run; before that, fNewObject is null.
			fNewObject.DetachFromParent();
			fTree.EnqueueRemoval(fNewObject);
			return base.Unexecute();
		} // Unexecute
	} // BPD_CreateDataObjectArtifactTransaction
}
