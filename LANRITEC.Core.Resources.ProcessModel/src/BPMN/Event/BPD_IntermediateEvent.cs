/*
 * Models an intermediate event: it reports its kind as Intermediate and keeps its catcher and
 * thrower flags as bits of Action. Its trigger details (message, timer, rule, link and process)
 * all read and write the first entry of Triggers. Target and activity references are stored as ID
 * strings and resolved on first read through the owning BPMNTree's BPMN_Activities. For Link
 * triggers, the flow lists pair this event with a same-named intermediate event in the same
 * diagram, so a flow entering one end of the link continues from the other end. The object refuses
 * moves, copies and drops.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
  /// <summary>
  /// This class is used to record intermediate events in a process
  /// </summary>
  [Serializable]
  public class BPD_IntermediateEvent : BPD_Event, IEventObjectAttr, IIntermediateEventObjectAttr
  {
    /// <summary>
    /// visitor pattern accept routine
    /// </summary>
    /// <param name="visitor"></param>
    public override void Accept(BP_BaseVisitor visitor)
    {
      Accept((BPD_IntermediateEvent)this, visitor);
    }

    /// <summary>
    /// returns the list of message target class types
    /// </summary>
    /// <returns> list of message targets</returns>
    public override Type[] MessageTargets()
    {
      // Intermediate events accept no message target types, so the list is always empty.
      return new Type[] { };
    }

    /// <summary>
    /// ID of the target activity
    /// </summary>
    [BrowsableAttribute(false)]
    public string TargetID = "";

    /// <summary>
    /// override base method to handle case of LInk events
    /// </summary>
    /// <returns></returns>
    public override ArrayList GetTargetList()
    {
      // Tree must be a BPMNTree; otherwise theTree is null and the next line throws.
      BPMNTree theTree = Tree as BPMNTree;
      ArrayList ChildObjects = theTree.GetTargetsOf(this);
      if (Trigger == BPD_EventTrigger.BPD_Triggers.Link)
      {
        foreach (stringBPD_EventEntry Entry in theTree.BPMN_Events)
        {
          DictionaryEntry theEntry = (DictionaryEntry)Entry;
          BPD_IntermediateEvent theEvent = (BPObject)theEntry.Value as BPD_IntermediateEvent;
          if (theEvent != null && theEvent != this && theEvent.ParentDiagram == ParentDiagram && theEvent.Name == Name)
          {
            // A link end that has incoming flow but no outgoing flow returns its partner's
            // successors. The first same-named partner met in BPMN_Events wins.
            if (SupplierCount > 0 && TargetCount == 0)
            {
              ChildObjects = theEvent.GetTargetList();
              return ChildObjects;
            }
          }
        }
        // For a Link event with no usable partner, the base list is returned, not the tree query
        // made above.
        return base.GetTargetList();
      }
      return ChildObjects;
    }

    /// <summary>
    /// Override the base method to handle case of Link events
    /// </summary>
    /// <returns></returns>
    public override ArrayList GetSupplierList()
    {
      BPMNTree theTree = Tree as BPMNTree;
      ArrayList ChildObjects = theTree.GetSuppliersOf(this);
      if (Trigger == BPD_EventTrigger.BPD_Triggers.Link)
      {
        foreach (stringBPD_EventEntry Entry in theTree.BPMN_Events)
        {
          DictionaryEntry theEntry = (DictionaryEntry)Entry;
          BPD_IntermediateEvent theEvent = (BPObject)theEntry.Value as BPD_IntermediateEvent;
          if (theEvent != null && theEvent != this && theEvent.ParentDiagram == ParentDiagram && theEvent.Name == Name)
          {
            // This mirrors GetTargetList: a link end with outgoing flow but no incoming flow
            // borrows its partner's predecessors.
            if (TargetCount > 0 && SupplierCount == 0)
            {
              ChildObjects = theEvent.GetSupplierList();
              return ChildObjects;
            }
          }
        }
        return base.GetSupplierList();
      }
      return ChildObjects;
    }

    /// <summary>
    /// This method provides the default name for an Intermediate event
    /// 
    /// Is language dependent
    /// </summary>
    /// <returns> Returns the default name of the event</returns>
    public override String DefaultName()
    {
      String theName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_IntermediateEvent");
      // The counter is static and shared by all intermediate events and is never reset. The first
      // call gives the resource text followed by " 1", the next " 2", and so on.
      return theName + " " + (fNextSequenceNumber++).ToString() ;
    }

    /// <summary>
    /// Copy the contents of x to y
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public virtual void Copy(BPD_IntermediateEvent x, BPD_IntermediateEvent y)
    {
      base.Copy(x, y);
    }

    #region BP_Base
    /// <summary>
    /// contains any code needed to finish initialisation once all objects in a diagram have been deserialised
    /// </summary>
    public override void OnDeSerialize(BPTree theModel)
    {
    }
    #endregion

    #region AM_BaseObject
    /// <summary>
    /// Color in which to render the class. ... ..
    /// </summary>
    protected override Color getRenderColor()
    {
      return Color.Black;
    }

    /// <summary>
    /// Name to show in diagram. By default returns name.
    /// </summary>
    protected override String getRenderName()
    {
      return base.getRenderName();
    }

    /// <summary>
    /// Handles an open request. There is nothing to open for this object.
    /// </summary>
    public override object OnOpenRequest()
    {
      return null;
    }
    #endregion

    /// <summary>
    /// .. Constructor with parameters to  ... ... ..
    /// </summary>
    /// <param name="itsID"></param>
    public BPD_IntermediateEvent(BPMNTree itsTree, String itsID)
    {
      // Tree is set here because the Link handling and the lazy ID lookups go through it.
      this.XBPD_IntermediateEvent();
      this.ID = itsID;
      Tree = itsTree;
    }

    private void XBPD_IntermediateEvent()
    {
    }

    /// <summary>
    /// Returns a unique ID for search processing
    /// </summary>
    /// <returns></returns>
    public override String UniqueID()
    {
      // The "ie" prefix keeps these IDs apart from start events, which use "se".
      return "ie" + base.UniqueID();
    }

    /// <summary>
    /// Answer supporting method of a move being made
    /// </summary>
    /// <returns></returns>
    public override Boolean IsMoveable()
    {
      return false;
    }

    /// <summary>
    /// Answer supporting method of a move being made
    /// </summary>
    /// <returns></returns>
    public override Boolean IsCopyable()
    {
      return false;
    }

    /// <summary>
    /// Answer supporting method of a move being made
    /// </summary>
    /// <param name="theObject"></param>
    /// <returns></returns>
    public override Boolean OnCheckIsDropDestination(BPObject theObject)
    {
      // Nothing can be dropped onto an intermediate event.
      return false;
    }

    public override Boolean Move(BPObject FromParentObject, BPObject ToParentObject)
    {
      return base.Move(FromParentObject, ToParentObject);
    }

    public override  BPTree.TreeIconIndex IconIndex()
    {
      return  BPTree.TreeIconIndex.IntermediateEvent;
    }

    /// <summary>
    /// This constructor sets neither ID nor Tree; XmlSerializer needs a public parameterless
    /// constructor.
    /// </summary>
    public BPD_IntermediateEvent()
    {
      XBPD_IntermediateEvent();
    }

    #region XML related attributes
    [XmlIgnore]
    [Category("IEventObjectAttr")]
    [Description("Event type")]
    public EventKind EventType
    { get { return EventKind.Intermediate; } }

    [XmlIgnore]
    public bool IsCatcher
    {
      get
      {
        // Boundary events always report as catchers, whatever bit 0x2 holds. Setting false on a
        // boundary event only clears the bit.
        if (IsBoundaryEvent)
          return true;
        else
          return (Action & 0x2) > 0;

      }
      set
      {
        // Only bit 0x2 changes. For example, Action 3 (catch and throw) becomes 1 when set to
        // false.
        if (value == true) Action |= 0x2; else Action &= ~0x2;
      }
    }

    [XmlIgnore]
    public bool IsThrower
    {
      get
      {
        // Bit 0x1 of Action holds the thrower flag, independent of the boundary state.
        return (Action & 0x1) > 0;
      }
      set
      {
        if (value == true) Action |= 0x1; else Action &= ~0x1;
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [Description("Event trigger kind")]
    [ReadOnly(true)]
    public BPD_EventTrigger.BPD_Triggers Trigger
    {
      get
      {
        // Derived from the trigger count: none gives None, several give Multiple, and exactly one
        // gives that trigger's kind. The result is cached in fTrigger on every read.
        if (Triggers.Count < 1) fTrigger = BPD_EventTrigger.BPD_Triggers.None;
        else if (Triggers.Count > 1) fTrigger = BPD_EventTrigger.BPD_Triggers.Multiple;
        else fTrigger = (Triggers[0] as BPD_EventTrigger).Trigger;
        return fTrigger;
      }
      // The empty setter lets XmlSerializer write the property, while loading it back has no
      // effect, since the value is always recomputed.
      set { }
    }

    [Category("IIntermediateEventObjectAttr")]
    [XmlIgnore]
    [Browsable(false)]
    [Description("Target activity")]
    public BPD_Activity Target
    {
      get
      {
        // Resolution runs only while fTarget is null. Assigning null leaves TargetID as it was, so
        // the next read resolves the old ID again.
        if (fTarget == null && TargetID != "")
          fTarget = (Tree as BPMNTree).BPMN_Activities[TargetID];
        return fTarget;
      }
      set
      {
        fTarget = value;
        if (fTarget != null) TargetID = fTarget.ID;
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [Browsable(false)]
    [Description("Message in case of message trigger")]
    [XmlIgnore]
    public BPD_Message Message
    {
      get
      {
        // Like the other trigger-backed properties, this reads only the first trigger. With no
        // triggers, reads give null or a default and writes are dropped silently.
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).Message;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).Message = value;
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [Description("Implementation technology")]
    public BPD_Object.Implementations Implementation
    {
      get
      {
        // Unspecified is what shows when no trigger exists.
        if (Triggers.Count < 1) return BPD_Object.Implementations.Unspecified;
        else return (Triggers[0] as BPD_EventTrigger).Implementation;
      }
      set
      {
        if (Triggers.Count > 0)
          (Triggers[0] as BPD_EventTrigger).Implementation = value;
      }
    }

    [Description("DateTime value of timer message")]
    [Category("IIntermediateEventObjectAttr")]
    public DateTime TimeDate
    {
      get
      {
        // A default DateTime (DateTime.MinValue) means no trigger. This property is serialized,
        // unlike TimeCycle.
        if (Triggers.Count < 1) return new DateTime();
        return (Triggers[0] as BPD_EventTrigger).TimeDate;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).TimeDate = value;
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [Description("Period of cyclical timer messsage")]
    [XmlIgnore]
    public TimeSpan TimeCycle
    {
      get
      {
        // A zero span is returned when there are no triggers.
        if (Triggers.Count < 1) return new TimeSpan();
        return (Triggers[0] as BPD_EventTrigger).TimeCycle;
      }
      set
      {
        if (Triggers.Count > 0)
        {
          (Triggers[0] as BPD_EventTrigger).TimeCycle = value;
        }
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [Description("Error produced")]
    public string Errorcode
    {
      // The error code lives on the event itself, not on a trigger, so it survives having no
      // triggers.
      get { return fErrorCode; }
      set { fErrorCode = value; }
    }
    protected string fErrorCode = "";

    [Browsable(false)]
    [Category("IIntermediateEventObjectAttr")]
    [Description("Activity reference")]
    [XmlIgnore]
    public BPD_Activity Activity
    {
      get
      {
        // This uses the same lazy lookup as Target, keyed by ActivityID.
        if (fActivity == null && ActivityID != "")
          fActivity = (Tree as BPMNTree).BPMN_Activities[ActivityID];
        // The 'as' cast returns null if fActivity holds something that is not a BPD_Activity.
        return fActivity as BPD_Activity;
      }
      set
      {
        fActivity = value;
        if (fActivity != null) ActivityID = fActivity.ID;
      }
    }
    /// <summary>
    /// Persisted key for Activity; an empty string means none.
    /// </summary>
    public string ActivityID = "";
    protected BPD_Base fActivity = null;

    [XmlIgnore]
    [Description("Rule in case of rule based trigger")]
    [Category("IIntermediateEventObjectAttr")]
    public BPD_Rule RuleName
    {
      get
      {
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).Rule;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).Rule = value;
      }
    }

    [Description("Link ID")]
    [Category("IIntermediateEventObjectAttr")]
    [XmlIgnore]
    public string LinkId
    {
      get
      {
        // Null, not an empty string, signals that no trigger exists.
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).Link;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).Link = value;
      }
    }

    [Category("IIntermediateEventObjectAttr")]
    [XmlIgnore]
    [Description("Process reference in case of message trigger")]
    public BPD_Process ProcessRef
    {
      get
      {
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).ProcessRef;
      }
      set
      {
        // A process reference set while Triggers is empty is discarded.
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).ProcessRef = value;
      }
    }
    #endregion

    /// <summary>
    /// Cache for Target; TargetID is what gets persisted.
    /// </summary>
    protected BPD_Activity fTarget = null;
    /// <summary>
    /// This counter is separate from the start event counter, so each kind numbers its default
    /// names on its own.
    /// </summary>
    private static int fNextSequenceNumber = 1;
  }
}
