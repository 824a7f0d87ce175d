using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Misc;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using BPObject = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection
{
	/// <summary>
	/// Summary description for BPD_MessageFlow.
	/// </summary>
	[Serializable]
	public class BPD_MessageFlow : BPD_Connection, IMessageFlowAttr
	{
		/// <summary>
		/// MessageFlow ID of the message flow connection between the tasks
		/// </summary>
		[Description("Message flow ID")]
		[Category("IMessageFlowAttr")]
		public  string MessageID;
		BPD_Message fMessage;

		#region Constructors
		/// <summary>
		/// This counter is shared by every message flow in the application domain, across trees,
		/// and is never reset. Each DefaultName call takes the next number, so the first two calls
		/// give "&lt;name&gt; 1" and "&lt;name&gt; 2".
		/// </summary>
		private static int fNextSequenceNumber=1;
		public override void Accept(BP_BaseVisitor visitor)
		{
			// Do not use base; instead use Accept<>()
			Accept<BPD_MessageFlow>(this, visitor);
		}
		/// <summary>
		/// Only MessageID is persisted. The message object is looked up again from the ID after
		/// loading.
		/// </summary>
		[XmlIgnore]
		public BPD_Message Message
		{
			set
			{
				fMessage=value;
				// Setting null clears the cached message but keeps MessageID, so the next read
				// looks up the previous ID again.
				if(fMessage!=null)
					MessageID=fMessage.ID;
			}
			get					
			{
				// Lazy lookup in the tree's message table, which requires Tree to be a BPMNTree. A
				// failed lookup leaves the cache null, so every later read tries again.
				if((fMessage == null)&&(MessageID != null))
					fMessage=((BPMNTree) Tree).BPMN_Messages[MessageID];
				return fMessage;
			}
		}
		public override string DefaultName()
		{
			string defaultName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_MessageFlow");
			return defaultName + " " + fNextSequenceNumber++;
		}
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.MessageFlow;
		}
		public virtual void Copy(BPD_MessageFlow x,BPD_MessageFlow y)
		{
			base.Copy(x,y);
			// Only the ID is carried over; the message object on x is resolved from it.
			x.MessageID=y.MessageID;
		}
		/// <summary>
		/// Called whenever a tree is loaded from disk. 
		/// Do whatever processing is needed here that couldn't be dealt with during DeSerialization.
		/// Since you have access to the entire tree, you can do the entire fixup thing.
		/// </summary>
		/// <param name="theModel">The model that was loaded.</param>
		public override void OnDeSerialize(BPTree theModel)
		{
		}

		// Can't have a messege flow on itself, so return false.
		public override bool IsMoveable()
		{
			return false;
		}

		// Can't have a messege flow on itself, so return false.
		public override bool IsCopyable()
		{
			return false;
		}
		/// <summary>
		/// Can't have a messege flow on itself, so return false.
		/// </summary>
		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false;
		}
		/// <summary>
		/// Moves the message flow from one parent object to another.
		/// </summary>
		public override bool Move(BPObject FromParentObject,BPObject ToParentObject)
		{
			return base.Move (FromParentObject, ToParentObject);
		}
		protected override Color getRenderColor()
		{
			return Color.Black;
		}
		protected override string getRenderName()
		{
			return base.getRenderName ();
		}
		/// <summary>
		/// No editor is associated with the BPD_MessageFlow, so return null.
		/// </summary>
		public override Object OnOpenRequest()
		{
			return null;
		}

		public BPD_MessageFlow(BPMNTree itsTree,String itsID):base()
		{
			XBPD_Message();
			ID=itsID;
			Tree=itsTree;
		}

		
			
		private void XBPD_Message()
		{}
		public  override string UniqueID()
		{
			// Every message flow ID is "ms" followed by the base unique ID.
			return "ms" + base.UniqueID();
		}

		#region Constructors
		
		/// <summary>
		/// Tree is left unset, so Message cannot be resolved until Tree is assigned.
		/// </summary>
		public BPD_MessageFlow()
		{
			XBPD_Message();
		}
		#endregion
					
		#endregion
	}
}
