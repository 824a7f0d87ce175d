using System;
using System.Drawing;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
	/// <summary>
	///		<p>Exclusive (XOR) gateway of a business process diagram. The gateway is either
	///		data driven or event driven, see <see cref="XORType"/>.</p>
	/// </summary>
	[Serializable]
	public class BPD_XOR : BPD_Gateway, IXORGatewayObjectAttr
	{
		public override void Accept( BP_BaseVisitor visitor )
		{
			Accept( this, visitor );
		}

		#region attributes
		/// <summary>
		/// Shared by every XOR gateway in the process, across all trees. It is never reset.
		/// </summary>
		private static int fNextSequenceNumber = 1;
		private bool fMarkerVisible = false;

		[System.ComponentModel.Description( "Event is visibly rendered in its process diagram" )]
		[System.ComponentModel.Category( "BPMN Gateway" )]
		public bool MarkerVisible
		{
			get
			{
				return fMarkerVisible;
			}
			set
			{
				fMarkerVisible = value;
			}
		}
		#endregion

		/// <summary>
		///		<p>Copies the base attributes, the marker visibility and the driver kind
		///		from <paramref name="y"/> to <paramref name="x"/>.</p>
		/// </summary>
		public virtual void Copy( BPD_XOR x, BPD_XOR y )
		{
			// Copies from y into x, the reverse of the argument order one might expect.
			base.Copy( x, y );
			x.MarkerVisible = y.MarkerVisible;
			x.XORType = y.XORType;
		}

		public override string DefaultName()
		{
			string baseName = ProcessModelPlugin.Plugin.GetResourceString( "DefaultNames.BPD_XOR" );
			// Post-increment, so the first call returns the base name followed by " 1", the next "
			// 2", and so on. Every call uses up a number, even if the name is discarded.
			return( baseName + " " + fNextSequenceNumber++ );
		}
		protected override GatewayKind OnGetGatewayKind()
		{
			return GatewayKind.XOR;
		}
		#region logic stuff
		/// <summary>
		/// <p>Kind of driver of the XOR gateway: data driven or event driven.</p>
		/// </summary>
		public enum GatewayDriverKind
		{
			Data,
			Event
		}
		/// <summary>
		/// A new gateway is data driven until XORType is set.
		/// </summary>
		private GatewayDriverKind fDriverKind = GatewayDriverKind.Data;
		#endregion

		/// <summary>
		/// <p>Creates an XOR gateway with the given ID in the given tree.</p> 
		/// </summary>
		/// <param name="itsTree">BP-model instance</param>
		/// <param name="itsID">ID of the gateway</param>
		public BPD_XOR( BPTree itsTree, string itsID )
		{
			XBPD_XOR();
			ID = itsID;
			Tree = itsTree;
		}
		private void XBPD_XOR()
		{
		}
		public override string UniqueID()
		{
			// The "xo" prefix marks XOR gateway IDs within the tree.
			return "xo" + base.UniqueID();
		}
		public override bool IsMoveable()
		{
			return false;
		}

		public override bool IsCopyable()
		{
			return false;
		}
		public override bool OnCheckIsDropDestination( BPObject theObject )
		{
			return false;
		}
		public override bool Move( BPObject FromParentObject, BPObject ToParentObject )
		{
			return base.Move( FromParentObject, ToParentObject );
		}

		public override BPTree.TreeIconIndex IconIndex()
		{
			// The tree icon follows XORType, so it changes when the driver kind changes.
			if ( XORType == GatewayDriverKind.Event )
				return BPTree.TreeIconIndex.GatewayXOREvent;
			else
				return BPTree.TreeIconIndex.GatewayXOR;
		}

		/// <summary>
		/// <p>Creates an XOR gateway without ID.</p> 
		/// </summary>
		public BPD_XOR()
		{
			XBPD_XOR();
		}

		[System.ComponentModel.Description( "Gateway driver is data or event" )]
		[System.ComponentModel.Category( "IXORGatewayObjectAttr" )]
		public GatewayDriverKind XORType
		{
			get
			{
				return fDriverKind;
			}
			set
			{
				fDriverKind = value;
			}
		}

		/// <summary>
		/// Gates collection
		/// </summary>
		[System.ComponentModel.Category( "IXORGatewayObjectAttr" )]
		[System.ComponentModel.Description( "Gates collection" )]
		[XmlIgnore]
		private new BPD_GateCollection Gates
		{
			get
			{
				return base.Gates;
			}
		}

		/// <summary>
		/// Default gate of XOR-gateway
		/// </summary>
		[System.ComponentModel.Category( "IXORGatewayObjectAttr" )]
		[System.ComponentModel.Description( "The default gate" )]
		[XmlIgnore]
		public new BPD_Gate DefaultGate
		{
			get
			{
				return base.DefaultGate;
			}
			set
			{
				base.DefaultGate = value;
			}
		}
		/// <summary>
		///		<p>XOR gateways are rendered in black.</p>
		/// </summary>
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
		public override void OnDeSerialize( BPTree theModel )
		{
		}
	}
}
