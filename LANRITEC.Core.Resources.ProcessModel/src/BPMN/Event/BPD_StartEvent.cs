using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
  /// <summary>
  /// This class is used to represent the starting  point in the process.. ... ..
  /// </summary>
  [Serializable]
  public class BPD_StartEvent : BPD_Event, IEventObjectAttr, IStartEventObjectAttr
  {

    /// <summary>
    /// visitor pattern accept routine
    /// </summary>
    /// <param name="visitor"></param>
    public override void Accept(BP_BaseVisitor visitor)
    {
      // The cast makes overload resolution pick the Accept overload for BPD_StartEvent.
      Accept((BPD_StartEvent)this, visitor);
    }

    /// <summary>
    /// returns the list of message targets
    /// </summary>
    /// <returns> list of message target class types</returns>
    public override Type[] MessageTargets()
    {
      return new Type[] { };
    }

    #region public properties
    /// <summary>
    /// Indicates if the class is a catcher ... ..
    /// </summary>
    /// <returns> Returns true if so ...  .. else false</returns>
    [XmlIgnore]
    [ReadOnly(true)]
    public bool IsCatcher
    {
      // A start event only ever catches and never throws.
      get { return true; }
    }
    /// <summary>
    /// Indicates if the class is a thrower ... ..
    /// </summary>
    /// <returns> Returns true if so ... .. else false</returns>
    [XmlIgnore]
    [ReadOnly(true)]
    public bool IsThrower { get { return false; } }
    #endregion

    /// <summary>
    /// Default name of start event
    /// 
    /// Is language dependent
    /// </summary>
    /// <returns> Returns the default name</returns>
    public override string DefaultName()
    {
      // The counter is static, so all start events in the running program share it. It is not kept
      // per diagram, and it advances on every call even if the name is not used. If the resource
      // text is "Start", calls give "Start 1", then "Start 2".
      String theName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_StartEvent");
      return theName + " " + (fNextSequenceNumber++).ToString() ;
    }

    /// <summary>
    /// Copy the contents of x to y
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public virtual void Copy(BPD_StartEvent x, BPD_StartEvent y)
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
    /// Color in which to render the class. Black by default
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
    /// <param name="itsID">ID of the class to construct ... ..</param>
    public BPD_StartEvent(BPMNTree itsTree, String itsID)
    {
      XBPD_StartEvent();
      ID = itsID;
      Tree = itsTree;
      // This class hides IsCatcher with an always-true property. The base member is set as well,
      // so code that works through BPD_Event also sees a catcher.
      base.IsCatcher = true;
    }

    private void XBPD_StartEvent()
    {
    }

 
    /// <summary>
    /// unique id for search
    /// </summary>
    /// <returns></returns>
    public override String UniqueID()
    {
      // The "se" prefix keeps start event search IDs apart from other kinds, such as the "ie" of
      // intermediate events.
      return "se" + base.UniqueID();
    }

    /// <summary>
    /// Answer supporting method of a move being made
    /// </summary>
    /// <returns></returns>
    public override Boolean IsMoveable()
    {
      // Start events cannot be moved, copied or used as drop targets.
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
      return false;
    }

    public override Boolean Move(BPObject FromParentObject, BPObject ToParentObject)
    {
      return base.Move(FromParentObject, ToParentObject);
    }

    public override BPTree.TreeIconIndex IconIndex()
    {
      return BPTree.TreeIconIndex.StartEvent;
    }
    public BPD_StartEvent()
    {
      this.XBPD_StartEvent();
    }

    #region XML related attributes
    [XmlIgnore]
    [Category("IEventObjectAttr")]
    [Description("Event type")]
    public EventKind EventType
    { get { return EventKind.Start; } }

    /// <summary>
    /// Worked out from the Triggers list on every read. No triggers gives None, more than one gives
    /// Multiple, and exactly one gives that trigger's kind. The setter ignores its value, so the
    /// kind only changes through Triggers.
    /// </summary>
    [Description("The trigger for this event")]
    [Category("IStartEventObjectAttr")]
    public BPD_EventTrigger.BPD_Triggers Trigger
    {
      get
      {
        // Triggers[0] must be a BPD_EventTrigger. Otherwise the as-cast yields null and reading
        // Trigger throws.
        if (Triggers.Count < 1) fTrigger = BPD_EventTrigger.BPD_Triggers.None;
        else if (Triggers.Count > 1) fTrigger = BPD_EventTrigger.BPD_Triggers.Multiple;
        else fTrigger = (Triggers[0] as BPD_EventTrigger).Trigger;
        return fTrigger;
      }
      set { }
    }

    /// <summary>
    /// This property and the ones below pass through to the first trigger only. With no triggers,
    /// reads return the type's default and writes are dropped. With several triggers, only the
    /// first is read or written.
    /// </summary>
    [Description("The implementation technology")]
    [Category("IStartEventObjectAttr")]
    public BPD_Object.Implementations Implementation
    {
      get
      {
        if (Triggers.Count < 1) return BPD_Object.Implementations.Unspecified;
        else return (Triggers[0] as BPD_EventTrigger).Implementation;
      }
      // When read from XML, the value reaches a trigger only if Triggers already holds one at that
      // point.
      set
      {
        if (Triggers.Count > 0)
          (Triggers[0] as BPD_EventTrigger).Implementation = value;
      }
    }

    [Description("The Message in the case of message event")]
    [Category("IStartEventObjectAttr")]
    [XmlIgnore]
		public SupportingTypes.BPD_Message Message
    {
      get
      {
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).Message;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).Message = value;
      }
    }

    [Category("IStartEventObjectAttr")]
    [Description("DateTime of trigger")]
    public DateTime TimeDate
    {
      get
      {
        // With an empty trigger list this reads as the default DateTime, DateTime.MinValue.
        if (Triggers.Count < 1) return new DateTime();
        return (Triggers[0] as BPD_EventTrigger).TimeDate;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).TimeDate = value;
      }
    }


    [Category("IStartEventObjectAttr")]
    [Description("The TimeCycle period")]
    [XmlIgnore]
    public TimeSpan TimeCycle
    {
      get
      {
        if (Triggers.Count < 1) return new TimeSpan();
        return (Triggers[0] as BPD_EventTrigger).TimeCycle;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).TimeCycle = value;
      }
    }

    [XmlIgnore]
    [Description("The Rule in the case of Rule based trigger")]
    [Category("IStartEventObjectAttr")]
    public SupportingTypes.BPD_Rule RuleName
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

    [Description("The link ID")]
    [XmlIgnore]
    [Category("IStartEventObjectAttr")]
    public string LinkId
    {
      get
      {
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).Link;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).Link = value;
      }
    }


    [Category("IStartEventObjectAttr")]
    [XmlIgnore]
    [Description("Reference to the process in the case of Message triggers")]
    public Process.BPD_Process ProcessRef
    {
      get
      {
        if (Triggers.Count < 1) return null;
        return (Triggers[0] as BPD_EventTrigger).ProcessRef;
      }
      set
      {
        if (Triggers.Count > 0) (Triggers[0] as BPD_EventTrigger).ProcessRef = value;
      }
    }

    #endregion

    /// <summary>
    /// Counter for DefaultName. BPD_IntermediateEvent has its own counter, so each class numbers
    /// its events from 1.
    /// </summary>
    private static int fNextSequenceNumber = 1;
  }
}
