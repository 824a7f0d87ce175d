/*
 * Wraps the text content of an XPDL 1.0 Priority element as a single string, with static metadata
 * that the LtXmlLib5 base class uses to read and write it; the element has no child elements or
 * attributes.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  [Serializable()]
  public class Priority : XmlCommonBase
  {
    protected string _elementText;

    /// <summary>
    /// The Text property is looked up by name through reflection, so renaming it would make
    /// GetProperty return null here.
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlElementGroupType.None,
      0,
      "Priority",
      "http://www.wfmc.org/2002/XPDL1.0",
      typeof(Priority).GetProperty("Text"),
      true,
      false);

    private static ElementInfo[] ms_elementInfo = new ElementInfo[0] {
    };

    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[0] {
    };

    public Priority() { Init(); }
    /// <summary>
    /// Init runs first and sets the default name, so the caller's elementName must be assigned
    /// after it to take effect.
    /// </summary>
    public Priority(string elementName) { Init(); _elementName = elementName; }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      _elementText = "";
      _elementName = "Priority";
    }

    public override object Clone()
    {
      Priority o = new Priority(_elementName);
      // Strings are immutable, so sharing the same text between the original and the copy is
      // harmless.
      o._elementText = _elementText;      
      return o;
    }


    protected override string TargetNamespace { get {return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public string Text
    {
      get { return _elementText; }
      set 
      { 
         _elementText = value;
      }
    }

    public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public override XmlObjectBase GetBase() { return this; }

    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
     
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
 
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
  }
}
