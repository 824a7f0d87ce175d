/*
 * Represents one outgoing branch of a gateway: a hidden tree node that links its parent gateway to
 * the sequence flow leaving through it. That flow is stored as SequenceflowID and resolved through
 * the tree's BPMN_Connections. Attaching a gate to a parent gateway enters it in that gateway's
 * Gates by ID, and detaching removes it before the base detach runs. Collecting registers it in
 * BPMN_Gates, and the flow side sets SequenceflowID when it is placed under the gate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
	[Serializable]
	public class BPD_Gate : BPD_Base
	{
		static int fNextSequenceNumber = 1;
		string fSequenceflowID;
		BPD_AssignmentCollection fAssignments = null;

		public BPD_Gate() {
			XBPD_Gate();
		}

		/// <summary>BPD_Gate constructor</summary>
		public BPD_Gate(BPMNTree itsTree , string itsID)
		{
			XBPD_Gate();
			ID = itsID;
			Tree = itsTree;
		}
		
		void XBPD_Gate()
		{
			// Gates stay out of the tree view; the parent gateway shows their connections in their
			// place.
			VisibleInTree = false;
		}

		public void AddAssignment(BPD_Assignment theAssignment)
		{
			// Stores the assignment as a child keyed by its ID, not in the Assignments collection.
			Children.Add(theAssignment.ID,theAssignment);
		}

		public override string DefaultName()
		{
			string csTypeName = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Gate");
			return (csTypeName + " " + fNextSequenceNumber++);
		}

		public override string UniqueID()
		{
			return "g"+base.UniqueID();
		}

		public override bool IsMoveable()
		{
			return false;
		}
		
		public override bool IsCopyable()
		{
			return false;		
		}
	
		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false;			
		}
		
		public override void DetachFromParent()
		{
			((BPD_Gateway)Parent).Gates.Remove(ID);	
			base.DetachFromParent();
		}

		/// <summary>
		/// Runs the base attach first, then enters this gate in the parent's Gates under its ID,
		/// replacing any gate already stored under that key; the parent must be a BPD_Gateway.
		/// </summary>
		public override void SetParentEx(BPObject itsParent)
		{
			base.SetParentEx(itsParent);
			((BPD_Gateway)itsParent).Gates[ID] = this;	
		}

		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{
			return base.Move(FromParentObject, ToParentObject);
		}

		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.AsisMapSeries;
		}
									
		public override void Accept(BP_BaseVisitor visitor) { Accept(this,visitor); }

        [XmlIgnoreAttribute]
		public BPD_AssignmentCollection Assignments {
			get 
			{ 
				// Created on first read, and again after null is assigned, so reads never return
				// null.
				if( fAssignments == null )
					fAssignments = new BPD_AssignmentCollection();
               return fAssignments; 
			}
            set
            {
                fAssignments = value;
            }
		}

		[XmlIgnoreAttribute,Browsable(false)]
		public BPD_Connection Connection
		{
			get 
			{ 
				// A null or empty ID yields null without touching the tree; otherwise the result
				// is whatever BPMN_Connections holds under that ID.
				if( fSequenceflowID != null && fSequenceflowID.Length > 0 )
					return (Tree as BPMNTree).BPMN_Connections[fSequenceflowID];
				return null;
			}
		}

		[XmlIgnoreAttribute,Browsable(false)]
		public BPD_SequenceFlow OutgoingSequenceFlow
		{
			get 
			{ 
				// Same lookup as Connection but without the empty-ID check, cast to
				// BPD_SequenceFlow; a connection of another type gives null.
				return (Tree as BPMNTree).BPMN_Connections[fSequenceflowID]  as BPD_SequenceFlow;
			}
		}

		public string SequenceflowID {
			get { return fSequenceflowID; }
			set { fSequenceflowID = value; }
		}

		public virtual void Copy( BPD_Gate x, BPD_Gate y )
		{
			base.Copy ( x, y );
		}
	
		public override void OnDeSerialize(BPTree theModel)
		{
		}

		public override void OnCollect() {
			// Registers only when the ID is not already present.
			if((Tree as BPMNTree).BPMN_Gates[ID] == null)
				(Tree as BPMNTree).BPMN_Gates.Add(ID,this);
		}

		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Gates.Remove(ID);
		}
	
		protected override Color getRenderColor()
		{
			return Color.Black;			
		}

		protected override string getRenderName()
		{
			return base.getRenderName();
		}


		public override object OnOpenRequest()
		{
			return null;
		}

	}
}
