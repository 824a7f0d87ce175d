namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  /// <summary>
  /// Holds the optional Categories and Documentation children of Object plus any trailing foreign
  /// elements. It is an XML sequence and not an element of its own.
  /// </summary>
  public class Object_Group : XmlCommonBase {

    protected Categories m_Categories;
    protected Documentation m_Documentation;
    protected ElementCol m_AnyElement;
    /// <summary>
    /// Initialize an Object_Group Object. reserved for internal use only.
    /// </summary>
    public Object_Group() {
      Init();
    }
    /// <summary>
    /// Initialize an Object_Group Object with the specified Element Name. Reserved for internal use only.
    /// </summary>      
    /// <param name="elementName">The Element name to use in the serialization process</param> 	
    public Object_Group(string elementName) {
      Init();
      _elementName = elementName;
    }
    /// <summary>
    /// Initialize an Object_Group Object to its default state. Reserved for internal use only.
    /// </summary>
    protected override void Init() {
      Registration.iRegistrationIndicator = 0;
      m_Categories = null;
      m_Documentation = null;
      // Zero to unbounded elements, and only from namespaces other than XPDL, so unknown content
      // is kept in order.
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1) ;
      _elementName = "Object_Group";
    }

    /// <summary>
    /// Clone an Object_Group Object. Will deep clone any sub Elements
    /// </summary>      	
    public override object Clone() {

      Object_Group clone = new Object_Group(_elementName);
      clone.m_Categories = null;
      if (m_Categories != null)
        clone.m_Categories = (LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories) m_Categories.Clone();	// Clone any elements
      clone.m_Documentation = null;
      if (m_Documentation != null)
        clone.m_Documentation = (LANRITEC.XPDL.WfMC.Liquid.xpdl.Documentation) m_Documentation.Clone();	// Clone any elements
      // Each foreign element is cloned one by one so the copy owns its own nodes.
      foreach (Element child in m_AnyElement) {
        clone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) child.Clone());
      }
      return clone;
    }

    /// <summary>
    /// Get the namespace associated with the Object_Group Object
    /// </summary>
    protected override string TargetNamespace {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Get or Set the Categories Class of the Object_Group Object
    ///
    /// </summary>
    public Categories Categories {
      get { return m_Categories; }
      set { if (value == null) m_Categories = null;
            else m_Categories = value; }
    }
    /// <summary>
    /// Get or Set the Documentation Class of the Object_Group Object
    ///
    /// </summary>
    public Documentation Documentation {
      get { return m_Documentation; }
      set { if (value == null) m_Documentation = null;
            else m_Documentation = value; }
    }
    /// <summary>
    /// Get the AnyElement Collection of the Object_Group Object.
    /// This element is an 'Any' collection  within a xs:Sequence 
    ///
    /// </summary>
    public ElementCol AnyElement {
      get { return m_AnyElement; }
    }

    /// <summary>
    /// Get the namespace associated with the Object_Group Object.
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
    static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Group, 
      "Object_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
    /// <summary>
    /// Internal use only. Array that describes all the XmlElements of the class.
    /// </summary>
    protected override ElementInfo[] ClassElementInfo {
      get { return ms_elementInfo; }
    }

    /// <summary>
    /// Order here is the order of reading and writing: Categories, then Documentation, then foreign
    /// elements. Reordering would break that sequence.
    /// </summary>
    static ElementInfo[] ms_elementInfo = {
        new ElementInfoSeqClsOpt( "Categories", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Object_Group).GetProperty("Categories"), XmlObjectBase.XmlElementType.Element, typeof(Categories)),
        new ElementInfoSeqClsOpt( "Documentation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Object_Group).GetProperty("Documentation"), XmlObjectBase.XmlElementType.Element, typeof(Documentation)),
        new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Object_Group).GetProperty("AnyElement"))
      };

    /// <summary>
    /// Internal use only. Array that describes all the XmlAttributes of the class.
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo {
      get { return ms_attributeInfo; }
    }

    /// <summary>
    /// This sequence has no attributes of its own.
    /// </summary>
    static AttributeInfo[] ms_attributeInfo = {
      };
    // ******************** END OF STATIC SECTION ********************
  }
}
