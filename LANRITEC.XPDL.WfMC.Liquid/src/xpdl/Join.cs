using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// <para>36.Event/Join</para>
  /// <para>The generated code for this complexType has restrictions enforced that are not detectable from the complexType definition alone </para>
  /// </summary>
  public class Join : XmlCommonBase
  {
    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.Join
    /// </summary>
    public Join(){ Init(); }


    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.Join
    /// </summary>
    /// <param name="elementName">Element to use for the outer XML tag</param>
    public Join(string elementName){ Init(); _elementName = elementName; }

    /// <summary>
    /// Initialise this instance of the Join class.
    /// </summary>
    protected override void Init()
    {
      // Every instance sets this registration field to zero before any member is initialised.
      Registration.iRegistrationIndicator = 0;
      // Type starts as AND but is marked invalid, so it is not written and reading it throws until
      // it is set.
      m_Type = Join_TypeA.AND;
      m_IsValidType = false;
      // IncomingCondtion starts as an empty string and is marked invalid until a value is
      // assigned.
      m_IncomingCondtion = "";
      m_IsValidIncomingCondtion = false;
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "Join";
    }

    /// <summary>
    /// Deep clone the LANRITEC.XPDL.WfMC.Liquid.xpdl.Join instance.
    /// </summary>
    /// <returns>A new deep cloned instance of LANRITEC.XPDL.WfMC.Liquid.xpdl.Join</returns>
    public override object Clone() 
    {
      // The scalar fields are copied directly, and each extra element and the attribute collection
      // are cloned.
      Join c = new Join(_elementName);
      c.m_Type = m_Type;
      c.m_IsValidType = m_IsValidType;
      c.m_IncomingCondtion = m_IncomingCondtion;
      c.m_IsValidIncomingCondtion = m_IsValidIncomingCondtion;
      foreach (Element o in m_AnyElement) c.m_AnyElement.Add((Element)o.Clone());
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
    /// This property gets or sets the value of the Type attribute.
    /// </summary>
    /// <remarks>
    /// This property can be set using the enum value or the string value 
    /// </remarks>
    public Join_TypeA Type
    {
      get 
      {
        // This throws while Type is absent, which is the state after Init. Check IsValidType
        // before reading.
        if (!m_IsValidType) throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true");
        return m_Type; 
      }
      set 
      {
        m_Type = value;
        // Setting any value, including AND, marks the attribute as present.
        m_IsValidType = true;
      }
    }


    /// <summary>
    /// A flag indicating if the value of the Type property is valid
    /// </summary>
    public bool IsValidType
    {
      get
      {
        return m_IsValidType;
      }
      set
      {
        // Flipping the flag resets Type to AND through the setter, which sets the flag to true.
        // The next line then applies the requested flag, so it must stay second.
        if (value != m_IsValidType)
        {
          Type = Join_TypeA.AND; 
          m_IsValidType = value;
        }
      }
    }


    /// <summary>
    /// This property gets or sets the value of the IncomingCondtion attribute.
    /// </summary>
    public string IncomingCondtion
    {
      get 
      {
        // This throws while the attribute is absent. Check IsValidIncomingCondtion first.
        if (!m_IsValidIncomingCondtion) throw new LtInvalidStateException("The Property IncomingCondtion is not valid. Set IncomingCondtionValid = true");
        return m_IncomingCondtion; 
      }
      set 
      {
        // Whitespace is preserved as given, unlike Target on IntermediateEvent, which collapses
        // it. This matches the Preserve rule in the attribute table.
        value = WhitespaceUtils.Preserve(value);
        m_IsValidIncomingCondtion = true;
        m_IncomingCondtion = value;
      }
    }


    /// <summary>
    /// A flag indicating if the value of the IncomingCondtion property is valid
    /// </summary>
    public bool IsValidIncomingCondtion
    {
      get
      {
        return m_IsValidIncomingCondtion;
      }
      set
      {
        // A real change of the flag clears the condition to "" and then sets the flag. Setting it
        // back to true gives an empty condition, not the earlier one.
        if (value != m_IsValidIncomingCondtion)
        {
          IncomingCondtion = ""; 
          m_IsValidIncomingCondtion = value;
        }
      }
    }


    /// <summary>
    /// This property returns the AnyElement collection.
    /// </summary>
    public ElementCol AnyElement
    {
      // There is no setter, so the collection made in Init is edited in place.
      get { return m_AnyElement; }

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
    /// The Type value of this instance (optional)
    /// </summary>
    protected Join_TypeA m_Type;
    /// <summary>
    /// The validity of the Type value of this instance
    /// </summary>
    protected bool m_IsValidType;
    /// <summary>
    /// The validity of the IncomingCondtion value of this instance
    /// </summary>
    protected bool m_IsValidIncomingCondtion;
    /// <summary>
    /// The IncomingCondtion value of this instance (optional)
    /// </summary>
    protected string m_IncomingCondtion;
    /// <summary>
    /// The AnyElement value of this instance
    /// </summary>
    protected ElementCol m_AnyElement;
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
    static Join()
    {
      ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Join", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
      // The only child entry holds elements from other namespaces. Type and IncomingCondtion are
      // attributes.
      ms_elementInfo = new ElementInfo[]
      {
        new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Join).GetProperty("AnyElement"))
      };
      // Type has no default value. It is written only while IsValidType is true, and the same
      // applies to IncomingCondtion and its flag.
      ms_attributeInfo = new AttributeInfo[]
      {
        new AttributeInfoEnum("Type", "", typeof(Join).GetProperty("Type"), typeof(Join).GetProperty("IsValidType"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Join_TypeAFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Join_TypeAToString"), null),
        new AttributeInfoPrimitive("IncomingCondtion", "", typeof(Join).GetProperty("IncomingCondtion"), typeof(Join).GetProperty("IsValidIncomingCondtion"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Join).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    }
  }  // End of LANRITEC.XPDL.WfMC.Liquid.xpdl.Join
}  // End of namespace
