/*
 * Maps an XPDL RuleName element to an object that keeps its body text in Text and its
 * foreign-namespace attributes in AnyAttributes. Both constructors call Init for default state.
 * The overridden info properties return static tables shared by every instance, which describe the
 * element, its wildcard attribute and its lack of children to the base class.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// RuleName element: text content plus extension attributes from other namespaces, with no child
  /// elements.
  /// </summary>
  public class RuleName : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
    protected string _elementText;
    
    public RuleName() : base () { Init(); }
    /// <summary>
    /// Init runs first and sets the element name to RuleName. Assigning afterwards lets a caller
    /// use this type under another element name; swapping the two steps would lose that name.
    /// </summary>
    public RuleName(string elementName) : base ()
    {
      Init();
      _elementName = elementName;
    }


    protected override void Init()
    {
      LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

      

      

      
      // The ##other wildcards admit attributes from namespaces other than the XPDL namespace
      // passed last. The collection is created once here, and AnyAttributes only exposes it for
      // in-place edits.
      this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");

      
      // Starts empty rather than null, so an element with no text writes out an empty string.
      this._elementText = "";
      
  
      this._elementName = "RuleName"; 
    }


    
    public override object Clone()
    {
      // Passing the current element name keeps a renamed instance renamed in its copy. The
      // attribute collection is cloned so edits to the copy leave the original alone, while the
      // immutable text string can be shared.
      RuleName clone = new RuleName(this._elementName);
      
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)this._anyAttributes.Clone();

     
      clone._elementText = this._elementText;
      
      return clone;
    }

    protected override string TargetNamespace
    {
       get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }


    public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
    {
      get {return _anyAttributes;}
    }


      /// <summary>
      /// Stored as given, with no whitespace handling and no null check, unlike Rule's attributes.
      /// </summary>
      public string Text
      { get { return _elementText;} set { _elementText = value;} }

    public override string Namespace
    {
      get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }

    public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this;}


    protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
    {
      get { return ms_parentElementInfo;}
    }

    protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
    {
      get { return ms_elementInfo;}
    }


    protected  override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
    {
      get { return ms_attributeInfo;}
    }

    /// <summary>
    /// The Text property is registered as the element's text content, so it is read and written as
    /// the element body.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, @"RuleName", @"http://www.wfmc.org/2004/XPDL2.0alpha",typeof(RuleName).GetProperty("Text"), true, false);

    /// <summary>
    /// Empty, since no child elements are mapped for this element.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[0] 
    {
    };

    
    private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[1] 
    {
      new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha" , typeof(RuleName).GetProperty("AnyAttributes"), true, @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null)
    };


  }
  
}
