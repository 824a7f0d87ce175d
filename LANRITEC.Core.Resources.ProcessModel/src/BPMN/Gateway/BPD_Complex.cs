/*
 * Models a complex gateway whose incoming and outgoing conditions persist as expression ID
 * strings. The XmlIgnore'd object properties resolve those IDs lazily against the owning
 * BPMNTree's BPMN_Expressions and cache the result. Moving, copying and dropping onto the gateway
 * are refused. Default names come from a counter shared by every instance.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
	using System;

	/// <summary>
	/// Abstraction and interface for representation of a Complex gateway in the BPD
	/// </summary>
	[Serializable]
	public class BPD_Complex : BPD_Gateway
	{
		/// <summary>
		/// Static, so the number in default names runs across all complex gateways rather than per
		/// tree.
		/// </summary>
		private static int fNextSequenceNumber = 1;

		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression fIncomingCondition;
		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression fOutgoingCondition;

        [System.ComponentModel.Browsable (false)]
		public string IncomingConditionID;
        [System.ComponentModel.Browsable (false)]
		public string OutgoingConditionID;


		public BPD_Complex(BPTree itsTree, string itsID) : base()
		{
			XBPD_Complex();
			ID = itsID;
			Tree = itsTree;
		}
		private void XBPD_Complex()
		{
		}

		public override void Accept(BP_BaseVisitor visitor)
		{
			Accept<BPD_Complex>(this, visitor);
		}
		public override string UniqueID()
		{
			return "co" + base.UniqueID();
		}
		public override bool IsMoveable()
		{
			return false;
		}
		protected override BPD_Gateway.GatewayKind OnGetGatewayKind()
		{
			return GatewayKind.Complex;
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
		[System.Xml.Serialization.XmlIgnore]
		public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression IncomingCondition
		{
			get
			{
                // The ID is resolved only while the cache is empty, so once a lookup succeeds a
                // later change to IncomingConditionID is ignored. Tree must be a BPMNTree or the
                // cast throws.
                if (fIncomingCondition == null && IncomingConditionID != null)
					fIncomingCondition = ((BPMNTree) Tree).BPMN_Expressions[IncomingConditionID];          // TPBehavior
				return fIncomingCondition;
			}
			set
			{
				// Assigning null clears the cache but keeps the old ID, so the next read resolves
				// that ID again.
				fIncomingCondition = value;
				if (fIncomingCondition != null)
					IncomingConditionID = fIncomingCondition.ID;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression OutgoingCondition
		{
			get
			{
                if (fOutgoingCondition == null && OutgoingConditionID != null)
					fOutgoingCondition = ((BPMNTree) Tree).BPMN_Expressions[OutgoingConditionID]; 	// TPBehavior
				return fOutgoingCondition;
			}
			set
			{
				fOutgoingCondition = value;
				if (fOutgoingCondition != null)
					OutgoingConditionID = fOutgoingCondition.ID;
			}
		}

		public override string DefaultName()
		{
            string s = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Complex");
            // Post-increment: the first call gets suffix 1 and leaves the counter at 2.
            return s + " " + fNextSequenceNumber++;
		}

		public virtual void Copy(BPD_Complex x, BPD_Complex y)
		{
			base.Copy(x, y);
            // Copies from y into x. Assigning the object properties also rewrites x's ID fields
            // whenever the assigned objects are non-null, and reading y's properties may first
            // resolve them from y's tree.
            x.IncomingConditionID = y.IncomingConditionID;
            x.OutgoingCondition = y.OutgoingCondition;
            x.OutgoingConditionID = y.OutgoingConditionID;
            x.IncomingCondition = y.IncomingCondition;
		}

		public override void OnDeSerialize(BPTree theModel)
		{
		}

		protected override System.Drawing.Color getRenderColor()
		{
			return System.Drawing.Color.Black;
		}

		protected override string getRenderName()
		{
			return base.getRenderName();
		}

		public override object OnOpenRequest()
		{
			return null;
		}

		public BPD_Complex() : base()
		{
			XBPD_Complex();
		}

		public override BPTree.TreeIconIndex IconIndex()
		{
            return BPTree.TreeIconIndex.GatewayComplex;
		}
	}
}
