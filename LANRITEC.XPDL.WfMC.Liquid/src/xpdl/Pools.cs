/*
 * Maps the XPDL Pools element onto an object that holds any number of Pool children, untyped extra
 * elements and wildcard attributes. The static info arrays tie each XML name to a public property
 * by reflection, and XmlCommonBase reads them through the ClassInfo, ClassElementInfo and
 * ClassAttributeInfo overrides. Both constructors run Init first, so the collections exist before
 * any other member is used. Clone rebuilds the whole tree as an independent copy.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class Pools : XmlCommonBase
  {
    // Class constructors
    public Pools()
    {
      Init();
    }

    public Pools(string elementName)
    {
      Init();
      // Runs after Init because Init resets the name to "Pools"; swapping the two lines would lose
      // the caller's element name.
      _elementName = elementName;
    }

    // Class fields
    protected PoolCol m_Pool;
    protected ElementCol m_AnyElement;
    protected AttributeCol _anyAttributes;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Pools", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
    /// <summary>
    /// GetProperty finds each property by its string name and returns null if that property is
    /// renamed, so these strings must match the property names declared below.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = {
      new ElementInfoSeqClsCol("Pool", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pools).GetProperty("Pool"), XmlObjectBase.XmlElementType.Element), 
      new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Pools).GetProperty("AnyElement")), 
    };
    private static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pools).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null), 
    };

    // Class methods
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Pool = new PoolCol("Pool", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      // "##other" is the XML Schema wildcard for namespaces other than the target one, so only
      // attributes from other namespaces are collected here.
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

      _elementName = "Pools";
    }

    public override System.Object Clone()
    {
      Pools retVal = new Pools(_elementName);
      // Each Pool and each extra element is cloned into the new collections, so edits to the copy
      // never reach this object's children.
      foreach (Pool temp in m_Pool) retVal.m_Pool.Add((Pool) temp.Clone());
      foreach (Element temp in m_AnyElement) retVal.m_AnyElement.Add((Element) temp.Clone());
      retVal._anyAttributes = (AttributeCol) _anyAttributes.Clone();
      return retVal;
    }

    protected override String TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    public PoolCol Pool
    {
      get { return m_Pool; }
    }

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
