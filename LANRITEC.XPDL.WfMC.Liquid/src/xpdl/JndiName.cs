using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// <para>20.TypeDeclarations/20.JndiName</para>
  /// <para>Java Naming and Directory Interface (JNDI) name of external data location object</para>
  /// <para>The generated code for this complexType has restrictions enforced that are not detectable from the complexType definition alone </para>
  /// </summary>
  public class JndiName : XmlCommonBase
  {
    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName
    /// </summary>
    public JndiName(){ Init(); }


    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName
    /// </summary>
    /// <param name="elementName">Element to use for the outer XML tag</param>
    public JndiName(string elementName){ Init(); _elementName = elementName; }

    /// <summary>
    /// Initialise this instance of the JndiName class.
    /// </summary>
    protected override void Init()
    {
      // Every instance sets this registration field to zero before any member is initialised.
      Registration.iRegistrationIndicator = 0;
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      // The text content starts empty rather than null, so an instance that is never set still has
      // a defined text.
      _elementText = "";
      _elementName = "JndiName";
    }

    /// <summary>
    /// Deep clone the LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName instance.
    /// </summary>
    /// <returns>A new deep cloned instance of LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName</returns>
    public override object Clone() 
    {
      // The copy gets the same tag name and text, plus its own clone of the extra attributes.
      JndiName c = new JndiName(_elementName);
      c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      c._elementText = _elementText;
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
    /// Get the XmlAttributes not in the list of known attributes for this class.
    /// </summary>
    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }


    /// <summary>
    /// Gets or sets the value of the Text for this instance.  
    /// </summary>
    /// <remarks>
    /// The value of the Text attribute container
    /// </remarks>	
    public string Text
    {
      get { return _elementText; }
      // The value is stored as given, with no whitespace handling and no null check.
      set 
      { 
        _elementText = value;
      }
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
    /// The collection of any attributes value of this instance
    /// </summary>
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// The Text value of this instance
    /// </summary>
    protected string _elementText;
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
    static JndiName()
    {
      // The Text property passed here tells the runtime that this element's text content is read
      // and written through Text.
      ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "JndiName", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(JndiName).GetProperty("Text"), true, false);
      // The element has no child elements, only text and extra attributes, so the element table is
      // empty rather than null.
      ElementInfo[] el = new ElementInfo[0];
      ms_elementInfo = el;
      ms_attributeInfo = new AttributeInfo[]
      {
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(JndiName).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    }
  }  // End of LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName
}  // End of namespace
