/*
 * Models an XPDL Rule element: Id and Name attributes, a nested Expression element, and open slots
 * for further elements and attributes from other namespaces. The static info arrays at the end
 * tell the base serialisation code which property maps to which XML item. They look the properties
 * up by name through reflection, so renaming a property breaks the mapping. Name is guarded by a
 * validity flag that the Name setter raises and the IsValidName setter can clear. Clone
 * deep-copies the expression and the open content.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class Rule : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected string m_Id = null;
    protected bool m_IsValidName; 
    protected string m_Name;
    protected ExpressionType m_Expression;
    protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
    protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
    
    public Rule() : base () { Init(); }
    public Rule(string elementName) : base ()
    {
      Init();
      _elementName = elementName;
    }


    /// <summary>
    /// Sets every field to its default. Both constructors call this, and the string constructor
    /// then overrides the element name set at the end here.
    /// </summary>
    protected override void Init()
    {
      LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      
      this.m_Id = @"";
      
      
      
      this.m_Name = @"";
      this.m_IsValidName = false;
    
      
      
      this.m_Expression = new ExpressionType("Expression"); 
      
      
      
      // Accepts any number of elements from namespaces other than the XPDL one, with no upper
      // bound.
      this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol(@"","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

      
      // Accepts attributes from namespaces other than the XPDL one.
      this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");

      
      this._elementName = "Rule";
    }


    
    public override object Clone()
    {
      Rule clone = new Rule(this._elementName);
      
      clone.m_Id = this.m_Id;
     
      
      clone.m_Name = this.m_Name;
      clone.m_IsValidName = this.m_IsValidName;
     
      
      // Cleared first so that a null source expression stays null in the copy, instead of the
      // fresh one Init created.
      clone.m_Expression = null;
      if(this.m_Expression != null)
        clone.m_Expression = (ExpressionType)this.m_Expression.Clone();
     
      LiquidTechnologies.LtXmlLib5.Element tempAnyElement;
      // Each extra element is cloned one by one into the copy's own list, which Init left empty.
      foreach (LiquidTechnologies.LtXmlLib5.Element currElement in this.m_AnyElement)
      {
        tempAnyElement = null;
        tempAnyElement = (LiquidTechnologies.LtXmlLib5.Element)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)currElement).Clone();
        clone.m_AnyElement.Add(tempAnyElement);  
      }
      
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)this._anyAttributes.Clone();

      
      
      return clone;
    }

    protected override string TargetNamespace
    {
       get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }


    public string Id
    {
      get 
      { 
        return this.m_Id;
      }

      set
      { 
        // Whitespace is collapsed before storing, e.g. an id of " a   b " is kept as "a b".
        value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value); m_Id = value;  
      }
    }

    public string Name
    {
       
      get
      {
        // Reading Name while the flag is false throws instead of returning the empty default.
        if (!m_IsValidName)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property Name is not valid. Set NameValid = true");
          
        return this.m_Name;
      }

      
      // Whitespace is kept as given, and any assignment, even an empty string, marks the name
      // valid.
      set
      {  value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value); this.m_IsValidName = true; this.m_Name = value;  }
       
    }

    public bool IsValidName
    {
      get {return m_IsValidName;}
      set
      {
        // Only a real change does anything. Name is reset to empty, which raises the flag, and
        // then the flag is set to the requested value. Switching it off leaves Name empty, and
        // switching it on makes an empty name valid.
        if (value != m_IsValidName)
        {
            Name = "";
          this.m_IsValidName = value;
        }
      }
    }

    public ExpressionType Expression
    {
       //Return the Class   
      get {return m_Expression;}

      set{ 
       // The value is renamed to Expression so it serialises under that element name, whatever
       // name it carried.
       Throw_IfPropertyIsNull(value, @"Expression");
     	if (value != null)
      		SetElementName(value, @"Expression");
     	m_Expression = value; 
      }   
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
    /// Declares Rule as a sequence-type element named Rule in the XPDL namespace.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, @"Rule", @"http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

    /// <summary>
    /// Describes the child sequence: the Expression element first, then the untyped extra elements,
    /// each bound to its property by reflection.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[2] 
    {
        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd(@"Expression", @"http://www.wfmc.org/2004/XPDL2.0alpha" , typeof(Rule).GetProperty("Expression"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ExpressionType), false ),

        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(@"AnyElement", @"" ,  typeof(Rule).GetProperty("AnyElement"))

    };

    
    /// <summary>
    /// Id is read with collapsed whitespace and Name with preserved whitespace, and Name's presence
    /// is tracked through IsValidName. The third entry routes attributes from other namespaces into
    /// AnyAttributes.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[3] 
    {
      new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id", "" , typeof(Rule).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),

      new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name", "" , typeof(Rule).GetProperty("Name"), typeof(Rule).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),

      new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha" , typeof(Rule).GetProperty("AnyAttributes"), true, @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null)
    };


  }
  
}
