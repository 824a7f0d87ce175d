/*
 * Holds the settings that make a BPMN event fire: trigger kind, timer date or cycle, message,
 * rule, process reference, exception, compensation, signal and link. Messages, rules and processes
 * are stored twice: as an ID string that serializes, and as an XmlIgnore object resolved by ID
 * from the owning BPMNTree's tables the first time it is read. A trigger sits in the Triggers
 * collection of its parent BPD_Event, added in SetParentEx and removed in DetachFromParent, and
 * OnCollect and OnUnCollect register and unregister it by ID in the tree's BPMN_EventTriggers
 * table. The cycle length is kept as TimeCycleSeconds, and the TimeSpan property converts it on
 * each access.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Data;
    using System.Data.OleDb;

    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

    [Serializable]
    public class BPD_EventTrigger : BPD_Base
    {
        //BPD Fields
        #region BPD_EventTrigger - Fields
        protected BPD_EventTrigger.BPD_EventTimer fEventTimer;
        protected System.DateTime fTimeValue;
        /// <summary>
        /// Only a cache: TimeCycle overwrites it from TimeCycleSeconds on every read.
        /// </summary>
        protected System.TimeSpan fTimeCycle;
        //ProcessRef/ProcessRefID being used to create a relationship between event triggers defined in a parent process and used in a child process.  
        public string ProcessRefID;
        /// <summary>
        /// A new trigger reports WebService until Implementation is set.
        /// </summary>
        private BPD_Object.Implementations fImplementation = BPD_Object.Implementations.WebService;
        /// <summary>
        /// fProcessRef, fMessage and fRule stay null until they are set or first resolved from
        /// their ID fields.
        /// </summary>
        protected BPD_Process fProcessRef = null;
        protected BPD_Message fMessage;
        public string MessageID;
        protected int fException;
        protected string fCompensation;
        protected string fSignalRef;
        protected BPD_EventTrigger.BPD_Triggers fTrigger;
        /// <summary>
        /// Backs Timer and is independent of fEventTimer, which has the same enum type and backs
        /// EventTimer. Setting one leaves the other unchanged, and Copy copies both.
        /// </summary>
        protected BPD_EventTrigger.BPD_EventTimer fTimer;
        protected BPD_Rule fRule;
        [Browsable(false)]
        public string RuleID;
        protected string fLink;
        [Browsable(false)]
        public double TimeCycleSeconds = 0;
        /// <summary>
        /// Static, so it is shared by every trigger in the process. It is only ever incremented, so
        /// default names keep counting across trees and are never reused.
        /// </summary>
        private static int fNextSequenceNumber = 1;
        #endregion BPD_EventTrigger - Fields

        //Constructor
        public BPD_EventTrigger() { }

        public override void Accept(BP_BaseVisitor visitor) { Accept<BPD_EventTrigger>(this, visitor); }

        //BPD Properties
        #region BPD_EventTrigger - Properties

        [Category("BPMN Event")]
        [Description("Event can be cyclical or specific")]
        public BPD_EventTrigger.BPD_EventTimer EventTimer
        {
            get { return fEventTimer; }
            set { fEventTimer = value; }
        }

        [Category("BPMN Event")]
        [Description("Event timer value")]
        public System.DateTime TimeDate
        {
            get { return fTimeValue; }
            set { fTimeValue = value; }
        }

        [Category("BPMN Event")]
        [XmlIgnore]
        [Description("Event timer value")]
        public TimeSpan TimeCycle
        {
            get
            {
                // Because the value is rebuilt from seconds on each read, a value written straight
                // into TimeCycleSeconds, as deserialization does, is what TimeCycle returns. For
                // example, 5400 gives 01:30:00.
                fTimeCycle = TimeSpan.FromSeconds(TimeCycleSeconds);
                return fTimeCycle;
            }
            set
            {
                fTimeCycle = value;
                // Stores the TimeSpan's TotalSeconds, so setting 00:02:30 leaves TimeCycleSeconds
                // at 150.
                TimeCycleSeconds = fTimeCycle.TotalSeconds;
            }
        }

        public BPD_Object.Implementations Implementation
        {
            get { return fImplementation; }
            set
            {
                fImplementation = value;
            }
        }

        [XmlIgnore]
        public BPD_Process ProcessRef
        {
            get
            {
                // Resolves only while the cached object is null and an ID is set. The result is
                // cast with as, so an ID naming an activity that is not a BPD_Process gives null,
                // and the lookup runs again on the next read. If Tree is not a BPMNTree, the cast
                // yields null and the access throws NullReferenceException.
                if (fProcessRef == null && ProcessRefID != null)
                    fProcessRef = (Tree as BPMNTree).BPMN_Activities[ProcessRefID] as BPD_Process;

                return fProcessRef;
            }
            set
            {
                fProcessRef = value;
                // Assigning null clears only the cached object. ProcessRefID keeps its old value,
                // so the next read resolves that ID again.
                if (fProcessRef != null) ProcessRefID = fProcessRef.ID;
            }
        }

        [XmlIgnore]
        [Description("Event message generated")]
        [Category("BPMN Event")]
        public BPD_Message Message
        {
            get
            {
                // Follows the same lazy rule as ProcessRef, reading the tree's BPMN_Messages
                // table. Setting null likewise leaves MessageID unchanged.
                if (fMessage == null && MessageID != null)
                    fMessage = (Tree as BPMNTree).BPMN_Messages[MessageID];

                return fMessage;
            }
            set
            {
                fMessage = value;
                if (fMessage != null) MessageID = fMessage.ID;
            }
        }

        [Description("Event exception result")]
        [Category("BPMN Event")]
        public int Exception
        {
            get { return fException; }
            set
            {
                fException = value;
            }
        }

        [Category("BPMN Event")]
        [Description("Workflow compensation (rollback/cancel) procedure")]
        public string Compensation
        {
            get { return fCompensation; }
            set
            {
                fCompensation = value;
            }
        }

        [Category("BPMN Event")]
        [Description("Signal reference")]
        public string SignalRef
        {
            get { return fSignalRef; }
            set
            {
                fSignalRef = value;
            }
        }
        [Category("BPMN Event")]
        [Description("Event trigger kind")]
        public BPD_EventTrigger.BPD_Triggers Trigger
        {
            get { return fTrigger; }
            set
            {
                fTrigger = value;
            }
        }

        [Category("BPMN Event")]
        [Description("Event timer kind")]
        public BPD_EventTrigger.BPD_EventTimer Timer
        {
            get { return fTimer; }
            set
            {
                fTimer = value;
            }
        }

        [XmlIgnore]
        [Category("BPMN Event")]
        [Description("Event rule")]
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Rule Rule
        {
            get
            {
                // Follows the same lazy rule, this time against the tree's BPMN_Rules table, keyed
                // by RuleID.
                if (fRule == null && RuleID != null)
                    fRule = (Tree as BPMNTree).BPMN_Rules[RuleID];

                return fRule;
            }
            set
            {
                fRule = value;
                if (fRule != null) RuleID = fRule.ID;
            }
        }

        [Category("BPMN Event")]
        [Description("Event link")]
        public string Link
        {
            get { return fLink; }
            set
            {
                fLink = value;
            }
        }
        #endregion BPD_EventTrigger - Properties

        //BPD Methods
        #region BPD_EventTrigger - Methos
        //Override BPD_Node (BPD_Base) interface methods

        override public string DefaultName()
        {
            // Appends a space and the counter's value before the increment. With resource text R,
            // the first call gives "R 1" and the next "R 2".
            string sStr = ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_EventTrigger");
            return string.Concat(sStr, " " , fNextSequenceNumber++);
        }

        /// <summary>
        /// Prefixes the base identifier with "et".
        /// </summary>
        override public string UniqueID() { return "et" + base.UniqueID(); }
        override public bool IsMoveable() { return false; }
        override public bool IsCopyable() { return false; }	//Provide for drag/drop copying

        /// <summary>
        /// Parent must be a BPD_Event. With any other object the as cast gives null, and the Add
        /// call throws NullReferenceException after the base call has already set the parent.
        /// </summary>
        override public void SetParentEx(BPObject itsParent)
        {
            //Parent here is the event
            //Adds an event trigger to the event
            base.SetParentEx(itsParent);	//In all cases - set parent then call OnAdd that derived class need only over ride OnAdd
            (itsParent as BPD_Event).Triggers.Add(this);
        }

        public override void DetachFromParent()
        {
            // Removes this trigger from the event's Triggers before the base detach runs, while
            // Parent is still read here. With no parent, only the base call runs.
            if (Parent != null) (Parent as BPD_Event).Triggers.Remove(this);	//Remove this from Parent node
            base.DetachFromParent();
        }

        override public void OnCollect()
        {	//Needs to override OnCollect since BPD_Node puts stuff in separate spot
            // Adds this trigger only when the tree's table gives null for its ID. A second collect
            // therefore keeps whatever entry is already there, even another object with the same
            // ID.
            if ((Tree as BPMNTree).BPMN_EventTriggers[ID] == null)
                (Tree as BPMNTree).BPMN_EventTriggers.Add(ID, this);
        }
        /// <summary>
        /// Removes the entry stored under this ID, whichever object it holds.
        /// </summary>
        override public void OnUnCollect()
        {
            (Tree as BPMNTree).BPMN_EventTriggers.Remove(ID);	//Remove from collection on delete
        }
        override public bool OnCheckIsDropDestination(BPObject theObject)
        {
            return false;	//Base nodes can't be the target of a drop			
        }
        override public bool Move(BPObject FromParentObject, BPObject ToParentObject)
        { //Move this node to a new parent
            return base.Move(FromParentObject, ToParentObject);
        }

        /// <summary>
        /// Copies from y into x, so x is the target. Rule and process IDs are copied as strings and
        /// resolve later in x's own tree. Message is read from y, which may resolve it in y's tree,
        /// and assigning it to x overwrites the MessageID set just before whenever that object is
        /// not null.
        /// </summary>
        public virtual void Copy(BPD_EventTrigger x, BPD_EventTrigger y)
        {
            base.Copy(x, y); //Copy name, id, if not null
            x.Compensation = y.Compensation;
            x.EventTimer = y.EventTimer;
            x.RuleID = y.RuleID;
            x.Link = y.Link;
            x.MessageID = y.MessageID;
            x.Message = y.Message;
            x.Timer = y.Timer;
            x.TimeDate = y.TimeDate;
            // Copying the seconds field carries the cycle across, since TimeCycle is derived from
            // it.
            x.TimeCycleSeconds = y.TimeCycleSeconds;
            x.ProcessRefID = y.ProcessRefID;
            x.SignalRef = y.SignalRef;
            x.Trigger = y.Trigger;
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            // Every BPD_Triggers value has its own case, so this initial value is kept only for an
            // integer outside the enum's range.
            BPTree.TreeIconIndex rval = BPTree.TreeIconIndex.TriggerNone;
            switch (Trigger)
            {
                case BPD_EventTrigger.BPD_Triggers.Cancel:
                    rval = BPTree.TreeIconIndex.TriggerCancel;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Compensation:
                    rval = BPTree.TreeIconIndex.TriggerCompensation;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Exception:
                    rval = BPTree.TreeIconIndex.TriggerException;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Message:
                    rval = BPTree.TreeIconIndex.TriggerMessage;
                    break;
                case BPD_EventTrigger.BPD_Triggers.None:
                    rval = BPTree.TreeIconIndex.TriggerNone;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Rule:
                    rval = BPTree.TreeIconIndex.TriggerRule;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Terminate:
                    rval = BPTree.TreeIconIndex.TriggerTerminate;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Timer:
                    rval = BPTree.TreeIconIndex.TriggerTimer;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Link:
                    rval = BPTree.TreeIconIndex.TriggerLink;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Signal:
                    rval = BPTree.TreeIconIndex.TriggerMultiple;
                    break;
                case BPD_EventTrigger.BPD_Triggers.Multiple:
                    rval = BPTree.TreeIconIndex.TriggerMessage;
                    break;
            }

            return rval;
        }
        #endregion BPD_EventTrigger - Methos

        //Public enumerations used for this class
        #region BPD_EventTrigger - Enumerations
        public enum BPD_EventTimer
        {
            /// <summary>
            /// Nothing in this class reads this enum to choose between TimeDate and TimeCycle; the
            /// value is only stored and copied.
            /// </summary>
            TimeCycle,
            TimeDate
        }

        public enum BPD_Triggers
        {
            /// <summary>
            /// None is 0, so a new trigger has Trigger set to None until it is assigned, and
            /// IconIndex returns TriggerNone for it.
            /// </summary>
            None,
            Message,
            Timer,
            Exception,
            Cancel,
            Compensation,
            Rule,
            Link,
            Multiple,
            Terminate,
            Signal
        }
        #endregion BPD_EventTrigger - Enumerations
    }
}
