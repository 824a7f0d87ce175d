namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  /// <summary>
  /// Maps an Output element carrying an ArtifactId attribute, with foreign child elements and
  /// attributes kept for round-tripping.
  /// </summary>
  public class Output : XmlCommonBase {

    protected string m_ArtifactId;
    protected ElementCol m_AnyElement;
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// Initialize an Output Object. reserved for internal use only.
    /// </summary>
    public Output() {
      Init();
    }
    /// <summary>
    /// Initialize an Output Object with the specified Element Name. Reserved for internal use only.
    /// </summary>      
    /// <param name="elementName">The Element name to use in the serialization process</param> 	
    public Output(string elementName) {
      Init();
      _elementName = elementName;
    }
    /// <summary>
    /// Initialize an Output Object to its default state. Reserved for internal use only.
    /// </summary>
    protected override void Init() {
      Registration.iRegistrationIndicator = 0;
      m_ArtifactId = "";
      // Any number of foreign-namespace child elements, including none.
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1) ;
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "Output";
    }

    /// <summary>
    /// Clone an Output Object. Will deep clone any sub Elements
    /// </summary>      	
    public override object Clone() {

      Output clone = new Output(_elementName);
      clone.m_ArtifactId = m_ArtifactId;
      // The loop deep-copies the foreign children, and the attribute collection is cloned after
      // it, so nothing is shared with the source.
      foreach (Element child in m_AnyElement) {
        clone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) child.Clone());
      }
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
      return clone;
    }

    /// <summary>
    /// Get the namespace associated with the Output Object
    /// </summary>
    protected override string TargetNamespace {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Get or Set the ArtifactId Property of the Output Object.
    ///
    /// </summary>
	
    public string ArtifactId {
      get { return m_ArtifactId; }
      // Collapsed like Id, so "x  y" is stored as "x y".
      set { value = WhitespaceUtils.Collapse(value); m_ArtifactId = value; }
    }
    /// <summary>
    /// Get the AnyElement Collection of the Output Object.
    /// This element is an 'Any' collection  within a xs:Sequence 
    ///
    /// </summary>
    public ElementCol AnyElement {
      get { return m_AnyElement; }
    }
    /// <summary>
    /// Get the AnyAttributes Collection of the Output Object
    ///
    /// </summary>
    public AttributeCol AnyAttributes {
      get { return _anyAttributes; }
    }
    /// <summary>
    /// Get the namespace associated with the Output Object.
    /// </summary>
    public override string Namespace {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Get the class ParentClass. For internal use only
    /// </summary>
    public override XmlObjectBase GetBase() {
      return this;
    }

    // ******************** START OF STATIC SECTION *****************
    // This section has a single copy per generated class. It describes the schema properties, elements and attribute mappings to assist in serialization 

    /// <summary>
    /// Internal use only. Describes the class itself.
    /// </summary>
    protected override ParentElementInfo ClassInfo {
      get { return ms_parentElementInfo; }
    }

    // Provides reflection type information on the class itself
    static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, 
      "Output", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
    /// <summary>
    /// Internal use only. Array that describes all the XmlElements of the class.
    /// </summary>
    protected override ElementInfo[] ClassElementInfo {
      get { return ms_elementInfo; }
    }

    /// <summary>
    /// The foreign-element collection is the only child, so any child element of Output is taken as
    /// foreign content.
    /// </summary>
    static ElementInfo[] ms_elementInfo = {
        new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Output).GetProperty("AnyElement"))
      };

    /// <summary>
    /// Internal use only. Array that describes all the XmlAttributes of the class.
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo {
      get { return ms_attributeInfo; }
    }

    static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoPrimitive("ArtifactId", "", typeof(Output).GetProperty("ArtifactId"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Output).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    // ******************** END OF STATIC SECTION ********************
  }
}
