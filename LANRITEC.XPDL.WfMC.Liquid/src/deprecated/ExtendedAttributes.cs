/*
 * Wraps a list of zero or more ExtendedAttribute children in a container element that has no text
 * or attributes of its own. Init creates the empty child collection, and Clone deep-copies each
 * child. The static constructor maps the ExtendedAttribute child sequence to the collection
 * property for the library base class.
 */
using System;
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  //  <ExtendedAttributes>
  public class ExtendedAttributes : XmlCommonBase
  {
    #region Constructors
    public ExtendedAttributes() => Init();

    public ExtendedAttributes(string elementName)
    {
      Init();
      _elementName = elementName;
    }
    #endregion
    /// <summary>
    /// The child collection has a minimum of 0, so an empty container is a valid state, unlike
    /// EnumerationType, which requires at least one child.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // init type ExtendedAttributeCol
      m_ExtendedAttribute = new ExtendedAttributeCol("ExtendedAttribute", "http://www.wfmc.org/2002/XPDL1.0", System.Convert.ToInt32("0"), System.Convert.ToInt32("-1"));
      _elementName = "ExtendedAttributes";
    }

    #region Clone method
    /// <summary>
    /// Each child is cloned, so the copy shares no ExtendedAttribute objects with the original.
    /// </summary>
    public override object Clone()
    {
      ExtendedAttributes c = new ExtendedAttributes(_elementName);
      // clone  list type: ExtendedAttributeCol
      foreach (ExtendedAttribute d in m_ExtendedAttribute)
      {
        c.m_ExtendedAttribute.Add((ExtendedAttribute)d.Clone());
      }

      return c;
    }
    #endregion
    #region Public Indexers
    #endregion

    #region Public Properties
    protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

    protected ExtendedAttributeCol m_ExtendedAttribute; // minOccurs=0 maxOccurs=-1

    /// <summary>
    /// No setter: children are added through the collection, for example with its parameterless
    /// Add, which creates an item tagged with the collection's element name.
    /// </summary>
    public ExtendedAttributeCol ExtendedAttribute => m_ExtendedAttribute;

    public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

    public override XmlObjectBase GetBase() => this;

    #endregion

    #region Public methods

    #endregion

    #region  Private/Protected/Internal methods

    private static ParentElementInfo ms_parentElementInfo;
    private static ElementInfo[] ms_elementInfo;
    private static AttributeInfo[] ms_attributeInfo;

    protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

    protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

    protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

    static ExtendedAttributes()
    {
      ms_parentElementInfo = new ParentElementInfo(
        XmlObjectBase.XmlElementGroupType.None, // XML Object Group type
        XmlObjectBase.XmlElementType.Element, // Element false type
        "ExtendedAttributes",
        "http://www.wfmc.org/2002/XPDL1.0",  // target namespace
        null,  // LtXmlObject Property on ParentClass
        true,	// IsSchemaStandard
        false); // is inTargetNamespace

        // The parent info passes null for the text property because the container has no text
        // content; the child collection is the only mapped member.
        ms_elementInfo = new ElementInfo[] { new ElementInfoSeqClsCol("ExtendedAttribute", "http://www.wfmc.org/2002/XPDL1.0", typeof(ExtendedAttributes).GetProperty("ExtendedAttribute"), XmlObjectBase.XmlElementType.Element) };
      AttributeInfo[] attributeInfo = new AttributeInfo[] { };
      ms_attributeInfo = attributeInfo;

    }
    #endregion


  } // class

} // namespace
