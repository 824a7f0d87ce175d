/*
 * Holds a two-way choice between ActualParameters and DataMappings, so at most one of them is ever
 * set. Each setter calls ClearChoice before storing its value, and ChoiceSelectedElement reports
 * which member is current. TaskApplication lists this class in its element metadata as a
 * pseudo-element, and this class describes itself to the base class as a Choice group.
 */
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class TaskApplication_Choice : XmlCommonBase
  {
    
    
    protected ActualParameters m_ActualParameters;
    
    protected DataMappings m_DataMappings;
    
    /// <summary>
    /// Holds the name of the chosen member: "ActualParameters", "DataMappings", or empty when
    /// neither is set.
    /// </summary>
    protected string _validElement;
             
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.PseudoElement, "TaskApplication_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

    private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
      new ElementInfoChoiceClsOpt("ActualParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskApplication_Choice).GetProperty("ActualParameters"), XmlElementType.Element, typeof(ActualParameters)),
      new ElementInfoChoiceClsOpt("DataMappings", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskApplication_Choice).GetProperty("DataMappings"), XmlElementType.Element, typeof(DataMappings)),
      };
    
    /// <summary>
    /// The choice has no attributes of its own, so this table is empty.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
      };
    
    public TaskApplication_Choice() { Init();}

    
    public TaskApplication_Choice(string elementName) { Init(); _elementName = elementName;}
    
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_ActualParameters = null;
      m_DataMappings = null;
      _elementName = "TaskApplication_Choice";
      _validElement = "";
    }
    
    
    /// <summary>
    /// Nulls both members and records the selection before the setter stores the new value. This
    /// order is what keeps the members mutually exclusive.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      m_ActualParameters = null;
      m_DataMappings = null; 
      _validElement = selectedElement;
    }
    
    /// <summary>
    /// The selection name is copied along with the cloned member, so the clone reports the same
    /// choice.
    /// </summary>
    public override object Clone()
    {
      TaskApplication_Choice _clone = new TaskApplication_Choice(_elementName);
      _clone.m_ActualParameters = null;
      if (m_ActualParameters != null) _clone.m_ActualParameters = (ActualParameters)m_ActualParameters.Clone();
      _clone.m_DataMappings = null;
      if (m_DataMappings != null) _clone.m_DataMappings = (DataMappings)m_DataMappings.Clone();
      _clone._validElement = _validElement;
      return _clone;
    }
    
    protected override string TargetNamespace { get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; } }
    /// <summary>
    /// For example, setting ActualParameters = a and then DataMappings = d leaves ActualParameters
    /// null and ChoiceSelectedElement "DataMappings". Assigning null to either property clears both
    /// members and resets the selection to empty.
    /// </summary>
    public ActualParameters ActualParameters{ get { return m_ActualParameters; } set { ClearChoice(value == null ? "" : "ActualParameters"); if (value == null) m_ActualParameters = null; else m_ActualParameters = value; } }
    
    public DataMappings DataMappings{ get { return m_DataMappings; } set { ClearChoice(value == null ? "" : "DataMappings"); if (value == null) m_DataMappings = null; else m_DataMappings = value; } }

    public string ChoiceSelectedElement{ get { return _validElement; } }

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
