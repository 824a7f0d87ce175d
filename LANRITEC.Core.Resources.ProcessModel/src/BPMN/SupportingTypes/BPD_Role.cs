/*
 * A role object that shows the role icon and, when collected, registers itself under its ID in its
 * tree's role table, removing that entry again when uncollected.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
    /// <summary>
    /// Summary description for BPD_Role.
    /// </summary>
    public class BPD_Role : BPD_Object
    {
        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.Role;
        }
        public BPD_Role()
        {
        }
        public BPD_Role(string itsName)
        {
            Name = itsName;
           
        }
       
        public override void OnCollect()
        { 
            // Adds only when no role is found under this ID, so an object already registered there
            // is kept.
            if (((BPMNTree)Tree).BPMN_Roles[ID]==null) 
                ((BPMNTree)Tree).BPMN_Roles.Add(ID,this);
        }
        public override void OnUnCollect()
        {
            ((BPMNTree)Tree).BPMN_Roles.Remove(ID);
        }
    }
}
