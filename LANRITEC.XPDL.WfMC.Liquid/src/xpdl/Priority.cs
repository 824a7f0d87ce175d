/*
 * Binds the XPDL Priority element to an object whose body text is kept in Text and whose
 * attributes from other namespaces are kept in AnyAttributes. Its ParentElementInfo names the Text
 * property as the element content, and the element info array is empty, so no children are bound.
 * ProcessHeader holds an instance of this class as an optional child.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class Priority : XmlCommonBase
  {
    // Class constructors
    public Priority()
    {
      Init();
    }

    public Priority(string elementName)
    {
      Init();
      // Overrides the "Priority" name that Init just set, which lets the same class carry a
      // different element name.
      _elementName = elementName;
    }

    // Class fields
    protected AttributeCol _anyAttributes;
    protected string _elementText;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Priority", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Priority).GetProperty("Text"), true, false);
    private static ElementInfo[] ms_elementInfo = {
    };
    /// <summary>
    /// The Any entry accepts attributes from namespaces other than XPDL2.0alpha, following the XML
    /// Schema "##other" wildcard.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Priority).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null), 
    };

    // Class methods
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementText = "";

      _elementName = "Priority";
    }

    public override System.Object Clone()
    {
      // Passing _elementName keeps a renamed element's name on the copy.
      Priority retVal = new Priority(_elementName);
      retVal._anyAttributes = (AttributeCol) _anyAttributes.Clone();
      retVal._elementText = _elementText;
      return retVal;
    }

    protected override String TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }


    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }

    public string Text
    {
      // The value is stored as given and is not parsed or validated here.
      set { _elementText = value; }
      get { return _elementText; }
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
