using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  
/// <summary>
/// Maps the Countrykey element: its text content goes to Text and attributes from other namespaces
/// are kept in AnyAttributes.
/// </summary>
public class Countrykey : XmlCommonBase {
  protected string _elementText;
  protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
  //Constructor
  public Countrykey(){
     Init();
  }
  //Constructor
  public Countrykey(string elementName){
     // Init resets the element name to "Countrykey", so the caller's name has to be assigned after
     // Init or it would be overwritten.
     Init();
     _elementName = elementName;
   }
  //performs initialisation of private variables
  protected override void Init()
  {
     Registration.iRegistrationIndicator = (int)0;
     // Only attributes from a namespace other than the target namespace are accepted here;
     // attributes declared in the target namespace are not collected.
     _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other", TargetNamespace);
     _elementText = "";
     _elementName = "Countrykey";
   }//end of Init()
   
   //Creates a copy of this object and returns it to the caller
   public override object Clone()
   {
     // The copy is built under the same element name so that it serializes as the same tag even
     // when a custom name was given.
     Countrykey p = new Countrykey(_elementName);
     // The attribute collection is cloned rather than shared, so changing attributes on the copy
     // leaves the original untouched.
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
  /// The text content is bound to the Text property through reflection, so renaming that property
  /// breaks serialization.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
      XmlElementGroupType.None //Standard XML elememnt
      ,XmlElementType.Element//element is a complex type
      ,"Countrykey"//XML Element Name
      ,"http://www.wfmc.org/2004/XPDL2.0alpha"////Namespace           
      ,typeof(Countrykey).GetProperty("Text")////Property 
      ,true //element has simple content (elementText)
      ,false //arrayMode
    );  
  private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = { };
  private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
  /* 0 */   new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(Countrykey).GetProperty("AnyAttributes")
            ,true
            ,"##other"      //processContents
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"//targetNamespace
            ,null)//schemaLocationHint

 };
}}
