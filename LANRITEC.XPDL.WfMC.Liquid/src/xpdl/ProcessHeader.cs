/*
 * Binds the XPDL ProcessHeader element: a DurationUnit enum attribute guarded by a validity flag,
 * seven optional typed children (Created, Description, Priority, Limit, ValidFrom, ValidTo,
 * TimeEstimation), untyped extra elements and attributes from other namespaces. The static info
 * arrays tie each XML name to a property by reflection. The enum attribute is also tied to string
 * conversion methods on Enumerations. DurationUnit and IsValidDurationUnit share m_DurationUnit
 * and m_IsValidDurationUnit, so the unit can be read only after it has been set or marked valid.
 * Clone copies the flag and the unit, and clones each child that is present.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class ProcessHeader : XmlCommonBase
  {
    // Class constructors
    public ProcessHeader()
    {
      Init();
    }

    public ProcessHeader(string elementName)
    {
      Init();
      // Must come after Init, which sets the name back to "ProcessHeader".
      _elementName = elementName;
    }

    // Class fields
    protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit m_DurationUnit;
    /// <summary>
    /// While this is false, the DurationUnit getter throws, whatever m_DurationUnit holds.
    /// </summary>
    protected bool m_IsValidDurationUnit;
    protected Created m_Created;
    protected Description m_Description;
    protected Priority m_Priority;
    protected Limit m_Limit;
    protected ValidFrom m_ValidFrom;
    protected ValidTo m_ValidTo;
    protected TimeEstimation m_TimeEstimation;
    protected ElementCol m_AnyElement;
    protected AttributeCol _anyAttributes;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ProcessHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
    /// <summary>
    /// Each optional child is bound by its property name through GetProperty, which returns null
    /// after a rename, and by its class type. The entries follow the same order as the properties
    /// declared below.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = {
      new ElementInfoSeqClsOpt("Created", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("Created"), XmlObjectBase.XmlElementType.Element, typeof(Created)), 
      new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("Description"), XmlObjectBase.XmlElementType.Element, typeof(Description)), 
      new ElementInfoSeqClsOpt("Priority", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("Priority"), XmlObjectBase.XmlElementType.Element, typeof(Priority)), 
      new ElementInfoSeqClsOpt("Limit", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("Limit"), XmlObjectBase.XmlElementType.Element, typeof(Limit)), 
      new ElementInfoSeqClsOpt("ValidFrom", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("ValidFrom"), XmlObjectBase.XmlElementType.Element, typeof(ValidFrom)), 
      new ElementInfoSeqClsOpt("ValidTo", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("ValidTo"), XmlObjectBase.XmlElementType.Element, typeof(ValidTo)), 
      new ElementInfoSeqClsOpt("TimeEstimation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("TimeEstimation"), XmlObjectBase.XmlElementType.Element, typeof(TimeEstimation)), 
      new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ProcessHeader).GetProperty("AnyElement")), 
    };
    /// <summary>
    /// The DurationUnit entry pairs the value property with IsValidDurationUnit and with the
    /// FromString and ToString methods of Enumerations; GetMethod looks these up by name, so
    /// renaming either method breaks the lookup.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoEnum("DurationUnit", "", typeof(ProcessHeader).GetProperty("DurationUnit"), typeof(ProcessHeader).GetProperty("IsValidDurationUnit"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ProcessHeader_DurationUnitFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ProcessHeader_DurationUnitToString"), null), 
      new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ProcessHeader).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null), 
    };

    // Class methods
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Y is never returned while the flag below is false, because the getter throws first.
      m_DurationUnit = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit.Y;
      m_IsValidDurationUnit = false;
      // All seven optional children start as null, and Clone copies a child only when it is
      // non-null.
      m_Created = null;
      m_Description = null;
      m_Priority = null;
      m_Limit = null;
      m_ValidFrom = null;
      m_ValidTo = null;
      m_TimeEstimation = null;
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

      _elementName = "ProcessHeader";
    }

    public override System.Object Clone()
    {
      ProcessHeader retVal = new ProcessHeader(_elementName);
      retVal.m_DurationUnit = m_DurationUnit;
      retVal.m_IsValidDurationUnit = m_IsValidDurationUnit;
      retVal.m_Created = null;
      // Init in the new object has already set these fields to null, so the copy keeps null for
      // any child this object lacks and gets its own clone of each child it has.
      if (m_Created != null) retVal.m_Created = (Created) m_Created.Clone();
      retVal.m_Description = null;
      if (m_Description != null) retVal.m_Description = (Description) m_Description.Clone();
      retVal.m_Priority = null;
      if (m_Priority != null) retVal.m_Priority = (Priority) m_Priority.Clone();
      retVal.m_Limit = null;
      if (m_Limit != null) retVal.m_Limit = (Limit) m_Limit.Clone();
      retVal.m_ValidFrom = null;
      if (m_ValidFrom != null) retVal.m_ValidFrom = (ValidFrom) m_ValidFrom.Clone();
      retVal.m_ValidTo = null;
      if (m_ValidTo != null) retVal.m_ValidTo = (ValidTo) m_ValidTo.Clone();
      retVal.m_TimeEstimation = null;
      if (m_TimeEstimation != null) retVal.m_TimeEstimation = (TimeEstimation) m_TimeEstimation.Clone();
      foreach (Element temp in m_AnyElement) retVal.m_AnyElement.Add((Element) temp.Clone());
      retVal._anyAttributes = (AttributeCol) _anyAttributes.Clone();
      return retVal;
    }

    protected override String TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit DurationUnit
    {
      // Setting any value also marks the unit valid, so a later read returns that value instead of
      // throwing.
      set { m_DurationUnit = value; m_IsValidDurationUnit = true; }
      get 
      {
        // Guards against reading a unit that was never set; callers can check IsValidDurationUnit
        // first to avoid the exception.
        if (!m_IsValidDurationUnit) throw new LtInvalidStateException("The Property DurationUnit is not valid. Set DurationUnitValid = true");
        return m_DurationUnit; 
      }
    }

    public bool IsValidDurationUnit
    {
      set
      {
        // Only a real change of the flag has an effect; setting the current value leaves both
        // fields untouched.
        if (value != m_IsValidDurationUnit)
        {
          // Going through the DurationUnit setter resets the unit to Y and sets the flag to true,
          // and the next line then stores the requested flag. Example: with any unit set and the
          // flag true, setting false leaves the unit at Y and the flag false; from false, setting
          // true makes Y readable.
          this.DurationUnit = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit.Y;
          m_IsValidDurationUnit = value;
        }
      }
      get { return m_IsValidDurationUnit; }
    }

    public Created Created
    {
      set
      {
        // Both branches store the value, so assigning null simply removes the child.
        if (value == null) m_Created = null;
        else m_Created = value;
      }
      get { return m_Created; }
    }

    public Description Description
    {
      set
      {
        if (value == null) m_Description = null;
        else m_Description = value;
      }
      get { return m_Description; }
    }

    public Priority Priority
    {
      set
      {
        if (value == null) m_Priority = null;
        else m_Priority = value;
      }
      get { return m_Priority; }
    }

    public Limit Limit
    {
      set
      {
        if (value == null) m_Limit = null;
        else m_Limit = value;
      }
      get { return m_Limit; }
    }

    public ValidFrom ValidFrom
    {
      set
      {
        if (value == null) m_ValidFrom = null;
        else m_ValidFrom = value;
      }
      get { return m_ValidFrom; }
    }

    public ValidTo ValidTo
    {
      set
      {
        if (value == null) m_ValidTo = null;
        else m_ValidTo = value;
      }
      get { return m_ValidTo; }
    }

    public TimeEstimation TimeEstimation
    {
      set
      {
        if (value == null) m_TimeEstimation = null;
        else m_TimeEstimation = value;
      }
      get { return m_TimeEstimation; }
    }

    /// <summary>
    /// There is no setter, so callers add and remove extra elements through the returned collection
    /// itself.
    /// </summary>
    public ElementCol AnyElement
    {
      get { return m_AnyElement; }
    }

    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }

    public override string Namespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }

    protected override ParentElementInfo ClassInfo
    {
      get { return ms_parentElementInfo; }
    }

    protected override ElementInfo[] ClassElementInfo
    {
      get { return ms_elementInfo; }
    }

    protected override AttributeInfo[] ClassAttributeInfo
    {
      get { return ms_attributeInfo; }
    }
  }
}
