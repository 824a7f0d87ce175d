/*
 * Models links in a process diagram: BPD_Connection ties a source and a target object together by
 * ID, and BPD_SequenceFlow adds a condition, a token quantity and exception-flow checks. Endpoints
 * are kept as ID strings and resolved lazily against the owning BPMNTree, which caches the found
 * object, so Tree must be set before Source or Target is read. Collecting a connection registers
 * it in the tree's BPMN_Connections by ID, and gates look up their outgoing flow there. A sequence
 * flow placed under a gate writes its own ID into that gate and clears it again on detach.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection
{
	/// <summary>
	/// IConnectionObjectAttr Interface attributes
	/// </summary>
	[Serializable, TypeConverter(typeof(BPD_ConnectionTypeConverter)),] //GEARS::AttributesInplace
	public class BPD_Connection : BPD_Base, IConnectionObjectAttr
	{
		/// <summary>
		/// Serialized form of the target endpoint; the Target property resolves the object from it
		/// and caches it.
		/// </summary>
		[Browsable(false)]
		public string TargetID;
		[Browsable(false)]
		public string SourceID;

		/// <summary>
		/// Cached endpoint objects; null until resolved from the ID fields or assigned directly.
		/// </summary>
		BPD_Base     fSource;
		BPD_Base     fTarget;
		
		public override void Accept(BP_BaseVisitor visitor) { Accept(this,visitor); }

		#region accessors
		/// <summary>
		/// Dereferences Source, so it needs a resolvable source; with none, reading it throws a
		/// NullReferenceException.
		/// </summary>
		[Browsable(false)]
		[XmlIgnoreAttribute]
		public string SourceRef { get{return Source.ID;}} 
		[Browsable(false)]
		[XmlIgnoreAttribute]
		public string TargetRef { get{return Target.ID;}} 
		
		[Browsable(false)]
		[XmlIgnoreAttribute]
		public BPD_Base SourceObject 
		{
			get{return Source;}
		} 

		[Browsable(false)]
		[XmlIgnoreAttribute]
		public BPD_Base TargetObject 
		{
			get{return Target;}
		}
		#endregion
		//GEARS::REGION Properties
		[XmlIgnoreAttribute, Category("IConnectionObjectAttr"), Description("Which flow object the connection is from")]
		public BPD_Base Source
		{	
			get 
			{
				// Resolves only while nothing is cached; a failed lookup, or a result that is not
				// a BPD_Base, leaves the cache null, so the next read searches the tree again.
				if( fSource == null && SourceID != null )
				{
					BPObject o = (Tree as BPMNTree).FindOneByID(SourceID);
					if( o != null )
						fSource = o as BPD_Base;
				}
				return fSource;
			}
			set 
			{
				// Assigning null clears the cache but keeps SourceID, so the next read re-resolves
				// the old ID.
				fSource = value;
				if( fSource != null ) 
					SourceID = fSource.ID;
			}
		}
		[XmlIgnoreAttribute, Category("IConnectionObjectAttr"), Description("Which flow object the connection is to)")]
		public BPD_Base Target
		{	
			get 
			{
				// Same lazy lookup as Source, keyed by TargetID.
				if( fTarget == null && TargetID != null )
				{
					BPObject o = (Tree as BPMNTree).FindOneByID(TargetID);
					if( o != null )
						fTarget = o as BPD_Base;
				}
				return fTarget;
			}
			set 
			{
				fTarget = value;
				if( fTarget != null )
					TargetID = fTarget.ID;
			}
		}
		//GEARS::ENDREGION 

		public override void OnClone(BPObject source, BPObject clone)
		{
			// The clone starts unconnected: both the cached objects and the IDs are cleared, so
			// its getters cannot re-resolve the original's endpoints.
			base.OnClone(source,clone);
			((BPD_Connection)clone).Source = null;
			((BPD_Connection)clone).SourceID = null;
			((BPD_Connection)clone).Target = null;
			((BPD_Connection)clone).TargetID = null;
		}
		
		public override void OnCollect()
		{
			// Adds only when the ID is not yet registered, so collecting twice still leaves one
			// entry.
			if((Tree as BPMNTree).BPMN_Connections[ID] == null)
				(Tree as BPMNTree).BPMN_Connections.Add(ID,this);
		}

		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Connections.Remove(ID);
		}

		/// <summary>
		/// Holds the single resolved target, or is empty when the target cannot be found.
		/// </summary>
		public override ArrayList GetTargetList() 
		{
			ArrayList list = new ArrayList();
			if( Target != null )
				list.Add(Target);
			return list;
		}

		/// <summary>
		/// Copies only the endpoint IDs from y into x; the endpoint objects are resolved later
		/// through the getters.
		/// </summary>
		public virtual void Copy( BPD_Connection x, BPD_Connection y )
		{
			base.Copy ( x, y );
			x.SourceID = y.SourceID;
			x.TargetID = y.TargetID;
		}

		
		protected override string getRenderName()
		{
			string sName = "";
			string source = "";
			string target = "";

			// Builds Name followed by the target's canonical name in brackets, or "?" when there
			// is no target; for Name "Flow 2" and a target named "Check" the result is "Flow 2
			// (Check)".
			if(Target != null) 
				target = Target.CanonicalName; 
			if(target=="") target = "?";
			if(source=="") source = "?";
			sName = Name + " ("+target+")";

			return sName;
		}
	}

	[Serializable]
	public class BPD_SequenceFlow : BPD_Connection, ISequenceFlowAttr
	{
		//GEARS::REGION BaseAttrs
		 public enum FlowCondition
		{
			None,
			Expression,
			Default
		}
		//GEARS::ENDREGION 

		[Browsable(false)]
		public string ConditionExpressionID;
				
		private FlowCondition fCondition;
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression fConditionExpression;

		/// <summary>
		/// Static, so it is shared by every sequence flow: the first DefaultName call yields the
		/// resource name plus " 1", the next plus " 2", across all instances.
		/// </summary>
		static int fNextSequenceNumber = 1;
		/// <summary>
		/// Token count; starts at 1, and the setter keeps it at 1 or more.
		/// </summary>
		private int fQuantity = 1;

		/// <summary>BPD_SequenceFlow constructor</summary>
		public BPD_SequenceFlow(BPMNTree itsTree, string itsID)
		{
			XBPD_SequenceFlow();
			
			ID = itsID;
			Tree = itsTree;
		}
		
		void XBPD_SequenceFlow()
			{
			}

		public override string UniqueID()
		{
			// Prefixes the base unique ID with "sf".
			return "sf"+base.UniqueID();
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
			

		public override void Accept(BP_BaseVisitor visitor) { Accept(this,visitor); }

		//GEARS::REGION Properties
		[Category("ISequenceFlowAttr"), Description("Flow is uncontrolled or controlled by an expression")]
		public FlowCondition ConditionType {
			get { return fCondition; }
			set { fCondition = value; }
		}
		

		//GEARS::ENDREGION 

		public int Quantity 
		{ 
			get { return fQuantity; }
			set 
			{
				// Rejects zero and negative counts with a BPTreeException carrying a localized
				// message, and leaves the stored value unchanged.
				if( value < 1 ) 
				{
					string csMessage = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_SequenceFlow.TokenError");
					throw new BPTreeException(new Status(StatusSeverities.Error,"LANRITEC.Core.Resources.ProcessModel",0,csMessage,null));
				}
				fQuantity = value; 
			}
		}

		[XmlIgnoreAttribute,Browsable(false)]
		public bool IsExceptionFlow
		{
			get 
			{
				// True only when the source is a boundary intermediate event whose trigger is
				// Exception; any other source, including none, gives false.
				if( SourceObject is BPD_IntermediateEvent && ((BPD_Event)SourceObject).IsBoundaryEvent )
				{
					BPD_Event e = (BPD_IntermediateEvent) SourceObject;
					return (e.Trigger == BPD_EventTrigger.BPD_Triggers.Exception);
				}
				return false;
			}
		}

		[XmlIgnoreAttribute,Browsable(false)]
		public BPD_Base TriggerSource
		{
			get 
			{
				// Gives the boundary event's parent as a BPD_Base, or null when this is not an
				// exception flow or when the parent is of another type.
				if( IsExceptionFlow )
					return SourceObject.Parent as BPD_Base;
				return null;
			}
		}

		[XmlIgnoreAttribute, Category("ISequenceFlowAttr"), Description("Flow condition expression")]
		public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression ConditionExpression {
			get 
			{ 
				// Reading has side effects: a missing expression is first looked up by
				// ConditionExpressionID, and for Expression or Default flows an empty one named
				// Name + " condition" is created, registered with the tree and linked by ID. A
				// None flow with no ID returns null.
				if( fConditionExpression == null && ConditionExpressionID != null )
					fConditionExpression = (Tree as BPMNTree).BPMN_Expressions[ConditionExpressionID]; 
				if( fConditionExpression == null && (ConditionType == FlowCondition.Expression || ConditionType == FlowCondition.Default)) 
				{
					fConditionExpression = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression("");
					fConditionExpression.Tree = Tree;
					fConditionExpression.Name = Name+" condition";
					fConditionExpression.OnCollect();
					ConditionExpressionID = fConditionExpression.ID;
				}
				return fConditionExpression;		
			}
			set 
			{ 
				// Setting null keeps the old ConditionExpressionID, so a later read finds that
				// expression again.
				fConditionExpression = value; 
				if( fConditionExpression != null )
					ConditionExpressionID = fConditionExpression.ID;
			}
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			// Adds each visible, non-null child to the caller's list and returns that same list.
			foreach( stringBPObjectEntry objectEntry in Children )
			{
				DictionaryEntry o = (DictionaryEntry) objectEntry;
				BPObject child = (BPObject) o.Value;
				if(child!=null && child.VisibleInTree)
					itsChildren.Add(child);
			}

			return itsChildren; 
		}

		public override string DefaultName()
		{
			string csTypeName = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_SequenceFlow");
			return (csTypeName + " " + fNextSequenceNumber++);
		}

		public virtual void Copy( BPD_SequenceFlow x, BPD_SequenceFlow y )
		{
			base.Copy ( x, y );
		}
		
		public override BPTree.TreeIconIndex IconIndex()
		{
			BPTree.TreeIconIndex index = BPTree.TreeIconIndex.SequenceFlow;
			// Picks the tree icon from the condition type; None, and any value not listed, keep
			// the plain sequence-flow icon.
			switch(ConditionType)
			{
				case FlowCondition.None : index = BPTree.TreeIconIndex.SequenceFlow; break;
				case FlowCondition.Expression : index = BPTree.TreeIconIndex.ConditionalFlow; break;
				case FlowCondition.Default : index = BPTree.TreeIconIndex.DefaultSequencFlow; break;
			}
			return index;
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
		public BPD_SequenceFlow() {
			XBPD_SequenceFlow();
		}

		public override void SetParentEx(BPObject itsParent)
		{
			base.SetParentEx(itsParent);
			// Records this flow as the gate's outgoing connection, which BPD_Gate.Connection then
			// finds through BPMN_Connections.
			if( itsParent is BPD_Gate )
			{
				BPD_Gate gate = (BPD_Gate)itsParent;
				gate.SequenceflowID = ID;
			}
		}

		public override void DetachFromParent()
		{
			// Clears the gate's link before the base detach, while Parent still refers to the
			// gate.
			if( Parent is BPD_Gate )
			{
				BPD_Gate gate = (BPD_Gate)Parent;
				gate.SequenceflowID = null;
			}
			base.DetachFromParent();
		}
	}
}
