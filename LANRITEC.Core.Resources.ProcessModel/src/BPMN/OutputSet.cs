/*
 * Holds the artifacts that make up an output set of a task or subprocess, shown in the tree with
 * the form-item icon. When the set is attached to a parent, the base attachment runs first; then,
 * for a BPD_Task or BPD_SubProcess parent, Parent is set and the set is added to that owner's
 * OutputSets under its ID. The artifact collection is created once in the constructor and is
 * skipped by XmlSerializer.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
    using System.Xml.Serialization;

    public class OutputSet : BPObject
    {
        private BPD_ArtifactCollection fOutPuts = null;

        public OutputSet()
        {
            fOutPuts = new BPD_ArtifactCollection();
        }

        [XmlIgnore]
        public BPD_ArtifactCollection OutPuts
        {
            get { return fOutPuts; }
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.FormItem;
        }

        public override void SetParentEx(BPObject itsParent)
        {
            base.SetParentEx(itsParent);
            if (itsParent is BPD_Task)
            {
                this.Parent = itsParent;
                (itsParent as BPD_Task).OutputSets.Add(this.ID, this);
            }
            else if (itsParent is BPD_SubProcess)
            {
                this.Parent = itsParent;
                (itsParent as BPD_SubProcess).OutputSets.Add(this.ID, this);
            }
        }
    }

}
