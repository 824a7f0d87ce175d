using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
    /// <summary>
    /// This is a specialized transaction for changing the parent of
    /// a given object.
    /// </summary>
    public class BPD_ChangeParentTransaction : BPTreeTransactionBase
    {
        private BPTree theTree;
        private BPObject theObject = null;
        private BPObject oldParent = null;
        private BPObject newParent = null;

        public BPD_ChangeParentTransaction(string        CmdName, 
                                           BPObject      theObject,
                                           BPObject      newParent,
                                           BPTree        itsTree,
                                           object        itsContext) : base( CmdName, itsTree, itsContext )
		{
			theTree = itsTree;
			this.theObject = theObject;
			this.newParent = newParent;
            // Old parent is taken at construction, so undo returns the object to where it was when
            // the step was made.
            oldParent = theObject.Parent;
			TargetObject = theObject;

            if (theObject is BPD_Artifact)
            {
                BPD_Artifact artifact = theObject as BPD_Artifact;
                // Annotations and groups may only live under a diagram or a subprocess; any other
                // requested parent is replaced by that object's diagram.
                if (artifact.ArtifactType == BPD_Artifact.ArtifactKind.Annotation
                || artifact.ArtifactType == BPD_Artifact.ArtifactKind.Group)
                {
                    if (!(newParent is BPD_Diagram) && 
                        !(newParent is BPD_SubProcess))
                    {
                        BPD_Object parent = newParent as BPD_Object;
                        // A parent that is not a BPD_Object is kept unchanged.
                        this.newParent = (parent == null) ? newParent : parent.ParentDiagram;
                    }
                }
            }
            
		}

        public override bool Execute()
        {
            //If the new and oldparent is the same, don't do anything
            if (newParent == oldParent) return true;

			// move the object to its new parent
            theObject.DetachFromParent();
			theObject.SetParentEx(newParent);

            // Both parents are queued for update because one loses a child and the other gains it.
            theTree.EnqueueModification(oldParent);
            theTree.EnqueueModification(newParent);

            return base.Execute();
        }

        public override bool Unexecute()
        {
            //If the new and oldparent is the same, don't do anything
            if (newParent == oldParent) return true;

			// move the object back to its old parent
			theObject.DetachFromParent();
            theObject.SetParentEx(oldParent);

            theTree.EnqueueModification(oldParent);
            theTree.EnqueueModification(newParent);

            return base.Unexecute();
        }
     }
}
