/*
 * Holds the XPDL DataFields element: a list of DataField children followed by extra elements and
 * attributes from other namespaces. Init builds the typed DataFieldCol with the child name
 * "DataField" and the target namespace, and Clone copies every item and extra node into a fresh
 * instance. The static tables at the end bind these members to XML names through reflection for
 * the LtXmlLib5 base class.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  
public class DataFields : XmlCommonBase {
    /// <summary>
    /// Created once in Init and exposed without a setter, so callers fill the list in place rather
    /// than replace it.
    /// </summary>
    protected DataFieldCol m_DataField;
    protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
  protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
  //Constructor
  public DataFields(){
     Init();
  }
  //Constructor
  public DataFields(string elementName){
     Init();
     _elementName = elementName;
   }
  //performs initialisation of private variables
  protected override void Init()
  {
     Registration.iRegistrationIndicator = (int)0;
        // The collection fixes the child element name and namespace, so items made by its
        // parameterless Add are named "DataField"; 0 is passed as minOccurs.
        m_DataField = new DataFieldCol("DataField","http://www.wfmc.org/2004/XPDL2.0alpha", 0,-1 );
        m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("","##other", TargetNamespace
                 , 0,-1);
     _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other", TargetNamespace);
     _elementName = "DataFields";
   }//end of Init()
   
   //Creates a copy of this object and returns it to the caller
   public override object Clone()
   {
     // The copy's Init has already created empty collections, so items are cloned and appended,
     // and no collection is shared with the original.
     DataFields p = new DataFields(_elementName);
       foreach(DataField DataFieldItm in m_DataField)
       {
         p.m_DataField.Add((DataField)DataFieldItm.Clone());
       }
       foreach(LiquidTechnologies.LtXmlLib5.Element anyElement in m_AnyElement)
       {
          p.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)anyElement.Clone());
       }
     // Extra attributes are copied as one cloned collection.
     p._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)_anyAttributes.Clone();
     return p;
   }//end of Clone()
   
   //Namespace for this class
   protected override string TargetNamespace{
     get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}/* constant*/
   }
  //property for "DataField" element Collection
  public DataFieldCol DataField{
    // No setter: the list created in Init is the one that gets serialized.
    get
    { return m_DataField; }
  }
    /// <summary>
    /// Untyped Any Content
    /// </summary>
    public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement { 
      get
      { return m_AnyElement; }
    }
  //gets any additional xml attributes
  public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes { 
    get
    { return _anyAttributes; }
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
  private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
      XmlElementGroupType.None //Standard XML elememnt
      ,XmlElementType.Element//element is a complex type
      ,"DataFields"//XML Element Name
      ,"http://www.wfmc.org/2004/XPDL2.0alpha"////Namespace           
      ,null////Property 
      ,true //element has simple content (elementText)
      ,false //arrayMode
    );  
  /// <summary>
  /// DataField items come before any extra elements in the child order.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
  /* 0 */new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("DataField"
              ,"http://www.wfmc.org/2004/XPDL2.0alpha",typeof(DataFields).GetProperty("DataField")
              ,XmlObjectBase.XmlElementType.Element)
  /* 1 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement"
              ,""
              ,typeof(DataFields).GetProperty("AnyElement"))

 };
  /// <summary>
  /// Only the open any-attribute entry is listed; DataFields has no named attributes of its own.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
  /* 0 */   new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataFields).GetProperty("AnyAttributes")
            ,true
            ,"##other"      //processContents
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"//targetNamespace
            ,null)//schemaLocationHint

 };
}}
