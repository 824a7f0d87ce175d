/*
 * Models a BPMN end event in a BPTree. It reports itself as a thrower of kind End, cannot be
 * moved, copied or dropped on, offers no sequence targets and renders black. Message,
 * Implementation, LinkId and ProcessRef forward to the first entry of the inherited Triggers list;
 * with an empty list they read as null or Unspecified and writes are ignored. Result maps
 * numerically onto the inherited Trigger, Activity is resolved lazily from ActivityID, and default
 * names draw on a counter shared by every instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
    [Serializable()]
    public class BPD_EndEvent : BPD_Event, IEventObjectAttr, IEndEventObjectAttr
    {
        /// <summary>
        /// Holds the linked activity's ID, with an empty string meaning no link. As a public field
        /// it takes part in XML serialization, while the Activity property is XmlIgnore, so this ID
        /// is what gets stored.
        /// </summary>
        public string ActivityID = "";
        protected BPD_Activity fActivity = null;
        private string fErrorCode;

        public BPD_EndEvent(BPTree itsTree, string itsID)
        {
            XBPD_EndEvent();
            ID   = itsID;
            Tree = itsTree;
        }

        /// <summary>
        /// Has an empty body; both constructors call it.
        /// </summary>
        private void XBPD_EndEvent() {}

        /// <summary>
        /// Prefixes the base ID; if the base returns "12", this returns "ee12".
        /// </summary>
        public override string UniqueID()
        {
            return "ee" + base.UniqueID();
        }

        public override bool IsMoveable()
        {
            return false;
        }

        public override bool IsCopyable()
        {
            return false;
        }

        [XmlIgnore]
        [ReadOnly(true)]
        public bool IsCatcher => false;

        [XmlIgnore]
        [ReadOnly(true)]
        public bool IsThrower => true;

        public override bool OnCheckIsDropDestination(BPObject theObject)
        {
            return false;
        }

        public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            return base.Move(FromParentObject, ToParentObject);
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.EndEvent;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one leaves ID and Tree
        /// unset.
        /// </summary>
        public BPD_EndEvent()
        {
            XBPD_EndEvent();
        }

        /// <summary>
        /// Result converts to and from BPD_EventTrigger.BPD_Triggers by numeric value (None is 0,
        /// Terminate is 9, Signal is 10), so reordering these members changes which trigger each
        /// result maps to.
        /// </summary>
        public enum BPD_EventResult
        {
            None, Message, Timer, Exception, Cancel,
            Compensation, Rule, Link, Multiple,
            Terminate, Signal
        }

        [XmlIgnore]
        [Category("IEventObjectAttr")]
        [Description("Event type")]
        public EventKind EventType => EventKind.End;

        [Category("IEndEventObjectAttr"), Description("Result produced by the event"), ReadOnly(true)]
        public BPD_EventResult Result
        {
            // For example, setting Terminate stores the trigger whose numeric value is 9, and
            // reading that trigger back gives Terminate.
            get { return (BPD_EventResult) Trigger; }
            set { Trigger = (BPD_EventTrigger.BPD_Triggers) value; }
        }

        [Description("Message result"), Category("IEndEventObjectAttr")]
        [XmlIgnore]
        public BPD_Message Message
        {
            get { return (Triggers.Count < 1 ? null : (Triggers[0] as BPD_EventTrigger).Message ); }
            set { if ( Triggers.Count > 0 ) (Triggers[0] as BPD_EventTrigger).Message = value; }
        }

        [Category("IEndEventObjectAttr"), Description("Implementation technology")]
        public BPD_Object.Implementations Implementation
        {
            get { return (Triggers.Count < 1 ? Implementations.Unspecified : (Triggers[0] as BPD_EventTrigger).Implementation ); }
            set { if ( Triggers.Count > 0 ) (Triggers[0] as BPD_EventTrigger).Implementation = value; }
        }

        [Description("Error code result"), Category("IEndEventObjectAttr")]
        public string ErrorCode
        {
            get { return fErrorCode; }
            set { fErrorCode = value; }
        }

        [Description("Activity reference"), Browsable(false), XmlIgnore]
        [Category("IEndEventObjectAttr")]
        public BPD_Activity Activity
        {
            get
            {
                // The lookup runs only while nothing is cached, so changing ActivityID after a
                // successful read does not refresh fActivity.
                if ( fActivity == null && ActivityID != "" )
                    fActivity = (Tree as BPMNTree).BPMN_Activities[ActivityID];
                return fActivity;
            }

            set
            {
                // Assigning null clears the cache but keeps the old ActivityID, so the next read
                // looks that ID up again.
                fActivity = value;
                if ( fActivity != null )
                    ActivityID = fActivity.ID;
            }
        }
        [XmlIgnore]
        [Category("IEndEventObjectAttr")]
        [Description("Link ID")]
        public string LinkId
        {
            get { return ( Triggers.Count < 1 ? null : (Triggers[0]  as BPD_EventTrigger).Link ); }
            set { if ( Triggers.Count > 0 ) (Triggers[0] as BPD_EventTrigger).Link = value; }
        }

        [Browsable(false), XmlIgnore]
        [Description("Process reference in case of message result")]
        [Category("IEndEventObjectAttr")]
        public BPD_Process ProcessRef
        {
            get { return (Triggers.Count < 1 ? null : (Triggers[0] as BPD_EventTrigger).ProcessRef ); }
            set { if ( Triggers.Count > 0 ) (Triggers[0] as BPD_EventTrigger).ProcessRef = value; }
        }

        [Description("Results produced by the end event")]
        [XmlIgnore]
        [Category("IEndEventObjectAttr"), Browsable(false)]
        public ArrayList Results => Triggers;

        /// <summary>
        /// Copies from y into x, as the Result assignment shows, after the base copies its own
        /// state.
        /// </summary>
        public virtual void Copy(BPD_EndEvent x, BPD_EndEvent y)
        {
            base.Copy(x, y);
            x.Result = y.Result;
        }

        /// <summary>
        /// Does nothing on load, so Activity is resolved on its first read rather than at
        /// deserialization.
        /// </summary>
        public override void OnDeSerialize(BPTree theModel) {}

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

        /// <summary>
        /// Static, so it is shared by every end event and never reset here. Each DefaultName call
        /// consumes a number: the first call gives "&lt;name&gt; 1" and the second "&lt;name&gt;
        /// 2", even if the first name was never used.
        /// </summary>
        private static int fNextSequenceNumber = 1;

        public override string DefaultName()
        {
            // The name text comes from the plugin's resources under this key; only the number is
            // added here.
            string defaultName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_EndEvent");
            return defaultName + " " + fNextSequenceNumber++;
        }

        public override void Accept(BP_BaseVisitor visitor)
        {
            Accept<BPD_EndEvent>(this, visitor);
        }
    
        public override Type[] SequenceTargets()
        {
            // An empty array, so no type is offered as a sequence target from this event.
            return new Type[ 0 ];
        }
    }
}
