/*
 * Extends the BPMN property with two boolean flags, SearchFields and Batch, each a plain
 * get-and-set over its own field, reports the Property tree icon, and hands itself to visitors
 * through the generic Accept with its own type as the type argument.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

	public class BPD_AFProperty : BPD_Property
    {
        public override void Accept(BP_BaseVisitor visitor)
        {
            Accept<BPD_AFProperty>(this, visitor);
        }

        private bool searchfields;
        private bool batch;

        public BPD_AFProperty()
		{
		}

        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.Property;
        }

        public bool SearchFields { get { return searchfields; } set { searchfields = value; } }
        public bool Batch { get { return batch; } set { batch = value; } }
	}
}
