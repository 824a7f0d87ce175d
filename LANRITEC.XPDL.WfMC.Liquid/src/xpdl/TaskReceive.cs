/*
 * Maps the XPDL TaskReceive element onto an object whose fields mirror its attributes and child
 * elements. Static tables describe that shape: a sequence of Message, an optional
 * WebServiceOperation and foreign elements, plus the Instantiate, Implementation and foreign
 * attributes. Each table entry finds its property by name through reflection, so renaming a
 * property means updating the matching string. Init sets the defaults, Clone deep-copies every
 * child, and the three overrides at the end hand the static tables to XmlCommonBase.
 */
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// Binds the TaskReceive element: Instantiate and Implementation attributes, a mandatory Message,
  /// an optional WebServiceOperation and foreign-namespace content.
  /// </summary>
  public class TaskReceive : XmlCommonBase
  {
    
    
    /// <summary>
    /// Instantiate has no validity flag in the attribute table, so it always has a value, starting
    /// as false.
    /// </summary>
    protected bool m_Instantiate;
    
    protected Enumerations.TaskReceive_Implementation m_Implementation;
    
    /// <summary>
    /// Paired with m_Implementation; the attribute table gives IsValidImplementation as its
    /// validity property.
    /// </summary>
    protected bool m_IsValidImplementation;
    
    protected MessageType m_Message;
    
    protected WebServiceOperation m_WebServiceOperation;
    
    protected ElementCol m_AnyElement;
    
    protected AttributeCol _anyAttributes;
          
    /// <summary>
    /// Uses the same flag values as TaskManual, with true in the first flag position.
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskReceive", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

    /// <summary>
    /// Entries follow document order: Message, then WebServiceOperation, then the foreign elements.
    /// Message's entry ends with false, whereas TaskManual's Performers entry ends with true.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
      new ElementInfoSeqClsMnd("Message", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskReceive).GetProperty("Message"), XmlElementType.Element, typeof(MessageType), false),
      new ElementInfoSeqClsOpt("WebServiceOperation", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskReceive).GetProperty("WebServiceOperation"), XmlElementType.Element, typeof(WebServiceOperation)),
      new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskReceive).GetProperty("AnyElement")),
      };
    
    
    /// <summary>
    /// The Implementation entry finds its string conversions on Enumerations by method name. Its
    /// last argument is "WebService" after whitespace collapse, the same value Init assigns.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
      new AttributeInfoPrimitive("Instantiate", "", typeof(TaskReceive).GetProperty("Instantiate"), ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
      new AttributeInfoEnum("Implementation", "", typeof(TaskReceive).GetProperty("Implementation"), typeof(TaskReceive).GetProperty("IsValidImplementation"), typeof(Enumerations).GetMethod("TaskReceive_ImplementationFromString"), typeof(Enumerations).GetMethod("TaskReceive_ImplementationToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WebService")),
      new AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskReceive).GetProperty("AnyAttributes"), true, "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null),
      };
    
    public TaskReceive() { Init();}

    
    /// <summary>
    /// Init runs first, so the given name replaces the "TaskReceive" default.
    /// </summary>
    public TaskReceive(string elementName) { Init(); _elementName = elementName;}
    
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_Instantiate = false;
      // Implementation begins valid with WebService, so a fresh object reads it without throwing.
      m_Implementation = Enumerations.TaskReceive_Implementation.WebService;
      m_IsValidImplementation = true;
      // Message is mandatory and starts as an empty MessageType tagged "Message".
      m_Message = new MessageType("Message");
      m_WebServiceOperation = null;
      // Foreign child elements must come from a namespace other than XPDL; minimum 0, no upper
      // bound (-1).
      m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      // Foreign attributes are likewise limited to other namespaces.
      _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "TaskReceive";
    }

    public override object Clone()
    {
      // Passing the current element name lets the clone keep a renamed tag.
      TaskReceive _clone = new TaskReceive(_elementName);
      _clone.m_Instantiate = m_Instantiate;
      _clone.m_Implementation = m_Implementation;
      _clone.m_IsValidImplementation = m_IsValidImplementation;
      // The null check only guards the copy, because the Message setter refuses null.
      _clone.m_Message = null;
      if (m_Message != null) _clone.m_Message = (MessageType)m_Message.Clone();
      _clone.m_WebServiceOperation = null;
      if (m_WebServiceOperation != null) _clone.m_WebServiceOperation = (WebServiceOperation)m_WebServiceOperation.Clone();
      // Each foreign element is cloned on its own, so the two collections never share an element.
      foreach(Element thisT in m_AnyElement)
        _clone.m_AnyElement.Add((Element)thisT.Clone());
      // The attribute collection is cloned as a whole, so edits to the copy leave this instance's
      // attributes alone.
      _clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      return _clone;
    }
    
    protected override string TargetNamespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// A plain store with no whitespace handling; the attribute table converts the value as a
        /// boolean.
        /// </summary>
        public bool Instantiate { get { return m_Instantiate; } set {m_Instantiate = value;} }
        /// <summary>
        /// Reading while invalid throws; any assignment makes it valid again.
        /// </summary>
        public Enumerations.TaskReceive_Implementation Implementation { get { if (!m_IsValidImplementation) throw new LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true"); return m_Implementation; } set { m_Implementation = value; m_IsValidImplementation = true; } }
        /// <summary>
        /// Toggling the flag resets the value to WebService before storing the flag, so re-enabling
        /// it never brings back an older value.
        /// </summary>
        public bool IsValidImplementation {get { return m_IsValidImplementation; } set { if (value!=m_IsValidImplementation) {Implementation = Enumerations.TaskReceive_Implementation.WebService;m_IsValidImplementation = value; }} }
        /// <summary>
        /// Null is rejected; an accepted MessageType is renamed to "Message" so it serializes under
        /// that tag whatever name it had before.
        /// </summary>
        public MessageType Message { get{ return m_Message; } set { Throw_IfPropertyIsNull(value, "Message"); if (value != null) SetElementName(value, "Message");  m_Message = value; } }
        /// <summary>
        /// Null is allowed and omits WebServiceOperation.
        /// </summary>
        public WebServiceOperation WebServiceOperation { get{ return m_WebServiceOperation; } set { if (value == null) m_WebServiceOperation = null; else  m_WebServiceOperation = value; } }
        /// <summary>
        /// Getter only: the collection is created in Init and edited in place.
        /// </summary>
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
    
    public override string Namespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
    public override XmlObjectBase GetBase() 
    {
      return this;
    }
    /// <summary>
    /// These overrides return the static tables, so every TaskReceive instance shares one set of
    /// metadata.
    /// </summary>
    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo;}} 
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo;}}
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo;}}
  }
}
