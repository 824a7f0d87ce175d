/*
 * Keeps a process model in memory as keyed collections of processes, maps, activities, workflows,
 * workflow processes, departments, roles and categories, with parent and child links built from
 * the IDs each object stores. Loading runs in two stages: ReadFromXML clears the model and
 * deserializes the URI file. Depending on Settings.PersistenceOptions, the database is then read
 * through ADO recordsets and each type's PersistFromDatabase, and finally ParseMetaCollection and
 * ReparseOrganization wire up the hierarchy. Saving may write departments and roles to the
 * database, rotates numbered backup copies of the URI file and then writes XML. Changes are queued
 * as BPModification entries that PostChanges drains into add, delete or modify events, and each
 * Fire method sends its event through EventInvocationHelper and logs a failed status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Runtime;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the model be used by reference across application
	/// domain boundaries instead of being copied there.
	/// </summary>
	[Serializable]
	public class BPTree : MarshalByRefObject, IProcessModel, IMvc 
	{
        /// <summary>
        /// Path of the model's XML file; it is also the base name of the numbered backups, e.g.
        /// "model.xml.1" and "model.xml.2".
        /// </summary>
        private string fURI;

        /// <summary>
        /// Each SHOW_ flag is a distinct bit, so flags combine with |; a flag is set in a mask when
        /// mask &amp; flag is non-zero.
        /// </summary>
        public const long SHOW_ROLES                = 0x0001;
        public const long SHOW_DEPARTMENTS          = 0x0002;
        public const long SHOW_ACTIVITIES           = 0x0004;
        public const long SHOW_MAPS                 = 0x0008;
        public const long SHOW_PROCESSES            = 0x0010;
        public const long SHOW_WORKFLOWS            = 0x0020;
        public const long SHOW_WORKFLOWFORMS        = 0x0040;
        /// <summary>
        /// Combined masks: SHOW_ORGANIZATION_TREE is 0x1|0x2 = 0x3, SHOW_CLASSIC_BPTREE is
        /// 0x4|0x8|0x10 = 0x1C, and SHOW_ACTIVEFLOW_INFO is 0x20|0x40 = 0x60.
        /// </summary>
        public const long SHOW_ORGANIZATION_TREE    = SHOW_ROLES | SHOW_DEPARTMENTS;
        public const long SHOW_CLASSIC_BPTREE       = SHOW_ACTIVITIES | SHOW_MAPS | SHOW_PROCESSES;
        public const long SHOW_ACTIVEFLOW_INFO		= SHOW_WORKFLOWS | SHOW_WORKFLOWFORMS;
        /// <summary>
        /// Key of the top department in Departments; OrganizationRoot creates a department under
        /// this key when none exists, and CreateTestHierarchy uses the same ID.
        /// </summary>
        public const string ORGANIZATION_ROOT_ID    = "0";

        /// <summary>
        /// Key under which the root process is stored in Processes; Root, FindProcess and AddRoot
        /// all use it, and OnDeSerialize re-keys a process stored with ID "0" to it.
        /// </summary>
        public const string PROCESS_ROOT_ID         = "ProcessRoot";
        public const string PROCESS_MODEL_ROOT_ID   = "101";

        /// <summary>
        /// Objects that PurgeDeletedObjects removes from the store; marked XmlIgnore, so
        /// XmlSerializer skips it.
        /// </summary>
        [XmlIgnore]
        protected BPObjectCollection m_DeletedObjects;

        [XmlIgnore]
        protected BP_MapCollection m_Maps;

        /// <summary>
        /// FIFO of pending changes. EnqueueModification, EnqueueAddition, EnqueueRemoval and
        /// Damaged add to it, and PostChanges empties it and raises one event per entry.
        /// </summary>
        [XmlIgnore]
        protected Queue<BPModification> fQModifieds;

        /// <summary>
        /// Departments keyed by ID; OrganizationRoot adds the root department on demand, and
        /// OnDeSerialize and the database loaders fill the rest.
        /// </summary>
        protected BP_DepartmentCollection m_Departments;

        [XmlIgnore]
        protected BP_RoleCollection m_Roles;

        #region VisibitilityMask
        /// <summary>
        /// Stored in Settings rather than in this object, so assigning a new Settings object or
        /// copying deserialized settings also changes the mask.
        /// </summary>
        public long VisibilityMask
        {
            get
            {
                return Settings.VisibilityMask;
            }

            set
            {
                Settings.VisibilityMask = value;
            }
        }
        #endregion

        #region Identifier
        /// <summary>
        /// Generated lazily: on the first read with a null or empty value, a new GUID is formatted
        /// with its dashes removed (32 hex digits) and kept, so later reads return the same value.
        /// Setting it to "" makes the next read generate a fresh one.
        /// </summary>
        public string Identifier 
        { 
            get 
            {
                if (identifier == null || identifier == "")
                    identifier = Guid.NewGuid().ToString().Replace("-", "");

                return identifier; 
            }

            set { identifier = value; } 
        }
        #endregion
        #region Settings
        /// <summary>
        /// Created on first use by the Settings getter and replaced by a fresh instance in XBPTree;
        /// setting it to null makes the next read create a new default BPTreeSettings.
        /// </summary>
        BPTreeSettings fSettings = null;
        public BPTreeSettings Settings
        {
            get
            {
                if (fSettings == null)
                    fSettings = new BPTreeSettings(this);
                return fSettings;
            }

            set
            {
                fSettings = value;
            }
        }// Settings
        #endregion Settings

        #region TypesToSerialize
        string identifier = "";
        /// <summary>
        /// Filled in the constructor by GetTypesToSerialize, which adds nothing here, so the list
        /// stays empty unless a subclass override adds types.
        /// </summary>
        ArrayList fTypesToSerialize = null;
        public ArrayList TypesToSerialize { get { return fTypesToSerialize; } }

        #endregion TypesToSerialize
        #region ProcessModel
        /// <summary>
        /// Returns the model itself; it is passed as the model of every project event this class
        /// raises.
        /// </summary>
        public IProcessModel ProcessModel { get { return this; } }
        #endregion ProcessModel

        #region Close
        /// <summary>
        /// Only raises the Close project event and reports success; the collections, URI and Dirty
        /// flag are left as they are.
        /// </summary>
        public bool Close()
        {
            FireProjectEvent(ProcessModel, BPProjectEventArgs.Codes.Close);
            return true;
        }
        #endregion // Close
        #region Storage
        /// <summary>
        /// Defaults to Xml; load and save below choose their path from Settings.PersistenceOptions,
        /// not from this value.
        /// </summary>
        ModelPersistence fStorage = ModelPersistence.Xml;

        public ModelPersistence Storage
        {
            get
            {
                return fStorage;
            }

            set
            {
                fStorage = value;
            }
        }

        #endregion Storage
        #region Open
        /// <summary>
        /// Delegates with a null monitor; TwoStageLoad then obtains a default one through
        /// ProgressMonitor.MonitorFor.
        /// </summary>
        public bool Open()
        {
            return Open(null);
        }

        #endregion // Open
        #region Open
        /// <summary>
        /// Loads the URI file (and the database, if configured) and raises the Open event even when
        /// loading failed; the load result is returned.
        /// </summary>
        public bool Open(IProgressMonitor monitor)
        {
            bool rc = true;

            rc = TwoStageLoad(URI, monitor);

            FireProjectEvent(ProcessModel, BPProjectEventArgs.Codes.Open);
            return rc;
        } // Open
        #endregion Open
        #region RawOpen
        /// <summary>
        /// Same load as Open but through the overload without a progress monitor, and no Open event
        /// is raised.
        /// </summary>
        public bool RawOpen()
        {
            bool rc = true;
            rc = TwoStageLoad(URI);
            return rc;
        } // RawOpen
        #endregion RawOpen
        /// <summary>
        /// Kept in Settings; it is how many numbered copies RotateBackups keeps before the oldest
        /// is deleted.
        /// </summary>
        public int BackupGenerations
        {
            get { return Settings.BackupGenerations; }
            set { Settings.BackupGenerations = value; }
        }
        /// <summary>
        /// Shifts each backup up one number and makes the current file copy 1. Example with 3
        /// generations and URI "m.xml": delete m.xml.3, move m.xml.2 to m.xml.3, move m.xml.1 to
        /// m.xml.2, then move m.xml to m.xml.1. With 0 or fewer generations no file is touched. It
        /// has to run before the XML write, or the current file would be overwritten instead of
        /// kept.
        /// </summary>
        public void RotateBackups()
        {
            // The counter starts at the oldest generation and counts down, so each move goes into
            // the slot that was just freed.
            int BlowAwayGeneration = BackupGenerations;

            // File.Delete does not throw for a missing file, so the oldest slot is freed whether
            // or not it exists.
            if (BlowAwayGeneration > 0)
                System.IO.File.Delete(URI + '.' + BlowAwayGeneration);

            while (BlowAwayGeneration > 1)
            {
                // File.Move throws when the target exists; counting down keeps the target free,
                // because the oldest slot was deleted and every other slot was moved up on the
                // previous step.
                if (System.IO.File.Exists(URI + '.' + (BlowAwayGeneration - 1)))
                    System.IO.File.Move(URI + '.' + (BlowAwayGeneration - 1), URI + '.' + BlowAwayGeneration);
                BlowAwayGeneration--;
            }

            // After the loop the counter is 1 whenever generations are positive, so the current
            // file becomes URI.1; a model never saved before has no file to move.
            if (BlowAwayGeneration > 0)
                if (System.IO.File.Exists(URI))
                    System.IO.File.Move(URI, URI + '.' + BlowAwayGeneration);
        }
        /// <summary>
        /// Acts only when both the numbered backup and the current file exist. The current file is
        /// deleted and the backup takes its place, leaving a gap at that number. The collections in
        /// memory are not reloaded; reading the reverted file takes a separate Open.
        /// </summary>
        public void RevertToGeneration(int generation)
        {
            if (System.IO.File.Exists(URI + '.' + generation) && System.IO.File.Exists(URI))
            {
                System.IO.File.Delete(URI);
                System.IO.File.Move(URI + '.' + generation, URI);
                Dirty = false;
            }
        }
        #region Save
        /// <summary>
        /// Runs in this order: database write (only for ReadAndWriteDB), backup rotation, then XML
        /// write to URI; the value returned is WriteToXML's.
        /// </summary>
        public bool Save()
        {
            bool rc = false;
            try
            {
                // writing changes to a database is optional, and the 
                // database will only be written if the model has been
                // setup in that way.

                if (Settings.PersistenceOptions == BPTreeSettings.LoadingOptions.ReadAndWriteDB)
                    rc = WriteToDatabase(false);

                // If rotation throws, the XML write below is skipped, and the handler below
                // returns false.
                RotateBackups();
                // Write the model out to the file specified by "URI"
                rc = WriteToXML(URI);
            }
            catch
            {
                // Any exception, whether from the database write, the rotation or the XML write,
                // lands here; Dirty keeps its value and no Save event is raised.
                return false;
            }
            // Runs only when no exception was thrown above.
            // Dirty is cleared and Save fires even when rc is false.
            Dirty = false;
            FireProjectEvent(ProcessModel, BPProjectEventArgs.Codes.Save);
            return rc;
        } // Save
        #endregion // Save
        #region SaveAs
        /// <summary>
        /// Writes to the given path without rotating backups and without changing URI, so a later
        /// Save still targets the old file. Dirty is cleared and the event fires even when the
        /// write returned false.
        /// </summary>
        public bool SaveAs(string theURI)
        {
            bool rc = WriteToXML(theURI);
            Dirty = false;
            FireProjectEvent(ProcessModel, BPProjectEventArgs.Codes.SaveAs);
            return rc;

        } // SaveAs
        #endregion // SaveAs
        #region URI
        /// <summary>
        /// Changing URI also changes which backup files RotateBackups and RevertToGeneration work
        /// on.
        /// </summary>
        public string URI
        {
            get
            {
                return fURI;
            }

            set
            {
                fURI = value;
            }
        } // URI
        #endregion URI
        #region Model
        object fModel = null;
        

        public object Model
        {
            get
            {
                return fModel;
            }

            set
            {
                fModel = value;
            }
        }

        #endregion Model
        #region Controller
        object fController = null;
        

        public object Controller
        {
            get
            {
                return fController;
            }

            set
            {
                fController = value;
            }
        }

        #endregion Controller
        #region Content
        object fContent = null;

        public object Content
        {
            get
            {
                return fContent;
            }

            set
            {
                fContent = value;
            }
        }

        #endregion Content
        #region DisplayName
        /// <summary>
        /// With a non-empty Name the result is "Inspecting [" + Name + "]". With no root process,
        /// Name is "Untitled", so the result is "Inspecting [Untitled]". Only when the root exists
        /// with an empty name does the first branch run, and then it returns that same empty name
        /// from the root.
        /// </summary>
        public string DisplayName 
        { 
            get 
            {
                // Since this is a ProcessModel we should be able to return process
                // name as a DisplayName
                string theName = null;

                if (Name == null || Name == "")
                {
                    BPObject root = FindProcess(BPTree.PROCESS_ROOT_ID);

                    if (root != null)
                        theName = root.Name;
                }
                else
                    theName = "Inspecting [" + Name + "]";
                 
                return theName;
            }
        }
        #endregion DisplayName

        #region WalkingStyle
        /// <summary>
        /// The value of WalkingStyle is copied into every walk event argument, so handlers see
        /// which navigation was requested.
        /// </summary>
        public enum CollectionWalkingStyle
        {
            // The following enumeration describes different ways of navigating the
            // process model (this type of model) or any type of model implementing
            // this interface.

            // Do not walk at all
            WalkNoWhere,

            // Walk the hierarchical directory structure
            WalkBPTree,

            // Walk through all activities
            WalkActivities,

            // Walk down the organization tree, i.e. the hierarchical structure of companies
            // with its departments and roles.
            WalkOrganization,

            WalkWorkflow,

            WalkBPMN_Tree,
            WalkBPMN_Diagrams,
            WalkBPMN_Tasks,
            WalkBPMN_Events,
            WalkBPMN_Connections,
            WalkBPMN_Gateways
        }// WalkingStyle

        /// <summary>
        /// Every icon is a pair with its selected variant right after it, so each base value is
        /// even and its selected value is the base plus one: Model is 0, ModelSelected 1, BPFolder
        /// 2, BPFolderSelected 3. Inserting a member shifts every later value.
        /// </summary>
        public enum TreeIconIndex
        {
            // Ordering and denoted values are important, the TreeIonIndex type is used to
            // identify icons in the icons image lists that are inserted/referred to nodes of the Model Tree
            // view in BPEditorForm.cs 
            Model,
            ModelSelected,
            BPFolder,
            BPFolderSelected,
            AsisMap,
            AsisMapSelected,
            ToBeMap,
            ToBeMapSelected,
            AutomatedMap,
            AutomatedMapSelected,
            AsisActivity,
            AsisActivitySelected,
            ToBeActivity,
            ToBeActivitySelected,
            AutomatedActivity,
            AutomatedActivitySelected,
            Candidate,
            CandidateSelected,
            Group,
            GroupSelected,
            AsisMapSeries,
            AsisMapSeriesSelected,
            /// <summary>
            /// Error is 22, because eleven icon pairs come before it.
            /// </summary>
            Error,
            ErrorSelected,

            ToBeMapSeries,
            ToBeMapSeriesSelected,
            ComplexModel,
            ComplexModelSelected,
            FormItem,
            FormItemSelected,
            Rules,
            RulesSelected,
            Attachment,
            AttachmentSelected,
            Log,
            LogSelected,
            Department,
            DepartmentSelected,
            Role,
            RoleSelected,
            Product,
            ProductSelected,

            /// <summary>
            /// StartEvent is 42, because 21 icon pairs come before it.
            /// </summary>
            StartEvent,
            StartEventSelected,
            IntermediateEvent,
            IntermeditateEventSelected,
            EndEvent,
            EndEventSelected,

            Task,
            TaskSelected,

            MeasurePoint,
            MeasurePointSelected,
            Property,
            PropertySelected,
            
            Gateway,
            GatewaySelected,
            
            Diagram,
            DiagramSelected,
            Pool,
            PoolSelected,
            Lane,
            LaneSelected,
            
            TriggerNone,
            TriggerNoneSelected,
            TriggerMessage,
            TriggerMessageSelected,
            TriggerTimer,
            TriggerTimerSelected,
            TriggerException,
            TriggerExceptionSelected,
            TriggerCancel,
            TriggerCancelSelected,
            TriggerCompensation,
            TriggerCompensationSelected,
            TriggerRule,
            TriggerRuleSelected,
            TriggerLink,
            TriggerLinkSelected,
            TriggerMultiple,
            TriggerMultipleSelected,
            TriggerTerminate,
            TriggerTerminateSelected,
            
            GatewayAND,
            GatewayANDSelected,
            GatewayOR,
            GatewayORSelected,
            GatewayComplex,
            GatewayComplexSelected,
            GatewayXOREvent,
            GatewayXOREventSelected,
            GatewayXOR,
            GatewayXORSelected,

            MetricatedPropertyActive,
            MetricatedPropertyActiveSelected,
            MetricatedPropertyInactive,
            MetricatedPropertyInactiveSelected,

// bpmnEdge visualization
            SequenceFlow,
            SequenceFlowSelected,
            ConditionalFlow,
            ConditionalFlowSelected,
            MessageFlow,
            MessageFlowSelected,
            Association,
            AssociationSelection,
            DefaultSequencFlow,
            DefaultSequenceFlowSelected,

// artifacts
            PropertySet,
            PropertySetSelected,

            BPMNProcess,
            BPMNProcessSelected,
            BPMNSubProcess,
            BPMNSubProcessSelected,
            DataObjectArtifact,
            DataObjectArtifactSelected,
            AnnotationArtifact,
            AnnotationArtifactSelected,
            GroupArtifact,
            GroupArtifactSelected,
            ActiveFlowIcon,
            ActiveFlowIconSelected
        }

        #endregion WalkingStyle
        #region WalkingStyle
        /// <summary>
        /// Defaults to WalkBPTree. It is read each time a walk event is built, so changing it
        /// between the pre-walk and post-walk events gives them different styles.
        /// </summary>
        CollectionWalkingStyle m_WalkingStyle = CollectionWalkingStyle.WalkBPTree;
        public CollectionWalkingStyle WalkingStyle
        {
            get
            {
                return m_WalkingStyle;
            }
            set
            {
                m_WalkingStyle = value;
            }

        }

        #endregion WalkingStyle
        #region DeletedObjects
        [XmlIgnore]
        public BPObjectCollection DeletedObjects
        {
            get
            {
                return m_DeletedObjects;
            }
            set
            {
                m_DeletedObjects = value;
            }
        }

        #endregion DeletedObjects
        #region ShowGhosts
        /// <summary>
        /// Display switches that are only stored here, with ghosts and category colours on by
        /// default and workflow forms in the tree off.
        /// </summary>
        bool fGhosts = true;
        public bool ShowGhosts
        {
            get { return fGhosts; }
            set { fGhosts = value; }
        }

        #endregion ShowGhosts
        #region ShowCategoryColours
        bool fCategoryColours = true;
        public bool ShowCategoryColors
        {
            get { return fCategoryColours; }
            set { fCategoryColours = value; }
        }// ShowCategoryColours

        #endregion ShowCategoryColours
        #region ShowWorkflowFormsInBPTree
        bool fWorkflowFormsInBPTree = false;

        public bool ShowWorkflowFormsInBPTree
        {
            get
            {
                return fWorkflowFormsInBPTree;
            }
            set
            {
                fWorkflowFormsInBPTree = value;
            }
        } // ShowWorkflowFormsInBPTree

        #endregion ShowWorkflowFormsInBPTree
        #region comment
        /// <summary>
        /// The flat collection of all maps keyed by ID, filled by OnDeSerialize;
        /// BP_Map.LoadMapsBelongingTo separately attaches maps to their processes during parsing.
        /// </summary>
        [XmlIgnore]
        public BP_MapCollection Maps
        {
            get
            {
                return m_Maps;
            }
            set
            {
                m_Maps = value;
            }

        }

        #endregion comment
        #region Modifications
        /// <summary>
        /// Setting this replaces the queue that the enqueue methods and PostChanges share;
        /// assigning null makes them throw.
        /// </summary>
        [XmlIgnore]
        public Queue<BPModification> Modifications
        {
            get
            {
                return fQModifieds;
            }
            set
            {
                fQModifieds = value;
            }
        }

        #endregion Modifications

        #region Departments
        [XmlIgnore]
        public BP_DepartmentCollection Departments
        {
            get
            {
                return m_Departments;
            }
            set
            {
                m_Departments = value;
            }
        }

        #endregion Departments
        #region Roles
        [XmlIgnore]
        public BP_RoleCollection Roles
        {
            get
            {
                return m_Roles;
            }

            set
            {
                m_Roles = value;
            }
        } // Roles

        #endregion Roles
        #region  MoveAllowed

        /// <summary>
        /// Only two combinations are allowed: process to process, and map to process. Everything
        /// else returns false, including a null argument, because "is" is false for null; e.g. a
        /// map under another map is refused.
        /// </summary>
        public bool MoveAllowed(BPObject FromParentObject, BPObject ToParentObject)
        {
            bool rc = false;

            if (FromParentObject is BP_Process)
            {
                if (ToParentObject is BP_Process)
                    rc = true;
            }

            if (FromParentObject is BP_Map)
            {
                if (ToParentObject is BP_Process)
                    rc = true;
            }

            return rc;

        }
        #endregion // MoveAllowed
        #region Move
        /// <summary>
        /// Hands the move to FromParentObject.Move, passing it as both receiver and source.
        /// MoveAllowed is not consulted here, so callers that want its rule check it first; a null
        /// source throws.
        /// </summary>
        public bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            if (!FromParentObject.Move(FromParentObject, ToParentObject))
                return false;

            return true;
        } // Move
        #endregion Move
        #region Event Handling
//      This is what everyone connects their handlers to.
        public event BPWalkEventHandler WalkEvent;
        #region MoveEvent
        public event BPMoveEventHandler MoveEvent;
        #endregion MoveEvent
        #region DeleteEvent
        public event BPDeletionEventHandler DeleteEvent;
        #endregion DeleteEvent
        #region CopyEvent
        public event BPCopyEventHandler CopyEvent;
        #endregion CopyEvent
        #region AddEvent
        public event BPAddEventHandler AddEvent;
        #endregion AddEvent
        #region ModifyEvent
        public event BPModifyEventHandler ModifyEvent;
        #endregion ModifyEvent
        #region LinkEvent
        public event BPLinkEventHandler LinkEvent;
        #endregion LinkEvent
        #region SteerEvent
        public event BPTokenSteeringEventHandler SteerEvent;

        /// <summary>
        /// The helper invokes every SteerEvent handler and returns an IStatus; a status that is not
        /// OK is logged and the call returns normally, so the caller never sees the failure. Each
        /// On method below works the same way for its own event.
        /// </summary>
        protected virtual void OnSteer(BPEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPTokenSteeringEventHandler>.Invoke<BPEventArgs>(SteerEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        }

        /// <summary>
        /// SteeringList is sent as null and Dirty is left unchanged; handlers only receive the
        /// object.
        /// </summary>
        public void FireSteerEvent(BPObject obj)
        {
            BPSteerEventArgs e = new BPSteerEventArgs();

            e.SteeringList = null;
            e.BPObj = obj;
            OnSteer(e);
        }
        #endregion SteerEvent
        #region CalculateEvent
        public event BPCalculateEventHandler CalculateEvent;
        protected virtual void OnCalculate(BPEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPCalculateEventHandler>.Invoke<BPEventArgs>(CalculateEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        }
        /// <summary>
        /// Carries the object and a numeric token to CalculateEvent handlers; Dirty is not changed.
        /// </summary>
        public void FireCalculateEvent(BPObject obj, double theToken)
        {
            BPCalculateEventArgs e = new BPCalculateEventArgs();
            e.BPObj = obj;
            e.Token = theToken;
            OnCalculate(e);

        }
        #endregion CalculateEvent
        #region ErrorEvent
        public event BPErrorEventHandler ErrorEvent;
        protected virtual void OnError(BPErrorEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPErrorEventHandler>.Invoke<BPErrorEventArgs>(ErrorEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        }
        /// <summary>
        /// Packs the text, severity and object into BPErrorEventArgs; raising an error does not
        /// mark the model dirty.
        /// </summary>
        public void FireErrorEvent(BPObject obj, string ErrorMessageText, BPErrorEventArgs.Severities code)
        {
            BPErrorEventArgs e = new BPErrorEventArgs();
            e.Text = ErrorMessageText;
            e.Severity = code;
            e.BPObj = obj;
            OnError(e);

        }
        #endregion ErrorEvent
        #region ProjectEvent
        public event BPProjectEventHandler ProjectEvent;

        protected virtual void OnProject(BPProjectEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPProjectEventHandler>.Invoke<BPProjectEventArgs>(ProjectEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        }
        /// <summary>
        /// This class always passes itself, through ProcessModel, as theProject; the code tells
        /// handlers which project step happened (open, save, save as or close).
        /// </summary>
        public void FireProjectEvent(IProcessModel theProject, BPProjectEventArgs.Codes theCode)
        {
            BPProjectEventArgs e = new BPProjectEventArgs();
            e.Model = theProject;
            e.Code = theCode;
            OnProject(e);

        }
        #endregion ProjectEvent

        #region SimulateEvent
        public event BPSimulateEventHandler SimulateEvent;
        #endregion SimulateEvent
        #region AnimateEvent
        public event BPAnimateEventHandler AnimateEvent;
        #endregion AnimateEvent

        /// <summary>
        /// Marks the start of a walk with phase StartAtRoot. A walk is FirePreWalkEvent, then
        /// FireWalkEvent for each visited node, then FirePostWalkEvent; TreeWalk here does nothing,
        /// so callers raise them.
        /// </summary>
        public void FirePreWalkEvent(BPObject theObject)
        {
            BPWalkEventArgs e = new BPWalkEventArgs();
            e.BPObj = theObject;
            e.WalkingStyle = WalkingStyle;
            e.Phase = BPWalkEventArgs.PhaseCodes.StartAtRoot;

            OnWalk(e);
        } // FirePreWalkEvent

        /// <summary>
        /// Closes a walk with phase Complete, using WalkingStyle as it is at this moment.
        /// </summary>
        public void FirePostWalkEvent(BPObject theObject)
        {
            BPWalkEventArgs e = new BPWalkEventArgs();
            e.BPObj = theObject;
            e.WalkingStyle = WalkingStyle;
            e.Phase = BPWalkEventArgs.PhaseCodes.Complete;

            OnWalk(e);
        } // FirePostWalkEvent

        protected virtual void OnWalk(BPWalkEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPWalkEventHandler>.Invoke<BPWalkEventArgs>(WalkEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnWalk
        protected virtual void OnMove(BPMoveEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPMoveEventHandler>.Invoke<BPMoveEventArgs>(MoveEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnMove
        /// <summary>
        /// BPObj and From both hold the source. Dirty is set before handlers run, so a handler
        /// already sees the model as dirty.
        /// </summary>
        public void FireMoveEvent(BPObject from, BPObject to)
        {
            BPMoveEventArgs e = new BPMoveEventArgs();
            e.BPObj = from;
            e.To = to;
            e.From = from;
            Dirty = true;
            OnMove(e);
        } // FireMoveEvent

        /// <summary>
        /// Raised per visited node with phase Walk; unlike move, copy, add, delete and modify,
        /// walking never marks the model dirty.
        /// </summary>
        public void FireWalkEvent(BPObject theBPObject)
        {
            BPWalkEventArgs e = new BPWalkEventArgs();
            e.BPObj = theBPObject;
            e.WalkingStyle = WalkingStyle;
            e.Phase = BPWalkEventArgs.PhaseCodes.Walk;
            OnWalk(e);

        } // FireWalkEvent

        protected virtual void OnDeletion(BPDeletionEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPDeletionEventHandler>.Invoke<BPDeletionEventArgs>(DeleteEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnDeletion

        /// <summary>
        /// Dirty is set first, so it stays set even if a handler fails, since failures are only
        /// logged.
        /// </summary>
        public void FireDeletionEvent(BPObject theObject)
        {
            BPDeletionEventArgs e = new BPDeletionEventArgs();
            e.BPObj = theObject;
            Dirty = true;
            OnDeletion(e);

        } // FireDeletionEvent
        /// <summary>
        /// Copies reuse BPMoveEventArgs, so copy handlers read From and To just like move handlers.
        /// </summary>
        protected virtual void OnCopy(BPMoveEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPCopyEventHandler>.Invoke<BPMoveEventArgs>(CopyEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnCopy

        /// <summary>
        /// Same argument layout as FireMoveEvent, but raised on CopyEvent; Dirty is set before
        /// handlers run.
        /// </summary>
        public void FireCopyEvent(BPObject from, BPObject to)
        {
            BPMoveEventArgs e = new BPMoveEventArgs();
            e.BPObj = from;
            e.To = to;
            e.From = from;
            Dirty = true;
            OnCopy(e);

        } // FireCopyEvent

        protected virtual void OnAdd(BPEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPAddEventHandler>.Invoke<BPEventArgs>(AddEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnAdd

        /// <summary>
        /// Uses the plain BPEventArgs with only the object set, and marks the model dirty first.
        /// </summary>
        public void FireAddEvent(BPObject theObject)
        {
            BPEventArgs e = new BPEventArgs();
            e.BPObj = theObject;
            Dirty = true;
            OnAdd(e);

        } // FireAddEvent

        /// <summary>
        /// One LinkEvent serves both linking and unlinking; handlers tell them apart by the
        /// Unlinking flag.
        /// </summary>
        protected virtual void OnLink(BPLinkEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPLinkEventHandler>.Invoke<BPEventArgs>(LinkEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnLink

        /// <summary>
        /// Caller and BPObj both hold the source. Linking does not change Dirty.
        /// </summary>
        public void FireLinkEvent(BPObject source, BPObject target)
        {
            BPLinkEventArgs e = new BPLinkEventArgs();
            e.Caller = source;
            e.Target = target;
            e.Unlinking = false;
            e.BPObj = source;
            OnLink(e);

        } // FireLinkEvent

        /// <summary>
        /// Same as FireLinkEvent with Unlinking set to true; Dirty is not changed either.
        /// </summary>
        public void FireUnlinkEvent(BPObject source, BPObject target)
        {
            BPLinkEventArgs e = new BPLinkEventArgs();
            e.Caller = source;
            e.Target = target;
            e.BPObj = source;
            e.Unlinking = true;
            OnLink(e);

        } // FireUnlinkEvent

        protected virtual void OnModify(BPEventArgs e)
        {
            IStatus status = EventInvocationHelper<BPModifyEventHandler>.Invoke<BPEventArgs>(ModifyEvent, e);

            if (!status.IsOK)
                ProcessModelPlugin.Log(status);
        } // OnModify
        /// <summary>
        /// Marks the model dirty and raises ModifyEvent; PostChanges calls this for queued Change
        /// entries.
        /// </summary>
        public void FireModifyEvent(BPObject theObject)
        {
            BPEventArgs e = new BPEventArgs();
            e.BPObj = theObject;
            Dirty = true;
            OnModify(e);

        } // FireModifyEvent
        #endregion // EventHandling
        #region Children

        /// <summary>
        /// Flat collection of all activities keyed by ID, filled by OnDeSerialize; counted by
        /// ActivityCount and ObjectCount.
        /// </summary>
        [XmlIgnore]
        public BP_ActivityCollection Activities
        {
            get
            {
                return m_Activities;
            }
            set
            {
                m_Activities = value;
            }
        }
        [XmlIgnore]
        BP_ActivityCollection m_Activities;

        /// <summary>
        /// Workflows keyed by ID; ParseMetaCollectionRaw links them to their parent workflow
        /// through SuperWorkflowID.
        /// </summary>
        [XmlIgnore]
        public BP_WorkflowCollection Workflows
        {
            get
            {
                return m_Workflows;
            }
            set
            {
                m_Workflows = value;
            }
        }
        [XmlIgnore]
        BP_WorkflowCollection m_Workflows;

        /// <summary>
        /// Workflow processes keyed by ID; each is attached to the workflow whose ID matches its
        /// WorkflowID, and to the activity sharing its own ID.
        /// </summary>
        [XmlIgnore]
        public BP_WorkflowProcessCollection WorkflowProcesses
        {
            get
            {
                return m_WorkflowProcesses;
            }
            set
            {
                m_WorkflowProcesses = value;
            }
        }
        [XmlIgnore]
        BP_WorkflowProcessCollection m_WorkflowProcesses;
        #endregion //Children

        #region Dirty
        /// <summary>
        /// Set by the move, copy, add, delete and modify events; cleared by Clear, Save, SaveAs,
        /// RevertToGeneration and construction.
        /// </summary>
        bool fDirty = false;

        [XmlIgnore]
        public bool Dirty
        {
            get
            {
                return fDirty;
            }
            set
            {
                fDirty = value;
            }
        } // Dirty

        #endregion Dirty
        #region Clear
        /// <summary>
        /// Empties every collection, including the root process, so Root is null until a loader or
        /// AddRoot puts one back. Settings, URI, adapters and the string and number properties are
        /// kept. It goes through the properties, so a collection set to null makes it throw.
        /// </summary>
        public virtual void Clear()
        {
            Processes.Clear();
            Activities.Clear();
            Maps.Clear();
            Workflows.Clear();
            WorkflowProcesses.Clear();
            Departments.Clear();
            Roles.Clear();
            Categories.Clear();
            DeletedObjects.Clear();
            Modifications.Clear();
            Dirty = false;
        } // Clear
        #endregion Clear
        #region Constructor
        /// <summary>
        /// All setup is done in XBPTree.
        /// </summary>
        public BPTree()
        {
            XBPTree();
        }

        /// <summary>
        /// Builds empty collections first, because adding the root process needs Processes. Then it
        /// creates the locked root under PROCESS_ROOT_ID, sets up the adapter and type lists, and
        /// ends with fresh Settings and a clean Dirty flag.
        /// </summary>
        public void XBPTree() // called by most of the common BPTree constructors
        {
            m_DSN = "";

            m_Processes = new BP_ProcessCollection();
            m_Categories = new BP_CategoryCollection();
            m_DeletedObjects = new BPObjectCollection();
            m_Maps = new BP_MapCollection();
            m_Activities = new BP_ActivityCollection();
            m_Departments = new BP_DepartmentCollection();
            m_Roles = new BP_RoleCollection();
            Workflows = new BP_WorkflowCollection();
            WorkflowProcesses = new BP_WorkflowProcessCollection();
            fQModifieds = new Queue<BPModification>();

            // The root is added under its own ID, so Root and FindProcess(PROCESS_ROOT_ID) find
            // it; IsStructureLocked is set on it.
            BP_Process theRoot = new BP_Process(this, PROCESS_ROOT_ID);
            theRoot.Name = "ActiveFlow processes";
            theRoot.IsStructureLocked = true;
            theRoot.Description = "Root of process ActiveModeler/ActiveFlow process model";
            Processes.Add(theRoot.ID, theRoot);

            fAdapterList = new ArrayList();
            fTypesToSerialize = new ArrayList();
            // A virtual call from the constructor runs a subclass override before that subclass's
            // constructor body, so an override may only rely on field initializers.
            GetTypesToSerialize(fTypesToSerialize);
            // Replaces any Settings object that the lazy getter may already have created, so every
            // new model starts from default settings.
            Settings = new BPTreeSettings(this);
            Dirty = false;
        }
        #endregion Constructor
        #region IProperties

        #region ProjectDirectory
        /// <summary>
        /// Defaults for the model's setup values; ParseName overwrites them from the settings XML
        /// that ReadAModelInfo finds in the database.
        /// </summary>
        string fProjectDirectory = "";
        #endregion ProjectDirectory
        #region HoursPerWeek
        double fHoursPerWeek = 0.0;
        #endregion HoursPerWeek
        #region HoursPerDay
        double fHoursPerDay = 0.0;
        #endregion HoursPerDay
        #region MedianHeadCount
        double fMedianHeadCount = 0.0;
        #endregion MedianHeadCount
        #region MinutesPerMonth
        double fMinutesPerMonth = 0.0;
        #endregion MinutesPerMonth
        #region HoursPerMonth
        double fHoursPerMonth = 0.0;
        #endregion HoursPerMonth
        #region ASPServer
        string fASPServer = "";
        #endregion ASPServer
        #region FTPArchiveDirectory
        string fFTPArchiveDirectory = "";
        #endregion FTPArchiveDirectory
        #region SMTPServer
        string fSMTPServer = "";
        #endregion SMTPServer
        #region FTPProxyServer
        string fFTPProxyServer = "";
        #endregion FTPProxyServer
        #region CustomPage
        string fCustomPage = "";
        #endregion CustomPage
        #region CompanyName
        string fCompanyName = "";
        #endregion CompanyName
        #region FTPServer
        string fFTPServer = "";
        #endregion FTPServer
        #region FTPWorkPath
        string fFTPWorkPath = "";
        #endregion FTPWorkPath
        #region FTPWorkDirectory
        string fFTPWorkDirectory = ""; // the same as URL
        #endregion FTPWorkDirectory
        #region DBDestination
        string fDBDestination = "";
        #endregion DBDestination
        #region DBDeviceLocation
        string fDBDeviceLocation = "";
        #endregion DBDeviceLocation
        #region DBDeviceName
        string fDBDeviceName = "";
        #endregion DBDeviceName
        #endregion IProperties

        #region DSN
        /// <summary>
        /// Connection string that ReadAModelInfo opens; PopulateFromDatabase sets it, and it is ""
        /// after construction.
        /// </summary>
        protected string m_DSN;

        public string DSN
        {
            get
            {
                return m_DSN;

            }
            set
            {
                m_DSN = value;
            }
        }
        #endregion // DSN
        #region ReparseOrganization
        /// <summary>
        /// A second linking pass for the organization. Departments without a parent but with a
        /// parent ID are hooked to that parent. Every role with a DepartmentID is hooked to its
        /// department, linked or not. Each child is removed from the parent's Children before being
        /// added again, so it stays under its ID once even when an earlier pass already linked it.
        /// </summary>
        public virtual void ReparseOrganization()
        {
            BPObject root = FindDepartment(ORGANIZATION_ROOT_ID);

            foreach (stringBP_DepartmentEntry dcole in Departments)
            {

                DictionaryEntry de = (DictionaryEntry)dcole;
                BP_Department dep = (BP_Department)de.Value;

                if (dep != null)
                {

                    if (dep.Parent == null)
                    {

                        // Departments with a null or empty parent ID, such as the root, stay at
                        // the top.
                        if (dep.ParentDepartmentID != null && dep.ParentDepartmentID != "")
                        {

                            // When the parent ID cannot be found, Parent stays null and the
                            // department is tried again on the next pass.
                            dep.Parent = FindDepartment(dep.ParentDepartmentID);
                            if (dep.Parent != null)
                            {
                                dep.Parent.Children.Remove(dep.ID);
                                dep.Parent.Children.Add(dep.ID, dep);
                            }
                        }
                    }
                }
            }

            // Unlike departments, roles are relinked even when they already have a Parent, so a
            // changed DepartmentID takes effect here.
            foreach (stringBP_RoleEntry role in Roles)
            {
                DictionaryEntry de = (DictionaryEntry)role;
                BP_Role rle = (BP_Role)de.Value;
                if (rle != null)
                {
                    if (rle.DepartmentID != null)
                    {
                        rle.Parent = FindDepartment(rle.DepartmentID);
                        if (rle.Parent != null)
                        {
                            rle.Parent.Children.Remove(rle.ID);
                            rle.Parent.Children.Add(rle.ID, rle);
                        }
                    }
                }
            }
        } // ReparseOrganization

        #endregion ReparseOrganization
        #region ParseMetaCollection

        /// <summary>
        /// Ignores progress and runs the same raw parse as the monitored overload.
        /// </summary>
        public virtual void ParseMetaCollection()
        {
            ParseMetaCollectionRaw();
        } // ParseMetaCollection

        #region ParseMetaCollectionRaw
        /// <summary>
        /// Builds the hierarchy in a fixed order: make sure a root exists, link processes to their
        /// SuperID parent, attach maps to each process, link departments and roles, attach
        /// workflows and their workflow processes, then resolve each activity's category.
        /// Departments and roles are added without a prior Remove, so only objects with no parent
        /// yet are linked in that step.
        /// </summary>
        public virtual void ParseMetaCollectionRaw()
        {
            BP_Process root = FindProcess(PROCESS_ROOT_ID);

            // After Clear or an XML file without a root, a root named "Model" is created so the
            // steps below have one.
            if (root == null)
                AddRoot("Model");

            BPObject org = FindDepartment(ORGANIZATION_ROOT_ID);

            // Now organize the Processes which are hierarchical
            // replace thier parentless children with the proper hierarchy
            foreach (stringBP_ProcessEntry procentry in Processes)
            {
                DictionaryEntry de = (DictionaryEntry)procentry;
                BP_Process proc = (BP_Process)de.Value;
                // Only processes still without a parent are linked, so running the parse twice
                // does not add a child again.
                if (proc.Parent == null)
                {
                    if (proc.SuperID != null)
                    {
                        // A SuperID that gives no process leaves the process at the top level.
                        BP_Process parent = Processes[proc.SuperID];
                        if (parent != null)
                        {
                            proc.Parent = parent;
                            parent.Children.Add(proc.ID, proc);
                        }
                    }
                }
            }

            // hookup maps to the processes
            foreach (stringBP_ProcessEntry procentry in Processes)
            {
                DictionaryEntry de = (DictionaryEntry)procentry;
                BP_Process proc = (BP_Process)de.Value;
                if (proc != null)
                    BP_Map.LoadMapsBelongingTo(proc);
            }

            // now organize the departments and roles which are heirarchical
            foreach (stringBP_DepartmentEntry dcole in Departments)
            {

                DictionaryEntry de = (DictionaryEntry)dcole;
                BP_Department dep = (BP_Department)de.Value;

                if (dep != null)
                {

                    if (dep.Parent == null)
                    {

                        // As in ReparseOrganization, a null or empty parent ID marks a top-level
                        // department.
                        if (dep.ParentDepartmentID != null && dep.ParentDepartmentID != "")
                        {

                            dep.Parent = FindDepartment(dep.ParentDepartmentID);
                            if (dep.Parent != null)
                                dep.Parent.Children.Add(dep.ID, dep);
                        }
                    }
                }
            }

            foreach (stringBP_RoleEntry role in Roles)
            {
                DictionaryEntry de = (DictionaryEntry)role;
                BP_Role rle = (BP_Role)de.Value;
                if (rle != null)
                {
                    if (rle.DepartmentID != null)
                    {
                        rle.Parent = FindDepartment(rle.DepartmentID);
                        if (rle.Parent != null)
                            rle.Parent.Children.Add(rle.ID, rle);
                    }
                }
            }

            // hookup workflows to the system
            foreach (stringBP_WorkflowEntry workflcole in Workflows)
            {
                DictionaryEntry de = (DictionaryEntry)workflcole;
                BP_Workflow workfl = (BP_Workflow)de.Value;

                if (workfl.SuperWorkflowID != null)
                {
                    workfl.Parent = FindWorkflow(workfl.SuperWorkflowID);
                    if (workfl.Parent != null)
                        workfl.Parent.Children.Add(workfl.ID, workfl);

                    // add worklow process nodes to the workflows.
                    foreach (stringBP_WorkflowProcessEntry wprocS in WorkflowProcesses)
                    {
                        DictionaryEntry wde = (DictionaryEntry)wprocS;
                        BP_WorkflowProcess wproc = (BP_WorkflowProcess)wde.Value;
                        if (wproc.WorkflowID == workfl.ID)
                        {
                            wproc.Parent = workfl;
                            workfl.Children.Add(wproc.ID, wproc);

                            // find the corresponding activity and hook it to the activity node.
                            BP_Activity activity = FindActivity(wproc.ID);
                            if (activity != null)
                            {
                                activity.Children.Add(wproc.ID, wproc);
                            }
                        }
                    }
                }
            }

            // hookup the activity categories and roles.
            foreach (stringBP_ActivityEntry actienum in Activities)
            {
                DictionaryEntry actientry = (DictionaryEntry)actienum;
                BP_Activity activity = actientry.Value as BP_Activity;

                activity.Category = Categories[activity.CategoryID];

            }


        } // ParseMetaCollectionRaw

        #region ParseMetaCollection
        /// <summary>
        /// The monitor is not used; the parse is the same as without one.
        /// </summary>
        public virtual void ParseMetaCollection(IProgressMonitor monitor)
        {
            ParseMetaCollectionRaw();
        } // ParseMetaCollection
        #endregion ParseMetaCollection


        #endregion ParseMetaCollectionRaw
        #endregion ParseMetaCollection

        #region GetTypesToSerialize
        /// <summary>
        /// Hook for subclasses to add types to the list given by the constructor; the base adds
        /// none.
        /// </summary>
        public virtual void GetTypesToSerialize(ArrayList theList)
        {
        } // GetTypesToSerialize

        #endregion GetTypesToSerialize

        #region PopulateFromDatabase
        /// <summary>
        /// Always returns true. An exception from ReadAModelInfo is caught and only its message is
        /// kept in a local, and OnPersistFromDatabase runs either way; exceptions from that step
        /// reach the caller.
        /// </summary>
        public bool PopulateFromDatabase(string ConnectionString, bool ClearBeforeLoad)
        {
            if (ClearBeforeLoad)
                Clear();

            // DSN has to be set first, because ReadAModelInfo opens its recordset with it.
            DSN = ConnectionString;

            try
            {
                ReadAModelInfo();
            }
            catch (Exception e)
            {
                string s = e.Message;
            }
            OnPersistFromDatabase();
            return true;
        } // PopulateFromDatabase

        #endregion PopulateFromDatabase

        #region LoadOrganization
        /// <summary>
        /// Temporarily points Settings at the import connection, loads departments and roles, then
        /// restores the previous connection string. Any exception in between is caught, so the
        /// restore below always runs, and the result is then false.
        /// </summary>
        public bool LoadOrganization(string importConnectionString, bool ClearBeforeLoad)
        {
            // Only departments and roles are emptied; processes, maps and the rest stay.
            if (ClearBeforeLoad)
            {
                Departments.Clear();
                Roles.Clear();
            }

            // remember what our original connection string was.
            string oldConnectionString = Settings.ConnectionString;

            // The swap takes effect on the model's shared Settings, so anything reading
            // Settings.ConnectionString before the restore below sees the import connection.
            Settings.ConnectionString = importConnectionString;

            bool rc = true;
            try
            {
                BP_Department.PersistFromDatabase(this, (string)null);
                BP_Role.PersistFromDatabase(this, (string)null);
                // Links the departments and roles just loaded to their parents.
                ReparseOrganization();
            }

            catch
            {
                rc = false;
            }

            Settings.ConnectionString = oldConnectionString;

            return rc;

        } // LoadOrganization


        #endregion LoadOrganization
        #region OnPersistFromDatabase
        /// <summary>
        /// Loads the object types one after another in a fixed order; being virtual, subclasses can
        /// add or reorder steps.
        /// </summary>
        public virtual void OnPersistFromDatabase()
        {
            // Persist in order
            BP_Category.PersistFromDatabase(this, null);
            BP_Process.PersistFromDatabase(this, (string)null);
            BP_Map.PersistFromDatabase(this, (string)null);
            BP_Activity.PersistFromDatabase(this, (string)null);
            BP_Department.PersistFromDatabase(this, (string)null);
            BP_Role.PersistFromDatabase(this, (string)null);
            BP_Workflow.PersistFromDatabase(this, (string)null);
            BP_WorkflowProcess.PersistFromDatabase(this, (string)null);
        } // OnPersistFromDatabase

        #endregion OnPersistFromDatabase
        #region Processes
        /// <summary>
        /// Has no setter; the collection built in XBPTree is used for the whole life of the model.
        /// </summary>
        [XmlIgnore]
        public BP_ProcessCollection Processes
        {
            get
            {
                return m_Processes;
            }
        }
        [XmlIgnore]
        BP_ProcessCollection m_Processes;
        #endregion // Processes
        #region Root

        /// <summary>
        /// Returns the process stored under PROCESS_ROOT_ID, which is null after Clear until a root
        /// is added.
        /// </summary>
        [XmlIgnore]
        public virtual BPObject Root
        {
            get
            {
                return Processes[PROCESS_ROOT_ID];
            }
        }
        #endregion Root
        #region TreeWalk
        /// <summary>
        /// Empty hook; any walking over the model is left to subclasses or callers.
        /// </summary>
        public virtual void TreeWalk()
        {
        } // TreeWalk
        #endregion TreeWalk
        #region Categories
        [XmlIgnore]
        BP_CategoryCollection m_Categories;

        [XmlIgnore]
        public BP_CategoryCollection Categories
        {
            get
            {
                return m_Categories;
            }
            set
            {
                m_Categories = value;
            }
        }

        #endregion Categories
        #region PurgeDeletedObjects
        /// <summary>
        /// Calls DeleteFromStore on each non-null deleted object and always returns true.
        /// DeletedObjects is not emptied, so calling it again repeats the deletes.
        /// </summary>
        public bool PurgeDeletedObjects()
        {
            foreach (stringBPObjectEntry bpoenum in DeletedObjects)
            {
                DictionaryEntry dentry = (DictionaryEntry)bpoenum;
                BPObject bpo = (BPObject)dentry.Value;
                if (bpo != null)
                    bpo.DeleteFromStore();
            }

            return true;
        } // PurgeDeletedObjects

        #endregion PurgeDeletedObjects
        #region OnPersistToDataBase
        /// <summary>
        /// Writes only departments and roles. With WriteChangedOnly, objects whose Changed flag is
        /// false are skipped; the enqueue methods set that flag and PostChanges clears it.
        /// </summary>
        public virtual void OnPersistToDataBase(bool WriteChangedOnly)
        {
            foreach (stringBP_DepartmentEntry dcole in Departments)
            {
                DictionaryEntry de = (DictionaryEntry)dcole;
                BP_Department dep = de.Value as BP_Department;
                if (WriteChangedOnly && !dep.Changed)
                    continue;
                dep.PersistToDatabase();
            }

            foreach (stringBP_RoleEntry role in Roles)
            {
                DictionaryEntry de = (DictionaryEntry)role;
                BP_Role rle = de.Value as BP_Role;
                if (WriteChangedOnly && !rle.Changed)
                    continue;
                rle.PersistToDatabase();
            }

        } // OnPersistToDataBase
        #endregion OnPersistToDataBase
        #region OrganizationRoot

        /// <summary>
        /// Creates and stores the root department on first access, with a name from the plugin's
        /// resources; this adds to Departments without marking the model dirty or raising an add
        /// event.
        /// </summary>
        [XmlIgnore]
        public BP_Department OrganizationRoot
        {
            get
            {
                BP_Department root = Departments[ORGANIZATION_ROOT_ID];

                if (root == null)
                {
                    root = new BP_Department(this, ORGANIZATION_ROOT_ID);
                    root.Name = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.OrganizationRoot");
                    Departments.Add(root.ID, root);
                }

                return root;
            }
        } // OrganizationRoot
        #endregion OrganizationRoot
        #region WriteToDatabase
        /// <summary>
        /// Always returns true; exceptions from the persistence step reach the caller, which in
        /// Save makes it return false.
        /// </summary>
        public bool WriteToDatabase(bool WriteChangedOnly)
        {
            // write the database
            OnPersistToDataBase(WriteChangedOnly);

            return true;

        } // WriteToDatabase
        #endregion WriteToDatabase
        #region ReadFromXML
        /// <summary>
        /// Clears the whole model first, so a failed read leaves the collections empty, with no
        /// root, until parsing adds one.
        /// </summary>
        public bool ReadFromXML(string path, IProgressMonitor monitor)
        {
            Clear();
            BPTreeSerializer ser = new BPTreeSerializer();
            return ser.DeSerialize(path, this, monitor);
        } // ReadFromXML

        public bool ReadFromXML(string path)
        {
            Clear();
            BPTreeSerializer ser = new BPTreeSerializer();
            return ser.DeSerialize(path, this);
        } // ReadFromXML

        /// <summary>
        /// Progress is split 99 to 1 between the XML read and the parse. The database step follows
        /// PersistenceOptions, and the parse runs last so that objects from both sources get
        /// linked.
        /// </summary>
        public bool TwoStageLoad(string theURI, IProgressMonitor monitor)
        {
            // Setup a standard Progress monitor if one was not already specified.
            bool rc = false;
            monitor = ProgressMonitor.MonitorFor(monitor);
            using (ProgressMonitor.Task(monitor, "", 100))
            {
                rc = ReadFromXML(theURI, ProgressMonitor.SubMonitorFor(monitor, 99));

                switch (Settings.PersistenceOptions)
                {
                    case BPTreeSettings.LoadingOptions.XmlOnly:
                        break;

                    // Reads the database once, then switches the option to XmlOnly, so later loads
                    // on this object skip the database until the option is set again.
                    case BPTreeSettings.LoadingOptions.OneShotReadDB:
                        // With an empty or null connection string the database step is skipped and
                        // rc keeps the XML result.
                        if (Settings.ConnectionString != "" && Settings.ConnectionString != null)
                            rc = PopulateFromDatabase(Settings.ConnectionString, false);
                        Settings.PersistenceOptions = BPTreeSettings.LoadingOptions.XmlOnly;
                        break;

                    // AlwaysReadDB and ReadAndWriteDB both read the database on every load; only
                    // ReadAndWriteDB also writes it in Save.
                    case BPTreeSettings.LoadingOptions.AlwaysReadDB:
                    case BPTreeSettings.LoadingOptions.ReadAndWriteDB:
                        if (Settings.ConnectionString != "" && Settings.ConnectionString != null)
                            rc = PopulateFromDatabase(Settings.ConnectionString, false);
                        break;
                } // end switch PersistenceOption

                // Parsing comes after the database step, so the hierarchy includes objects loaded
                // from there; ReparseOrganization then links any departments or roles that are
                // still loose.
                ParseMetaCollection(ProgressMonitor.SubMonitorFor(monitor, 1));
                ReparseOrganization();
            }
            return rc;
        } // TwoStageLoad

        /// <summary>
        /// Same steps as the monitored overload, without progress reporting.
        /// </summary>
        public bool TwoStageLoad(string theURI)
        {
            bool rc = false;

            rc = ReadFromXML(theURI);

            switch (Settings.PersistenceOptions)
            {
                case BPTreeSettings.LoadingOptions.XmlOnly:
                    break;

                case BPTreeSettings.LoadingOptions.OneShotReadDB:
                    if (Settings.ConnectionString != "" && Settings.ConnectionString != null)
                        rc = PopulateFromDatabase(Settings.ConnectionString, false);
                    Settings.PersistenceOptions = BPTreeSettings.LoadingOptions.XmlOnly;
                    break;

                case BPTreeSettings.LoadingOptions.AlwaysReadDB:
                case BPTreeSettings.LoadingOptions.ReadAndWriteDB:
                    if (Settings.ConnectionString != "" && Settings.ConnectionString != null)
                        rc = PopulateFromDatabase(Settings.ConnectionString, false);
                    break;
            } // end switch PersistenceOption

            ParseMetaCollection();
            ReparseOrganization();

            return rc;
        } // TwoStageLoad

        #endregion ReadFromXML
        #region WriteToXML
        /// <summary>
        /// Hands the whole model to BPTreeSerializer for the given path and returns its result; no
        /// backups are made here.
        /// </summary>
        public bool WriteToXML(string path)
        {
            BPTreeSerializer ser = new BPTreeSerializer();
            return ser.Serialize(path, this);
        } // WriteToXML
        #endregion WriteToXML
        #region Search Methods
        #region FindMap
        /// <summary>
        /// A null ID returns null without indexing the collection; the Find methods below do the
        /// same, except FindProcess.
        /// </summary>
        public BP_Map FindMap(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            return Maps[IDToFind];
        } // FindMap
        #endregion // FindMap
        #region FindWorkflow
        /// <summary>
        /// Returns the first workflow in enumeration order whose SuperWorkflowID is " ", "" or
        /// null, or null if there is none; with several such workflows, the order decides.
        /// </summary>
        public BP_Workflow RootWorkflow()
        {
            foreach (stringBP_WorkflowEntry workflow in Workflows)
            {
                DictionaryEntry entry = (DictionaryEntry)workflow;
                BP_Workflow wf = (BP_Workflow)entry.Value;

                if (wf.SuperWorkflowID == " ") // three variants of a root marking workflow
                    return wf;
                if (wf.SuperWorkflowID == "")
                    return wf;
                if (wf.SuperWorkflowID == null)
                    return wf;
            }

            return null;
        }
        public BP_Workflow FindWorkflow(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            return Workflows[IDToFind];
        } // FindWorkflow

        #endregion // FindWorkflow
        #region FindWorkflowProcess
        public BP_WorkflowProcess FindWorkflowProcess(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            return WorkflowProcesses[IDToFind];
        } // FindWorkflowProcess

        #endregion FindWorkflowProcess
        #region FindDepartment
        public BP_Department FindDepartment(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            return Departments[IDToFind];
        } // FindDepartment

        #endregion // FindDepartment
        #region FindRole
        public BP_Role FindRole(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            return Roles[IDToFind];
        } // FindRole

        #endregion // FindRole
        #region FindActivity
        /// <summary>
        /// Searches the Activities of every map of every process, not the flat Activities
        /// collection, so it finds only activities reachable from a process's Maps; the first map
        /// holding the ID wins.
        /// </summary>
        public BP_Activity FindActivity(string IDToFind)
        {
            if (IDToFind == null)
                return null;

            // search all maps of all processes - eeeyuck
            foreach (stringBP_ProcessEntry procEnum in Processes)
            {
                DictionaryEntry de = (DictionaryEntry)procEnum;
                BP_Process proc = (BP_Process)de.Value;
                if (proc != null)
                {
                    foreach (stringBP_MapEntry mapEnum in proc.Maps)
                    {
                        DictionaryEntry mde = (DictionaryEntry)mapEnum;
                        BP_Map map = (BP_Map)mde.Value;
                        if (map != null)
                        {
                            BP_Activity act = map.Activities[IDToFind];
                            if (act != null)
                                return act;
                        }
                    }
                }
            }

            return null;
        } // FindActivity

        #endregion // FindActivity
        #region FindProcess
        public BP_Process FindProcess(string IDToFind)
        {
            return Processes[IDToFind];
        } // FindProcess

        #endregion // FindProcess
        #endregion // Search Methods
        #region misc

        #region Name
        /// <summary>
        /// Root and FindProcess(PROCESS_ROOT_ID) give the same entry, so with a root whose name is
        /// empty the result is that empty name; with no root it is "Untitled".
        /// </summary>
        public string Name
        {
            get
            {
                if (Root == null)
                    return "Untitled";

                if (Root.Name == null || Root.Name == "")
                {
                    BPObject proc = FindProcess(PROCESS_ROOT_ID);
                    if (proc != null)
                        return proc.Name;
                }

                return Root.Name;
            }
        } // Name

        #endregion Name
        #region AddRoot

        /// <summary>
        /// Creates a process under PROCESS_ROOT_ID with the model kind and adds it directly,
        /// without marking the model dirty or raising an add event.
        /// </summary>
        public BPObject AddRoot(string itsName)
        {
            BP_Process proc = new BP_Process(this, PROCESS_ROOT_ID);
            proc.Name = itsName;
            proc.Kind = (short)BP_Process.ProcItemKind.kProcItemModel;
            Processes.Add(proc.ID, proc);
            return proc;
        } // AddRoot

        #endregion AddRoot
        #region ObjectCount
        /// <summary>
        /// Sums eight collections; DeletedObjects and pending modifications are not counted. Right
        /// after construction only the root process exists, so the result is 1.
        /// </summary>
        public int ObjectCount()
        {
            int numobj = 0;
            numobj = Processes.Count;
            numobj += Maps.Count;
            numobj += Workflows.Count;
            numobj += WorkflowProcesses.Count;
            numobj += Activities.Count;
            numobj += Categories.Count;
            numobj += Roles.Count;
            numobj += Departments.Count;

            return numobj;
        } // ObjectCount

        #endregion ObjectCount
        #region RoleCount

        /// <summary>
        /// RoleCount goes through the Roles property while the counts below read the fields
        /// directly; both reach the same collections.
        /// </summary>
        public int RoleCount
        {
            get
            {
                return Roles.Count;
            }
        } // RoleCount

        #endregion RoleCount
        #region DepartmentCount

        public int DepartmentCount
        {
            get
            {
                return m_Departments.Count;
            }
        } // DepartmentCount

        #endregion DepartmentCount
        #region ActivityCount

        public int ActivityCount
        {
            get
            {
                return m_Activities.Count;
            }
        } // ActivityCount

        #endregion ActivityCount
        #region ProcessCount

        public int ProcessCount
        {
            get
            {
                return m_Processes.Count;
            }
        } // ProcessCount
        #endregion ProcessCount
        #region MapCount

        public int MapCount
        {
            get
            {
                return m_Maps.Count;
            }
        } // MapCount
        #endregion MapCount
        #region WorkflowCount

        public int WorkflowCount
        {
            get
            {
                return m_Workflows.Count;
            }
        } // WorkflowCount
        #endregion WorkflowCount
        #region ProjectDirectory
        public string ProjectDirectory
        {
            get
            {
                return fProjectDirectory;
            }
            set
            {
                fProjectDirectory = value;
            }
        }
        #endregion ProjectDirectory
        #region HoursPerWeek
        public double HoursPerWeek
        {
            get
            {
                return fHoursPerWeek;
            }
            set
            {
                fHoursPerWeek = value;
            }
        }
        #endregion HoursPerWeek
        #region HoursPerDay
        public double HoursPerDay
        {
            get
            {
                return fHoursPerDay;
            }
            set
            {
                fHoursPerDay = value;
            }
        }
        #endregion HoursPerDay
        #region MedianHeadCount
        public double MedianHeadCount
        {
            get
            {
                return fMedianHeadCount;
            }
            set
            {
                fMedianHeadCount = value;
            }
        }
        #endregion MedianHeadCount
        #region MinutesPerMonth
        public double MinutesPerMonth
        {
            get
            {
                return fMinutesPerMonth;
            }
            set
            {
                fMinutesPerMonth = value;
            }
        }
        #endregion MinutesPerMonth
        #region HoursPerMonth
        public double HoursPerMonth
        {
            get
            {
                return fHoursPerMonth;
            }
            set
            {
                fHoursPerMonth = value;
            }
        }
        #endregion HoursPerMonth
        #region ASPServer
        public string ASPServer
        {
            get
            {
                return fASPServer;
            }
            set
            {
                fASPServer = value;
            }
        }
        #endregion ASPServer
        #region FTPArchiveDirectory
        public string FTPArchiveDirectory
        {
            get
            {
                return fFTPArchiveDirectory;
            }
            set
            {
                fFTPArchiveDirectory = value;
            }
        }
        #endregion FTPArchiveDirectory
        #region SMTPServer
        public string SMTPServer
        {
            get
            {
                return fSMTPServer;
            }
            set
            {
                fSMTPServer = value;
            }
        }
        #endregion SMTPServer
        #region FTPProxyServer
        public string FTPProxyServer
        {
            get
            {
                return fFTPProxyServer;
            }
            set
            {
                fFTPProxyServer = value;
            }
        }
        #endregion FTPProxyServer
        #region CustomPage
        public string CustomPage
        {
            get
            {
                return fCustomPage;
            }
            set
            {
                fCustomPage = value;
            }
        }
        #endregion CustomPage
        #region OutputDirectory
        string fOutputDirectory;
        public string OutputDirectory
        {
            get
            {
                return fOutputDirectory;
            }
            set
            {
                fOutputDirectory = value;
            }
        }
        #endregion OutputDirectory
        #region CompanyName
        public string CompanyName
        {
            get
            {
                return fCompanyName;
            }
            set
            {
                fCompanyName = value;
            }
        }
        #endregion CompanyName
        #region FTPServer
        public string FTPServer
        {
            get
            {
                return fFTPServer;
            }
            set
            {
                fFTPServer = value;
            }
        }
        #endregion FTPServer

        #region FTPWorkPath
        public string FTPWorkPath
        {
            get
            {
                return fFTPWorkPath;
            }
            set
            {
                fFTPWorkPath = value;
            }
        }
        #endregion FTPWorkPath
        #region FTPWorkDirectory
        public string FTPWorkDirectory
        {
            get
            {
                return fFTPWorkDirectory;
            }
            set
            {
                fFTPWorkDirectory = value;
            }
        }
        #endregion FTPWorkDirectory
        #region DBDestination
        public string DBDestination
        {
            get
            {
                return fDBDestination;
            }
            set
            {
                fDBDestination = value;
            }
        }
        #endregion DBDestination
        #region DBDeviceLocation
        public string DBDeviceLocation
        {
            get
            {
                return fDBDeviceLocation;
            }
            set
            {
                fDBDeviceLocation = value;
            }
        }
        #endregion DBDeviceLocation
        #region DBDeviceName
        public string DBDeviceName
        {
            get
            {
                return fDBDeviceName;
            }
            set
            {
                fDBDeviceName = value;
            }
        }
        #endregion DBDeviceName
        #region ParseName
        private void ParseName(string elementName, System.Xml.XmlTextReader reader)
        {
            switch (elementName)
            {
                case "ProjectDirectory":
                    ProjectDirectory = reader.Value;
                    break;
                case "HoursPerWeek":
                    HoursPerWeek = System.Convert.ToDouble(reader.Value);
                    break;
                case "HoursPerDay":
                    HoursPerDay = System.Convert.ToDouble(reader.Value);
                    break;
                case "MedianHeadCount":
                    MedianHeadCount = System.Convert.ToDouble(reader.Value);
                    break;
                case "MinutesPerMonth":
                    MinutesPerMonth = System.Convert.ToDouble(reader.Value);
                    break;
                case "HoursPerMonth":
                    HoursPerMonth = System.Convert.ToDouble(reader.Value);
                    break;
                case "ASPServer":
                    ASPServer = reader.Value;
                    break;
                case "FTPArchiveDirectory":
                    FTPArchiveDirectory = reader.Value;
                    break;
                case "SMTPServer":
                    SMTPServer = reader.Value;
                    break;
                case "FTPProxyServer":
                    FTPProxyServer = reader.Value;
                    break;
                case "CustomPage":
                    CustomPage = reader.Value;
                    break;
                case "OutputDirectory":
                    OutputDirectory = reader.Value;
                    break;
                case "CompanyName":
                    CompanyName = reader.Value;
                    break;
                case "FTPServer":
                    FTPServer = reader.Value;
                    break;
                case "FTPWorkPath":
                    FTPWorkPath = reader.Value;
                    break;
                case "FTPWorkDirectory":
                    FTPWorkDirectory = reader.Value;
                    break;
                case "DBDestination":
                    DBDestination = reader.Value;
                    break;
                case "DBDeviceLocation":
                    DBDeviceLocation = reader.Value;
                    break;
                case "DBDeviceName":
                    DBDeviceName = reader.Value;
                    break;
            }// switch




        }
        #endregion // ParseName
        #region ReadSettings
        /// <summary>
        /// Parses theXML as XML text, not as a file path, and feeds each element's name and value
        /// to ParseName. Any exception returns false, and values set before the failure stay in
        /// place. XmlResolver is null, so external resources referenced in the text are not
        /// fetched.
        /// </summary>
        private bool ReadXMLSettings(string theXML)
        {
            try
            {
                System.Xml.XmlParserContext context = new System.Xml.XmlParserContext(null, null, null, System.Xml.XmlSpace.None);
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(theXML, System.Xml.XmlNodeType.Document, context);

                if (xtr != null)
                {
                    xtr.XmlResolver = null;
                    while (xtr.Read())
                    {

                        if (xtr.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            // The name is kept because the following Read moves the reader off the
                            // element node.
                            string saveElement = xtr.Name;
                            // Moves to the node after the start tag, usually its text, so
                            // ParseName reads the element's value. An empty element has no
                            // content to step to, and the value read is "".
                            if (!xtr.IsEmptyElement)
                                xtr.Read();
                            ParseName(saveElement, xtr);
                        }
                    }
                    xtr.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        } // ReadSettings
        #endregion ReadSettings
        #region ReadAModelInfo
        /// <summary>
        /// Scans the AF_Setup table until a row whose Version contains "2.5.", passes that row's
        /// Model text to ReadXMLSettings and stops. It always returns true; open and read errors
        /// propagate, and PopulateFromDatabase catches them.
        /// </summary>
        public bool ReadAModelInfo()
        {
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            string sql = "SELECT * FROM AF_Setup";

            rs.Open(sql, DSN,
                ADODB.CursorTypeEnum.adOpenDynamic,
                ADODB.LockTypeEnum.adLockOptimistic,
                1);

            // Populate the collection
            while (!rs.EOF)
            {

                string theVersion = (string)rs.Fields["Version"].Value;

                // Only the first matching row is used, thanks to the break; rows after it are
                // never read.
                if (theVersion.IndexOf("2.5.") >= 0)
                {
                    string theModel = (string)rs.Fields["Model"].Value;
                    if (theModel != null && theModel != "")
                        ReadXMLSettings(theModel);
                    break;
                }

                rs.MoveNext();
            }
            rs.Close(); // close the Recordset
            rs = null;

            return true;
        } // ReadAModelInfo

        #endregion ReadAModelInfo
        #endregion // misc

        #region Mod - conflict resolution

        #region PostChanges
        /// <summary>
        /// Drains the queue in FIFO order, raising one event per entry and then clearing the
        /// object's Changed flag. Since the Fire methods set Dirty, posting any entry marks the
        /// model dirty. Entries a handler enqueues while posting are drained in the same call,
        /// because the loop checks Count each time.
        /// </summary>
        public void PostChanges()
        {
            if (Modifications.Count < 1)
                return;

            while (Modifications.Count > 0)
            {
                BPModification mod = Modifications.Dequeue();

                if (mod != null)
                {
                    // A kind other than Add, Remove or Change raises no event, but the object's
                    // Changed flag is still cleared.
                    switch (mod.Kind)
                    {
                        case BPModification.ModificationKind.Add:
                            FireAddEvent(mod.BPObject);
                            break;

                        case BPModification.ModificationKind.Remove:
                            FireDeletionEvent(mod.BPObject);
                            break;

                        case BPModification.ModificationKind.Change:
                            FireModifyEvent(mod.BPObject);
                            break;
                    } // switch

                    // Cleared after the event, so handlers still see Changed as true.
                    mod.BPObject.Changed = false;

                } // if

            } // while


        } // PostChanges
        #endregion PostChanges
        #region EnqueueModification
        /// <summary>
        /// Unlike additions and removals, changes are queued without a duplicate check, so editing
        /// one object three times before PostChanges queues three Change entries and raises three
        /// modify events.
        /// </summary>
        public virtual void EnqueueModification(BPObject theObject)
        {
            Modifications.Enqueue(new BPModification(theObject, BPModification.ModificationKind.Change));
            theObject.Changed = true;

            OnUpdateChangeStatistics(theObject);

        } // EnqueueModification

        #region EnqueueAddition
        /// <summary>
        /// Queues an Add only if no Add for the same object is pending; adding one object twice
        /// queues a single entry, while an Add followed by a Remove queues both.
        /// </summary>
        public virtual void EnqueueAddition(BPObject theObject)
        {
            BPModification theModification = new BPModification(theObject, BPModification.ModificationKind.Add);
            if (!PreQueueCheck(theModification))
            {
                Modifications.Enqueue(theModification);
                theObject.Changed = true;
                OnUpdateChangeStatistics(theObject);
            }
        } // EnqueueAddition

        #endregion EnqueueAddition
        #region EnqueueRemoval
        /// <summary>
        /// Same duplicate check as EnqueueAddition, applied to Remove entries.
        /// </summary>
        public virtual void EnqueueRemoval(BPObject theObject)
        {
            BPModification theModification = new BPModification(theObject, BPModification.ModificationKind.Remove);
            if (!PreQueueCheck(theModification))
            {
                Modifications.Enqueue(theModification);
                theObject.Changed = true;
                OnUpdateChangeStatistics(theObject);
            }
        } // EnqueueRemoval
        #endregion EnqueueRemoval
        #region OnEnqueueChangeNotification
        /// <summary>
        /// Empty hook that the enqueue methods call after queuing; Damaged does not call it.
        /// </summary>
        protected virtual void OnUpdateChangeStatistics(BPObject theObject)
        {

        } // OnUpdateChangeStatistics

        #endregion OnEnqueueChangeNotification
        #region PreQueueCheck
        /// <summary>
        /// Returns true when an entry with the same object (compared with ==) and the same kind is
        /// already queued. It scans a copy of the queue, so the cost grows with the number of
        /// pending entries.
        /// </summary>
        protected virtual bool PreQueueCheck(BPModification mod)
        {
            if (Modifications.Count < 1)
                return false;

            object[] qdarray = Modifications.ToArray();

            if (qdarray == null)
                return false;

            foreach (BPModification qmod in qdarray)
            {
                if (qmod.BPObject == mod.BPObject && qmod.Kind == mod.Kind)
                    return true;
            }

            return false;
        } // PreQueueCheck

        #endregion PreQueueCheck

        #endregion EnqueueModification

        #region Damaged
        /// <summary>
        /// Queues a Change and posts at once, which also posts every entry that was already
        /// pending. If a Change for this object is already queued, nothing is queued and nothing is
        /// posted.
        /// </summary>
        public virtual void Damaged(BPObject theDamagedObject)
        {
            BPModification theModification = new BPModification(theDamagedObject, BPModification.ModificationKind.Change);
            if (!PreQueueCheck(theModification))
            {
                Modifications.Enqueue(theModification);
                theDamagedObject.Changed = true;

                PostChanges();
            }
        } // Damaged

        #endregion Damaged
        #endregion Mod - conflict resolution
        #region CreateTestHierarchy
        /// <summary>
        /// Builds a minimal model: a root process named "AF Root" and a department "Company" under
        /// ID "0", the organization root ID, with the root process as its parent. Clear leaves
        /// Dirty false.
        /// </summary>
        public virtual void CreateTestHierarchy()
        {
            Clear();
            AddRoot("AF Root");
            BP_Department dep = new BP_Department(this, "");
            dep.Name = "Company";
            dep.ID = "0";
            dep.Parent = Root;
            dep.ParentID = Root.ID;
            Departments.Add(dep.ID, dep);

        } // CreateTestHierarchy

        #endregion CreateTestHierarchy
        #region Adapters
        /// <summary>
        /// Registered adaptable-type and adapter-type pairs, in the order RegisterAdapter added
        /// them.
        /// </summary>
        ArrayList fAdapterList;
        [XmlIgnore]
        public ArrayList AdapterList
        {
            get
            {
                return fAdapterList;
            }
        }
        #region RegisterAdapter
        /// <summary>
        /// Appends a pair without checking for duplicates, so registering the same pair twice keeps
        /// both entries.
        /// </summary>
        public void RegisterAdapter(Type adaptableType, Type adapterType)
        {
            ODAdapterBindingEntry adapterObj = new ODAdapterBindingEntry(adaptableType, adapterType);
            AdapterList.Add(adapterObj);
        } // RegisterAdapter

        #endregion RegisterAdapter
        #region GetAdapter
        /// <summary>
        /// Matches the object's exact runtime type against the registered adaptable types, so a
        /// subclass does not match. adapterType is passed on to MakeAdapter without being compared;
        /// the base MakeAdapter returns null, so this gives null unless a subclass overrides
        /// MakeAdapter. A null adaptableObject throws.
        /// </summary>
        public object GetAdapter(object adaptableObject, Type adapterType)
        {
            foreach (object obj in AdapterList)
            {
                ODAdapterBindingEntry abe = obj as ODAdapterBindingEntry;
                if (abe.AdaptableType == adaptableObject.GetType())
                    return MakeAdapter(adaptableObject, adapterType);
            } // iterate through each type of adapter that has been registered
            return null;
        } // GetAdapter

        #endregion GetAdapter
        #region MakeAdapter
        /// <summary>
        /// Hook for subclasses that build adapters; the base builds none.
        /// </summary>
        public virtual ODComponentAdapter MakeAdapter(object adaptableObject, Type adapterType)
        {
            return null;
        } // MakeAdapter

        #endregion MakeAdapter
        #region OnDeSerialize
        /// <summary>
        /// Files a deserialized object into the collection for its runtime type, trying process,
        /// map, workflow, workflow process, activity, department, role, category and then settings,
        /// and stopping at the first match. An ID already present keeps the first object, so later
        /// duplicates are dropped.
        /// </summary>
        public virtual void OnDeSerialize(BPObject obj)
        {
            if (obj is BP_Process)
            {
                // The ID on the object itself is rewritten before the lookup, so a process stored
                // with ID "0" ends up as the root under PROCESS_ROOT_ID.
                obj.ID = ("0" == obj.ID) ? BPObjects.BPTree.PROCESS_ROOT_ID : obj.ID;

                if (Processes[obj.ID]==null)
                    Processes.Add(obj.ID, obj as BP_Process);
            }
            else
            if (obj is BP_Map)
            {
                if (Maps[obj.ID]==null)
                    Maps.Add(obj.ID, obj as BP_Map);
            }
            else
            if (obj is BP_Workflow)
            {
                if (Workflows[obj.ID]==null)
                    Workflows.Add(obj.ID, obj as BP_Workflow);
            }
            else
            if (obj is BP_WorkflowProcess)
            {
                if (WorkflowProcesses[obj.ID]==null)
                    WorkflowProcesses.Add(obj.ID, obj as BP_WorkflowProcess);
            }
            else
            if (obj is BP_Activity)
            {
                if (Activities[obj.ID]==null)
                    Activities.Add(obj.ID, obj as BP_Activity);
            }
            else
            if (obj is BP_Department)
            {
                if (Departments[obj.ID]==null)
                    Departments.Add(obj.ID, obj as BP_Department);
            }
            else
            if (obj is BP_Role)
            {
                if (Roles[obj.ID]==null)
                    Roles.Add(obj.ID, obj as BP_Role);
            }
            else
            if (obj is BP_Category)
            {
                if (Categories[obj.ID]==null)
                {
                    BP_Category cat = obj as BP_Category;
                    // A category's colour is rebuilt from its stored colour string before it is
                    // added.
                    cat.CategoryColor = cat.ColorOf(cat.ColorString);
                    Categories.Add(obj.ID, cat);
                }
            }
            else
            if (obj is BPTreeSettings)
            {
                // Deserialized settings are not stored as an object; the current Settings and the
                // loaded one are handed to Copy.
                Settings.Copy(Settings, obj as BPTreeSettings);
            }
        } // OnDeSerialize


        #endregion OnDeSerialize
        #region OnGetSerializeCandidates
        /// <summary>
        /// Appends to the caller's list without clearing it, in this order: processes, categories,
        /// departments, roles, maps, activities, workflows, workflow processes. Settings and
        /// DeletedObjects are not added.
        /// </summary>
        public virtual void OnGetSerializeCandidates(ArrayList outputList)
        {
            foreach (stringBP_ProcessEntry procenum in Processes)
            {
                DictionaryEntry d_entry = (DictionaryEntry)procenum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_CategoryEntry coldum in Categories)
            {
                DictionaryEntry d_entry = (DictionaryEntry)coldum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_DepartmentEntry depenum in Departments)
            {
                DictionaryEntry d_entry = (DictionaryEntry)depenum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_RoleEntry roledum in Roles)
            {
                DictionaryEntry d_entry = (DictionaryEntry)roledum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_MapEntry mapdum in Maps)
            {
                DictionaryEntry d_entry = (DictionaryEntry)mapdum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_ActivityEntry actDum in Activities)
            {
                DictionaryEntry d_entry = (DictionaryEntry)actDum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_WorkflowEntry wrkDum in Workflows)
            {
                DictionaryEntry d_entry = (DictionaryEntry)wrkDum;
                outputList.Add(d_entry.Value);
            }

            foreach (stringBP_WorkflowProcessEntry wpdum in WorkflowProcesses)
            {
                DictionaryEntry d_entry = (DictionaryEntry)wpdum;
                outputList.Add(d_entry.Value);
            }
        } // OnGetSerializeCandidates
        #endregion OnGetSerializeCandidates
        #endregion Adapters
	}
}
