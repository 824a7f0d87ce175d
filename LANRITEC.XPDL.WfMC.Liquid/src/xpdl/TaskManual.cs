/*
 * Models an XML element with a mandatory Performers child, followed by an open collection of extra
 * child elements and a collection of wildcard attributes. Static metadata tables, returned through
 * the overrides at the end of the class, let the base class map each item to a property by name.
 * Init supplies a default Performers, so a new instance already holds the mandatory child.
 */
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class TaskManual : XmlCommonBase
  {
    
    
    /// <summary>
    /// Performers is mandatory: Init creates a default one and the setter rejects null, so the
    /// field is not left null through this class's own members. Clone still checks it for null.
    /// </summary>
    protected Performers m_Performers;
    
    protected ElementCol m_AnyElement;
    
    protected AttributeCol _anyAttributes;
          
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskManual", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

    /// <summary>
    /// Sequence order is the mandatory Performers followed by the untyped extras. The property
    /// names in these strings must match the real properties for reflection to find them.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
      new ElementInfoSeqClsMnd("Performers", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskManual).GetProperty("Performers"), XmlElementType.Element, typeof(Performers), true),
      new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskManual).GetProperty("AnyElement")),
      };
    
    
    /// <summary>
    /// The only attribute entry is the "##other" wildcard, which stores attributes from namespaces
    /// other than the target one in AnyAttributes.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
      new AttributeInfoAny("Any", @"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskManual).GetProperty("AnyAttributes"), true, "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", null),
      };
    
    public TaskManual() { Init();}

    
    public TaskManual(string elementName) { Init(); _elementName = elementName;}
    
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_Performers = new Performers("Performers");
      m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "TaskManual";
    }

    /// <summary>
    /// Makes a deep copy: Performers and each extra element are cloned into the fresh collections
    /// that Init creates, and the attribute collection is replaced with its own clone.
    /// </summary>
    public override object Clone()
    {
      TaskManual _clone = new TaskManual(_elementName);
      _clone.m_Performers = null;
      if (m_Performers != null) _clone.m_Performers = (Performers)m_Performers.Clone();
      foreach(Element thisT in m_AnyElement)
        _clone.m_AnyElement.Add((Element)thisT.Clone());
      _clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      return _clone;
    }
    
    protected override string TargetNamespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public Performers Performers { get { return m_Performers; } set { Throw_IfPropertyIsNull(value, "Performers"); m_Performers = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
    
    public override string Namespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
    public override XmlObjectBase GetBase() 
    {
      return this;
    }
    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo;}} 
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo;}}
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo;}}
  }
}
