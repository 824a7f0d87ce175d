/*
 * Links a BPMN property (To) to an expression (From), together with the time at which the
 * assignment applies. Each link is kept both as an object and as a public ID field. The ID fields
 * are what XML serialization writes, and each getter finds its object by ID in the BPMNTree's
 * tables. OnCollect and OnUnCollect add and remove the assignment in the tree's assignment table.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	public class BPD_Assignment:BPD_Base
	{
		private BPD_Object.AssignTimes fAssignTime;
		private BPD_Property fTo;
		public string ToID;
		private BPD_Expression fFrom;
		public string FromID;
		public BPD_Assignment()
		{
		}
		public BPD_Assignment(BPD_Object.AssignTimes itsTime,BPD_Property to,BPD_Expression from)
		{
			AssignTime=itsTime;
			To=to;
			From=from;
		}
		[Category("BPMN Common")]
		[Description("When assignment occurs")]
		public BPD_Object.AssignTimes AssignTime
		{
			get{return this.fAssignTime;}
			set{this.fAssignTime=value;}
		}
		[Category("BPMN Common")]
		[Description("When assignment occurs")]
    [XmlIgnore()]
		public BPD_Property To
		{
			// Looks up by ID only while the cached object is null, so changing ToID after the
			// lookup has no effect.
			get
			{
				if(this.fTo == null)
					if(ToID!=null)
						this.fTo= (Tree as BPMNTree).BPMN_Properties[ToID];
				return this.fTo;
			}
			// Setting null clears the object but keeps ToID, so the next get finds the old ID
			// again.
			set
			{
				this.fTo=value;
				if(this.fTo!=null)
					this.ToID=this.fTo.ID;
			}
		}
		[Category("BPMN Common")]
		[Description("Assignment expression")]
    [XmlIgnore()]
		public BPD_Expression From
		{
			get
			{
				if(this.fFrom == null)
					if(FromID!=null)
						this.fFrom=(Tree as BPMNTree).BPMN_Expressions[FromID]; 
				return this.fFrom;
			}
			set
			{
				this.fFrom=value;
				if(this.fFrom!=null)
					this.FromID=this.fFrom.ID;
			}
		}
		public override void OnCollect()
		{
			if ((Tree as BPMNTree).BPMN_Assignments[ID]==null)
				(Tree as BPMNTree).BPMN_Assignments.Add(ID,this);
		}
		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Assignments.Remove(ID);
		}
	}
}
