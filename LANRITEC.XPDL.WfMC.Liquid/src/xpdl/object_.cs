namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  /// <summary>
  /// Maps the XPDL "Object" element: an Id and an optional Name attribute, an optional Object_Group
  /// sequence, and any attributes from other namespaces, which are kept so they survive a read and
  /// write.
  /// </summary>
  public class object_ : XmlCommonBase {

    protected string m_Id;
    protected bool m_IsValidName;
    protected string m_Name;
    protected Object_Group m_Object_Group;
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// Initialize an object_ Object. reserved for internal use only.
    /// </summary>
    public object_() {
      Init();
    }
    /// <summary>
    /// Initialize an object_ Object with the specified Element Name. Reserved for internal use only.
    /// </summary>      
    /// <param name="elementName">The Element name to use in the serialization process</param> 	
    public object_(string elementName) {
      Init();
      _elementName = elementName;
    }
    /// <summary>
    /// Initialize an object_ Object to its default state. Reserved for internal use only.
    /// </summary>
    protected override void Init() {
      // Every constructor runs Init, so this reset and the defaults below apply whether or not an
      // element name is given.
      Registration.iRegistrationIndicator = 0;
      m_Id = "";
      m_Name = "";
      m_IsValidName = false;
      m_Object_Group = null;
      // Only attributes outside the XPDL namespace are accepted here, so foreign attributes are
      // preserved without clashing with Id or Name.
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "Object";
    }

    /// <summary>
    /// Clone an object_ Object. Will deep clone any sub Elements
    /// </summary>      	
    public override object Clone() {

      object_ clone = new object_(_elementName);
      clone.m_Id = m_Id;
      clone.m_Name = m_Name;
      clone.m_IsValidName = m_IsValidName;
      // Starts as null so a source without a group yields a clone without one, rather than sharing
      // a reference.
      clone.m_Object_Group = null;
      if (m_Object_Group != null)
        clone.m_Object_Group = (LANRITEC.XPDL.WfMC.Liquid.xpdl.Object_Group) m_Object_Group.Clone();	// Clone any elements
      // The attribute collection is cloned as well, so editing foreign attributes on the copy
      // leaves the source unchanged.
      clone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
      return clone;
    }

    /// <summary>
    /// Get the namespace associated with the object_ Object
    /// </summary>
    protected override string TargetNamespace {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Get or Set the Id Property of the object_ Object.
    ///
    /// </summary>
	
    public string Id {
      get { return m_Id; }
      // Id is whitespace collapsed, so "  a   b " is stored as "a b", matching the Collapse rule
      // in the attribute table.
      set { value = WhitespaceUtils.Collapse(value); m_Id = value; }
    }
    /// <summary>
    /// Get or Set the Name Property of the object_ Object.
    /// You must first assign a valid value to this property else an exception will be thrown when attempting to retrieve the value
    ///
    /// </summary>
	
    public string Name {
      // Name is optional, so reading it before a value has been set throws instead of returning
      // the empty default.
      get { if (m_IsValidName == false) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
            return m_Name; }
      // Name keeps whitespace as given, and any assignment, even an empty string, marks it as
      // present.
      set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value;
          }
    }
    /// <summary>
    /// Get or set whether a valid value has been assigned to the Name Property of the object_ Object.
    ///
    /// </summary>
    public bool IsValidName {
      get { return m_IsValidName; }
      // A change in either direction first clears the value to "", so turning validity back on
      // exposes an empty Name and not an old one.
      set { if (value != m_IsValidName ) {Name = ""; m_IsValidName = value;} }
    }
    /// <summary>
    /// Get or Set the Object_Group Class of the object_ Object
    ///
    /// </summary>
    public Object_Group Object_Group {
      get { return m_Object_Group; }
      set { if (value == null) m_Object_Group = null;
            else m_Object_Group = value; }
    }
    /// <summary>
    /// Get the AnyAttributes Collection of the object_ Object
    ///
    /// </summary>
    public AttributeCol AnyAttributes {
      get { return _anyAttributes; }
    }
    /// <summary>
    /// Get the namespace associated with the object_ Object.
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
      "Object", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
    /// <summary>
    /// Internal use only. Array that describes all the XmlElements of the class.
    /// </summary>
    protected override ElementInfo[] ClassElementInfo {
      get { return ms_elementInfo; }
    }

    /// <summary>
    /// The group is declared with no element name, because it is a sequence whose children are
    /// written inline inside Object.
    /// </summary>
    static ElementInfo[] ms_elementInfo = {
        new ElementInfoSeqClsOpt( "Object_Group", "", typeof(object_).GetProperty("Object_Group"), XmlObjectBase.XmlElementType.Group, typeof(Object_Group))
      };

    /// <summary>
    /// Internal use only. Array that describes all the XmlAttributes of the class.
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo {
      get { return ms_attributeInfo; }
    }

    static AttributeInfo[] ms_attributeInfo = {
      new AttributeInfoPrimitive("Id", "", typeof(object_).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoPrimitive("Name", "", typeof(object_).GetProperty("Name"), typeof(object_).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(object_).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    // ******************** END OF STATIC SECTION ********************
  }
}
