/*
 * A BPD_Base node that groups child nodes and carries plain department and role ID strings. It
 * registers itself by ID in the owning BPMNTree's BPMN_Pools table. When it is attached to a
 * parent, it collects each of its children so they are registered too.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping
{
    using System.Xml.Serialization;
    using System.Collections;

    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

    public class BPD_Grouping : BPD_Base
    {
        private string fDepartmentID;
        private string fRoleID;

        public override void Accept(BP_BaseVisitor visitor) { Accept<BPD_Grouping>(this, visitor); }

        //Retrieve subordinate activities
        public override ArrayList GetTargetList()
        {
            ArrayList tempArray = new ArrayList();

            // Children is walked as a dictionary, so the list keeps its enumeration order and
            // holds values only. Each call builds a new list, and changes to it do not touch
            // Children.
            foreach (DictionaryEntry de in Children)
                tempArray.Add(de.Value);

            return tempArray;
        }

        public BPD_Grouping()
        {
            XBPD_Grouping();
        }                               
#region BPD_Grouping - User Code
        protected void XBPD_Grouping()
        {

        }
                                                
#endregion

        #region BPD_Grouping - Properties

        //Data model interface properties
        //BPD properties
        public string DepartmentID
        {
            get { return fDepartmentID; }
            set { fDepartmentID = value; }
        }
        public string RoleID
        {
            get { return fRoleID; }
            set { fRoleID = value; }
        }
        #endregion

#region BPD_Grouping - Methods
        //Tree designer interface methods	
        public override void OnCollect()
        {	//Needs to override OnCollect since BPD_Node puts stuff in separate spot
            // Stores this grouping under its ID only when that slot is empty, so an existing entry
            // is kept.
            if ((Tree as BPMNTree).BPMN_Pools[ID] == null)
                (Tree as BPMNTree).BPMN_Pools[ID] = this;
        }
        public override void OnUnCollect()
        {
            (Tree as BPMNTree).BPMN_Pools.Remove(ID);	//Remove from collection on delete
        }

        override public void SetParentEx(BPObject itsParent)
        {
            //Parent here is a process
            base.SetParentEx(itsParent);

            //Collect each child object.
            foreach (BPObject o in this.Children.Values)
            {
                o.OnCollect();
            }
        }

#endregion
    }
}
