/*
 * Represents a gateway whose kind is OR: it is drawn in black, shows the GatewayOR tree icon and
 * prefixes its unique ID with "or". It cannot be moved, copied or used as a drop target, and its
 * other behavior comes from BPD_Gateway.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
	[Serializable]
	public class BPD_OR : BPD_Gateway, IORGatewayObjectAttr
	{
		public override void Accept(BP_BaseVisitor visitor)
		{
			this.Accept<BPD_OR>(this, visitor);
		}	

		/// <summary>
		/// Shared by all instances and never reset here: each DefaultName call returns the resource
		/// text plus the current number and then increments it. So the first call gives
		/// "&lt;text&gt; 1" and the next "&lt;text&gt; 2", even if a name is discarded.
		/// </summary>
		private static int fNextSequenceNumber=1;
		public override string DefaultName()
		{
			string baseString=ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_OR");
			return baseString + " " + fNextSequenceNumber++;
		}

		public virtual void Copy (BPD_OR x,BPD_OR y)
		{
			base.Copy (x,y);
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
			return base.getRenderName ();
		}

		public override Object OnOpenRequest()
		{
			return null;
		}

		protected override GatewayKind OnGetGatewayKind()
		{
			return(GatewayKind.OR);
		}

		public BPD_OR(BPTree itsTree,string itsID)
		{
			// XBPD_OR runs before ID and Tree are set, as in the parameterless constructor.
			XBPD_OR();
			ID=itsID;
			Tree=itsTree;
		}	

		private void XBPD_OR()
		{
		}

		public override string UniqueID()
		{
			return "or" + base.UniqueID();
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

		public override bool Move(BPObject FromParentObject,BPObject ToParentObject)
		{
			return base.Move (FromParentObject,ToParentObject);
		}

		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.GatewayOR;
		}

		public BPD_OR() 
		{
			XBPD_OR();
		}

		/// <summary>
		/// Declared with new to attach property-grid and XmlIgnore attributes; reads and writes go
		/// straight to the base members.
		/// </summary>
		[Description("Gate collection"),Category("IORGatewayObjectAttr"), XmlIgnore]
			public new Collections.BPD_GateCollection Gates
		{
			get{return base.Gates;}
		}
        
		[Description("Default gate"),Category("IORGatewayObjectAttr"), XmlIgnore]
			public new BPD_Gate DefaultGate
		{
			get {return base.DefaultGate;}
			set{base.DefaultGate=value;}
		}
	}
}
