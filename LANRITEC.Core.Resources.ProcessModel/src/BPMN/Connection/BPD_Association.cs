using System;
using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection
{
	/// <summary>
	/// Represents an Association connection in the BPMN context.
	/// </summary>
	[Serializable]
	public class BPD_Association:BPD_Connection, IAssociationAttr
	{		
		/// <summary>
		/// Shared by all associations in the process and never reset. Each DefaultName call uses up
		/// the next number.
		/// </summary>
		private static int fNextSequenceNumber = 1;
		/// <summary>
		///  Direction of token flow 
		/// </summary>
		public enum AssociationDirection
		{
			/// <summary>
			/// None is 0. Both equals To and From combined (1 | 2 = 3), although the enum is not
			/// marked as flags.
			/// </summary>
			None,
			To = 1,
			From = 2,
			Both = 3
		}

		#region Attributes

		private BPD_Association.AssociationDirection fDirection = BPD_Association.AssociationDirection.None;
		#endregion
		public override void Accept( BP_BaseVisitor visitor )
		{
			Accept( this, visitor );
		}
		#region Logic

		[System.ComponentModel.Category("IAssociationAttr")]
		[System.ComponentModel.Description("Direction of token flow")]
		public BPD_Association.AssociationDirection Direction
		{
			get
			{
				return this.fDirection;
			}
			set
			{
				this.fDirection = value;
			}
		}

		#endregion

		#region construction and destruction

		/// <summary>
		/// Creates an association with the given ID in the given tree.
		/// </summary>
		public BPD_Association( BPTree itsTree, string itsID )
		{
			XBPD_Association();
			ID = itsID;
			Tree = itsTree;
		}

		private void XBPD_Association()
		{
		}
		#endregion

		#region Meta Methods (fixed for each type)
		public override string DefaultName()
		{
			string baseName = ProcessModelPlugin.Plugin.GetResourceString( "DefaultNames.Association" );
			return( baseName + " " + fNextSequenceNumber++ );
		}
		public override string UniqueID()
		{
			// The "as" prefix marks association IDs within the tree.
			return "as" + base.UniqueID();
		}

		/// <summary>
		/// Copy method, needed to copy instances. Implement your own method when extra attributes are defined.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public virtual void Copy(BPD_Association x, BPD_Association y)
		{
			// Copies from y into x. The base attributes come first, then the direction.
			base.Copy( x, y );

			x.Direction = y.Direction;
		}

		/// <summary>
		/// Associations cannot be moved, copied, or used as a drop target.
		/// </summary>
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
			return base.Move( FromParentObject, ToParentObject );
		}

		public override BPTree.TreeIconIndex IconIndex()
			{
				return BPTree.TreeIconIndex.Association;
			}
		public override void OnDeSerialize( BPTree theModel )
		{
		}
		/// <summary>
		///    <p>Associations are rendered in black.</p>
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
		#endregion

		/// <summary>
		/// Default constructor, needed for building baseobjects etc.
		/// </summary>
		public BPD_Association()
		{
			XBPD_Association();
		}
	}
}
