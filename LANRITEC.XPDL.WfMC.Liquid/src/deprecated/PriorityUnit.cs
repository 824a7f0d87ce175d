/*
 * Holds the text of an XPDL 1.0 PriorityUnit element in one string field and exposes static
 * metadata, with no child elements or attributes, that the LtXmlLib5 base class uses to serialize
 * it.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  [Serializable()]
  public class PriorityUnit : XmlCommonBase
  {
    protected string _elementText;

    /// <summary>
    /// Text is found by name through reflection; a renamed property would leave this metadata with
    /// a null property handle.
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlElementGroupType.None,
      0,
      "PriorityUnit",
      "http://www.wfmc.org/2002/XPDL1.0",
      typeof(PriorityUnit).GetProperty("Text"),
      true,
      false);

    private static ElementInfo[] ms_elementInfo = new ElementInfo[0] {
    };

    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[0] {
    };

    public PriorityUnit() { Init(); }
    /// <summary>
    /// Init resets the name to "PriorityUnit", so the custom name is written afterwards; swapping
    /// the two statements would discard it.
    /// </summary>
    public PriorityUnit(string elementName) { Init(); _elementName = elementName; }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      _elementText = "";
      _elementName = "PriorityUnit";
    }

    public override object Clone()
    {
      // The copy keeps this object's element name, not the default, because it is built through
      // the named constructor.
      PriorityUnit o = new PriorityUnit(_elementName);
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
