using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process
{
	/// <summary>
	/// BPD_Process
	/// </summary>
	[System.Serializable]
	public class BPD_Process : BPD_Activity, IProcessObjectAttr
	{
		/// <summary>
		/// Resolved lazily to an expression through the tree's BPMN_Expressions table the first
		/// time AdHocCompletionCondition is read with no cached value.
		/// </summary>
		[Browsable(false)]
		public string AdHocCompletionConditionID;
		/// <summary>
		/// Backs AddHocCompletionCondition in the same way, and is the only part of that condition
		/// that Copy transfers.
		/// </summary>
		[Browsable(false)]
		public string AddHocCompletionConditionID;
		protected ProcessTypes fProcessType = ProcessTypes.None;
		/// <summary>
		/// Shared by every instance, so default names keep counting across all processes and trees
		/// for the life of the process.
		/// </summary>
		private static int fNextSequenceNumber = 1;

		private BPD_Activity.AdHocOrderings fAdHocOrdering;         
		private BPD_Expression fAdHocCompletionCondition;
		private bool fEnableInstanceCompensation;
		private BPD_Expression fAddHocCompletionCondition;
		private bool fSuppressJoinFailure;
		private ArrayList fGraphicalElements = null;
		private BPD_AssignmentCollection fAssignments = null;
		private bool fAdHoc = false;

		public override void Accept(BP_BaseVisitor visitor)
		{
			base.Accept(this, visitor);
		}

		#region IProcessObjectAttr

		#region AttributesWithValidation
		[Category("IProcessObjectAttr")]
		[XmlIgnore]
		[Description("Process Id")]
		public string Id
		{
			get{ return this.ID; }
			set { this.ID = value; }
		}
		#endregion

		#region AttributesReadWrite
		[Description("Type of process"),Category("IProcessObjectAttr")]
		public ProcessTypes ProcessType
		{
			get{return fProcessType;}
			set{fProcessType=value;}
		}
		[Category("IProcessObjectAttr"), Description("Process status")]
		public ActivityStatuses Status
		{
			get{return fActivityStatus;}
			set{fActivityStatus=value;}
		}		
		#endregion
		
		#region AttributesReadOnly
		[XmlIgnore]
		[Category("IProcessObjectAttr"),Description("A list of all the graphical elements in the process")]
		public ArrayList GraphicalElements
		{
			get
			{
				if(fGraphicalElements == null)
					fGraphicalElements = new ArrayList();
				
				// The cached list is cleared and refilled on every read, so a list obtained
				// earlier changes under any caller that kept it.
				fGraphicalElements.Clear();

				// Only children that are BPD_Base are listed; entries whose value is not a
				// BPObject turn into null and fail the type test.
				foreach (DictionaryEntry myEntry in Children)
				{
					object myValue = myEntry.Value;
					BPObject myBPO = myValue as BPObject;
					if (myBPO is BPD_Base)
						fGraphicalElements.Add(myBPO);
				}

				return fGraphicalElements;
			}
		}

		[XmlIgnore]
		[Category("IProcessObjectAttr"),Description("Assignments list")]
		public BPD_AssignmentCollection Assignments
		{
			get
			{
				if(fAssignments == null)
					fAssignments = new BPD_AssignmentCollection();
				return fAssignments;
			}
		}

		[Description("Properties collection"),Category("IProcessObjectAttr"), XmlIgnore()] 
		public override BPD_PropertyCollection Properties
		{
			get{return Property;}
		}


		#endregion
		#endregion

		#region BPMN Process Attributes
		/// <summary>
		///  This attribute identifies whether the work and the sequencing of the work in a process is structured 
		///  (it has to be executed in a strict sequence), or is unstructured (it can be executed in any order 
		///  decided by the performers of the work). If true then AdHocOrdering and AdHocCompletionConditions must also be set.
		/// </summary>
		[Category("IProcessObjectAttr"),Description("The process is AdHoc")]
		public bool AdHoc
		{
			get{ return fAdHoc; }
			set{ fAdHoc = value; }
		}

		/// <summary>
		/// If the process contains performative elements then the AdHoc attribute MUST be set to true, 
		/// and its value not less than 1.
		/// </summary>
		[Category("IProcessObjectAttr"),Description("The process ordering is AdHoc")]
		public BPD_Activity.AdHocOrderings	AdHocOrdering
		{
			get{ return fAdHocOrdering; }
			set{ fAdHocOrdering = value; }
		}
 
		/// <summary>
		///  Required if the AdHoc property is set to true. It MUST be left null (not set) otherwise.
		///	 This attribute is provided to allow users to determine a set of criteria that can be used 
		///  to determine when a specific Process has been completed. The additional conditions are 
		///  examined each time that an Activity within the process is completed.
		/// </summary>
		[Category("IProcessObjectAttr"),XmlIgnore]
		[Description("Expression which tests for completion of AdHoc process")]
        public BPD_Expression AdHocCompletionCondition
		{
			get 
			{
				// Only a null cache with an ID present triggers the lookup; this assumes Tree is a
				// BPMNTree, otherwise the cast yields null and dereferencing it throws.
				if (fAdHocCompletionCondition == null && AdHocCompletionConditionID != null)
					fAdHocCompletionCondition = (Tree as BPMNTree).BPMN_Expressions[AdHocCompletionConditionID];
				
				return fAdHocCompletionCondition; 
			}
			set 
			{ 
				fAdHocCompletionCondition = value;
				// Setting null clears both the cached expression and its ID.
				AdHocCompletionConditionID = fAdHocCompletionCondition != null ? fAdHocCompletionCondition.ID : null;
			}
		}
		#endregion
		/// <summary>
		/// Optional. 
		/// Free Text documentation describing the process.
		/// </summary>
		public new string Documentation
		{
			get { return base.Documentation; }
			set	{ base.Documentation = value; }
		}

		/// <summary>		
		/// Optional.Defaults to false.
		/// Specifies whether or not a compensation can be performed after the process has 
		/// completed normally. the actual compensation is performed by providing a 
		/// compensation event definition to an intermediate event.
		/// </summary>
		[Category("BPMN Process")]
		[Description("Specifies whether or not a compensation can be performed after the process has completed normally")]
		public bool EnableInstanceCompensation
		{
			get{ return fEnableInstanceCompensation; }
			set{ fEnableInstanceCompensation = value; }
		}

		/// <summary>
		///  Required if the AdHoc property is set to true. It MUST be left null (not set) otherwise.
		///	 This attribute is provided to allow users to determine a set of criteria that can be used 
		///  to determine when a specific Process has been completed. The additional conditions are 
		///  examined each time that an Activity within the process is completed.
		/// </summary>
		[Category("BPMN Process"),XmlIgnore]
		[Description("Expression which tests for completion of AdHoc process")]
		public BPD_Expression AddHocCompletionCondition
		{
			get
			{
				// Same lazy lookup as AdHocCompletionCondition, against its own ID field.
				if (fAddHocCompletionCondition == null && AddHocCompletionConditionID != null)
					fAddHocCompletionCondition = (Tree as BPMNTree).BPMN_Expressions[AddHocCompletionConditionID];

				return fAddHocCompletionCondition;
			}
			set
			{
				fAddHocCompletionCondition = value;
				// As with the other condition, assigning null also clears the ID.
				AddHocCompletionConditionID = fAddHocCompletionCondition != null ? fAddHocCompletionCondition.ID : null;
			}
		}

		/// <summary>
		/// Optional. Unless specified otherwise, then if the inputs to all incoming sequence flows 
		/// are still coming into an activity, then the activity can never terminate, and it is considered to 
		/// fail. Or if all the inputs on an incoming sequence have been evaluated to false, then similarly, 
		/// the activity can never receive any inputs, and it is considered to fail. 
		///	By setting this attribute to true in a process, these conditions of activity failure are 
		///	suppressed. Hence this attribute, applies to all failures resulting from join conditions. 
		///	Default attribute value is false
		/// </summary>
		[Category("BPMN Process"),Description("SuppressJoinFailure attribute")]
		public bool SuppressJoinFailure
		{
			get{ return fSuppressJoinFailure; }
			set{ fSuppressJoinFailure = value; }
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			BPObject itsBPObject;

			// Connections are added before properties, so the visual children always list every
			// connection ahead of any property.
			foreach (DictionaryEntry myEntry in Children)
			{
				itsBPObject = myEntry.Value as BPObject;
				if(itsBPObject != null && itsBPObject is BPMN.Connection.BPD_Connection)
					itsChildren.Add(itsBPObject);

			}
		
			foreach (DictionaryEntry myEntry in Children)
			{
				// A hard cast here, unlike the first loop, throws InvalidCastException if a child
				// value is not a BPObject.
				itsBPObject = (BPObject) myEntry.Value;	
			
				// Properties appear only when VisibleInTree is true.
				if(itsBPObject != null && itsBPObject is BPMN.Property.BPD_Property && itsBPObject.VisibleInTree)
					itsChildren.Add(itsBPObject);
			}	
			
			return itsChildren;
		}

		public override string DefaultName()
		{
			string sName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Process");
			// The counter is incremented after use, so the first two names end in 1 and 2.
			return sName + " " + fNextSequenceNumber++;
		}

		public override System.Collections.ArrayList GetTargetList()
		{
			System.Collections.ArrayList itsList = new System.Collections.ArrayList();

			foreach (System.Collections.DictionaryEntry myEntry in Children)
			{
				BPD_Object bpdO = myEntry.Value as BPD_Object;
                 
				// These kinds are always targets, whether or not they have suppliers.
				if((bpdO is BPD_MeasurePoint) || (bpdO is BPD_Grouping) || 
					bpdO is BPD_PropertySet || bpdO is BPD_SubProcess)
				{
					itsList.Add(myEntry.Value);
					continue;
				}

				// Any other child counts as a target only if it has at least one supplier; a child
				// value that is not a BPD_Object makes this call throw.
				System.Collections.ArrayList ListOfSuppliers = (myEntry.Value as BPD_Object).GetSupplierList();

				if(ListOfSuppliers != null && ListOfSuppliers.Count > 0)
				{					
					itsList.Add(myEntry.Value);
					ListOfSuppliers = null;
					continue;
				}
			}

			return(itsList);
		}

		/// <summary>
		/// Virtual copy
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public virtual void Copy(BPD_Process x, BPD_Process y)
		{		
			// Only SuppressJoinFailure, EnableInstanceCompensation and the AddHoc condition ID are
			// copied onto x; the cached expression is not, so x resolves it again from its own
			// tree on first read.
			base.Copy(x, y);
			
			x.SuppressJoinFailure = y.SuppressJoinFailure;
			x.EnableInstanceCompensation = y.EnableInstanceCompensation;

            x.AddHocCompletionConditionID = y.AddHocCompletionConditionID;
		}

		public BPD_Process(BPMNTree itsTree, string itsID):base()
		{
			XBPD_Process();
			ID = itsID;            
			Tree = itsTree;
		}

		private void XBPD_Process()
		{

		}

		/// <summary>
		/// Virtual OnDeSerialize
		/// </summary>
		/// <param name="theModel"></param>
		public override void OnDeSerialize(BPTree theModel)
		{
		}

		public override string UniqueID()
		{
			// The "pr" prefix sets process IDs apart from other object kinds that share the base
			// scheme.
			return "pr"+base.UniqueID();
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
			return base.Move(FromParentObject, ToParentObject);
		}

		/// <summary>
		/// Returns index value for the TreeNode that represents this class
		/// </summary>

		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.BPMNProcess;
		}

        public BPD_Process():base()
		{
			XBPD_Process();

		}
		
		protected override Color getRenderColor()
		{
			return System.Drawing.Color.Black;
		}

		public override void SetParentEx(BPObject itsParent)
		{
			// The base call runs first so ParentDiagram reflects the new parent before the process
			// registers with it.
			base.SetParentEx(itsParent);
			
			// Being placed under a pool makes this the pool's process, replacing whatever was
			// there.
			if (itsParent is BPD_Pool)
				(itsParent as BPD_Pool).Process = this;

			if (ParentDiagram != null)
				ParentDiagram.Processes.Add(this);
		}

		public override void DetachFromParent()
		{
			// Detachment undoes SetParentEx while Parent and ParentDiagram are still set, which is
			// why the base call comes last.
			if (Parent is BPD_Pool)
				(Parent as BPD_Pool).Process = null;

			if (ParentDiagram != null)
				ParentDiagram.Processes.Remove(this);

			base.DetachFromParent();
		}
		#region RenderValueMembers
		protected override string getRenderName()
		{
			return base.getRenderName();
		}
		#endregion
		#region Behaviors
		public override object OnOpenRequest()
		{
			return null;
		}
		#endregion
	}
}
