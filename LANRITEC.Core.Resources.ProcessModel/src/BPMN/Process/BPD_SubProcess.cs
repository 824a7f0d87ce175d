/*
 * Represents a BPMN sub-process whose reference getters depend on SubProcessType. Embedded lists
 * its graphical children, Independent links to an external diagram and process and carries
 * input/output property maps, and Reference points at another sub-process. References to
 * expressions, diagrams, processes and sub-processes persist as ID strings. They are resolved
 * lazily through the owning BPMNTree's collections into cached fields. The DiagramRef getter can
 * also rename the object and post a tree modification when a link to an Independent diagram cannot
 * be resolved.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process
{
	using System;
	using System.Collections;

	/// <summary>
	/// A set of tasks
	/// </summary>
	[Serializable]
	public class BPD_SubProcess : BPD_Activity, IActivityObjectAttr, ISubProcessObjectAttr
	{
        /// <summary>
        /// Created on first access by either the Performers getter or its setter.
        /// </summary>
        private ArrayList fPerformers = null;
        /// <summary>
        /// Static counter shared by every sub-process, feeding DefaultName.
        /// </summary>
        private static int fNextSequenceNumber = 1;

		/// <summary>
		/// Gates the reference getters: ProcessRef, InputPropertyMaps and OutputPropertyMaps need
		/// Independent, SubProcessRef needs Reference, and GraphicalElements needs Embedded.
		/// </summary>
		public enum SubProcessTypes
		{
			Embedded = 0,
            Independent = 1,
            Reference = 2
		}
        /// <summary>
        /// Defaults to Embedded, so until the type changes GraphicalElements is the only type-gated
        /// getter that returns a value.
        /// </summary>
        private SubProcessTypes fSubProcessType = SubProcessTypes.Embedded;

		private bool fAdHoc;
        private BPD_Activity.AdHocOrderings fAdHocOrdering;
        private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression fAdHocCompletionCondition;
		[System.ComponentModel.Browsable (false)] public string AdHocCompletionConditionID;

		/// <summary>
		/// Persisted half of DiagramRef. It is either an ID looked up in BPMN_Diagrams or, when it
		/// starts with "//", an expression passed to the project's EvaluateXPath.
		/// </summary>
		public string DiagramRefID;
		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram fDiagramRef = null;

		private BPD_Process fProcessRef = null;
		[System.ComponentModel.Browsable (false)] public string ProcessRefID;

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("SubProcess reference ID"), System.ComponentModel.Browsable (false)] public string SubProcessRefID;
		private BPD_SubProcess fSubProcessRef = null;

		private string fProcessName;

		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections.BPD_ExpressionCollection  fInputPropertyMaps = null;
		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections.BPD_ExpressionCollection fOutputPropertyMaps = null;

		/// <summary>
		/// Buffer rebuilt on every GraphicalElements read; all callers receive this same list
		/// instance.
		/// </summary>
		private ArrayList fGraphicalElements = null;

		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Transaction fTransaction;
		private bool fIsATransaction;

		private int fMaximum;
		private int fCounter;
		private BPD_Activity.LoopFlowConditions fLoopFlowCondition;
		private BPD_Activity.InstanceGenerations fInstanceGeneration;
		public string LoopFlowComplexExpressionID;
		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression fLoopFlowComplexExpression;

		public BPD_SubProcess(BPMNTree itsTree, string itsID) : base()
		{
			XBPD_SubProcess();
			ID = itsID;
			Tree = itsTree;
		}
		/// <summary>
		/// Shared initializer for both constructors; it resets the property map collections so they
		/// are recreated on demand.
		/// </summary>
		private void XBPD_SubProcess()
		{
			fInputPropertyMaps = null;

			fOutputPropertyMaps = null;
		}

		public override void Accept(BP_BaseVisitor visitor)
		{
			Accept<BPD_SubProcess>(this, visitor);
		}
		public override string UniqueID()
		{
			return "sp" + base.UniqueID();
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
		[System.ComponentModel.Category("IActivityObjectAttr"), System.ComponentModel.Description("Type of BPMN activity")] public BPD_Activity.ActivityTypes ActivityType
		{
			get
			{
				return BPD_Activity.ActivityTypes.SubProcess;
			}
		}

		[System.ComponentModel.Category("IActivityObjectAttr"), System.ComponentModel.Description("Activity status")] public BPD_Activity.ActivityStatuses Status
		{
			get
			{
				return fActivityStatus;
			}
			set
			{
				this.fActivityStatus = value;
			}
		}

		/// <summary>
		/// Exposes the inherited Property collection under the interface name Properties; there is
		/// no setter.
		/// </summary>
		[System.ComponentModel.Category("IActivityObjectAttr")]
		[System.ComponentModel.Description("Properties collection")]
		[System.Xml.Serialization.XmlIgnore]
		public override BPMN.Collections.BPD_PropertyCollection Properties
		{
			get
			{
				return base.Property;
			}
		}

		[System.ComponentModel.Category("IGraphicalObjectAttr"), System.ComponentModel.Description("Performers collection")] public ArrayList Performers
		{
			get
			{
                if (fPerformers == null)
					fPerformers = new ArrayList(); // Performer
				return fPerformers;
			}
			// The setter does not replace the list. It adds the assigned value as a single
			// element, so assigning an ArrayList nests it inside fPerformers. A null value is
			// ignored.
			set
			{
				if (fPerformers == null)
					fPerformers = new ArrayList();
                if (value != null)
                    fPerformers.Add(value);
			}
		}

		/// <summary>
		/// Declared new to hide the inherited member while sharing the fInputSets field; an empty
		/// collection is created on read, so the getter never returns null even after null is
		/// assigned.
		/// </summary>
		[System.ComponentModel.Category("IActivityObjectAttr"),
		System.Xml.Serialization.XmlIgnore,
		System.ComponentModel.Browsable (false),
		System.ComponentModel.Description("Defines data requirements for input to the activity")]
		public new BPMN.Collections.InputSetCollection InputSets
		{
			get
			{
				if (fInputSets == null)
					fInputSets = new BPMN.Collections.InputSetCollection();
				return fInputSets;
			}
			set
			{
				// cast, because of object TPBehavior requirements
				fInputSets = (BPMN.Collections.InputSetCollection) value;
			}
		}

		[System.ComponentModel.Category("IActivityObjectAttr"),
		System.Xml.Serialization.XmlIgnore,
		System.ComponentModel.Browsable (false),
		System.ComponentModel.Description("Defines data requirements for output from the activity")]
		public new BPMN.Collections.OutputSetCollection OutputSets
		{
			get
			{
				if (fOutputSets == null)
					fOutputSets = new BPMN.Collections.OutputSetCollection();
				return fOutputSets;
			}
			set
			{
				// cast, because of object TPBehavior requirements
                fOutputSets = (BPMN.Collections.OutputSetCollection)value;
			}
		}

		/// <summary>
		/// Getter only: the collection is created on first read and is then changed in place.
		/// </summary>
		[System.ComponentModel.Category("IActivityObjectAttr"),
		System.Xml.Serialization.XmlIgnore,
		System.ComponentModel.Description("Defines inputset outputset relationships")]
		public new BPMN.Collections.BPD_ExpressionCollection IORules
		{
			get
			{
				if (fIORules == null)
					fIORules = new BPMN.Collections.BPD_ExpressionCollection();
				return fIORules;
			}
		}

		[System.ComponentModel.Category("IActivityObjectAttr"), System.ComponentModel.Description("Defines number of Tokens that must arrive from a single sequence flow before activity can start")] public int StartQuantity // TP_XSD_xs_int
		{
			get
			{
				return fStartQuantity;
			}
			set
			{
				fStartQuantity = value;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("The process is AdHoc")] public bool AdHoc// TP_XSD_xs_Boolean
		{
			get
			{
				return fAdHoc;
			}
			set
			{
				fAdHoc = value;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr")] [System.ComponentModel.Description("The process ordering is AdHoc")] public BPD_Activity.AdHocOrderings AdHocOrdering // TP_XSD_EnumerationEx
		{
			get
			{
				return fAdHocOrdering;
			}
			set
			{
				fAdHocOrdering = value;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"),
		System.Xml.Serialization.XmlIgnore,
		System.ComponentModel.Description("Expression which tests for completion of AdHoc process")]
		
		public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression AdHocCompletionCondition
		{
			get
			{
				// Resolved once by ID from BPMN_Expressions. Tree must be a BPMNTree for the cast,
				// and assigning null keeps the ID so it resolves again.
				if (fAdHocCompletionCondition == null && AdHocCompletionConditionID != null)
					fAdHocCompletionCondition = ((BPMNTree) Tree).BPMN_Expressions[AdHocCompletionConditionID]; // casting for TPBehavior
				return fAdHocCompletionCondition;
			}
			set
			{

				fAdHocCompletionCondition = value;
				if (fAdHocCompletionCondition != null)
					AdHocCompletionConditionID = fAdHocCompletionCondition.ID;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("Process reference. If the type is independent then the ID of the referenced Process must be included"), System.Xml.Serialization.XmlIgnore] public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram DiagramRef
		{
			get
			{
				// The tree's diagram collection is tried first; a null or empty ID skips all
				// lookups and returns the cached field.
				if (fDiagramRef == null && DiagramRefID != null && DiagramRefID != "")
					fDiagramRef = ((BPMNTree) Tree).BPMN_Diagrams[DiagramRefID];

                // Fallbacks when the ID is set but not found in the tree. A ".xoml" ID on an
                // Independent sub-process returns null at once. A "//" ID is evaluated in the
                // project that contains this object, and that result is returned without being
                // cached. Otherwise an Independent sub-process is marked.
                if (fDiagramRef == null && DiagramRefID != null && DiagramRefID != "")
                {
                    if (DiagramRefID.EndsWith(".xoml") && SubProcessType == SubProcessTypes.Independent)
                        return null;

                    // When FindProject returns null, control falls through to the marking step
                    // below.
                    if (DiagramRefID.StartsWith("//"))
                    {
                        LANRITEC.Core.Resources.Workspace.IProject project = ResourcesPlugin.Workspace.FindProject(this);
                        if (project != null)
                            return project.EvaluateXPath(DiagramRefID) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram;
                    }

                    // We may have found the wrong file
                    // we'll make it a bad sub-process and fix it later on
                    if (!Name.StartsWith("<!> ") && SubProcessType == SubProcessTypes.Independent)
                    {
                        // The prefix test above keeps repeated reads from stacking "<!> " markers;
                        // the rename is then enqueued as a modification and posted, so a getter
                        // call can change the tree.
                        Name = "<!> " + Name;
                        Tree.EnqueueModification(this);
                        Tree.PostChanges();
                    }
                }

				return fDiagramRef;
			}
			set
			{
				// Assigning null clears only the cache; DiagramRefID stays and would be resolved
				// again, so a full unlink also needs DiagramRefID set to null.
				fDiagramRef = value;
				if (fDiagramRef != null)
					DiagramRefID = fDiagramRef.ID;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("Process reference. If the type is independent then the ID of the referenced Process must be included"), System.Xml.Serialization.XmlIgnore] public BPD_Process ProcessRef
		{
			get
			{
				// Any type other than Independent yields null, whatever is cached.
				if (SubProcessType != SubProcessTypes.Independent)
					return null;
				// The enclosing process wins and its ID is recorded, overwriting any loaded
				// ProcessRefID. The lookup in BPMN_Activities runs only when there is no enclosing
				// process.
				if (fProcessRef == null)
				{
					fProcessRef = this.EnclosingProcess;
					if (fProcessRef != null)
						ProcessRefID = fProcessRef.ID;
				}
				if (fProcessRef == null && ProcessRefID != null)
					fProcessRef = ((BPMNTree) Tree).BPMN_Activities[ProcessRefID] as BPD_Process; // casting for TPBehavior
				return fProcessRef;
			}
			set
			{
				fProcessRef = value;
				if (fProcessRef != null)
					ProcessRefID = fProcessRef.ID;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("Output property mapping expression"), System.Xml.Serialization.XmlIgnore] public BPMN.Collections.BPD_ExpressionCollection OutputPropertyMaps
		{
			get
			{
                // Null unless Independent; otherwise an empty collection is created on first read.
                // The setter stores any value, and a stored null is replaced by a new empty
                // collection on the next Independent read.
                if (SubProcessType != SubProcessTypes.Independent)
                    return null;
				if (fOutputPropertyMaps == null)
					fOutputPropertyMaps = new BPMN.Collections.BPD_ExpressionCollection();
				return fOutputPropertyMaps;
			}
			set
			{
				fOutputPropertyMaps = value;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("Input property mapping expression"), System.Xml.Serialization.XmlIgnore] public BPMN.Collections.BPD_ExpressionCollection InputPropertyMaps
		{
			get
			{
                // Same gating and lazy creation as OutputPropertyMaps.
                if (SubProcessType != SubProcessTypes.Independent)
                    return null;
				if (fInputPropertyMaps == null)
					fInputPropertyMaps = new BPMN.Collections.BPD_ExpressionCollection();
				return fInputPropertyMaps;
			}
			set
			{
				fInputPropertyMaps = value;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.Xml.Serialization.XmlIgnore, System.ComponentModel.Description("SubProcess reference")] public BPD_SubProcess SubProcessRef
		{
			get
			{
                // Only Reference sub-processes resolve. The ID is looked up in BPMN_Activities,
                // and an entry that is not a BPD_SubProcess gives null.
                if (SubProcessType != SubProcessTypes.Reference)
                    return null;
                if (fSubProcessRef == null && SubProcessRefID != null)
					fSubProcessRef = ((BPMNTree) Tree).BPMN_Activities[SubProcessRefID] as BPD_SubProcess; // TPBehavior
				return fSubProcessRef;
			}
			set
			{
				fSubProcessRef = value;
				if (fSubProcessRef != null)
					SubProcessRefID = fSubProcessRef.ID;
			}
		}

		[System.ComponentModel.Category("ISubProcessObjectAttr"), System.ComponentModel.Description("If the SubProcessType is independent, then the name of the referenced Process must be included")] public string ProcessName
		{
			get
			{
				return fProcessName;
			}
			set
			{
				fProcessName = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore] public BPMN.SupportingTypes.BPD_Transaction Transaction
		{
			get
			{
				return fTransaction;
			}
			set
			{
				fTransaction = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Process is a transaction")] public bool IsATransaction // TP_XSD_xs_Boolean
		{
			get
			{
				return fIsATransaction;
			}
			set
			{
				fIsATransaction = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Maximum number of iterations")] public int Maximum // TP_XSD_xs_int
		{
			get
			{
				return fMaximum;
			}
			set
			{
				fMaximum = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Used at runtime to count the number of loops")] public int Counter // TP_XSD_xs_int
		{
			get
			{
				return fCounter;
			}
			set
			{
				fCounter = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Parallel multi-instance loops only")] public BPD_Activity.LoopFlowConditions LoopFlowCondition
		{
			get
			{
				return fLoopFlowCondition;
			}
			set
			{
				fLoopFlowCondition = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("InstanceGeneration applies only to multi instance loops")] public BPD_Activity.InstanceGenerations InstanceGeneration
		{
			get
			{
				return fInstanceGeneration;
			}
			set
			{
				fInstanceGeneration = value;
			}
		}

		[System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Complex loop flow control expression")] public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression LoopFlowComplexExpression
		{
			get
			{
				// Resolved lazily by ID, like AdHocCompletionCondition.
				if (fLoopFlowComplexExpression == null && LoopFlowComplexExpressionID != null)
					fLoopFlowComplexExpression = ((BPMNTree) Tree).BPMN_Expressions[LoopFlowComplexExpressionID]; // TPBehavior
				return fLoopFlowComplexExpression;
			}
			set
			{
				fLoopFlowComplexExpression = value;
				if (fLoopFlowComplexExpression != null)
					LoopFlowComplexExpressionID = fLoopFlowComplexExpression.ID;
			}
		}

        [System.ComponentModel.Category("BPMN SubProcess"), System.ComponentModel.Description("Sub process type")]
        public SubProcessTypes SubProcessType
        {
            get
            {
                return fSubProcessType;
            }
            set
            {
                fSubProcessType = value;
            }
        }

		[System.ComponentModel.Category("BPMN Process"), System.ComponentModel.Description("A list of all the graphical elements in the process"), System.Xml.Serialization.XmlIgnore] public ArrayList GraphicalElements
		{
			get
			{
                // Only Embedded sub-processes list graphical elements; all other types get null.
                if (SubProcessType != SubProcessTypes.Embedded)
                    return null;

				if (fGraphicalElements == null)
					fGraphicalElements = new ArrayList();
				// Cleared and refilled from Children on every read, keeping only BPD_Base values;
				// a value that is not a BPObject becomes null through the as-cast and fails the
				// type test.
				fGraphicalElements.Clear();
				BPObject theObject;
				foreach (System.Collections.DictionaryEntry pair in Children)
				{
					theObject = (pair.Value as BPObject);
                    if (theObject is BPD_Base)
                        fGraphicalElements.Add(theObject);
				}
				return fGraphicalElements;
			}
		}

		// --------------------------------- BPObject defaults and overrides ----------------------------

		public override BPTree.TreeIconIndex IconIndex()
		{
            return BPTree.TreeIconIndex.BPMNSubProcess;
		}

		public override System.Type[] AllowableParentTypes()
		{
			// A sub-process may sit under another sub-process, a process, a pool or a swimlane.
			Type[] parentList = {typeof (BPD_SubProcess), typeof (BPD_Process), typeof (BPMN.Grouping.BPD_Pool), typeof (BPMN.Grouping.BPD_Swimlane)};
			return parentList;
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			BPObject theObject;
			foreach (System.Collections.DictionaryEntry pair in Children)
			{
				// Appends to the caller's list and returns it. Objects hidden in the tree are
				// skipped, and connections are skipped unless bit 512 of the tree's VisibilityMask
				// is set. The direct cast throws for a child that is not a BPObject.
				theObject = (BPObject) pair.Value;
                if (!theObject.VisibleInTree)
                    continue;
                if (theObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection && ((theObject.Tree.VisibilityMask & 512L) == 0))
                {
                    continue;
                }
                if (theObject != null)
					itsChildren.Add(theObject);
			}
            return itsChildren;
        }

		public override string DefaultName()
		{
            string s = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_SubProcess");
            // Post-increment: the first call gets suffix 1.
            return s + " " + fNextSequenceNumber++;
		}

		public virtual void Copy(BPD_SubProcess x, BPD_SubProcess y)
		{
			// Only base state is copied; none of the sub-process fields are copied here.
			base.Copy(x, y);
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

		public BPD_SubProcess() : base()
		{
			XBPD_SubProcess();
		}
	}
}
