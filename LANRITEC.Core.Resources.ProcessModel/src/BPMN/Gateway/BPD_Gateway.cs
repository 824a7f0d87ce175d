/*
 * Serves as the base for BPMN gateways: it holds the outgoing branches as BPD_Gate objects in
 * Gates, each pointing at a sequence flow by ID, plus lanes and assignments created on first read.
 * The kind is read through the virtual OnGetGatewayKind, so subclasses can fix it. Target lists
 * and the visual tree are built by walking the gates and following each gate's Connection, so the
 * gates stay hidden and their flows appear instead. A default branch is kept as DefaultGateID and
 * resolved against Gates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
	[Serializable]
	public class BPD_Gateway : BPD_Base, IFlowObjectAttr
	{
		BPD_AssignmentCollection fAssignments = null;
		BPD_GroupingCollection fLanes = null;
		/// <summary>
		/// Created in both constructors through XBPD_Gateway, and again by the Gates getter if it
		/// is null.
		/// </summary>
		protected BPD_GateCollection fGates = null;
		
		private GatewayKind fKind;

		public enum GatewayKind
		{
			XOR,
			OR,
			Complex,
			AND
		}

		public enum XORKind
		{
			Data,
			Event
		}

		[Browsable(false)]
		public string DefaultGateID;
		
		/// <summary>BPD_Gateway constructor</summary>
		public BPD_Gateway(BPMNTree itsTree , string itsID)
		{
			XBPD_Gateway();
			ID = itsID;
			Tree = itsTree;
		}
		
		void XBPD_Gateway()
		{
			fGates = new BPD_GateCollection();
		}
			

		public override void OnCollect() {
			if((Tree as BPMNTree).BPMN_GateWays[ID] == null)
				(Tree as BPMNTree).BPMN_GateWays.Add(ID,this);
		}

		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_GateWays.Remove(ID);
		}

		public override void OnClone(BPObject source, BPObject clone)
		{
			base.OnClone(source,clone);
			
			((BPD_Gateway)clone).fAssignments = new BPD_AssignmentCollection();
			((BPD_Gateway)clone).fGates = new BPD_GateCollection();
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

		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{
			return base.Move(FromParentObject, ToParentObject);
		}
			
		public override ArrayList GetTargetList() 
		{
			ArrayList list = new ArrayList();
			// Collects each gate's connection and skips gates with no flow linked; for three gates
			// of which two are linked, the list has two entries.
			foreach ( stringBPD_GateEntry gateEntry in Gates)
			{
				DictionaryEntry o = (DictionaryEntry) gateEntry;
				BPD_Gate gate = o.Value as BPD_Gate;
				if( gate.Connection != null ) 
					list.Add( gate.Connection );
			}
			return list;
		}
			

		public override void Accept(BP_BaseVisitor visitor) { Accept(this,visitor); }

		//GEARS::REGION Properties

		[XmlIgnoreAttribute, Browsable(false), Category("IFlowObjectAttr"), Description("Pool")]
		public BPD_Pool Pool {
			get 
			{ 
				return EnclosingPool; 
			}
		}

		[XmlIgnoreAttribute, Browsable(false), Category("IFlowObjectAttr"), Description("Lanes collection")]
		public BPD_GroupingCollection Lanes {
			get 
			{ 
				if( fLanes == null )
					fLanes = new BPD_GroupingCollection();
				return fLanes; 
			}
		}

		[XmlIgnoreAttribute, Category("IFlowObjectAttr"), Description("Assignments list")]
		public BPD_AssignmentCollection Assignments {
			get 
			{ 
				if( fAssignments == null )
					fAssignments = new BPD_AssignmentCollection();
						
				return fAssignments; 
			}
		}
		//GEARS::ENDREGION 
		

		/// <summary>
		/// Retrieves the Gateway kind.
		/// </summary>
		protected virtual GatewayKind OnGetGatewayKind()
		{
			// Default source for GateKind; subclasses such as BPD_AND override it to return a
			// fixed kind.
			return fKind;
		}

		[CategoryAttribute("BPMN Gateway"),
			DescriptionAttribute("Gateway kind (XOR, OR, Complex AND)"),
			ReadOnly(true)]
		public GatewayKind GateKind {
			get 
			{ 
				return OnGetGatewayKind();
			}
			set
			{
				fKind = value;
			}
		}

		[XmlIgnoreAttribute]
		public BPD_GateCollection  Gates {
			get 
			{ 
				if( fGates == null ) 
					fGates = new BPD_GateCollection();
				return fGates; 
			}
		}

		[XmlIgnoreAttribute]
		public BPD_Gate DefaultGate {
			get { 
				// Null and empty IDs both mean no default gate; otherwise the lookup in Gates
				// decides.
				if( DefaultGateID == "" ) return null;
				else if( DefaultGateID == null ) return null;
				else return Gates[DefaultGateID];
			}
			set 
			{
				BPD_Gate g = value;
				// Null is ignored, so assigning null leaves the previous DefaultGateID in place.
				if (g != null) 
					DefaultGateID = g.ID;
			}
		}

		public override Type[] AllowableParentTypes()
		{
			// A gateway may sit only under a subprocess, process, pool or swimlane.
			Type[] SubProcessTypes =
				{
					typeof(BPD_SubProcess),
					typeof(BPD_Process),
					typeof(BPD_Pool),
					typeof(BPD_Swimlane)
				};
			return SubProcessTypes;
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			foreach( stringBPD_GateEntry gateEntry in Gates )
			{
				DictionaryEntry o = (DictionaryEntry) gateEntry;
				BPD_Gate gate = o.Value as BPD_Gate;
				// First pass: each gate with a resolvable connection contributes that connection,
				// but only when bit 512 of the tree's VisibilityMask is set.
				if( gate.SequenceflowID == null || gate.SequenceflowID == "" )
					continue;

				if( gate.Connection == null )
					continue;

				BPD_Connection c = gate.Connection;
				if( (Tree.VisibilityMask & 512) != 0 )
					itsChildren.Add(c); 
			}

			// Second pass adds the visible children except gates, so gates never appear as nodes
			// themselves.
			foreach( stringBPObjectEntry objectEntry in Children )
			{
				DictionaryEntry o = (DictionaryEntry) objectEntry;
				BPObject child = (BPObject) o.Value;
				if(child == null || !child.VisibleInTree)
					continue;
				if (child is BPD_Gate)
					continue;
				itsChildren.Add(child); 
			}

			return itsChildren; 
		}

		public virtual void Copy( BPD_Gateway x, BPD_Gateway y )
		{
			base.Copy ( x, y );
			// Copies the kind as read through OnGetGatewayKind, so a subclass's fixed kind becomes
			// the stored value in x.
			x.GateKind = y.GateKind;
			x.DefaultGateID = y.DefaultGateID;
		}

		public override void OnDeSerialize(BPTree theModel)
		{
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

		public BPD_Gateway() {
			XBPD_Gateway();
		}

		public override BPTree.TreeIconIndex IconIndex() 
		{ 
			return BPTree.TreeIconIndex.Gateway;
		}
	}
}
