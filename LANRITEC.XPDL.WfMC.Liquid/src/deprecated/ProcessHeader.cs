/*
 * Models an XPDL 1.0 ProcessHeader element with one DurationUnit enumeration attribute, six
 * optional string children and an optional nested TimeEstimation. Each optional value pairs a
 * field with an m_IsValid flag: Init clears every flag, setting a value raises its flag, and
 * reading a value whose flag is down throws LtInvalidStateException. The static ElementInfo and
 * AttributeInfo arrays bind those properties by reflected name so the LtXmlLib5 base class can
 * read and write the element. Clone copies every value and flag and deep-copies the nested
 * TimeEstimation.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  [Serializable()]
  public class ProcessHeader : XmlCommonBase
  {
    /// <summary>
    /// Meaningful only while m_IsValidDurationUnit is true; otherwise the getter refuses to return
    /// it.
    /// </summary>
    protected Enumerations.ProcessHeader_DurationUnitA m_DurationUnit;
    protected bool m_IsValidDurationUnit;
 
    protected bool m_IsValidCreated;
    protected string m_Created;
 
    protected bool m_IsValidDescription;
    protected string m_Description;
 
    protected bool m_IsValidPriority;
    protected string m_Priority;
 
    protected bool m_IsValidLimit;
    protected string m_Limit;
 
    protected bool m_IsValidValidFrom;
    protected string m_ValidFrom;
 
    protected bool m_IsValidValidTo;
    protected string m_ValidTo;
 
    /// <summary>
    /// Unlike the string values this child has no validity flag; the field is null until a
    /// TimeEstimation is assigned.
    /// </summary>
    protected TimeEstimation m_TimeEstimation;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlElementGroupType.None,
      0,
      "ProcessHeader",
      "http://www.wfmc.org/2002/XPDL1.0",
      null,
      true,
      false);

    /// <summary>
    /// Seven entries in the order the child elements are declared: Created, Description, Priority,
    /// Limit, ValidFrom and ValidTo as optional strings, each bound to its value property and
    /// IsValid flag by name, then the optional TimeEstimation child. A renamed property would leave
    /// a null handle in its entry.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[7] {
      new ElementInfoSeqPrimOpt(
        "Created", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("Created"), 
        typeof(ProcessHeader).GetProperty("IsValidCreated"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqPrimOpt(
        "Description", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("Description"), 
        typeof(ProcessHeader).GetProperty("IsValidDescription"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqPrimOpt(
        "Priority", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("Priority"), 
        typeof(ProcessHeader).GetProperty("IsValidPriority"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqPrimOpt(
        "Limit", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("Limit"), 
        typeof(ProcessHeader).GetProperty("IsValidLimit"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqPrimOpt(
        "ValidFrom", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("ValidFrom"), 
        typeof(ProcessHeader).GetProperty("IsValidValidFrom"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqPrimOpt(
        "ValidTo", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("ValidTo"), 
        typeof(ProcessHeader).GetProperty("IsValidValidTo"), 
        Conversions.ConversionType.type_string,
        null, 
        WhitespaceUtils.WhitespaceRule.Preserve,
        new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
      new ElementInfoSeqClsOpt(
        "TimeEstimation", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(ProcessHeader).GetProperty("TimeEstimation"), 
        XmlElementType.Element, 
        typeof(TimeEstimation))
    };

    /// <summary>
    /// DurationUnit is an unqualified attribute (empty namespace) whose text is converted to and
    /// from the enumeration by two Enumerations methods found by name through reflection.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[1] {
      new AttributeInfoEnum(
        "DurationUnit", 
        "", 
        typeof(ProcessHeader).GetProperty("DurationUnit"), 
        typeof(ProcessHeader).GetProperty("IsValidDurationUnit"), 
        typeof(Enumerations).GetMethod("ProcessHeader_DurationUnitAFromString"), 
        typeof(Enumerations).GetMethod("ProcessHeader_DurationUnitAToString"),null)
    };

    public ProcessHeader() { Init(); }
    public ProcessHeader(string elementName) { Init(); _elementName = elementName; }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      // With the flag false, this default cannot be read through DurationUnit until the attribute
      // is set or the flag is raised.
      m_DurationUnit = Enumerations.ProcessHeader_DurationUnitA.Y;
      m_IsValidDurationUnit = false;

      m_Created = "";
      m_IsValidCreated = false;

      m_Description = "";
      m_IsValidDescription = false;

      m_Priority = "";
      m_IsValidPriority = false;

      m_Limit = "";
      m_IsValidLimit = false;
      
      m_ValidFrom = "";
      m_IsValidValidFrom = false;

      m_ValidTo = "";
      m_IsValidValidTo = false;
      
      m_TimeEstimation = null;

      _elementName = "ProcessHeader";
    }


    public override object Clone()
    {
      // Built through the named constructor so the copy keeps this element name; each flag is
      // copied alongside its value, so an unset value stays unset in the copy.
      ProcessHeader o = new ProcessHeader(_elementName);

      o.m_DurationUnit = m_DurationUnit;
      o.m_IsValidDurationUnit = m_IsValidDurationUnit;

      o.m_Created = m_Created;
      o.m_IsValidCreated = m_IsValidCreated;

      o.m_Description = m_Description;
      o.m_IsValidDescription = m_IsValidDescription;

      o.m_Priority = m_Priority;
      o.m_IsValidPriority = m_IsValidPriority;
      
      o.m_Limit = m_Limit;
      o.m_IsValidLimit = m_IsValidLimit;
      
      o.m_ValidFrom = m_ValidFrom;
      o.m_IsValidValidFrom = m_IsValidValidFrom;
      
      o.m_ValidTo = m_ValidTo;
      o.m_IsValidValidTo = m_IsValidValidTo;
            
      // The nested element is cloned rather than shared, so edits to the copy's TimeEstimation do
      // not reach the original; a null child stays null.
      o.m_TimeEstimation = null;
      if (m_TimeEstimation != null) 
      	o.m_TimeEstimation = (TimeEstimation) m_TimeEstimation.Clone();

      return o;
    }


    protected override string TargetNamespace { get {return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public Enumerations.ProcessHeader_DurationUnitA DurationUnit
    {
      get 
      { 
        // Reading an unset value throws; check IsValidDurationUnit first, or assign a value, which
        // raises the flag.
        if (!m_IsValidDurationUnit) throw new LtInvalidStateException("The Property DurationUnit is not valid. Set DurationUnitValid = true");
        return m_DurationUnit; 
      }
      set 
      { 
        m_DurationUnit = value;
        m_IsValidDurationUnit = true;
      }
    }
    
    public bool IsValidDurationUnit
    {
      get { return m_IsValidDurationUnit; }
      set 
      { 
        // Toggling goes through the DurationUnit setter, which resets the value to Y and raises
        // the flag, and then the requested flag is stored. Example: on a fresh object,
        // IsValidDurationUnit = true makes DurationUnit read Y; setting it false again resets to Y
        // and makes the getter throw. Setting the flag to its current value changes nothing, so an
        // assigned unit survives IsValidDurationUnit = true.
        if (value != m_IsValidDurationUnit) 
        {
          DurationUnit = Enumerations.ProcessHeader_DurationUnitA.Y;
          m_IsValidDurationUnit = value; 
        }
      }
    }
 
    public string Created
    {
      get 
      { 
        if (!m_IsValidCreated) throw new LtInvalidStateException("The Property Created is not valid. Set CreatedValid = true");
        return m_Created; 
      }
      set 
      {
        // The text passes through WhitespaceUtils.Preserve, matching the Preserve rule in this
        // property's ElementInfo entry; the flag is raised on every assignment, including an empty
        // string.
        value = WhitespaceUtils.Preserve(value);
        m_IsValidCreated = true;
        m_Created =  value; 
      }
    }

    public bool IsValidCreated
    {
      get { return m_IsValidCreated; }
      set 
      { 
        // Same toggle as IsValidDurationUnit: the value is reset to an empty string through the
        // setter, then the flag takes the requested state. Example: after Created = "x",
        // IsValidCreated = false discards "x" and makes the getter throw, and IsValidCreated =
        // true afterwards yields "" rather than "x".
        if (value != m_IsValidCreated) 
        {
          Created = "";
          m_IsValidCreated = value; 
        }
      }
    }

    public string Description
    {
      get 
      { 
        // Description, Priority, Limit, ValidFrom and ValidTo follow the same pattern as Created:
        // a guarded getter, a setter that raises the flag, and an IsValid property that resets the
        // text to empty when toggled.
        if (!m_IsValidDescription) throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
        return m_Description; 
      }
      set 
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidDescription = true;
        m_Description =  value; 
      }
    }

    public bool IsValidDescription
    {
      get { return m_IsValidDescription; }
      set 
      { 
        if (value != m_IsValidDescription) 
        {
          Description = "";
          m_IsValidDescription = value; 
        }
      }
    }

    public string Priority
    {
      get 
      { 
        // This string is the text of a child element and is separate from the Priority class in
        // this namespace.
        if (!m_IsValidPriority) throw new LtInvalidStateException("The Property Priority is not valid. Set PriorityValid = true");
        return m_Priority; 
      }
      set 
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidPriority = true;
        m_Priority =  value; 
      }
    }

    public bool IsValidPriority
    {
      get { return m_IsValidPriority; }
      set 
      { 
        if (value != m_IsValidPriority) 
        {
          Priority = "";
          m_IsValidPriority = value; 
        }
      }
    }

    public string Limit
    {
      get 
      { 
        if (!m_IsValidLimit) throw new LtInvalidStateException("The Property Limit is not valid. Set LimitValid = true");
        return m_Limit; 
      }
      set 
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidLimit = true;
        m_Limit =  value; 
      }
    }

    public bool IsValidLimit
    {
      get { return m_IsValidLimit; }
      set 
      { 
        if (value != m_IsValidLimit) 
        {
          Limit = "";
          m_IsValidLimit = value; 
        }
      }
    }

    public string ValidFrom
    {
      get 
      { 
        // ValidFrom and ValidTo are stored exactly as given; nothing here parses them as dates.
        if (!m_IsValidValidFrom) throw new LtInvalidStateException("The Property ValidFrom is not valid. Set ValidFromValid = true");
        return m_ValidFrom; 
      }
      set 
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidValidFrom = true;
        m_ValidFrom =  value; 
      }
    }

    public bool IsValidValidFrom
    {
      get { return m_IsValidValidFrom; }
      set 
      { 
        if (value != m_IsValidValidFrom) 
        {
          ValidFrom = "";
          m_IsValidValidFrom = value; 
        }
      }
    }

    public string ValidTo
    {
      get 
      { 
        if (!m_IsValidValidTo) throw new LtInvalidStateException("The Property ValidTo is not valid. Set ValidToValid = true");
        return m_ValidTo; 
      }
      set 
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidValidTo = true;
        m_ValidTo =  value; 
      }
    }

    public bool IsValidValidTo
    {
      get { return m_IsValidValidTo; }
      set 
      { 
        if (value != m_IsValidValidTo) 
        {
          ValidTo = "";
          m_IsValidValidTo = value; 
        }
      }
    }
    
    public deprecated.TimeEstimation TimeEstimation
    {
      get { return m_TimeEstimation; }
      set 
      { 
        // Both branches store the value, so assigning null clears the child, and the getter and
        // Clone then yield null for it.
        if (value == null) m_TimeEstimation = null;
        else m_TimeEstimation = value; 
      }
    }

    public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public override XmlObjectBase GetBase() { return this; }

    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
     
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
 
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
  }
}
