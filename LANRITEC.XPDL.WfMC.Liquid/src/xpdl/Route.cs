/*
 * Route maps an XML element with three attributes (a gateway type and two booleans) plus wildcard
 * extension content. Each attribute has a stored value and a validity flag, and the getters check
 * the flag before returning the value. Init sets every field and builds empty wildcard
 * collections. Both constructors call it, and Clone uses the named constructor and then overwrites
 * the fields. The static tables at the end give the base class each property by its name string.
 * The attribute table also gives each attribute's validity-flag property and its default text, so
 * those names and defaults must stay in step with the members and with Init.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// Route element: the gateway type plus two boolean attributes, each with a schema default, and
  /// extension elements and attributes from other namespaces that are kept so they round-trip.
  /// </summary>
  public class Route : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    /// <summary>
    /// Read only through GatewayType, whose getter checks m_IsValidGatewayType before returning
    /// this field.
    /// </summary>
    protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType m_GatewayType;
    /// <summary>
    /// Each m_IsValid flag pairs with one value field. While the flag is false, that value's getter
    /// throws LtInvalidStateException, and the attribute table names the flag's property next to
    /// the value's property.
    /// </summary>
    protected bool m_IsValidGatewayType; 
    protected bool m_IsValidInstantiate; 
    protected bool m_Instantiate;
    protected bool m_IsValidMarkerVisible; 
    protected bool m_MarkerVisible;
    /// <summary>
    /// Exposed read-only through AnyElement, so callers change its contents rather than replace it.
    /// Only Init and Clone assign it in this class.
    /// </summary>
    protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
    protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
    
    /// <summary>
    /// Both constructors run Init first. The named one then replaces the default name, so new
    /// Route("Gate") ends with _elementName "Gate" and not "Route".
    /// </summary>
    public Route() : base () { Init(); }
    public Route(string elementName) : base ()
    {
      Init();
      _elementName = elementName;
    }


    protected override void Init()
    {
      LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      
      
      // These values match the schema defaults given in the attribute table below, so a new Route
      // already holds valid default attributes.
      this.m_GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.XOR;
      this.m_IsValidGatewayType = true;
      
      
      // booleanFromString on the text "false" with the collapse rule gives false. That text is the
      // same "false" default the attribute table holds for Instantiate.
      this.m_Instantiate = LiquidTechnologies.LtXmlLib5.Conversions.booleanFromString("false",LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_IsValidInstantiate = true;
    
      
      this.m_MarkerVisible = LiquidTechnologies.LtXmlLib5.Conversions.booleanFromString("false",LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_IsValidMarkerVisible = true;
    
      
      
      
      // Holds any number of extension child elements (minimum 0, and -1 means no upper limit) from
      // namespaces other than the target one.
      this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol(@"","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

      
      // Keeps attributes from namespaces other than the target one ("##other" in XML Schema
      // terms). GatewayType, Instantiate and MarkerVisible have their own typed entries in the
      // attribute table.
      this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");

      
      this._elementName = "Route";
    }


    
    public override object Clone()
    {
      // The constructor runs Init, so the clone starts with its own empty collections and default
      // values before the lines below overwrite them.
      Route clone = new Route(this._elementName);
      
      // Each value is copied together with its flag, so the clone's getters throw in exactly the
      // cases where this instance's getters throw.
      clone.m_GatewayType = this.m_GatewayType;
      clone.m_IsValidGatewayType = this.m_IsValidGatewayType;
     
      
      
      
      clone.m_Instantiate = this.m_Instantiate;
      clone.m_IsValidInstantiate = this.m_IsValidInstantiate;
      clone.m_MarkerVisible = this.m_MarkerVisible;
      clone.m_IsValidMarkerVisible = this.m_IsValidMarkerVisible;
      LiquidTechnologies.LtXmlLib5.Element tempAnyElement;
      foreach (LiquidTechnologies.LtXmlLib5.Element currElement in this.m_AnyElement)
      {
        tempAnyElement = null;
        // Each extension element is deep-copied, so a change to the clone never reaches this
        // instance.
        tempAnyElement = (LiquidTechnologies.LtXmlLib5.Element)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)currElement).Clone();
        clone.m_AnyElement.Add(tempAnyElement);  
      }
      
      // Replaces the empty attribute collection that Init created in the clone with a copy of this
      // instance's attributes.
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol)this._anyAttributes.Clone();

      
      
      return clone;
    }

    /// <summary>
    /// Returns the same URI as Namespace.
    /// </summary>
    protected override string TargetNamespace
    {
       get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }


    public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType GatewayType
    {
       
      // Init sets the flag to true, so in this class the getter throws only after
      // IsValidGatewayType has been set to false.
      get
      {
        if (!m_IsValidGatewayType)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property GatewayType is not valid. Set GatewayTypeValid = true");
          
        return this.m_GatewayType;
      }

      
      // Any assignment marks the value valid, even when it equals the stored one.
      set
      {  this.m_GatewayType = value; this.m_IsValidGatewayType = true;  }
       
    }

    public bool IsValidGatewayType
    {
      get {return m_IsValidGatewayType;}
      set
      {
        // A change of validity resets the value to XOR, so turning validity back on later gives
        // the default, not a stale value.
        if (value != m_IsValidGatewayType)
        {
          // Going through the GatewayType setter first sets the flag to true. The next line then
          // stores the requested state, so setting false leaves XOR stored but unreadable.
          GatewayType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType.XOR;
          this.m_IsValidGatewayType = value;
        }
      }
    }


    public bool Instantiate
    {
       
      get
      {
        if (!m_IsValidInstantiate)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property Instantiate is not valid. Set InstantiateValid = true");
          
        return this.m_Instantiate;
      }

      
      // The flag is set before the value. Nothing in this class sets it to false, so the throw in
      // the getter is not reached through these members.
      set
      {  this.m_IsValidInstantiate = true; this.m_Instantiate = value;  }
       
    }

    public bool IsValidInstantiate
    {
      get {return m_IsValidInstantiate;}
      set
      {
      // Only true is accepted, and it changes nothing; these attributes have defaults, so they
      // stay valid at all times.
      if (!value)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property Instantiate has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }

    public bool MarkerVisible
    {
       
      get
      {
        if (!m_IsValidMarkerVisible)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property MarkerVisible is not valid. Set MarkerVisibleValid = true");
          
        return this.m_MarkerVisible;
      }

      
      set
      {  this.m_IsValidMarkerVisible = true; this.m_MarkerVisible = value;  }
       
    }

    public bool IsValidMarkerVisible
    {
      get {return m_IsValidMarkerVisible;}
      set
      {
      // Applies the same rule as IsValidInstantiate to MarkerVisible: false throws, and true is
      // accepted with no change.
      if (!value)
          throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException(@"The Property MarkerVisible has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }

    public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
    {
       // Return the element 
      get {return m_AnyElement;}

    }

    /// <summary>
    /// The last attribute table entry binds this property by its name, so the wildcard attributes
    /// are reached through this getter.
    /// </summary>
    public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
    {
      get {return _anyAttributes;}
    }

    public override string Namespace
    {
      get{return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
    }

    public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this;}


    /// <summary>
    /// These three overrides hand the base class the static tables below, which every Route
    /// instance shares.
    /// </summary>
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
    /// Names the element "Route" in the target namespace, with group type None.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, @"Route", @"http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

    /// <summary>
    /// GetProperty looks up the property by its name string. If AnyElement were renamed without
    /// changing this text, GetProperty would return null here.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[1] 
    {
        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(@"AnyElement", @"" ,  typeof(Route).GetProperty("AnyElement"))

    };

    
    /// <summary>
    /// The order and default values here drive reading and writing; each default must stay equal to
    /// the value Init sets.
    /// </summary>
    private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[4] 
    {
      new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum("GatewayType", "" , typeof(Route).GetProperty("GatewayType"), typeof(Route).GetProperty("IsValidGatewayType"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Route_GatewayTypeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Route_GatewayTypeToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "XOR")),
     
      new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Instantiate", "" , typeof(Route).GetProperty("Instantiate"), typeof(Route).GetProperty("IsValidInstantiate"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_boolean, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "false")),

      new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("MarkerVisible", "" , typeof(Route).GetProperty("MarkerVisible"), typeof(Route).GetProperty("IsValidMarkerVisible"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_boolean, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "false")),

      new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha" , typeof(Route).GetProperty("AnyAttributes"), true, @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null)
    };


  }
  
}
