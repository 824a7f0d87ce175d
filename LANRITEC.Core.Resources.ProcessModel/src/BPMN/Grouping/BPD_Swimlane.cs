using System;
using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel;
using System.ComponentModel;
using System.Security.Permissions;
using System.Xml.Serialization;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping
{
	/// <summary>
	/// The BPD_Swimlane Class
	/// </summary>
	[Serializable()]
	public class BPD_Swimlane : BPD_Grouping
	{
		#region Private Data Members
		// Back pointers.
		private BPD_Pool fParentPool;
		public string ParentPoolID;
		private BPD_Swimlane fParentLane;
		public string ParentLaneID;
		/// <summary>
		/// This counter is static, so every swimlane in the process shares it. Default names keep
		/// counting across models and never reset.
		/// </summary>
		private static int fNextSequenceNumber = 1;
		#endregion

		#region Constructors
		/// <summary>
		/// 
		/// </summary>
		/// <param name="itsTree"></param>
		/// <param name="itsID"></param>
		public BPD_Swimlane(BPMNTree itsTree, string itsID): base()
		{
			XBPD_Swimlane();
			this.ID = itsID;
			this.Tree = itsTree;
		}

		public BPD_Swimlane()
		{
			// Original constructor.
			XBPD_Swimlane();
		}
		#endregion

		#region Public Data Members
		#region Properties
		[XmlIgnore()]
		[Browsable(false)]
		public BPD_Pool ParentPool
		{
			get
			{
				// Calling the get causes a setting of the backpointer
				// based on the information stored in the back pointer ID.
				// This can be called just after an unserialization of the 
				// bp object.
				if ((this.fParentPool == null)	&&
					(this.ParentPoolID != null) &&
					(this.ParentPoolID != ""))
				{
					// The pointer is resolved lazily from ParentPoolID, for example after
					// deserialization. Tree must be a BPMNTree by then. An ID not found leaves the
					// field null, and the lookup is retried on the next get.
					this.fParentPool = (this.Tree as BPMNTree).BPMN_Pools[this.ParentPoolID] as BPD_Pool;
				}
				return (fParentPool);
			}
			set
			{
				// Assigning null clears the pointer but keeps the old ParentPoolID, so the next
				// get resolves the old pool again.
				this.fParentPool = value;
				if (fParentPool !=null)
				{
					this.ParentPoolID = fParentPool.ID;
				}
			}
		}
		
		[XmlIgnore()]
		[Browsable(false)]
		public BPD_Swimlane ParentLane
		{
			get
			{
				// Calling the get causes a setting of the backpointer
				// based on the information stored in the back pointer ID.
				// This can be called just after an unserialization of the 
				// bp object.
				if ((this.fParentLane == null)	&&
					(this.ParentLaneID != null) &&
					(this.ParentLaneID != ""))
				{
					// Parent lanes are looked up in BPMN_Pools, the same dictionary OnUnCollect
					// removes a lane's ID from.
					this.fParentLane = (this.Tree as BPMNTree).BPMN_Pools[this.ParentLaneID] as BPD_Swimlane;
				}
				return (fParentLane);
			}
			set
			{
				this.fParentLane = value;
				if (fParentLane !=null)
				{
					this.ParentLaneID = fParentLane.ID;
				}
			}
		}
		#endregion

		#region Non (Base) Virtuals

		/// <summary>
		/// 
		/// </summary>
		/// <param name="visitor"></param>
		public override void Accept (BP_BaseVisitor visitor)
		{
			Accept<BPD_Swimlane>(this, visitor);
		}

		/// <summary>
		/// This reverses SetParentEx: the lane leaves its parent pool's Lanes and the tree
		/// dictionary.
		/// </summary>
		public override void OnUnCollect()
		{
			// Inverse set.
			if (this.Parent as BPD_Pool != null)
			{
				(this.Parent as BPD_Pool).Lanes.Remove(this);
			}
			else if (this.Parent is BPD_Swimlane && this.ParentPool != null)
			{
				this.ParentPool.Lanes.Remove(this);
			}

			// Reset the tree dictionaries.
			(this.Tree as BPMNTree).BPMN_Pools.Remove(this.ID);
		}
		#endregion

		#region Virtuals
		/// <summary>
		/// 
		/// </summary>
		/// <param name="itsParent"></param>
		public override	void SetParentEx (BPObject itsParent)
		{
			// The base parent is set before the back pointers, which depend on itsParent being
			// accepted.
			base.SetParentEx (itsParent);
			
			// Set the back pointers too.
			if (itsParent is BPD_Pool)
			{
				this.ParentPool = (itsParent as BPD_Pool);
				ParentPool.Lanes.Add (this);
			}
			else if (itsParent is BPD_Swimlane)
			{
				this.ParentLane = (itsParent as BPD_Swimlane);
				// A nested lane takes its pool from its parent lane, so that parent lane must
				// already have a ParentPool. The pool's Lanes list therefore also holds nested
				// lanes.
				this.ParentPool = (itsParent as BPD_Swimlane).ParentPool;
				ParentPool.Lanes.Add (this);
			}
		}
		

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override string DefaultName()
		{
			string namePrefix = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Swimlane");
			// each time we request a default name, increment the sequence number for ids
			return namePrefix + " " + fNextSequenceNumber++;

		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override System.Type[] AllowableParentTypes()
		{
			return (new System.Type[]{typeof(BPD_Pool), typeof(BPD_Swimlane)});
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public virtual void Copy(BPD_Swimlane x, BPD_Swimlane y)
		{
			base.Copy (x,y);
			// Only the IDs are copied, and x resolves the parent objects on its next property get.
			x.ParentLaneID = y.ParentLaneID;
			x.ParentPoolID = y.ParentPoolID;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="theModel"></param>
		public override	void OnDeSerialize(BPTree theModel)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected override Color getRenderColor()
		{
			return Color.Black;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected override string getRenderName()
		{
			return base.getRenderName();
		}

		/// <summary>
		/// Used to open a dialog when the object appears in a GUI tree.
		/// </summary>
		/// <returns></returns>
		public override object OnOpenRequest()
		{
			return(null);
		}
		#endregion
		#endregion

		#region Private Helpers

		private void XBPD_Swimlane()
		{

		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override string UniqueID()
		{
			return "sl" + base.UniqueID();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool IsMoveable()
		{
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool IsCopyable()
		{
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns></returns>
		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="FromParentObject"></param>
		/// <param name="ToParentObject"></param>
		/// <returns></returns>
		public override bool Move (BPObject FromParentObject, BPObject ToParentObject)
		{
			return base.Move(FromParentObject,ToParentObject);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override BPTree.TreeIconIndex IconIndex()
		{
			return (BPTree.TreeIconIndex.Lane);
		}

		#endregion


	}
}
