namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  /// <summary>
  /// Maps an OutputSet: at least one Output, then foreign elements, plus foreign attributes.
  /// </summary>
  public class OutputSet : XmlCommonBase {

    protected OutputCol m_Output;
    protected ElementCol m_AnyElement;
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// Initialize an OutputSet Object. reserved for internal use only.
    /// </summary>
    public OutputSet() {
      Init();
    }
    /// <summary>
    /// Initialize an OutputSet Object with the specified Element Name. Reserved for internal use only.
    /// </summary>      
    /// <param name="elementName">The Element name to use in the serialization process</param> 	
    public OutputSet(string elementName) {
      Init();
      _elementName = elementName;
    }
    /// <summary>
    /// Initialize an OutputSet Object to its default state. Reserved for internal use only.
    /// </summary>
    protected override void Init() {
      Registration.iRegistrationIndicator = 0;
      // The bounds are 1 to unbounded, so writing an empty set fails the collection's count check.
      m_Output = new OutputCol("Output", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1) ;
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "OutputSet";
    }

    /// <summary>
    /// Clone an OutputSet Object. Will deep clone any sub Elements
    /// </summary>      	
    public override object Clone() {

      OutputSet clone = new OutputSet(_elementName);
      // Both child collections are copied item by item so the clone owns every Output and foreign
      // element.
      foreach (LANRITEC.XPDL.WfMC.Liquid.xpdl.Output child in m_Output) {
        clone.m_Output.Add((LANRITEC.XPDL.WfMC.Liquid.xpdl.Output) child.Clone());
      }
      foreach (Element child in m_AnyElement) {
        clone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) child.Clone());
      }
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
      return clone;
    }

    /// <summary>
    /// Get the namespace associated with the OutputSet Object
    /// </summary>
    protected override string TargetNamespace {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Get or Set the Output Class of the OutputSet Object.
    /// This Element is repeatable
    /// </summary>
    public OutputCol Output  {
      // There is no setter. Callers change the set through the collection, which keeps its name,
      // namespace and bounds fixed.
      get { return m_Output; }
    }
    /// <summary>
    /// Get the AnyElement Collection of the OutputSet Object.
    /// This element is an 'Any' collection  within a xs:Sequence 
    ///
    /// </summary>
    public ElementCol AnyElement {
      get { return m_AnyElement; }
    }
    /// <summary>
    /// Get the AnyAttributes Collection of the OutputSet Object
    ///
    /// </summary>
    public AttributeCol AnyAttributes {
      get { return _anyAttributes; }
    }
    /// <summary>
    /// Get the namespace associated with the OutputSet Object.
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
      "OutputSet", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
    /// <summary>
    /// Internal use only. Array that describes all the XmlElements of the class.
    /// </summary>
    protected override ElementInfo[] ClassElementInfo {
      get { return ms_elementInfo; }
    }

    /// <summary>
    /// Output elements must come before any foreign elements, because reading consumes matching
    /// Outputs first.
    /// </summary>
    static ElementInfo[] ms_elementInfo = {
        new ElementInfoSeqClsCol( "Output", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(OutputSet).GetProperty("Output"), XmlObjectBase.XmlElementType.Element),
        new ElementInfoSeqUntpdCol("AnyElement", "", typeof(OutputSet).GetProperty("AnyElement"))
      };

    /// <summary>
    /// Internal use only. Array that describes all the XmlAttributes of the class.
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo {
      get { return ms_attributeInfo; }
    }

    static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(OutputSet).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    // ******************** END OF STATIC SECTION ********************
  }
}
