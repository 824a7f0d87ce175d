/*
 * Models an XML element with an Id attribute, optional Name and PackageRef attributes, an optional
 * choice child, an optional Description child, and open collections for extra elements and
 * attributes. The base class gets three static metadata tables through the ClassInfo overrides at
 * the end of the class; these map each XML item to a property by name. Name and PackageRef each
 * pair a value with a validity flag, so an attribute that was never set can be told apart from one
 * set to an empty string. Clone copies the whole tree, child objects included.
 */
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class TaskApplication : XmlCommonBase
  {
    
    
    /// <summary>
    /// Id has no validity flag: it defaults to empty, and its setter collapses whitespace, matching
    /// the Collapse rule in its attribute metadata.
    /// </summary>
    protected string m_Id;
    
    protected bool m_IsValidName;
    
    protected string m_Name;
    
    protected bool m_IsValidPackageRef;
    
    protected string m_PackageRef;
    
    protected TaskApplication_Choice m_TaskApplication_Choice;
    
    protected Description m_Description;
    
    protected ElementCol m_AnyElement;
    
    protected AttributeCol _anyAttributes;
          
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskApplication", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

    /// <summary>
    /// Element metadata in sequence order: the choice group, then Description, then the untyped
    /// extra elements. Each entry finds its property by its string name through reflection, so
    /// renaming a property without updating the string makes GetProperty return null.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
      new ElementInfoSeqClsOpt("TaskApplication_Choice", "", typeof(TaskApplication).GetProperty("TaskApplication_Choice"), XmlElementType.PseudoElement, typeof(TaskApplication_Choice)),
      new ElementInfoSeqClsOpt("Description", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskApplication).GetProperty("Description"), XmlElementType.Element, typeof(Description)),
      new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskApplication).GetProperty("AnyElement")),
      };
    
    
    /// <summary>
    /// Name and PackageRef also pass their IsValid property, so the base class can tell set from
    /// unset. The whitespace rules here match what each setter applies: Name preserves whitespace,
    /// Id and PackageRef collapse it.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
      new AttributeInfoPrimitive("Id", "", typeof(TaskApplication).GetProperty("Id"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoPrimitive("Name", "", typeof(TaskApplication).GetProperty("Name"), typeof(TaskApplication).GetProperty("IsValidName"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoPrimitive("PackageRef", "", typeof(TaskApplication).GetProperty("PackageRef"), typeof(TaskApplication).GetProperty("IsValidPackageRef"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskApplication).GetProperty("AnyAttributes"), true, "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null),
      };
    
    public TaskApplication() { Init();}

    
    /// <summary>
    /// Init resets _elementName to the default, so the caller's name has to be assigned after Init
    /// runs.
    /// </summary>
    public TaskApplication(string elementName) { Init(); _elementName = elementName;}
    
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_Id = @"";
      m_Name = @"";
      m_IsValidName = false;
      m_PackageRef = @"";
      m_IsValidPackageRef = false;
      m_TaskApplication_Choice = null;
      m_Description = null;
      m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "TaskApplication";
    }

    /// <summary>
    /// The clone is built with the named constructor, so Init gives it fresh collections. Child
    /// objects and extra elements are cloned one by one, strings are shared because they are
    /// immutable, and the attribute collection is replaced with its own clone.
    /// </summary>
    public override object Clone()
    {
      TaskApplication _clone = new TaskApplication(_elementName);
      _clone.m_Id = m_Id;
      _clone.m_Name = m_Name;
      _clone.m_IsValidName = m_IsValidName;
      _clone.m_PackageRef = m_PackageRef;
      _clone.m_IsValidPackageRef = m_IsValidPackageRef;
      _clone.m_TaskApplication_Choice = null;
      if (m_TaskApplication_Choice != null) _clone.m_TaskApplication_Choice = (TaskApplication_Choice)m_TaskApplication_Choice.Clone();
      _clone.m_Description = null;
      if (m_Description != null) _clone.m_Description = (Description)m_Description.Clone();
      foreach(Element thisT in m_AnyElement)
        _clone.m_AnyElement.Add((Element)thisT.Clone());
      _clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      return _clone;
    }
    
    protected override string TargetNamespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public string Id { get { return m_Id; } set { m_Id = WhitespaceUtils.Collapse(value); } }
        /// <summary>
        /// Reading Name before any value is set, or after IsValidName is turned false, throws
        /// LtInvalidStateException. Setting any value, even an empty one, marks Name valid.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; } set {m_IsValidName = true; m_Name = WhitespaceUtils.Preserve(value); } }
        /// <summary>
        /// A change of flag first resets the value through the Name setter, which forces the flag
        /// true, and then stores the requested flag. For example, going from true to false leaves
        /// m_Name "" and the getter throwing, while going from false to true gives a valid empty
        /// Name. Setting the current value does nothing.
        /// </summary>
        public bool IsValidName {get { return m_IsValidName; } set { if (value!=m_IsValidName) {Name = "";m_IsValidName = value; }} }
        public string PackageRef { get { if (!m_IsValidPackageRef) throw new LtInvalidStateException("The Property PackageRef is not valid. Set PackageRefValid = true"); return m_PackageRef; } set {m_IsValidPackageRef = true; m_PackageRef = WhitespaceUtils.Collapse(value); } }
        public bool IsValidPackageRef {get { return m_IsValidPackageRef; } set { if (value!=m_IsValidPackageRef) {PackageRef = "";m_IsValidPackageRef = value; }} }
        public TaskApplication_Choice TaskApplication_Choice { get{ return m_TaskApplication_Choice; } set { if (value == null) m_TaskApplication_Choice = null; else  m_TaskApplication_Choice = value; } }
        public Description Description { get{ return m_Description; } set { if (value == null) m_Description = null; else  m_Description = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
    
    public override string Namespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
    public override XmlObjectBase GetBase() 
    {
      return this;
    }
    /// <summary>
    /// These overrides return the static tables, which all instances share.
    /// </summary>
    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo;}} 
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo;}}
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo;}}
  }
}
