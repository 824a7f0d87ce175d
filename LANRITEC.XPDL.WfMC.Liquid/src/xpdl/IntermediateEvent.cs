using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// <para>36.Event/37.Intermediate Event</para>
  /// <para>The generated code for this complexType has restrictions enforced that are not detectable from the complexType definition alone </para>
  /// </summary>
  public class IntermediateEvent : XmlCommonBase
  {
    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent
    /// </summary>
    public IntermediateEvent(){ Init(); }


    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent
    /// </summary>
    /// <param name="elementName">Element to use for the outer XML tag</param>
    public IntermediateEvent(string elementName){ Init(); _elementName = elementName; }

    /// <summary>
    /// Initialise this instance of the IntermediateEvent class.
    /// </summary>
    protected override void Init()
    {
      // Every instance sets this registration field to zero before any member is initialised.
      Registration.iRegistrationIndicator = 0;
      // Trigger has no validity flag, so it always holds a value; a fresh event starts with None.
      m_Trigger = IntermediateEvent_Trigger.None;
      // Implementation starts valid with WebService, the same value the attribute table gives as
      // its default. Its getter therefore does not throw on a new instance.
      m_Implementation = IntermediateEvent_Implementation.WebService;
      m_IsValidImplementation = true;
      // Target starts as an empty string but marked invalid, so reading Target throws until a
      // value is set or IsValidTarget is set to true.
      m_Target = "";
      m_IsValidTarget = false;
      m_TriggerResultMessage = null;
      m_TriggerTimer = null;
      m_ResultError = null;
      m_ResultCompensation = null;
      m_TriggerRule = null;
      m_TriggerResultLink = null;
      m_TriggerIntermediateMultiple = null;
      // Unknown attributes are kept only when they come from a namespace other than the schema
      // namespace, which is the "##other" rule.
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "IntermediateEvent";
      // An empty string means no member of the trigger choice group is selected, matching the
      // seven null references above.
      _validElement = "";
    }
    
    /// <summary>
    /// Clear the selected state of the choice group
    /// </summary>
    /// <param name="selectedElement">The name of the newly selected choice or empty if nothing is selected</param>
    protected void ClearChoice(string selectedElement)
    {
      // The seven members form a choice, so at most one may be non-null at a time. Every setter
      // clears all of them before storing its own value.
      m_TriggerResultMessage = null;
      m_TriggerTimer = null;
      m_ResultError = null;
      m_ResultCompensation = null;
      m_TriggerRule = null;
      m_TriggerResultLink = null;
      m_TriggerIntermediateMultiple = null;
      // The caller passes an empty string when clearing the group, so ChoiceSelectedElement then
      // reports that nothing is selected.
      _validElement = selectedElement;
    }

    /// <summary>
    /// Deep clone the LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent instance.
    /// </summary>
    /// <returns>A new deep cloned instance of LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent</returns>
    public override object Clone() 
    {
      // The constructor runs Init, so the copy begins with defaults and a new attribute
      // collection. Each field is then overwritten below, and _elementName keeps a custom outer
      // tag name.
      IntermediateEvent c = new IntermediateEvent(_elementName);
      c.m_Trigger = m_Trigger;
      c.m_Implementation = m_Implementation;
      c.m_IsValidImplementation = m_IsValidImplementation;
      c.m_Target = m_Target;
      c.m_IsValidTarget = m_IsValidTarget;
      // Each choice member is cloned, not shared, so editing the copy's trigger object cannot
      // change this instance. Only the one member that is non-null gets copied.
      c.m_TriggerResultMessage = null;
      if (m_TriggerResultMessage != null) c.m_TriggerResultMessage = (TriggerResultMessage)m_TriggerResultMessage.Clone();
      c.m_TriggerTimer = null;
      if (m_TriggerTimer != null) c.m_TriggerTimer = (TriggerTimer)m_TriggerTimer.Clone();
      c.m_ResultError = null;
      if (m_ResultError != null) c.m_ResultError = (ResultError)m_ResultError.Clone();
      c.m_ResultCompensation = null;
      if (m_ResultCompensation != null) c.m_ResultCompensation = (ResultCompensation)m_ResultCompensation.Clone();
      c.m_TriggerRule = null;
      if (m_TriggerRule != null) c.m_TriggerRule = (TriggerRule)m_TriggerRule.Clone();
      c.m_TriggerResultLink = null;
      if (m_TriggerResultLink != null) c.m_TriggerResultLink = (TriggerResultLink)m_TriggerResultLink.Clone();
      c.m_TriggerIntermediateMultiple = null;
      if (m_TriggerIntermediateMultiple != null) c.m_TriggerIntermediateMultiple = (TriggerIntermediateMultiple)m_TriggerIntermediateMultiple.Clone();
      // The selected name is copied as is, which keeps it consistent with the one cloned member
      // above.
      c._validElement = _validElement;
      // The attribute collection is cloned, so attributes added to the copy do not show up on the
      // original.
      c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      return c;
    }

    /// <summary>
    /// The XML namespace (targetNamespace) for the http://www.wfmc.org/2004/XPDL2.0alpha schema document.
    /// </summary>
    protected override string TargetNamespace
    {
      get{ return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }


    /// <summary>
    /// This property gets or sets the value of the Trigger attribute.
    /// </summary>
    /// <remarks>
    /// This property can be set using the enum value or the string value 
    /// </remarks>
    public IntermediateEvent_Trigger Trigger
    {
      get 
      {
        return m_Trigger; 
      }
      set 
      {
        m_Trigger = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the Implementation attribute.
    /// </summary>
    /// <remarks>
    /// This property can be set using the enum value or the string value 
    /// </remarks>
    public IntermediateEvent_Implementation Implementation
    {
      get 
      {
        // The getter throws instead of returning a stale value when the attribute has been marked
        // absent. Check IsValidImplementation before reading.
        if (!m_IsValidImplementation) throw new LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true");
        return m_Implementation; 
      }
      set 
      {
        m_Implementation = value;
        // Setting any value, including WebService, also marks the attribute as present.
        m_IsValidImplementation = true;
      }
    }


    /// <summary>
    /// A flag indicating if the value of the Implementation property is valid
    /// </summary>
    public bool IsValidImplementation
    {
      get
      {
        return m_IsValidImplementation;
      }
      set
      {
        // Both fields change only when the flag actually flips. In either direction the stored
        // value is reset to WebService through the setter, and the flag is then forced to the
        // requested value. Setting true therefore gives WebService, and setting false leaves
        // WebService stored but hidden.
        if (value != m_IsValidImplementation)
        {
          // This call sets the flag to true as a side effect. The next line must stay after it so
          // that the requested value wins.
          Implementation = IntermediateEvent_Implementation.WebService; 
          m_IsValidImplementation = value;
        }
      }
    }


    /// <summary>
    /// This property gets or sets the value of the Target attribute.
    /// </summary>
    public string Target
    {
      get 
      {
        // This throws while the attribute is absent, which is the state after Init. Check
        // IsValidTarget before reading.
        if (!m_IsValidTarget) throw new LtInvalidStateException("The Property Target is not valid. Set TargetValid = true");
        return m_Target; 
      }
      set 
      {
        // Collapse whitespace so the value matches the Collapse rule in the attribute table. For
        // example, "  a   b " becomes "a b".
        value = WhitespaceUtils.Collapse(value);
        m_IsValidTarget = true;
        m_Target = value;
      }
    }


    /// <summary>
    /// A flag indicating if the value of the Target property is valid
    /// </summary>
    public bool IsValidTarget
    {
      get
      {
        return m_IsValidTarget;
      }
      set
      {
        // Flipping the flag resets Target to an empty string through the setter, which marks it
        // valid. The flag is then set to the requested value, so re-enabling it yields "".
        if (value != m_IsValidTarget)
        {
          Target = ""; 
          m_IsValidTarget = value;
        }
      }
    }


    /// <summary>
    /// This property gets or sets the value of the TriggerResultMessage element.
    /// </summary>
    public TriggerResultMessage TriggerResultMessage
    {
      get 
      {
        return m_TriggerResultMessage; 
      }
      set 
      {
        // Setting null clears the whole choice group, not just this member. Setting a value
        // discards whichever other trigger was selected.
        ClearChoice((value!=null)?"TriggerResultMessage":"");
        if (value == null) m_TriggerResultMessage = null;
        else m_TriggerResultMessage = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the TriggerTimer element.
    /// </summary>
    public TriggerTimer TriggerTimer
    {
      get 
      {
        return m_TriggerTimer; 
      }
      set 
      {
        // Setting null clears the whole group and sets the selection to empty. A non-null value
        // replaces any other selected member.
        ClearChoice((value!=null)?"TriggerTimer":"");
        if (value == null) m_TriggerTimer = null;
        else m_TriggerTimer = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the ResultError element.
    /// </summary>
    public ResultError ResultError
    {
      get 
      {
        return m_ResultError; 
      }
      set 
      {
        // Like the other choice setters, any other selected member is dropped before this one is
        // stored.
        ClearChoice((value!=null)?"ResultError":"");
        if (value == null) m_ResultError = null;
        else m_ResultError = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the ResultCompensation element.
    /// </summary>
    public ResultCompensation ResultCompensation
    {
      get 
      {
        return m_ResultCompensation; 
      }
      set 
      {
        // Assigning this member clears the other six choice members and records
        // "ResultCompensation" as the selection.
        ClearChoice((value!=null)?"ResultCompensation":"");
        if (value == null) m_ResultCompensation = null;
        else m_ResultCompensation = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the TriggerRule element.
    /// </summary>
    public TriggerRule TriggerRule
    {
      get 
      {
        return m_TriggerRule; 
      }
      set 
      {
        // Assigning this member clears the other six choice members and records "TriggerRule" as
        // the selection; null leaves nothing selected.
        ClearChoice((value!=null)?"TriggerRule":"");
        if (value == null) m_TriggerRule = null;
        else m_TriggerRule = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the TriggerResultLink element.
    /// </summary>
    public TriggerResultLink TriggerResultLink
    {
      get 
      {
        return m_TriggerResultLink; 
      }
      set 
      {
        // Assigning this member clears the other six choice members and records
        // "TriggerResultLink" as the selection.
        ClearChoice((value!=null)?"TriggerResultLink":"");
        if (value == null) m_TriggerResultLink = null;
        else m_TriggerResultLink = value;
      }
    }


    /// <summary>
    /// This property gets or sets the value of the TriggerIntermediateMultiple element.
    /// </summary>
    public TriggerIntermediateMultiple TriggerIntermediateMultiple
    {
      get 
      {
        return m_TriggerIntermediateMultiple; 
      }
      set 
      {
        // Assigning this member clears the other six choice members and records
        // "TriggerIntermediateMultiple" as the selection.
        ClearChoice((value!=null)?"TriggerIntermediateMultiple":"");
        if (value == null) m_TriggerIntermediateMultiple = null;
        else m_TriggerIntermediateMultiple = value;
      }
    }


    /// <summary>
    /// Get the name of the currently selected item in the TriggerResultMessageTriggerTimerResultErrorResultCompensationTriggerRuleTriggerResultLinkTriggerIntermediateMultiple group or an empty string if nothing is selected.
    /// </summary>
    public string ChoiceSelectedElement
    {
      // The value is one of the seven element names, or an empty string when nothing is selected.
      // It is kept only by ClearChoice and Clone.
      get { return _validElement; }
    }

    /// <summary>
    /// Get the XmlAttributes not in the list of known attributes for this class.
    /// </summary>
    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }


    /// <summary>
    /// Gets the default XML namespace for this class
    /// </summary>
    public override string Namespace
    {
      get{ return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Gets a reference to this</summary>
    /// <returns>A reference to this class</returns>
    public override XmlObjectBase GetBase() { return this; }


    /// <summary>
    /// Protected property holding the parent element information required by this XmlObjectBase concrete type
    /// </summary>
    protected override ParentElementInfo ClassInfo 
    { get { return ms_parentElementInfo; } }


    /// <summary>
    /// Protected property holding the element information required by this XmlObjectBase concrete type
    /// </summary>
    protected override ElementInfo[] ClassElementInfo 
    { get { return ms_elementInfo; } }


    /// <summary>
    /// Protected property holding the attribute information required by this XmlObjectBase concrete type
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo 
    { get { return ms_attributeInfo; } }


    /// <summary>
    /// The Trigger value of this instance (optional, default is None)
    /// </summary>
    protected IntermediateEvent_Trigger m_Trigger;
    /// <summary>
    /// The Implementation value of this instance (optional, default is WebService)
    /// </summary>
    protected IntermediateEvent_Implementation m_Implementation;
    /// <summary>
    /// The validity of the Implementation value of this instance
    /// </summary>
    protected bool m_IsValidImplementation;
    /// <summary>
    /// The validity of the Target value of this instance
    /// </summary>
    protected bool m_IsValidTarget;
    /// <summary>
    /// The Target value of this instance (optional)
    /// </summary>
    protected string m_Target;
    /// <summary>
    /// The TriggerResultMessage value of this instance
    /// </summary>
    protected TriggerResultMessage m_TriggerResultMessage;
    /// <summary>
    /// The TriggerTimer value of this instance
    /// </summary>
    protected TriggerTimer m_TriggerTimer;
    /// <summary>
    /// The ResultError value of this instance
    /// </summary>
    protected ResultError m_ResultError;
    /// <summary>
    /// The ResultCompensation value of this instance
    /// </summary>
    protected ResultCompensation m_ResultCompensation;
    /// <summary>
    /// The TriggerRule value of this instance
    /// </summary>
    protected TriggerRule m_TriggerRule;
    /// <summary>
    /// The TriggerResultLink value of this instance
    /// </summary>
    protected TriggerResultLink m_TriggerResultLink;
    /// <summary>
    /// The TriggerIntermediateMultiple value of this instance
    /// </summary>
    protected TriggerIntermediateMultiple m_TriggerIntermediateMultiple;
    /// <summary>
    /// Valid Element for this group
    /// </summary>
    protected string _validElement;
    /// <summary>
    /// The collection of any attributes value of this instance
    /// </summary>
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// Holds the parent element information required by this XmlObjectBase concrete type
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo;
    /// <summary>
    /// Holds the element information required by this XmlObjectBase concrete type
    /// </summary>
    private static ElementInfo[] ms_elementInfo;
    /// <summary>
    /// Holdes the attribute information required by this XmlObjectBase concrete type
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo;
    /// <summary>
    /// Static constructor
    /// </summary>
    static IntermediateEvent()
    {
      // The Choice group type tells the runtime that the child elements are mutually exclusive,
      // which matches ClearChoice.
      ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "IntermediateEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
      // These entries are looked up by property name through reflection. Renaming a property makes
      // GetProperty return null here, which breaks reading and writing of that element.
      ms_elementInfo = new ElementInfo[]
      {
        new ElementInfoChoiceClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("TriggerResultMessage"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultMessage)), 
        new ElementInfoChoiceClsOpt("TriggerTimer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("TriggerTimer"), XmlObjectBase.XmlElementType.Element, typeof(TriggerTimer)), 
        new ElementInfoChoiceClsOpt("ResultError", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("ResultError"), XmlObjectBase.XmlElementType.Element, typeof(ResultError)), 
        new ElementInfoChoiceClsOpt("ResultCompensation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("ResultCompensation"), XmlObjectBase.XmlElementType.Element, typeof(ResultCompensation)), 
        new ElementInfoChoiceClsOpt("TriggerRule", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("TriggerRule"), XmlObjectBase.XmlElementType.Element, typeof(TriggerRule)), 
        new ElementInfoChoiceClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("TriggerResultLink"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultLink)), 
        new ElementInfoChoiceClsOpt("TriggerIntermediateMultiple", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("TriggerIntermediateMultiple"), XmlObjectBase.XmlElementType.Element, typeof(TriggerIntermediateMultiple))
      };
      // Trigger has no validity property and no default, so it is always written. Implementation
      // and Target are written only while their IsValid flags are true.
      ms_attributeInfo = new AttributeInfo[]
      {
        new AttributeInfoEnum("Trigger", "", typeof(IntermediateEvent).GetProperty("Trigger"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("IntermediateEvent_TriggerFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("IntermediateEvent_TriggerToString"), null),
        new AttributeInfoEnum("Implementation", "", typeof(IntermediateEvent).GetProperty("Implementation"), typeof(IntermediateEvent).GetProperty("IsValidImplementation"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("IntermediateEvent_ImplementationFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("IntermediateEvent_ImplementationToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WebService")),
        new AttributeInfoPrimitive("Target", "", typeof(IntermediateEvent).GetProperty("Target"), typeof(IntermediateEvent).GetProperty("IsValidTarget"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IntermediateEvent).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    }
  }  // End of LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent
}  // End of namespace
