/*
 * Holds one XPDL DataField element in memory: an Id, optional Name, IsArray and Correlation
 * attributes, a required DataType child, optional InitialValue, Length, Description and
 * ExtendedAttributes children, and extra elements and attributes from other namespaces. Init sets
 * the defaults both constructors rely on. The property setters keep each optional attribute's
 * value and its IsValid flag in step, and Clone makes a deep copy. The static info tables at the
 * end tie XML names to properties by reflection and reach the base class through the ClassInfo
 * overrides, so property names and the strings in those tables must stay matched.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  
public class DataField : XmlCommonBase {
  /// <summary>
  /// Id has no validity flag beside it, unlike Name, IsArray and Correlation, and its attribute
  /// table entry names no validity property.
  /// </summary>
  protected string m_Id;
  /// <summary>
  /// Each m_IsValid flag records whether the attribute after it is present; while a flag is false,
  /// the matching getter throws instead of returning the stored value.
  /// </summary>
  protected bool m_IsValidName;
protected string m_Name;
  protected bool m_IsValidIsArray;
protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArray m_IsArray;
  protected bool m_IsValidCorrelation;
protected bool m_Correlation;
  /// <summary>
  /// Filled by Init and checked in its setter, unlike the other child fields, which stay null until
  /// assigned.
  /// </summary>
  protected DataType m_DataType;
  protected ExpressionType m_InitialValue;
  protected Length m_Length;
  protected Description m_Description;
  protected ExtendedAttributes m_ExtendedAttributes;
    /// <summary>
    /// Untyped child elements from namespaces other than the target one.
    /// </summary>
    protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
  protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
  //Constructor
  public DataField(){
     Init();
  }
  //Constructor
  public DataField(string elementName){
     Init();
     _elementName = elementName;
   }
  //performs initialisation of private variables
  protected override void Init()
  {
     Registration.iRegistrationIndicator = (int)0;
        m_Id = "";
     // Name starts absent: reading Name before assigning it or setting IsValidName to true throws.
     m_Name = "";
     m_IsValidName = false;
     // IsArray and Correlation start present with their default of false, matching the defaults
     // declared in the attribute table.
     m_IsArray = Enumerations.DataField_IsArray.false_;
     m_IsValidIsArray = true;
     // Parsing the string "false" under the Collapse rule yields the same value that the
     // Correlation attribute entry declares as its default.
     m_Correlation = LiquidTechnologies.LtXmlLib5.Conversions.booleanFromString("false"
                          ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse);
     m_IsValidCorrelation = true;
        // The required DataType child exists from construction, under the element name "DataType",
        // so a new DataField already carries one.
        m_DataType = new DataType("DataType");
       // Optional children start null, which means they are left out of the element.
       m_InitialValue = null;
       m_Length = null;
       m_Description = null;
       m_ExtendedAttributes = null;
        // Starts empty; "##other" accepts elements from any namespace other than the target one.
        m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("","##other", TargetNamespace
                 , 0,-1);
     _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other", TargetNamespace);
     _elementName = "DataField";
   }//end of Init()
   
   //Creates a copy of this object and returns it to the caller
   public override object Clone()
   {
     // The new instance runs Init, so its collections start empty and it gets a default DataType
     // that the lines below replace.
     DataField p = new DataField(_elementName);
        p.m_Id = m_Id;
     p.m_Name = m_Name;
     p.m_IsValidName = m_IsValidName;
     p.m_IsArray = m_IsArray;
     p.m_IsValidIsArray = m_IsValidIsArray;
     p.m_Correlation = m_Correlation;
     p.m_IsValidCorrelation = m_IsValidCorrelation;
     // Reset first so that a null source DataType stays null in the copy instead of keeping the
     // default made by Init.
     p.m_DataType = null;
      //clone the one, non-null and non-list property
     if (m_DataType != null) p.m_DataType = (DataType)m_DataType.Clone();
     // Each optional child is deep-copied only when present; otherwise the copy keeps null.
     p.m_InitialValue = null;
      //clone the one, non-null and non-list property
     if (m_InitialValue != null) p.m_InitialValue = (ExpressionType)m_InitialValue.Clone();
     p.m_Length = null;
      //clone the one, non-null and non-list property
     if (m_Length != null) p.m_Length = (Length)m_Length.Clone();
     p.m_Description = null;
      //clone the one, non-null and non-list property
     if (m_Description != null) p.m_Description = (Description)m_Description.Clone();
     p.m_ExtendedAttributes = null;
      //clone the one, non-null and non-list property
     if (m_ExtendedAttributes != null) p.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
       // Extra elements are cloned one by one into the copy's empty collection, so later edits to
       // the copy leave this object untouched.
       foreach(LiquidTechnologies.LtXmlLib5.Element anyElement in m_AnyElement)
       {
          p.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)anyElement.Clone());
       }
     p._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)_anyAttributes.Clone();
     return p;
   }//end of Clone()
   
   //Namespace for this class
   protected override string TargetNamespace{
     get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}/* constant*/
   }
   //property for "Id" attribute
  public string Id {
    get
    {  return m_Id; }
    set
    {
       // Collapse trims the value and folds inner runs of whitespace to one space, so "  a   b "
       // is stored as "a b".
       m_Id = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
    }
  }
  #region Property Helpers For Empty Element DataField/Name
  public string Name {
    get
    {
      // An absent Name throws rather than returning the empty placeholder string.
      if (m_IsValidName == false )
        throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Name is not valid. Set NameValid = true");      
      return m_Name;
    }
    set
    {
       // Preserve keeps the text exactly as given; assigning any value marks the attribute
       // present.
       m_Name = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
      m_IsValidName = true;
    }
  }
  public bool IsValidName {
    get
    {
      return m_IsValidName;
    }
    set
    {
      // Only a change does anything. Assigning Name first resets the text to empty and briefly
      // marks it present, then the flag takes the requested value: turning it on gives an empty
      // Name, and turning it off drops the attribute.
      if (value != m_IsValidName)
      {
        Name= "";
        m_IsValidName = value;     
      }
    }
  }
  #endregion
  #region Property Helpers for DataField/IsArray
  public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArray IsArray {
    get
    {
      // Throws while IsArray is marked absent.
      if (m_IsValidIsArray == false )
        throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property IsArray is not valid. Set IsArrayValid = true");      
      return m_IsArray;   
    }
    set
    {
      m_IsArray = value;      
      m_IsValidIsArray = true;        
    }
  }
  public bool IsValidIsArray {
    get
    {
      return m_IsValidIsArray;  
    }
    set
    {
      // On a change the value first goes back to false_ through the IsArray setter, then the flag
      // is set, so turning it back on yields false_ rather than an earlier value.
      if (value != m_IsValidIsArray)
      {
        IsArray = Enumerations.DataField_IsArray.false_;
        m_IsValidIsArray = value;     
      }
    }
  }
  #endregion
  #region Property Helpers for DataField/Correlation
  public bool Correlation {
    get
    {
      // Init and the shown setters only ever set this flag to true, so the throw can only fire if
      // a subclass clears the protected field.
      if (m_IsValidCorrelation == false )
        throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Correlation is not valid. Set CorrelationValid = true");      
      return m_Correlation;   
    }
    set
    {
      m_Correlation = value;      
      m_IsValidCorrelation = true;        
    }
  }
  public bool IsValidCorrelation {
    get
    {
      return m_IsValidCorrelation;  
    }
    set
    {
      // Correlation cannot be made absent: false throws, and true leaves the flag as it is.
      if (value==false)     
      {
         throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Correlation has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }
  }
  #endregion
  //property for "DataType" element
  public DataType DataType
  {
    get
    { return m_DataType; }
    set
    { 
      // The required child goes through Throw_IfPropertyIsNull before it is stored.
      Throw_IfPropertyIsNull(value,"DataType");
      m_DataType= value;}
  }
  //property for "InitialValue" element
  public ExpressionType InitialValue
  {
    get
    { return m_InitialValue; }
    
    set
    {
      // Null removes the optional child; any other value is passed to SetElementName with
      // "InitialValue" before it is stored.
      if(value==null)
        m_InitialValue= null;
      else
      {
         SetElementName(value,"InitialValue");
        m_InitialValue = value; 
      }
    }
  }
  //property for "Length" element
  public Length Length
  {
    get
    { return m_Length; }
    
    set
    {
      // Both branches store the value as given, so null removes the optional Length child.
      if(value==null)
        m_Length= null;
      else
        m_Length = value; 
    }
  }
  //property for "Description" element
  public Description Description
  {
    get
    { return m_Description; }
    
    set
    {
      // Null removes the optional Description child; any other value is stored as given.
      if(value==null)
        m_Description= null;
      else
        m_Description = value; 
    }
  }
  //property for "ExtendedAttributes" element
  public ExtendedAttributes ExtendedAttributes
  {
    get
    { return m_ExtendedAttributes; }
    
    set
    {
      // Null removes the optional ExtendedAttributes child; any other value is stored as given.
      if(value==null)
        m_ExtendedAttributes= null;
      else
        m_ExtendedAttributes = value; 
    }
  }
    /// <summary>
    /// Untyped Any Content
    /// </summary>
    public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement { 
      // Get-only: callers add or remove extra elements through the returned collection.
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
  /// <summary>
  /// The null property and the false simple-content flag mean DataField carries attributes and
  /// child elements but no text of its own.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
      XmlElementGroupType.None //Standard XML elememnt
      ,XmlElementType.Element//element is a complex type
      ,"DataField"//XML Element Name
      ,"http://www.wfmc.org/2004/XPDL2.0alpha"////Namespace           
      ,null////Property 
      ,false //element does not have simple content (elementText)
      ,false //arrayMode
    );  
  /// <summary>
  /// Entries follow the element's child order, with DataType first and untyped extra elements last;
  /// DataType uses the Mnd variant, while the other typed children use Opt.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
  /* 0 */new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("DataType"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("DataType")
            ,XmlObjectBase.XmlElementType.Element
            ,typeof(DataType)
            ,false// isOptionalChoice
            )
  /* 1 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("InitialValue"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("InitialValue")
            ,XmlObjectBase.XmlElementType.Element
            ,typeof(ExpressionType))
  /* 2 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Length"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("Length")
            ,XmlObjectBase.XmlElementType.Element
            ,typeof(Length))
  /* 3 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Description"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("Description")
            ,XmlObjectBase.XmlElementType.Element
            ,typeof(Description))
  /* 4 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ExtendedAttributes"
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("ExtendedAttributes")
            ,XmlObjectBase.XmlElementType.Element
            ,typeof(ExtendedAttributes))
   /* 5 */,new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement"
              ,""
              ,typeof(DataField).GetProperty("AnyElement"))

 };
  /// <summary>
  /// Each entry binds an attribute to properties or methods by name through reflection; renaming a
  /// property or an Enumerations conversion method without changing the matching string here makes
  /// that lookup return null.
  /// </summary>
  private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
  /* 0 */   new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id"
            ,""//Namespace
            ,typeof(DataField).GetProperty("Id")
            ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string
            ,null//validEnum
            ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse
            ,new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)//primitiveRestrictions
            ,null)

  /* 1 */,new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name"
            ,""//Namespace
            ,typeof(DataField).GetProperty("Name")
            ,typeof(DataField).GetProperty("IsValidName")
            ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string
            ,null//validEnum
            ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve
            ,new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)//primitiveRestrictions
            ,null)

   /* 2 */,new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum("IsArray"
           ,""
           ,typeof(DataField).GetProperty("IsArray")
           ,typeof(DataField).GetProperty("IsValidIsArray")
           ,typeof(XPDL2.Enumerations).GetMethod("DataField_IsArrayFromString")
           ,typeof(XPDL2.Enumerations).GetMethod("DataField_IsArrayToString")
           ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "FALSE")
           )


   /* 3 */,new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Correlation"
            ,""//Namespace
            ,typeof(DataField).GetProperty("Correlation")
            ,typeof(DataField).GetProperty("IsValidCorrelation")
            ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_boolean
            ,null//validEnum
            ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse
            ,new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)//primitiveRestrictions
            ,LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse,"false")
            ) 

   
  /* 4 */,new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any"

            ,"http://www.wfmc.org/2004/XPDL2.0alpha"
            ,typeof(DataField).GetProperty("AnyAttributes")
            ,true
            ,"##other"      //processContents
            ,"http://www.wfmc.org/2004/XPDL2.0alpha"//targetNamespace
            ,null)//schemaLocationHint
 };
}}
