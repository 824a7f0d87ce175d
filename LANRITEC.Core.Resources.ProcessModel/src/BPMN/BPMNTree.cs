/*
 * Keeps the BPMN side of a process model: one keyed collection per kind of BPMN object
 * (activities, events, gateways, connections, diagrams and so on) next to the base BPTree data.
 * Loading runs OnDeSerialize once per object to sort it into a collection by its runtime type, and
 * ParseMetaCollection then links each object to its parent through ParentID. Saving runs the other
 * way, with OnGetSerializeCandidates gathering the values of every collection. ProcessModelRoot
 * and BPMNRoot build the top of the hierarchy on first read and cache it. ReHome drops the cached
 * model root, and emptying BPMN_MeasurePoints lets BPMNRoot be created again. The lookup methods
 * scan the collections linearly, and the Enqueue overrides drop changes to objects that sit in a
 * frozen diagram.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	/// <summary>
	/// The protected f-prefixed fields back the BPMN_ properties one to one, so a subclass can use
	/// either the field or the property and reach the same collection object.
	/// </summary>
	public class BPMNTree:BPTree
	{
		private BPObject sectionRoot = null;

        /// <summary>
        /// Read only by the BPMNRoot getter. When it is true at the moment the root measure point
        /// is first created, three extra child measure points are added under it. Changing it later
        /// has no effect on a root that already exists.
        /// </summary>
        private bool classicbpr = false;
		/// <summary>
		/// Single-bit flags that are combined into VisibilityMask. Each value is a distinct power
		/// of two, so adding them gives the same result as OR-ing them.
		/// </summary>
		public const long SHOW_PROPERTIES = 0x80L;
		public const long SHOW_METRICS = 0x100L;
		public const long SHOW_CONNECTORS = 0x200L;
		public const long SHOW_DATAOBJECTS = 0x400L;
		public const long SHOW_ANNOTATIONS = 0x800L;
		public const long SHOW_GROUPINGS = 0x1000L;
		/// <summary>
		/// Sums five of the flags: 0x80 + 0x100 + 0x400 + 0x800 + 0x1000 = 0x1D80. Of the
		/// single-bit SHOW_ flags above, only SHOW_CONNECTORS (0x200) is left out. XBPMNTree
		/// assigns this value to VisibilityMask.
		/// </summary>
		public const long SHOW_DEFAULT = SHOW_PROPERTIES + SHOW_METRICS + SHOW_DATAOBJECTS + SHOW_ANNOTATIONS + SHOW_GROUPINGS;
		public const long SHOW_ACTIVEFLOW_OBJECTS = 0x75L;

		
		/// <summary>
		/// Each BPMN collection below is created in XBPMNTree, filled by OnDeSerialize with the
		/// object's ID as key, emptied by Clear and read back by OnGetSerializeCandidates. The
		/// public BPMN_ properties return these same collection objects.
		/// </summary>
		protected BPD_EntityCollection fEntities;
        protected BPD_RoleCollection fRoles;
        protected BPD_RuleCollection fRules;
        protected BPD_ParticipantCollection fParticipants;
		
        /// <summary>
        /// Cache behind ProcessModelRoot. Null means the next read builds the whole top level
        /// again, and only ReHome sets it back to null.
        /// </summary>
        private BPObject fProcessModelRoot = null;

        private DFControllerBase fController = null;


        protected BPObjectCollection fWebServices;
        protected BPObjectCollection fBPMNTransactions;
        protected BPObjectCollection fBPMNSettings;

        /// <summary>
        /// Holds CoMap objects. Unlike its neighbours it has no f prefix, and outside code reaches
        /// it through BPMN_CoMaps.
        /// </summary>
        protected BPObjectCollection CoMaps;

		protected BPD_ExpressionCollection fExpressions;
		protected BPD_EventTriggerCollection fEventTriggers;
		protected BPD_ConnectionCollection fConnections;
		protected BPD_MeasurePointCollection fMeasurePoints;
		protected BPD_DiagramCollection fDiagrams;
		protected BPD_ArtifactCollection fArtifacts;
		protected BPD_EventCollection fEvents;
		protected BPD_MessageCollection fMessages;
		protected BPD_GateWayCollection fGateWays;
		protected BPD_GroupingCollection fPools;
		/// <summary>
		/// OnDeSerialize replaces it with the loaded instance. The Settings getter hooks it under
		/// base.Settings the first time the model root exists while base.Settings.Metrics is still
		/// null.
		/// </summary>
		private BPD_MetricsSettings fMetricsSettings = null;
		protected BPD_ActivityCollection fActivities;
		protected InputSetCollection fInputSets;
		protected OutputSetCollection fOutputSets;
		protected BPD_AssignmentCollection fAssignments;
		protected BPD_PropertyCollection fProperties;
		protected BPD_GateCollection fGates;
        
        /// <summary>
        /// Delegates to the static CoMap.Mappings. The objects held in BPMN_CoMaps are not
        /// consulted here.
        /// </summary>
        public ArrayList CoMappingsOf(BPObject root)
        {
            return CoMap.Mappings(root);
        }

        /// <summary>
        /// Drops only the cached root. The next read of ProcessModelRoot creates a new
        /// BP_Department and moves BPMNRoot, Settings, OrganizationRoot, Root and RootWorkflow
        /// under it. The old root keeps its own Children entries.
        /// </summary>
        public void ReHome()
        {
            fProcessModelRoot = null;
        }

		/// <summary>
		/// Declared without override. Code that reads Settings through a BPTree reference therefore
		/// gets base.Settings directly, and the metrics attachment below does not run for that
		/// read.
		/// </summary>
		public BPTreeSettings Settings
		{
			get{
				// Nothing is attached until fProcessModelRoot exists. The ProcessModelRoot getter
				// assigns that field before it reads Settings, so the first build of the model
				// root is where MetricsSettings normally joins base.Settings. The Metrics null
				// check keeps it from being added twice.
				if (base.Settings!=null && fProcessModelRoot != null)
				{
					if(base.Settings.Metrics == null) 
					{
						base.Settings.Metrics = MetricsSettings;
						base.Settings.Children.Add(MetricsSettings.ID, MetricsSettings);
						MetricsSettings.Parent = base.Settings;
					}
				}
				return base.Settings;
			}
			set { base.Settings = value;}
		}

        [XmlIgnore]
        public BPObject SectionRoot
        {
            get { return sectionRoot; }
            set { sectionRoot = value; }
        }

        /// <summary>
        /// Has to be set before BPMNRoot is first read on an empty measure-point collection; only
        /// that read creates the default measure points.
        /// </summary>
        [XmlIgnore]
        public bool ClassicBPRTree
        {
            get { return classicbpr; }
            set { classicbpr = value; }
        }

        [XmlIgnore]
        public BPObject ProcessModelRoot
        {
            get
            {
                if (fProcessModelRoot == null)
                {
                    // The model root is a department with the fixed ID PROCESS_MODEL_ROOT_ID, no
                    // parent and a locked structure. It is stored in the field before anything
                    // else is attached, so the nested ProcessModelRoot and Settings reads below
                    // return it instead of building a second root.
                    fProcessModelRoot = new BP_Department(this, PROCESS_MODEL_ROOT_ID);

                    fProcessModelRoot.Name = "Model";
                    fProcessModelRoot.Parent = null;
                    fProcessModelRoot.IsStructureLocked = true;
                    // MODEL
                    if (BPMNRoot != null)
                    {
                        // Reading BPMNRoot may create measure point "1" and add it to
                        // Root.Children. Here it is also listed under the model root and its
                        // Parent is moved there, so it sits in two child lists. When Root is null,
                        // BPMNRoot is null and Settings is not attached either.
                        fProcessModelRoot.Children.Add(BPMNRoot.ID, BPMNRoot);
                        BPMNRoot.ParentID = fProcessModelRoot.ID;
                        BPMNRoot.Parent = ProcessModelRoot;
                        // This read of Settings runs the attach step in the Settings getter,
                        // because fProcessModelRoot is no longer null. MetricsSettings therefore
                        // becomes a child of Settings before Settings itself is placed and locked
                        // under the model root.
                        Settings.Parent = ProcessModelRoot;
                        Settings.Name = ProcessModelPlugin.Message.GetString("Default.Settings.Name");
                        fProcessModelRoot.Children.Add(Settings.ID, Settings);
                        Settings.IsStructureLocked = true;
                    }
                    // ORG
                    if (OrganizationRoot != null)
                    {
                        // Parent, ParentDepartmentID and ParentID are all pointed at the model
                        // root, and SetParentEx is called as well. The department is then locked
                        // like the other top-level nodes.
                        OrganizationRoot.Parent = fProcessModelRoot;
                        OrganizationRoot.ParentDepartmentID = fProcessModelRoot.ID;
                        OrganizationRoot.ParentID = fProcessModelRoot.ID;
                        BP_Department bodOrg = OrganizationRoot;
                        bodOrg.SetParentEx(fProcessModelRoot);
                        bodOrg.IsStructureLocked = true;
                    }

                    // PROCESS FLOW
                    if (Root != null)
                        (fProcessModelRoot as BP_Department).Children[Root.ID] = Root;
                    // Root and RootWorkflow() are written through the key indexer rather than Add.
                    // RootWorkflow() is called up to three times here, so it has to return the
                    // same object each time for the entry to hold that object under its own ID.
                    if (RootWorkflow() != null)
                        (fProcessModelRoot as BP_Department).Children[RootWorkflow().ID] = RootWorkflow();

                }
                // Later reads return the cached root unchanged, even if Root, OrganizationRoot or
                // BPMNRoot have been replaced in the meantime. ReHome is needed to rebuild it.
                return fProcessModelRoot;
            }
        }

		[XmlIgnore]
		public DFControllerBase ODController
		{
			get{ return fController; }
			set{ fController = value;}
		}
        
		// SECTION FOR EXTENDED COLLECTIONS IN THE BPD AOM
        #region extended collections
		[XmlIgnore]
		public BPD_EntityCollection BPMN_Entities
		{
			// The collection properties carry XmlIgnore, so XmlSerializer skips them, and their
			// members are written one by one through OnGetSerializeCandidates. Each setter swaps
			// the whole collection. Clear, the lookups and serialization all call members on it,
			// so it must stay non-null.
			get{ return fEntities; }
			set{ fEntities = value;}
		}
        
		[XmlIgnore]
		public BPD_RoleCollection BPMN_Roles
		{
			get{ return fRoles; }
			set{ fRoles = value;}
		}
        
		[XmlIgnore]
		public BPD_RuleCollection BPMN_Rules
		{
			get{ return fRules; }
			set{ fRules = value;}
		}

		[XmlIgnore]
		public BPD_ParticipantCollection BPMN_Participants
		{
			get{ return fParticipants; }
			set{ fParticipants = value;}
		}
        
		[XmlIgnore]
		public BPObjectCollection BPMN_WebServices
		{
			get{ return fWebServices; }
			set{ fWebServices = value;}
		}
        
		[XmlIgnore]
		public BPObjectCollection BPMN_Transactions
		{
			get{ return fBPMNTransactions; }
			set{ fBPMNTransactions = value;}
		}
        
		[XmlIgnore]
		public BPObjectCollection BPMN_Settings
		{
			get{ return fBPMNSettings; }
			set{ fBPMNSettings = value;}
		}
        
		[XmlIgnore]
		public BPObjectCollection BPMN_CoMaps
		{
			get{ return CoMaps; }
			set{ CoMaps = value;}
		}

		[XmlIgnore]
		public BPD_ExpressionCollection BPMN_Expressions
		{
			get{ return fExpressions; }
			set{ fExpressions = value;}
		}
		[XmlIgnore]
		public BPD_EventTriggerCollection BPMN_EventTriggers
		{
			get{ return fEventTriggers; }
			set{ fEventTriggers = value;}
		}
		[XmlIgnore]
		public BPD_ConnectionCollection BPMN_Connections
		{
			get{ return fConnections; }
			set{ fConnections = value;}
		}
		[XmlIgnore]
		public BPD_MeasurePointCollection BPMN_MeasurePoints
		{
			get{ return fMeasurePoints; }
			set{ fMeasurePoints = value;}
		}
		[XmlIgnore]
		public BPD_DiagramCollection BPMN_Diagrams
		{
			get{ return fDiagrams; }
			set{ fDiagrams = value;}
		}
		[XmlIgnore]
		public BPD_ArtifactCollection BPMN_Artifacts
		{
			get{ return fArtifacts; }
			set{ fArtifacts = value;}
		}
		[XmlIgnore]
		public BPD_EventCollection BPMN_Events
		{
			get{ return fEvents; }
			set{ fEvents = value;}
		}
		[XmlIgnore]
		public BPD_MessageCollection BPMN_Messages
		{
			get{ return fMessages; }
			set{ fMessages = value;}
		}
		[XmlIgnore]
		public BPD_GateWayCollection BPMN_GateWays
		{
			get{ return fGateWays; }
			set{ fGateWays = value;}
		}
		[XmlIgnore]
		public BPD_GroupingCollection BPMN_Pools
		{
			get{ return fPools; }
			set{ fPools = value;}
		}

		/// <summary>
		/// Not a collection and not emptied by Clear. OnGetSerializeCandidates adds it to the
		/// output list on every call.
		/// </summary>
		[XmlIgnore]
		public BPD_MetricsSettings MetricsSettings
		{
			get{ return fMetricsSettings; }
			set{ fMetricsSettings = value;}
		}
		[XmlIgnore]
		public BPD_ActivityCollection BPMN_Activities
		{
			get{ return fActivities; }
			set{ fActivities = value;}
		}

		/// <summary>
		/// InputSet and OutputSet objects are sorted into these two collections in the last branch
		/// of OnDeSerialize, where they are also passed on to base.OnDeSerialize.
		/// </summary>
		[XmlIgnore]
		public InputSetCollection BPMN_InputSets
		{
			get { return fInputSets; }
			set { fInputSets = value; }
		}

		[XmlIgnore]
		public OutputSetCollection BPMN_OutputSets
		{
			get { return fOutputSets; }
			set { fOutputSets = value; }
		}

		[XmlIgnore]
		public BPD_AssignmentCollection BPMN_Assignments
		{
			get{ return fAssignments; }
			set{ fAssignments = value;}
		}

		[XmlIgnore]
		public BPD_PropertyCollection BPMN_Properties
		{
			get{ return fProperties; }
			set{ fProperties = value;}
		}
		
		[XmlIgnore]
		public BPD_GateCollection BPMN_Gates
		{
			get{ return fGates; }
			set{ fGates = value;}
		}
        #endregion

        public BPMNTree()
            : base()
        {
            // The base constructor runs first. The BPMN collections, MetricsSettings and
            // VisibilityMask exist only after XBPMNTree returns.
            XBPMNTree();
        }

		/// <summary>
		/// Clears the base tree and then every BPMN collection. MetricsSettings stays as it is.
		/// </summary>
		public override void Clear()
		{
			// Base data goes first, then each collection is emptied in place, so any code holding
			// a reference to a collection sees it empty. fProcessModelRoot is not reset. Because
			// BPMN_MeasurePoints ends up empty, the next BPMNRoot read creates measure point "1"
			// again if Root is set.
			base.Clear();

			BPMN_Activities.Clear();
			BPMN_Artifacts.Clear();
			BPMN_Diagrams.Clear();
			BPMN_Events.Clear();
			BPMN_Gates.Clear();
			BPMN_GateWays.Clear();
			BPMN_Pools.Clear();
			BPMN_Properties.Clear();
			BPMN_EventTriggers.Clear();
			BPMN_Connections.Clear();
			BPMN_MeasurePoints.Clear();
			BPMN_Expressions.Clear();
			BPMN_Participants.Clear();
			BPMN_Assignments.Clear();
			BPMN_Entities.Clear();
			BPMN_Roles.Clear();
			BPMN_WebServices.Clear();
			BPMN_Transactions.Clear();
			BPMN_Settings.Clear();
			BPMN_CoMaps.Clear();
            BPMN_OutputSets.Clear();
            BPMN_InputSets.Clear();
			BPMN_Messages.Clear();
			BPMN_Rules.Clear();

		}

		public override Adapter.ODComponentAdapter MakeAdapter(object adaptableObject, Type adapterType)
		{
			return null;
		}

        /// <summary>
        /// Adds every BPMN object type this tree stores to the caller's list, after the types the
        /// base adds.
        /// </summary>
        public override void GetTypesToSerialize(ArrayList theList)
        {
            base.GetTypesToSerialize(theList);

            theList.Add(typeof(BPD_Expression));
            theList.Add(typeof(BPD_Assignment));
            theList.Add(typeof(BPD_Entity));
            theList.Add(typeof(BPD_Message));
            theList.Add(typeof(BPD_Role));
            theList.Add(typeof(BPD_Rule));
            theList.Add(typeof(BPD_Transaction));
            theList.Add(typeof(BPD_WebService));
            theList.Add(typeof(BPD_Participant));

			theList.Add(typeof(BPD_Object));
			theList.Add(typeof(BPD_Base));

            theList.Add(typeof(BPD_Activity));
            theList.Add(typeof(BPD_Process));
            theList.Add(typeof(BPD_SubProcess));
            theList.Add(typeof(BPD_Event));
            theList.Add(typeof(BPD_StartEvent));
            theList.Add(typeof(BPD_Pool));
			theList.Add(typeof(BPD_Swimlane));
            theList.Add(typeof(BPD_IntermediateEvent));
            theList.Add(typeof(BPD_EndEvent));
            theList.Add(typeof(BPD_MessageFlow));
            theList.Add(typeof(BPD_SequenceFlow));
            theList.Add(typeof(BPD_Association));
            theList.Add(typeof(BPD_Diagram));
            theList.Add(typeof(BPD_Task));
            theList.Add(typeof(BPD_EventTrigger));
            theList.Add(typeof(BPD_Property));
            theList.Add(typeof(BPD_Gate));
            theList.Add(typeof(BPD_Gateway));
            theList.Add(typeof(BPD_AND));
            theList.Add(typeof(BPD_OR));
            theList.Add(typeof(BPD_XOR));
            theList.Add(typeof(BPD_Complex));
            theList.Add(typeof(BPD_MeasurePoint));
            theList.Add(typeof(BPD_Artifact));
            theList.Add(typeof(BPD_EndEventResult));
			theList.Add(typeof(BPD_MetricsSettings));


			theList.Add(typeof(_SendTask));
			theList.Add(typeof(_ReceiveTask));
			theList.Add(typeof(_SendTask));
			theList.Add(typeof(_ServiceTask));
			theList.Add(typeof(_UserTask));
			theList.Add(typeof(_ManualTask));
			theList.Add(typeof(_ScriptTask));

        	theList.Add(typeof(BPD_AFProperty));
			theList.Add(typeof(ExtensionSettings));
			theList.Add(typeof(CoMap));
			theList.Add(typeof(InputSet));
			theList.Add(typeof(OutputSet));
		}

		protected override void OnUpdateChangeStatistics(BPObject theObject)
		{
			// After the base statistics, any BPD_Base that has an owning diagram stamps that
			// diagram's ModificationDate with the current UTC time, so editing one node marks its
			// whole diagram as changed. Objects with no ParentDiagram get only the base handling.
			base.OnUpdateChangeStatistics (theObject);
			if (theObject is BPD_Base)
			{
				BPD_Base aNode = theObject as BPD_Base;
				if(aNode.ParentDiagram != null)
					aNode.ParentDiagram.ModificationDate = DateTime.UtcNow;
			}
		}

		public override void CreateTestHierarchy()
		{
			// The base hierarchy is built first and BPMNRoot is read afterwards. The default
			// diagram is therefore created under measure point "1" only when the base call has set
			// Root; otherwise BPMNRoot is passed as null.
			base.CreateTestHierarchy ();
			BPD_CreateDiagramTransaction dt = new BPD_CreateDiagramTransaction("create diagram", this, BPMNRoot, "", "System", "Default diagram", true, null);
			if(dt!=null)
				dt.Do();
		}

		/// <summary>
		/// A new measure point takes its tree from itsRoot and is constructed with an empty ID,
		/// which UniqueID then replaces. It is added to BPMN_MeasurePoints before SetParentEx links
		/// it under itsRoot. It stays editable (IsStructureLocked false), unlike the locked root.
		/// </summary>
		private BPD_MeasurePoint AddMeasurePoint(BPD_MeasurePoint itsRoot, string itsName, string itsDescription)
		{
			BPD_MeasurePoint aMP = new BPD_MeasurePoint(itsRoot.Tree, "");
			aMP.ID = aMP.UniqueID();
			aMP.Name = itsName;
			aMP.IsStructureLocked = false;
			aMP.Description = itsDescription;
			BPMN_MeasurePoints.Add(aMP.ID, aMP);
			aMP.SetParentEx(itsRoot);
			return aMP;
		}

        [XmlIgnore()]
        public virtual BPD_MeasurePoint BPMNRoot
        {
            get
            {
                // Without Root there is nowhere to hang the measure-point root, so null is
                // returned and nothing is created.
                if (Root == null)
                    return null;

                // The root measure point always lives under key "1". If that key is missing (on a
                // new tree, after Clear, or after a load that brought no such object), the root is
                // created; once it is present, later reads just return the stored object.
                if ((BPMN_MeasurePoints)["1"] == null)
                {
                    BPD_MeasurePoint aBPRoot = new BPD_MeasurePoint(this, "1");
                    aBPRoot.ID = "1";
                    aBPRoot.Tree = this;
                    aBPRoot.Name = ProcessModelPlugin.Message.GetString("Default.Root.Name");
                    aBPRoot.IsStructureLocked = true;
                    aBPRoot.Description = ProcessModelPlugin.Message.GetString("Default.Root.Description");
                    aBPRoot.ParentID = Root.ID;
                    aBPRoot.Parent = Root;
                    // Added under Root here. A later build of ProcessModelRoot also lists it under
                    // the model root and moves its Parent there.
                    Root.Children.Add(aBPRoot.ID, aBPRoot);

                    BPMN_MeasurePoints.Add(aBPRoot.ID, aBPRoot);

                    // The three default children get fresh UniqueID values rather than fixed keys,
                    // so only their parent can be found by key.
                    if (ClassicBPRTree)
                    {
                        BPD_MeasurePoint asisMP = AddMeasurePoint(aBPRoot, ProcessModelPlugin.Message.GetString("Default.AsIs.Name"),
                            ProcessModelPlugin.Message.GetString("Default.AsIs.Description"));
                        BPD_MeasurePoint tobeMP = AddMeasurePoint(aBPRoot, ProcessModelPlugin.Message.GetString("Default.ToBe.Name"),
                            ProcessModelPlugin.Message.GetString("Default.ToBe.Description"));
                        BPD_MeasurePoint autoMP = AddMeasurePoint(aBPRoot, ProcessModelPlugin.Message.GetString("Default.Automated.Name"),
                            ProcessModelPlugin.Message.GetString("Default.Automated.Description"));

                    }
                }
                
                return (BPD_MeasurePoint)((BPD_MeasurePointCollection)BPMN_MeasurePoints)["1"];
            }
            // Stores value under key "1" whatever its own ID is, and does none of the parenting
            // that the getter does.
            set
            {
                ((BPD_MeasurePointCollection)BPMN_MeasurePoints)["1"] = value;
            }
        }

        /// <summary>
        /// The body is empty and does not call base, so TreeWalk on this tree does nothing.
        /// </summary>
        public override void TreeWalk()
        {
        }

        public override void ParseMetaCollection()
        {
            // Two passes are needed because a child may sit in a collection that is read before
            // its parent's. The first pass indexes every object by ID, and the second links each
            // object whose ParentID is in that index. For example, an activity with ParentID "d7"
            // is linked to diagram "d7" whatever the collection order. When two collections hold
            // the same ID, the later one in allOfThem wins in the index. Objects in collections
            // not listed here are neither indexed nor linked.
            base.ParseMetaCollection();
            Hashtable parentables = new Hashtable();
            IDictionary[] allOfThem = new IDictionary[] {BPMN_Diagrams, BPMN_Pools, BPMN_Events, 
															BPMN_GateWays, BPMN_Activities, BPMN_Artifacts, 
															BPMN_Gates, BPMN_Properties, BPMN_Connections, 
															BPMN_EventTriggers, BPMN_Settings, BPMN_MeasurePoints};
            foreach (IDictionary o in allOfThem)
            {
                foreach (DictionaryEntry e in o)
                {
                    BPObject theEntry = e.Value as BPObject;
                    if (theEntry != null)
                        parentables[theEntry.ID] = theEntry;
                }
            }
            foreach (IDictionary o in allOfThem)
            {
                foreach (DictionaryEntry e in o)
                {
                    BPObject theEntry = e.Value as BPObject;
                    
                    if (theEntry != null)
                        if (parentables.ContainsKey(theEntry.ParentID))
                            theEntry.SetParentEx((BPObject)parentables[theEntry.ParentID]);
                }
            }
            // Properties named "metrics" whose ParentID is "0" are placed under OrganizationRoot
            // by setting Parent and the parent's Children entry directly. This runs after the
            // generic linking, so it overrides whatever pass two did for them.
            foreach (stringBPD_PropertyEntry e in BPMN_Properties)
            {
                DictionaryEntry eo = (DictionaryEntry)e;
                BPObject theEntry = eo.Value as BPObject;
                if (theEntry != null)
                    if (theEntry.Name == "metrics" && theEntry.ParentID == "0")
                    {
                        theEntry.Parent = OrganizationRoot;
                        theEntry.Parent.Children[theEntry.ID] = theEntry;
                    }

            }

            // Runs last, so an ExtensionSettings with Rooted set ends up under its tree's Settings
            // even if pass two linked it elsewhere. Settings that are not rooted keep the parent
            // from pass two.
            foreach (stringBPObjectEntry e in BPMN_Settings)
            {
                DictionaryEntry eo = (DictionaryEntry)e;
                ExtensionSettings theEntry = eo.Value as ExtensionSettings;
                if (theEntry != null)
                    if (theEntry.Rooted)
                        theEntry.SetParentEx(theEntry.Tree.Settings);
            }
        }

        public override void ParseMetaCollection(IProgressMonitor monitor)
        {
            monitor = ProgressMonitor.MonitorFor(monitor);
            // Same steps as the overload without a monitor. Of the 100 work units, 25 are handed
            // to the base parse through a sub-monitor, and 25 are added after each of the two
            // linking passes. The using block disposes the task when parsing ends, also when an
            // exception leaves it.
            using (LANRITEC.Core.Runtime.ProgressMonitors.DisposableTask task = ProgressMonitor.Task(monitor, "Parsing BPMN meta-collection", 100))
            {
                base.ParseMetaCollection(ProgressMonitor.SubMonitorFor(monitor, 25));
                Hashtable parentables = new Hashtable();

                IDictionary[] allOfThem = new IDictionary[] {BPMN_Diagrams, BPMN_Pools, BPMN_Events, 
                                                            BPMN_GateWays, BPMN_Activities, BPMN_Artifacts, 
                                                            BPMN_Gates, BPMN_Properties, BPMN_Connections, 
                                                            BPMN_EventTriggers, BPMN_Settings, BPMN_MeasurePoints};

                foreach (IDictionary o in allOfThem)
                {
                    foreach (DictionaryEntry e in o)
                    {
                        BPObject theEntry = e.Value as BPObject;
                        if (theEntry != null)
                            parentables[theEntry.ID] = theEntry;
                    }
                }

                monitor.AddWorked(25);

                foreach (IDictionary o in allOfThem)
                {
                    foreach (DictionaryEntry e in o)
                    {
                        BPObject theEntry = e.Value as BPObject;

                        if (theEntry != null)
                            if (parentables.ContainsKey(theEntry.ParentID))
                                theEntry.SetParentEx((BPObject)parentables[theEntry.ParentID]);
                    }
                }

                monitor.AddWorked(25);

                foreach (stringBPD_PropertyEntry e in BPMN_Properties)
                {
                    DictionaryEntry eo = (DictionaryEntry)e;
                    BPObject theEntry = eo.Value as BPObject;
                    if (theEntry != null)
                        if (theEntry.Name == "metrics" && theEntry.ParentID == "0")
                        {
                            theEntry.Parent = OrganizationRoot;
                            theEntry.Parent.Children[theEntry.ID] = theEntry;
                        }

                }

                foreach (stringBPObjectEntry e in BPMN_Settings)
                {
                    DictionaryEntry eo = (DictionaryEntry)e;
                    ExtensionSettings theEntry = eo.Value as ExtensionSettings;
                    if (theEntry != null)
                        if (theEntry.Rooted)
                            theEntry.SetParentEx(theEntry.Tree.Settings);
                }
            }
        }

        public override void OnDeSerialize(BPObject obj)
        {
			// The first matching type test wins, so branch order matters whenever one type derives
			// from another; BPD_AFProperty is tested before BPD_Property, and both go to
			// BPMN_Properties. Each object is registered under its own ID before FixReferences is
			// called on it. None of the branches before the final else passes the object on to
			// base.OnDeSerialize.
			if (obj is BPD_MetricsSettings)
			{
				// The loaded settings replace the instance made in XBPMNTree. The Settings getter
				// adds it to base.Settings only while base.Settings.Metrics is null.
				MetricsSettings = obj as BPD_MetricsSettings;
				obj.FixReferences();
			}
			else if(obj is BPD_Activity){
				BPMN_Activities.Add(obj.ID, obj as BPD_Activity);
				obj.FixReferences();
			}
            else if (obj is BPD_Diagram)
			{
				BPMN_Diagrams.Add(obj.ID, obj as BPD_Diagram);
				obj.FixReferences();
			}
			else if (obj is BPD_Connection)
			{
				BPMN_Connections.Add(obj.ID, obj as BPD_Connection);
				obj.FixReferences();
			}
			else if(obj is BPD_Grouping)
			{
				BPMN_Pools.Add(obj.ID, obj as BPD_Grouping);
				obj.FixReferences();
			}
			else if (obj is BPD_Event)
			{
				BPMN_Events.Add(obj.ID, obj as BPD_Event);
				obj.FixReferences();
			}
            else if (obj is BPD_AFProperty)
            {
                BPMN_Properties.Add(obj.ID, obj as BPD_Property);
                obj.FixReferences();
            }
			else if (obj is BPD_Property)
			{
				BPMN_Properties.Add(obj.ID, obj as BPD_Property);
				obj.FixReferences();
			}
			else if (obj is BPD_Gateway)
			{
				BPMN_GateWays.Add(obj.ID, obj as BPD_Gateway);
				obj.FixReferences();
			}
			else if (obj is BPD_Gate)
			{
				BPMN_Gates.Add(obj.ID, obj as BPD_Gate);
				obj.FixReferences();
			}
			else if (obj is BPD_EventTrigger)
			{
				BPMN_EventTriggers.Add(obj.ID, obj as BPD_EventTrigger);
				obj.FixReferences();
			}
			else if (obj is BPD_Artifact)
			{
				BPMN_Artifacts.Add(obj.ID, obj as BPD_Artifact);
				obj.FixReferences();
			}
			else if (obj is BPD_MeasurePoint)
			{
				BPMN_MeasurePoints.Add(obj.ID, obj as BPD_MeasurePoint);
				obj.FixReferences();
			}
			else if (obj is BPD_Expression)
			{
				BPMN_Expressions.Add(obj.ID, obj as BPD_Expression);
				obj.FixReferences();
			}
			else if (obj is BPD_Participant)
			{
				BPMN_Participants.Add(obj.ID, obj as BPD_Participant);
				obj.FixReferences();
			}
			else if (obj is BPD_Assignment)
			{
				BPMN_Assignments.Add(obj.ID, obj as BPD_Assignment);
				obj.FixReferences();
			}
			else if (obj is BPD_Entity)
			{
				BPMN_Entities.Add(obj.ID, obj as BPD_Entity);
				obj.FixReferences();
			}
			else if (obj is BPD_Role)
			{
				BPMN_Roles.Add(obj.ID, obj as BPD_Role);
				obj.FixReferences();
			}
			else if (obj is BPD_Message)
			{
				BPMN_Messages.Add(obj.ID, obj as BPD_Message);
				obj.FixReferences();
			}
			else if (obj is BPD_Rule)
			{
				BPMN_Rules.Add(obj.ID, obj as BPD_Rule);
				obj.FixReferences();
			}
			else if (obj is BPD_WebService)
			{
				// Web services, transactions, extension settings and co-maps share the untyped
				// BPObjectCollection, so the object is added without a cast.
				BPMN_WebServices.Add(obj.ID, obj);
				obj.FixReferences();
			}
			else if (obj is BPD_Transaction)
			{
				BPMN_Transactions.Add(obj.ID, obj);
				obj.FixReferences();
			}
			else if (obj is ExtensionSettings)
			{
				BPMN_Settings.Add(obj.ID, obj);
				obj.FixReferences();
			}
			else if (obj is CoMap)
			{
				BPMN_CoMaps.Add(obj.ID, obj);
				obj.FixReferences();
			}
            else 
            {
                // Objects that match no earlier test end up here. InputSet and OutputSet are
                // stored and fixed up, and every object in this branch, sets included, is then
                // handed to base.OnDeSerialize.
                if (obj is OutputSet)
                {
                    BPMN_OutputSets.Add((obj as OutputSet).ID, obj as OutputSet);
                    obj.FixReferences();
                }
                if (obj is InputSet)
                {
                    BPMN_InputSets.Add((obj as InputSet).ID, obj as InputSet);
                    obj.FixReferences();
                }
                base.OnDeSerialize(obj);
            }
        }

        public override void OnGetSerializeCandidates(ArrayList outputList)
        {
            // Output order is the base candidates, then MetricsSettings, then the values of each
            // BPMN collection in the fixed sequence below. Keys are dropped; on load,
            // OnDeSerialize registers each object again under its own ID.
            base.OnGetSerializeCandidates(outputList);
            outputList.Add(MetricsSettings);
            foreach(stringBPD_ActivityEntry entryvar in BPMN_Activities)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_ArtifactEntry entryvar in BPMN_Artifacts)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_DiagramEntry entryvar in BPMN_Diagrams)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_EventEntry entryvar in BPMN_Events)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_GateEntry entryvar in BPMN_Gates)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_GatewayEntry entryvar in BPMN_GateWays)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_GroupingEntry entryvar in BPMN_Pools)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_PropertyEntry entryvar in BPMN_Properties)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_ConnectionEntry entryvar in BPMN_Connections)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_EventTriggerEntry entryvar in BPMN_EventTriggers)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_MeasurePointEntry entryvar in BPMN_MeasurePoints)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_ExpressionEntry entryvar in BPMN_Expressions)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_ParticipantEntry entryvar in BPMN_Participants)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_AssignmentEntry entryvar in BPMN_Assignments)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_EntityEntry entryvar in BPMN_Entities)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_RoleEntry entryvar in BPMN_Roles)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_MessageEntry entryvar in BPMN_Messages)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPD_RuleEntry entryvar in BPMN_Rules)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPObjectEntry entryvar in BPMN_WebServices)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPObjectEntry entryvar in BPMN_Transactions)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPObjectEntry entryvar in BPMN_Settings)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringBPObjectEntry entryvar in BPMN_CoMaps)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringInputSetEntry entryvar in BPMN_InputSets)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
            foreach (stringOutputSetEntry entryvar in BPMN_OutputSets)
            {
                System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entryvar;
                outputList.Add(de.Value);
            }
        }

        private void XBPMNTree()
        {
			// adding metricssettings to the classes created with the tree
			MetricsSettings = new BPD_MetricsSettings();
			// MetricsSettings is constructed without a tree, so the tree is set on it here.
			MetricsSettings.Tree = this;

			// All collections start empty. BPMNRoot, ProcessModelRoot and the default measure
			// points are built only on their first read.
			BPMN_Activities = new BPD_ActivityCollection();
			BPMN_Artifacts = new BPD_ArtifactCollection();
			BPMN_Diagrams = new BPD_DiagramCollection();
			BPMN_Events = new BPD_EventCollection();
			BPMN_Gates = new BPD_GateCollection();
			BPMN_GateWays = new BPD_GateWayCollection();
			BPMN_Pools = new BPD_GroupingCollection();
			BPMN_Properties = new BPD_PropertyCollection();
			BPMN_EventTriggers = new BPD_EventTriggerCollection();
			BPMN_Connections = new BPD_ConnectionCollection();
			BPMN_MeasurePoints = new BPD_MeasurePointCollection();
			BPMN_Expressions = new BPD_ExpressionCollection();
			BPMN_Participants = new BPD_ParticipantCollection();
			BPMN_Assignments = new BPD_AssignmentCollection();
			BPMN_Entities = new BPD_EntityCollection();
			BPMN_Roles = new BPD_RoleCollection();
			BPMN_Messages = new BPD_MessageCollection();
			BPMN_Rules = new BPD_RuleCollection();
			BPMN_WebServices = new BPObjectCollection();
			BPMN_Transactions = new BPObjectCollection();
			BPMN_Settings = new BPObjectCollection();
			BPMN_CoMaps = new BPObjectCollection();
			BPMN_OutputSets = new OutputSetCollection();
			BPMN_InputSets = new InputSetCollection();

			// the logic about which object to show goes here
            VisibilityMask = BPMNTree.SHOW_DEFAULT;
        }

		public override void OnPersistFromDatabase()
		{
			base.OnPersistFromDatabase();
		}

		public override void OnPersistToDataBase(bool WriteChangedOnly)
		{
			base.OnPersistToDataBase(WriteChangedOnly);
		}
		
		/// <summary>
		/// Returns the connections leaving theObject, matched by the ID of each connection's Source
		/// rather than by reference. For an activity, connections leaving any boundary event among
		/// its children are added too: a task T with boundary event E and flows T→A and E→B yields
		/// both flows. BPMN_Connections is scanned again for each boundary event.
		/// </summary>
		public ArrayList GetTargetsOf(BPD_Object theObject)
		{
			ArrayList alConnections = new ArrayList();
			foreach (stringBPD_ConnectionEntry e in BPMN_Connections)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPD_Connection connection = de.Value as BPD_Connection;
				if(connection != null)
					if (connection.Source != null)
						if (connection.Source.ID == theObject.ID)
							alConnections.Add(connection);
			}
			if (theObject is BPD_Activity) {
				foreach (stringBPObjectEntry child in theObject.Children) {
					DictionaryEntry childEntry = (DictionaryEntry)child;
					BPD_Event actEvent = childEntry.Value as BPD_Event;
					if (actEvent != null && actEvent.IsBoundaryEvent) {
						foreach (stringBPD_ConnectionEntry e in BPMN_Connections)
						{
							DictionaryEntry de = (DictionaryEntry)e;
							BPD_Connection connection = de.Value as BPD_Connection;
				
							if(connection!=null)
								if (connection.Source != null)
									if (connection.Source.ID == actEvent.ID)
										alConnections.Add(connection);
						}
					}
				}
			}
			return alConnections;
		}
	    
		public ArrayList GetSuppliersOf(BPD_Object theObject)
		{
			// Incoming connections are matched on the Target's ID. The result can mix types:
			// usually BPD_Connection objects, but when nothing points at theObject its only entry
			// is the parent object itself, so callers must check each item's type. With no
			// connections and no BPD_Object parent, the list is empty.
			ArrayList alConnections = new ArrayList();
			
			foreach(stringBPD_ConnectionEntry e in BPMN_Connections)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPD_Connection connection = de.Value as BPD_Connection;
				if (connection != null)
					if (connection.Target != null)
						if (connection.Target.ID == theObject.ID)
							alConnections.Add(connection);
			}

			if (alConnections != null && alConnections.Count == 0) // if we didnt find any candidates, return the parent as a supplier
				if (theObject.Parent is BPD_Object) 
					alConnections.Add(theObject.Parent);
			return alConnections;
		}

		/// <summary>
		/// Finds children by comparing ParentID strings rather than Parent references, so it works
		/// before ParseMetaCollection has linked anything. Results are grouped by collection in
		/// scan order. The object itself is left out even when its ParentID equals its own ID. Only
		/// the same twelve collections that ParseMetaCollection links are searched.
		/// </summary>
		public ArrayList FindChildrenOf(BPObject theObject)
		{
			ArrayList list = new ArrayList();
			
			foreach (stringBPD_DiagramEntry e in BPMN_Diagrams)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_GroupingEntry e in BPMN_Pools)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_EventEntry e in BPMN_Events)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}
	    
			foreach (stringBPD_GatewayEntry e in BPMN_GateWays)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_ActivityEntry e in BPMN_Activities) 
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_ArtifactEntry e in BPMN_Artifacts)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}
	    
			foreach (stringBPD_GateEntry e in BPMN_Gates)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_PropertyEntry e in BPMN_Properties)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_ConnectionEntry e in BPMN_Connections)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_EventTriggerEntry e in BPMN_EventTriggers)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPObjectEntry entryvar in BPMN_Settings)
			{
				DictionaryEntry de = (DictionaryEntry)entryvar;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}

			foreach (stringBPD_MeasurePointEntry e in BPMN_MeasurePoints)
			{
				DictionaryEntry de = (DictionaryEntry)e;
				BPObject aObj = (BPObject) de.Value;
				if (aObj.ParentID == theObject.ID && (aObj!=theObject))
					list.Add(aObj);
			}


			return list;
		}

		public BPObject FindOneByID(string ID)
		{
			// A null or empty ID returns null at once.
			if (ID == null || ID == "")
				return null;

			BPObject retVal = null;
	
			// Collections are probed by key in a fixed order and the first hit wins, so if an
			// activity and a connection share an ID, the activity is returned; FindByID returns
			// both instead. Event triggers, rules, web services, transactions and input or output
			// sets are not searched here.
			retVal = BPMN_Activities[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Connections[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Diagrams[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Pools[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Events[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_GateWays[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Artifacts[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Gates[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Properties[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Expressions[ID];
			if (retVal != null)
				return retVal;
	
			retVal = BPMN_Assignments[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Participants[ID];
			if (retVal != null)
				return retVal;
	
			retVal = BPMN_Messages[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Roles[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Entities[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_Settings[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_CoMaps[ID];
			if (retVal != null)
				return retVal;

			retVal = BPMN_MeasurePoints[ID];
			if (retVal != null)
				return retVal;

			// The base Departments and Roles are scanned entry by entry, comparing each object's
			// own ID, instead of being probed by key.
			foreach (stringBP_DepartmentEntry depentvar in Departments) 
			{
				System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)depentvar;
				retVal = (BPObject) de.Value;
				if (retVal.ID == ID)
					return retVal;
			}
	    
			foreach (stringBP_RoleEntry roleentvar in Roles) 
			{
				System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)roleentvar;
				retVal = (BPObject) de.Value;
				if (retVal.ID == ID)
					return retVal;
			}
	    
			return null;
		}

        /// <summary>
        /// Unlike FindOneByID, this collects every object whose own ID equals ID, comparing the
        /// stored object's ID rather than the dictionary key, and it also searches
        /// BPMN_EventTriggers. Rules, web services, transactions and input or output sets are not
        /// searched. Both BPMN_Roles and the base Roles are scanned.
        /// </summary>
        public ArrayList FindByID(string ID)
        {
			if (ID == null || ID == "")
				return null;

            ArrayList retVal = new ArrayList();

            foreach (stringBPD_DiagramEntry entvar in BPMN_Diagrams)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
                BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_GroupingEntry entvar in BPMN_Pools)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_EventEntry entvar in BPMN_Events)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_EventTriggerEntry entvar in BPMN_EventTriggers)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_GatewayEntry entvar in BPMN_GateWays)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ActivityEntry entvar in BPMN_Activities)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ArtifactEntry entvar in BPMN_Artifacts)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_GateEntry entvar in BPMN_Gates)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_PropertyEntry entvar in BPMN_Properties)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ConnectionEntry entvar in BPMN_Connections)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ExpressionEntry entvar in BPMN_Expressions)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_AssignmentEntry entvar in BPMN_Assignments)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ParticipantEntry entvar in BPMN_Participants)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_MessageEntry entvar in BPMN_Messages)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_RoleEntry entvar in BPMN_Roles)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }
			foreach (stringBPD_EntityEntry entvar in BPMN_Entities)
            {
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
            }

			foreach (stringBPObjectEntry entvar in BPMN_Settings)
			{
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
			}

			foreach (stringBPObjectEntry entvar in BPMN_CoMaps)
			{
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
			}

			foreach (stringBPD_MeasurePointEntry entvar in BPMN_MeasurePoints)
			{
                DictionaryEntry de = (DictionaryEntry)entvar;
				BPObject thisObj = (BPObject) de.Value;
                if (thisObj.ID == ID)
                    retVal.Add(thisObj);
			}

			foreach (stringBP_DepartmentEntry depentvar in Departments) 
			{
				DictionaryEntry de = (DictionaryEntry)depentvar;
				BPObject thisObj = (BPObject) de.Value;
				if (thisObj.ID == ID)
					retVal.Add(thisObj);
			}

			foreach (stringBP_RoleEntry roleentvar in Roles) 
			{
				DictionaryEntry de = (DictionaryEntry)roleentvar;
				BPObject thisObj = (BPObject) de.Value;
				if (thisObj.ID == ID)
					retVal.Add(thisObj);
			}

			// No match gives null rather than an empty list, the same result as a null or empty
			// ID.
			if (retVal.Count > 0)
                return retVal;
            return null;
        }


		/// <summary>
		/// Starts with an empty path. The order differs from CollectBPDChildren: here all direct
		/// children of a node are added before any of their descendants. With parent P, children A
		/// and B, and A1 under A, the list is A, B, A1, while CollectBPDChildren gives A, A1, B.
		/// </summary>
		public static void ConcordantCollectBPDChildren(ArrayList list, BPD_Base parent, bool bRecurse)
		{
			ConcordantCollectBPDChildren(list, parent, bRecurse, new ArrayList());
		}

		/// <summary>
		/// path holds the objects being collected on the way down, so a call back into one of them
		/// (diagrams that link to each other) is not followed again.
		/// </summary>
		private static void ConcordantCollectBPDChildren(ArrayList list, BPD_Base parent, bool bRecurse, ArrayList path)
		{
			// A null parent, or one already on the current path, ends the branch. For diagrams D1
			// → D2 → D1, the second visit to D1 stops at once.
			if (parent == null || path.Contains(parent))
				return;

			path.Add(parent);
			ArrayList thisList = parent.VisualObjects;
			list.AddRange(thisList);
			if (bRecurse)
			{
				for (int i = 0; i < thisList.Count; i++)
				{
					// An Independent subprocess is followed into its DiagramRef, so the referenced
					// diagram's objects are collected in place of its own; any other subprocess is
					// followed into itself. Items that are not BPD_Base become null through as and
					// are dropped by the guard.
					BPD_SubProcess sub = thisList[i] as BPD_SubProcess;
					if (sub != null)
					{
						if(sub.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
							ConcordantCollectBPDChildren(list, sub.DiagramRef, bRecurse, path);
						else
							ConcordantCollectBPDChildren(list, sub, bRecurse, path);
					}
					else
						ConcordantCollectBPDChildren(list, thisList[i] as BPD_Base, bRecurse, path);
				}
			}
			// Taking the parent off the path again means only cycles on the current branch are
			// cut. An object reached by two separate branches is collected once per branch.
			path.Remove(parent);
		}

		/// <summary>
		/// Here each child comes just before its own descendants. When bRecurse is false only the
		/// direct children are added.
		/// </summary>
		public static void CollectBPDChildren(ArrayList list, BPD_Base parent, bool bRecurse)
		{
			if (parent == null)
				return;

			// Follows VisualObjects only. It does not follow the DiagramRef of an independent
			// subprocess, and it keeps no path of visited objects.
			ArrayList thisList = parent.VisualObjects;
			for (int i = 0; i < thisList.Count; i++)
			{
				list.Add(thisList[i]);
				if (bRecurse)
					CollectBPDChildren(list, thisList[i] as BPD_Base, bRecurse);
			}
		}

        /// <summary>
        /// Names are compared with string ==, which is exact and case-sensitive, and a null Name
        /// matches objects whose Name is null. Only nine collections are searched: diagrams, pools,
        /// events, gateways, activities, artifacts, gates, properties and connections. Returns null
        /// rather than an empty list when nothing matches.
        /// </summary>
        public ArrayList FindByName(string Name)
        {
            ArrayList retVal = new ArrayList();
            DictionaryEntry de;
            BPObject thisObj;

            foreach (stringBPD_DiagramEntry entvar in BPMN_Diagrams)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_GroupingEntry entvar in BPMN_Pools)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_EventEntry entvar in BPMN_Events)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_GatewayEntry entvar in BPMN_GateWays)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ActivityEntry entvar in BPMN_Activities)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ArtifactEntry entvar in BPMN_Artifacts)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_GateEntry entvar in BPMN_Gates)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_PropertyEntry entvar in BPMN_Properties)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            foreach (stringBPD_ConnectionEntry entvar in BPMN_Connections)
            {
                de = (DictionaryEntry)entvar;
                thisObj = (BPObject)de.Value;
                if (thisObj.Name == Name)
                    retVal.Add(thisObj);
            }
            if (retVal.Count > 0)
                return retVal;
            return null;
        }

		
		public override void EnqueueModification(BPObject theObject)
		{
			// The three Enqueue overrides share this rule: a diagram is its own owner, and any
			// other BPD_Base uses its ParentDiagram. When that diagram reports IsFrozen, the
			// change is dropped silently and base is never called. Objects outside any diagram,
			// and objects that are not BPD_Base, always go through.
			BPD_Diagram owningDiagram = null;

			if(theObject is BPD_Diagram)
				owningDiagram = theObject as BPD_Diagram;
			else 
				if(theObject is BPD_Base)
					owningDiagram = (theObject as BPD_Base).ParentDiagram;
				
			if(owningDiagram != null && owningDiagram.IsFrozen())
				return;

			base.EnqueueModification (theObject);
		}
		
		/// <summary>
		/// Same frozen-diagram check as EnqueueModification, applied to additions.
		/// </summary>
		public override void EnqueueAddition(BPObject theObject)
		{
			BPD_Diagram owningDiagram = null;

			if(theObject is BPD_Diagram)
				owningDiagram = theObject as BPD_Diagram;
			else 
				if(theObject is BPD_Base)
					owningDiagram = (theObject as BPD_Base).ParentDiagram;
				
			if(owningDiagram != null && owningDiagram.IsFrozen())
				return;
				
			base.EnqueueAddition (theObject);
		}
		
		/// <summary>
		/// Same check again. Removing a frozen diagram itself is dropped too, since a diagram
		/// counts as its own owner.
		/// </summary>
		public override void EnqueueRemoval(BPObject theObject)
		{
			BPD_Diagram owningDiagram = null;

			if(theObject is BPD_Diagram)
				owningDiagram = theObject as BPD_Diagram;
			else 
				if(theObject is BPD_Base)
					owningDiagram = (theObject as BPD_Base).ParentDiagram;
				
			if(owningDiagram != null && owningDiagram.IsFrozen())
				return;

			base.EnqueueRemoval (theObject);
		}

    }
}
