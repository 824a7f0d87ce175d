/*
 * SchemaType holds an element with no typed content. Init gives it an empty wildcard element
 * collection and an empty wildcard attribute collection, and Clone deep-copies both. The static
 * tables bind those two collections by property name, so they are what is read into and written
 * out. The named constructor sets the element name only after Init has run.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// SchemaType element whose whole content is unknown elements and attributes from other
  /// namespaces, kept so that any embedded schema content survives a load and save.
  /// </summary>
  public class SchemaType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
    protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
    
    public SchemaType() : base () { Init(); }
    /// <summary>
    /// Init runs first and sets "SchemaType", and then the given name replaces it.
    /// </summary>
    public SchemaType(string elementName) : base ()
    {
      Init();
      _elementName = elementName;
    }


    protected override void Init()
    {
      LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

      

      

      
      
      this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol(@"","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

      
      this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");

      
      
      
  
      this._elementName = "SchemaType"; 
    }


    
    public override object Clone()
    {
      // The constructor runs Init, so the clone receives fresh, empty collections to fill.
      SchemaType clone = new SchemaType(this._elementName);
      
      LiquidTechnologies.LtXmlLib5.Element tempAnyElement;
      // Each element is deep-copied, so the clone and this instance share no child elements.
      foreach (LiquidTechnologies.LtXmlLib5.Element currElement in this.m_AnyElement)
      {
        tempAnyElement = null;
        tempAnyElement = (LiquidTechnologies.LtXmlLib5.Element)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)currElement).Clone();
        clone.m_AnyElement.Add(tempAnyElement);  
      }
      
      // Swaps the attribute collection created by Init for a copy of this instance's attributes.
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)this._anyAttributes.Clone();

      
      
      return clone;
    }

    protected override string TargetNamespace
    {
       get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }


    public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
    {
       // Return the element 
      get {return m_AnyElement;}

    }

    public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
    {
      get {return _anyAttributes;}
    }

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
    /// Describes the element as "SchemaType" in the target namespace, with group type None.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, @"SchemaType", @"http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

    /// <summary>
    /// The single entry takes any number of child elements from other namespaces.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[1] 
    {
        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(@"AnyElement", @"" ,  typeof(SchemaType).GetProperty("AnyElement"))

    };

    
    /// <summary>
    /// This table has a single entry, a wildcard. Any attribute outside the target namespace is
    /// kept in AnyAttributes, and no attribute has a typed property.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[1] 
    {
      new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha" , typeof(SchemaType).GetProperty("AnyAttributes"), true, @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null)
    };


  }
  
}
