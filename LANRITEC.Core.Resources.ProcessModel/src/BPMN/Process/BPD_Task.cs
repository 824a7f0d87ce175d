using System;
using System.Collections;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process {
    /// <SUMMARY>
    /// 	Task object is a unit job or activity performed in the business process flow. 
    /// </SUMMARY>
    [System.SerializableAttribute()]
    public class BPD_Task: BPD_Activity, IActivityObjectAttr {
        #region member variables

        // This is the placeholder for userTask definitions
        private _UserTask fUserTask = null;
        // This is the placeholder for sendTask definitions
        private _SendTask fSendTask = null;
        // This is the placeholder for scriptTask definitions
        private _ScriptTask fScriptTask = null;
        // This is the placeholder for manualTask definitions
        private _ManualTask fManualTask = null;
        // This is the placeholder for referenceTask definitions
        private _ReferenceTask fReferenceTask = null;
        // This is the placeholder for receiveTask definitions
        private _ReceiveTask fReceiveTask = null;
        // This is the placeholder for serviceTask definitions
        private _ServiceTask fServiceTask = null;
        // Performers collection
        private System.Collections.ArrayList fPerformers = null;

        // Types of Tasks
        public enum TaskTypes {Service, Receive, Send, User, Script, Reference, Manual, None};
        private TaskTypes fTaskType = TaskTypes.None;

        // Sequence number used to build default names
        private static int fNextSequenceNumber = 1;
        #endregion
        #region public constructors

        /// <summary>
        /// The order matters: Tree is assigned first, because XBPD_Task reads it and hands it to
        /// the task-kind holders.
        /// </summary>
        public BPD_Task(BPTree itsTree, string itsID) {
            Tree = itsTree;
            XBPD_Task();
            ID = itsID;
        }

        #endregion
        /// <summary>
        /// Builds one holder for each task kind up front, so the typed getters can return a holder
        /// as soon as TaskType is switched. Tree is copied into each holder at this point; the
        /// two-argument constructor assigns itsTree before, so the holders get that tree.
        /// </summary>
        private void XBPD_Task() {
            TaskType = TaskTypes.None;
            fUserTask = new _UserTask();
            fUserTask.Tree = Tree;
            fSendTask = new _SendTask();
            fSendTask.Tree = Tree;
            fScriptTask = new _ScriptTask();
            fScriptTask.Tree = Tree;
            fServiceTask = new _ServiceTask();
            fServiceTask.Tree = Tree;
            fReceiveTask = new _ReceiveTask();
            fReceiveTask.Tree = Tree;
            fManualTask = new _ManualTask();
            fManualTask.Tree = Tree;
            fReferenceTask = new _ReferenceTask();
            fReferenceTask.Tree = Tree;
        }

        public override void Accept(BP_BaseVisitor visitor) {
            base.Accept(this, visitor);
        }

        /// <summary>
        /// The "ta" prefix sets task IDs apart from other object kinds built on the same base ID.
        /// </summary>
        public override string UniqueID() {
            return "ta" + base.UniqueID();
        }

        public override bool IsMoveable() {
            return false;
        }

        public override bool IsCopyable() {
            return false;
        }

        public override bool OnCheckIsDropDestination(BPObject theObject) {
            return false;
        }

        public override bool Move(BPObject FromParentObject, BPObject ToParentObject) {
            return base.Move(FromParentObject, ToParentObject);
        }

        public override BPTree.TreeIconIndex IconIndex() {
            return BPTree.TreeIconIndex.Task;
        }

        #region public constructors

        public BPD_Task() {
            XBPD_Task();
        }

        #endregion
        #region Public Properties

        public BPD_Activity.ActivityTypes ActivityType {
            get {
                return BPD_Activity.ActivityTypes.Task;
            }
        }

        public BPD_Activity.ActivityStatuses Status {
            get {
                return fActivityStatus;
            }
            set {
                fActivityStatus = value;
            }
        }

        /// <summary>
        ///     Returns property set
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override BPD_PropertyCollection Properties {
            get {
                return this.Property;
            }
        }

        /// <summary>
        ///     Returns input sets
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public InputSetCollection InputSets {
            // Created on first read, so callers never receive null; assigning null is undone on
            // the next get.
            get {
                if (fInputSets == null)
                    fInputSets = new InputSetCollection();
                return fInputSets;
            }
            set {
                fInputSets = value;
            }
        }

        /// <summary>
        ///     Returns output sets
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public OutputSetCollection OutputSets {
            get {
                if (fOutputSets == null)
                    fOutputSets = new OutputSetCollection();
                return fOutputSets;
            }
            set {
                fOutputSets = value;
            }
        }

        /// <summary>IORules contains the collection of Production Rules, that control the production of Output Sets when Input Sets are provided as input to a Task.</summary>
        /// <value>
        ///  _IO_Rule is a placeholder for IO_Rule definitions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [Description("Defines inputset outputset relationships")]
        [Category("IActivityObjectAttr")]
        public BPD_ExpressionCollection IORules {
            get {
                if (fIORules == null)
                    fIORules = new BPD_ExpressionCollection(); 
                return fIORules;
            }
        }

        /// <summary>
        ///     Adds IOrule 
        /// </summary>
        /// <param name="theExpression">
        ///     BPD_Expression.
        /// </param>
        public void AddIORule(BPD_Expression theExpression) {
            // A null rule is reported as a Warning-severity exception and is not added.
            if (theExpression == null) {
                string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.IORulesNull");
                throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Warning, "LANRITEC.Core.Resources.ProcessModel", 0, message, null));
            }
            // The rule is keyed by its ID; what a duplicate ID does depends on the collection's
            // Add.
            this.IORules.Add(theExpression.ID, theExpression);
            // Makes this task the rule's parent once it has been stored in the collection.
            theExpression.SetParentEx(this);
        }

        /// <summary>Gets or sets the initial quantity available to start this task.
        /// </summary>
        /// <value>
        /// This property allows the developer to set the starting quantity of the tasks.
        /// </value>
        [Description("Starting quantity")]
        [Category("IActivityObjectAttr")]
        public int StartQuantity {
            get {
                return fStartQuantity;
            }
            set {
                fStartQuantity = value;
            }
        }

        /// <summary>Gets performers collection
        /// </summary>
        /// <value>
        ///     This property allows you to add participants to the business model.
        /// </value>
        [Description("Performers collection")]
        [Category("IGraphicalObjectAttr")]
        public System.Collections.ArrayList Performers {
            get {
                if (fPerformers == null)
                    fPerformers = new System.Collections.ArrayList();
                return fPerformers;
            }
            // This setter appends the assigned object as one element of the existing list and does
            // not replace it; assigning an ArrayList adds that list as a single nested item. Null
            // is ignored.
            set
            {
                if(fPerformers == null)
                    fPerformers = new System.Collections.ArrayList();
                if(value != null)
                    fPerformers.Add(value);
            }
        }

        /// <summary>Gets or sets referenceTask for this task.</summary>
        /// <value>
        /// This is the placeholder for referenceTask definitions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _ReferenceTask ReferenceTask {
            // The holder is returned only while TaskType matches the kind, so a read on a
            // mismatched type gives null even though the holder exists.
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Reference ) ? this.fReferenceTask: null; 
            }
            // Assigning is rejected with an Error-severity exception unless TaskType is already
            // Reference, so TaskType must be set before the holder. The same rule applies to every
            // typed task property below.
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Reference)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeReferenceError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fReferenceTask = value; 
            }
        }

        /// <summary>Gets or sets manualTask for this task.
        /// </summary>
        /// <value>
        /// This property allows the developer to set the manualTask for this task
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _ManualTask ManualTask {
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Manual) ? this.fManualTask: null;
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Manual)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeManualError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fManualTask = value;
            }
        }

        /// <summary>    Gets or sets scriptTask for this task.</summary>
        /// <value>  
        ///   This is the placeholder for scriptTask definitions. 
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _ScriptTask ScriptTask {
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Script) ? this.fScriptTask : null;
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Script)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeScriptError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fScriptTask = value; 
            }
        }

        /// <summary>Gets or sets userTask for this task.</summary>
        /// <value>
        ///  This is the placeholder for userTask definitions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _UserTask UserTask {
            get {
                return (this.TaskType == BPD_Task.TaskTypes.User ) ? this.fUserTask: null; 
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.User)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeUserError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fUserTask = value; 
            }
        }

        /// <summary>Gets or sets sendTask for this task.</summary>
        /// <value>
        /// This is the placeholder for sendTask definitions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _SendTask SendTask {
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Send ) ? this.fSendTask: null; 
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Send)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeSendError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fSendTask = value; 
            }
        }

        /// <summary>Gets or sets receiveTask for this task.</summary>
        /// <value>
        ///   This is the placeholder for receiveTask definitions. 
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _ReceiveTask ReceiveTask {
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Receive) ? this.fReceiveTask : null;
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Receive)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeReceiveError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Task", 0, message, null));
                }
                this.fReceiveTask = value; 
            }
        }

        /// <summary>Gets or sets serviceTask for this task.</summary>
        /// <value>
        /// This is the placeholder for serviceTask definitions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public _ServiceTask ServiceTask {
            // Returns the service holder only when TaskType is Service; the holder and its message
            // IDs remain stored while another type is active.
            get {
                return (this.TaskType == BPD_Task.TaskTypes.Service) ? this.fServiceTask: null; 
            }
            set {
                if(this.TaskType != BPD_Task.TaskTypes.Service)
                {
                    string message = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("Messages.BPD_Task.TypeServiceError");
                    throw new BPTreeException(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task", 0, message, null));
                }
                this.fServiceTask = value; 
            }
        }

        /// <summary> Gets or sets the task types.  
        ///     
        /// </summary>
        /// <value>
        /// 	Controls which properties are displayed.
        /// </value>
        [Description("Type of task")]
        [Category("BPMN Task")]
        public TaskTypes TaskType {
            // Changing the type does not reset or discard any holder, so switching back restores
            // the earlier settings.
            get {
                return fTaskType;
            }
            set {
                fTaskType = value;
            }
        }
        #endregion
        #region metods from BPObject

        public override Type[] AllowableParentTypes() {
            Type[] ats = new Type[]{ typeof(BPD_SubProcess)
                , typeof(BPD_Process),typeof(BPD_Pool),typeof(BPD_Swimlane)};
            return ats;
        }

        /// <summary>
        /// Skips null entries, property children when the Properties mask bit is off and connection
        /// children when the Connections bit is off; whatever remains is listed only if it is
        /// marked VisibleInTree. Results are appended to the list passed in, which is also
        /// returned.
        /// </summary>
        public override System.Collections.ArrayList OnGetVisualChildren(System.Collections.ArrayList itsChildren) {
            // Go through the collection to add the objects that shoud be displayed
            foreach(System.Collections.DictionaryEntry o in this.Children) {
                if(o.Value == null)
                    continue;
                //Use the masks to determine what get's added visually.
                if(o.Value as BPD_Property != null && (this.Tree.VisibilityMask & LANRITEC.Core.Runtime.ModelTreeVisibilityMasks.Properties) == 0)
                    continue;
                if(o.Value as BPD_Connection != null && (this.Tree.VisibilityMask & LANRITEC.Core.Runtime.ModelTreeVisibilityMasks.Connections) == 0)
                    continue;
                // Add the child to the list
                if(((BPObject)o.Value).VisibleInTree)
                    itsChildren.Add(o.Value);
            }
            return itsChildren;
        }

        public override string DefaultName() {
            string str = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Task");
            // The counter is static and shared by every task in the process, and it advances on
            // each call, so default names keep rising across trees and are not reused after a
            // delete. For example, with a resource string "Task", three calls give "Task 1", "Task
            // 2" and "Task 3".
            return str + " " + fNextSequenceNumber++;
        }

        public override ArrayList GetSupplierList()
        {
            return (this.Tree as BPMNTree).GetSuppliersOf(this);
        }

        /// <summary>
        /// Targets taken from the tree are extended with direct children that are measure points,
        /// groupings, property sets or subprocesses. These are appended to the list returned by
        /// GetTargetsOf, so repeated calls rely on that method returning a new list each time.
        /// </summary>
        public override ArrayList GetTargetList()
        {
            ArrayList list = (this.Tree as BPMNTree).GetTargetsOf(this);
            foreach(System.Collections.DictionaryEntry o in Children)
            {
                BPD_Object obj = o.Value as BPD_Object;
                if(obj as BPD_MeasurePoint != null || obj as BPD_Grouping != null || obj as BPD_PropertySet != null || 
                    obj as BPD_SubProcess != null)
                    list.Add(o.Value); 
            }
            return list;
        }

        /// <summary> Copy member variables of this task to another task. 
        /// </summary>
        /// <param name="x">
        /// 	A Source BPMN task.
        /// </param>
        /// <param name="y">
        /// 	Another BPMN task.
        /// </param>
        public virtual void Copy(BPD_Task x, BPD_Task y) {
            base.Copy(x, y);
        }

        public override void OnDeSerialize(BPTree theModel) {
        }
        #endregion

        protected override System.Drawing.Color getRenderColor() {
            return Color.Black;
        }

        protected override string getRenderName() {
            return base.getRenderName();
        }

        public override object OnOpenRequest() {
            return null;
        }
    }
}
