/*
 * Maps an element with one href attribute and an optional ExtendedAttributes child. Href follows
 * the same validity-flag pattern as ExtendedAttribute.Value: it is absent until assigned, and the
 * static attribute table passes IsValidHref along with it. The child is null until it is set or
 * parsed, and Clone copies it only when present. Static metadata, built once per type, lists the
 * optional child and the href attribute for the library base class.
 */
using System;
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
//  <externalPackage>
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  public class ExternalPackage : XmlCommonBase
  {
    #region Constructors
    public ExternalPackage() => Init();

    public ExternalPackage(string elementName)
    {
      Init();
      _elementName = elementName;
    }
    #endregion
    /// <summary>
    /// Starts with no href and no ExtendedAttributes child; null marks the optional child as
    /// absent.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Href = "";
      m_IsValidHref = false;
      m_ExtendedAttributes = null;
      _elementName = "ExternalPackage";
    }

    #region Clone method
    /// <summary>
    /// Deep copy: the optional child is cloned when present and stays null otherwise, so the copy
    /// never shares it with the original.
    /// </summary>
    public override object Clone()
    {
      ExternalPackage c = new ExternalPackage(_elementName);
      c.m_Href = m_Href;
      c.m_IsValidHref = m_IsValidHref;
      c.m_ExtendedAttributes = null;
      if (m_ExtendedAttributes != null)
        c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
      return c;
    }
    #endregion
    #region Public Indexers
    #endregion

    #region Public Properties
    protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

    protected bool m_IsValidHref;
    protected string m_Href;
    public string Href
    {
      get
      {
        // Throws until a value is assigned, so callers should test IsValidHref before reading an
        // optional href.
        if (!m_IsValidHref)
          throw (new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property href is not valid. Set hrefValid = true"));
        return (m_Href);
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidHref = true;
        m_Href = value;
      }
    }

    public bool IsValidHref
    {
      get
      {
        return (m_IsValidHref);
      }
      set
      {
        // A change of flag clears the stored href to an empty string; setting it to false makes
        // the getter throw again.
        if (value != m_IsValidHref)
        {
          Href = "";
          m_IsValidHref = value;
        }
      }
    }
    protected ExtendedAttributes m_ExtendedAttributes;
    public ExtendedAttributes ExtendedAttributes
    {
      get { return (m_ExtendedAttributes); }
      // Accepts null, which removes the optional child.
      set
      {
        if (value == null) m_ExtendedAttributes = null; else m_ExtendedAttributes = (ExtendedAttributes)value;
      }
    }

    public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

    public override XmlObjectBase GetBase() => this;

    #endregion
    #region Public methods


    #endregion
    #region Private/Protected/Internal methods

    private static ParentElementInfo ms_parentElementInfo;
    private static ElementInfo[] ms_elementInfo;
    private static AttributeInfo[] ms_attributeInfo;

    protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

    protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

    protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

    static ExternalPackage()
    {
      ms_parentElementInfo = new ParentElementInfo(
        XmlObjectBase.XmlElementGroupType.None, // XML Object Group type
        XmlObjectBase.XmlElementType.Element, // Element Ture type
        "ExternalPackage",
        "http://www.wfmc.org/2002/XPDL1.0",  // target namespace
        null, // LtXmlObject Property on ParentClass
        true,	// IsSchemaStandard
        false); // is inTargetNamespace
        // The child is declared optional and typed as ExtendedAttributes, and it is tied to the
        // ExtendedAttributes property by name.
        ms_elementInfo = new ElementInfo[] { new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(ExternalPackage).GetProperty("ExtendedAttributes"), XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes))};
      // The XML attribute name is lowercase href while the property is Href; the table links them
      // through reflection, so the property name strings must match the property names exactly.
      ms_attributeInfo = new AttributeInfo[] { new AttributeInfoPrimitive("href", "", typeof(ExternalPackage).GetProperty("Href"), typeof(ExternalPackage).GetProperty("IsValidHref"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null) };
    }
    #endregion

    #region Cleanup methods
    #endregion
  } // class
} // namespace
