using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// Handles the creation of an annotation BPD_Artifact. 
    /// </summary>
    public class BPD_CreateAnnotationTransaction : BPTreeTransactionBase
    {
        BPObject fParent = null;
        string fName;
        string fAnnotationText;
        BPD_Artifact fNewObject = null;
        string fid = null;
	
	public BPD_CreateAnnotationTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, String itsAnnotationText, Object itsContext) : base(CmdName,itsTree,itsContext)
	{
	 // A subprocess keeps the annotation inside it. Any other BPD_Base hands it to its
	 // ParentDiagram. A parent that is not a BPD_Base, or one with no diagram, is used as given.
	 // For example, an annotation requested on a task lands on that task's diagram.
	 BPD_Base parentBase = itsParent as BPD_Base;
	 if(null != parentBase)
	  fParent = (itsParent is BPD_SubProcess) ? (BPObject)parentBase : parentBase.ParentDiagram; 
	 if(null == fParent)
	  fParent = itsParent;
	  fTree=itsTree;
	  fName=itsName;
	  fAnnotationText=itsAnnotationText;
        }

	public BPD_CreateAnnotationTransaction(String CmdName, BPMNTree itsTree, BPObject itsParent, String itsName, String itsAnnotationText, Object itsContext, string id) : base(CmdName,itsTree,itsContext)
	{
	 BPD_Base parentBase = itsParent as BPD_Base;
	 if(null != parentBase)
	  fParent = (itsParent is BPD_SubProcess) ? (BPObject)parentBase : parentBase.ParentDiagram; 
	 if(null == fParent) 
	  fParent = itsParent;
	 fTree=itsTree;
	 fName=itsName;
	 fAnnotationText=itsAnnotationText;
	 fid=id;
	}

        /// <summary>
        /// Creates a new BPD_Artifact object and adds it to the indicated parent object. 
        /// This method should only be used by a controller as part of a TreeCommand.
        /// </summary>
        /// <returns>if the object was created</returns>
        public override bool Execute()
        {
            // Redo reuses the first artifact and ID. A supplied id takes precedence.
            if (fNewObject == null)
            {
                fNewObject = new BPD_Artifact(fTree as BPMNTree, "");
				if (fid == null) fNewObject.ID = fNewObject.UniqueID(); else fNewObject.ID = fid;
				if (fName != "") fNewObject.Name = fName;
            }

            fNewObject.ArtifactType = BPD_Artifact.ArtifactKind.Annotation;
            // Null or empty text falls back to the artifact's Name. The fallback is kept in the
            // field, so a redo shows the same text.
            if (String.IsNullOrEmpty(fAnnotationText)) fAnnotationText = fNewObject.Name;
            // Annotation and Text always hold the same value.
            fNewObject.Annotation = fAnnotationText;
            fNewObject.Text = fAnnotationText;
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
    } // BPD_CreateAnnotationTransaction
}
