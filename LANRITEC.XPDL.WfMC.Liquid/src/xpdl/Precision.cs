/*
 * Binds the XPDL Precision element, whose content is plain text, to the Text property, and
 * collects attributes from other namespaces in AnyAttributes. The parent info names the Text
 * property, so the base class reads and writes the element body through it. The empty element info
 * array means no child elements are mapped.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class Precision : XmlCommonBase
  {
    // Class constructors
    public Precision()
    {
      Init();
    }

    public Precision(string elementName)
    {
      Init();
      // Must follow Init, which would otherwise overwrite the custom name with "Precision".
      _elementName = elementName;
    }

    // Class fields
    protected AttributeCol _anyAttributes;
    protected string _elementText;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Precision", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Precision).GetProperty("Text"), true, false);
    private static ElementInfo[] ms_elementInfo = {
    };
    private static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Precision).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null), 
    };

    // Class methods
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      // A new object reports an empty string from Text, not null, until Text is set.
      _elementText = "";

      _elementName = "Precision";
    }

    public override System.Object Clone()
    {
      Precision retVal = new Precision(_elementName);
      retVal._anyAttributes = (AttributeCol) _anyAttributes.Clone();
      // Strings are immutable, so sharing the reference still leaves the copy independent; only
      // the attribute collection needs a real Clone.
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
      // Accepts any string, including null; no check against a number format is made here.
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
