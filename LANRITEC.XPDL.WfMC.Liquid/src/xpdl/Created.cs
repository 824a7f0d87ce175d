using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  
/// <summary>
/// Maps the Created element: its text content goes to Text and attributes from other namespaces are
/// kept in AnyAttributes.
/// </summary>
public class Created : XmlCommonBase {
  protected string _elementText;
  protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
  //Constructor
  public Created(){
     Init();
  }
  //Constructor
  public Created(string elementName){
     // Init sets the name to "Created", so the caller's element name is applied only after Init
     // has run.
     Init();
     _elementName = elementName;
   }
  //performs initialisation of private variables
  protected override void Init()
  {
     Registration.iRegistrationIndicator = (int)0;
     // Only attributes outside the target namespace are collected; attributes in the target
     // namespace are not accepted.
     _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other", TargetNamespace);
     _elementText = "";
     _elementName = "Created";
   }//end of Init()
   
   //Creates a copy of this object and returns it to the caller
   public override object Clone()
   {
     // The copy keeps the current element name, so a renamed instance still clones to the same
     // tag.
     Created p = new Created(_elementName);
     // The attribute collection is cloned, so the copy does not share attribute objects with the
     // original.
     p._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)_anyAttributes.Clone();
     p._elementText = _elementText;
     return p;
   }//end of Clone()
   
   //Namespace for this class
   protected override string TargetNamespace{
     get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}/* constant*/
   }
  //gets any additional xml attributes
  public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes { 
    get
    { return _anyAttributes; }
  }
 public string Text {
    get
    { return _elementText; }
    set
    { _elementText = value; }
  }
  //namespace of the xml element
  public override string Namespace{
    get{return TargetNamespace;}/*constant*/
  }
  public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase(){return this;}					
  protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo {
    get{return ms_parentElementInfo;}
  }

  protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo {
    get{return ms_elementInfo;}
  }

  protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo {
    get{return ms_attributeInfo;}
  }
  /// <summary>
  /// Text is bound by property name through reflection, so renaming it breaks reading and writing
  /// of the element content.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
      XmlElementGroupType.None //Standard XML elememnt
      ,XmlElementType.Element//element is a complex type
      ,"Created"//XML Element Name
      ,"http://www.wfmc.org/2004/XPDL2.0alpha"////Namespace           
      ,typeof(Created).GetProperty("Text")////Property 
      ,true //element has simple content (elementText)
      ,false //arrayMode
    );  
  private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = { };
  private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
  /* 0 */   new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(Created).GetProperty("AnyAttributes")
            ,true
            ,"##other"      //processContents
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"//targetNamespace
            ,null)//schemaLocationHint

 };
}}
