#pragma warning disable 108
using System;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Used to declare a subset of XPDL Element packages that a document conforms to.
	/// </summary>
	public class ConformanceClass : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
    
		/// <summary>
		/// NON_BLOCKED, LOOP_BLOCKED
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA m_GraphConformance;
		/// <summary>
		/// Defaults to true because GraphConformance is required and has a schema default, so a new
		/// instance always writes NON_BLOCKED.
		/// </summary>
		protected bool m_IsValidGraphConformance;
    
		/// <summary>
		/// ElementCollection = 
		/// Holds values for ElementCollection
		/// </summary>
		protected ElementCol m_AnyElement;
    
		/// <summary>
		/// Collection of any attribute that does not belong to a recognised namespace.
		/// See <see cref="LiquidTechnologies.LtXmlLib5.AttributeCol" />  for details about how to add attributes of Any type
		/// </summary>

		protected AttributeCol _anyAttributes;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
    
		/// <summary>
		/// Creates a new ConformanceClass instance
		/// </summary>
		public ConformanceClass()
		{	Init();
			}
    
		public ConformanceClass(string elementName)
		{
      		Init();
			_elementName = elementName;
    		}
    	
		/// <summary>
		/// Unlike most optional attributes here, GraphConformance starts valid with NON_BLOCKED to
		/// match the declared default.
		/// </summary>
		protected override void Init()
		{	LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_GraphConformance = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA.NON_BLOCKED; 
			m_IsValidGraphConformance=true;
			// Holds any number of elements from other namespaces (0 to unbounded, -1 meaning no
			// upper limit), so unknown content survives a round trip.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			
      		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ConformanceClass";
		}
	
		public override object Clone()
		{	ConformanceClass c = new ConformanceClass(_elementName);
			c.m_GraphConformance = m_GraphConformance;
			c.m_IsValidGraphConformance = m_IsValidGraphConformance;
			// Each foreign element is cloned one by one, so the copy's collection holds no shared
			// Element instances.
			foreach (Element d in m_AnyElement) c.m_AnyElement.Add((Element)d.Clone());
      		c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return c;
		}
		
				protected override string TargetNamespace 
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
    	
		/// <summary>
		/// NON_BLOCKED, LOOP_BLOCKED
		/// Attribute for the GraphConformance required to support this package subset (required)
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA GraphConformance 
		{
			get 
			{
				if (!m_IsValidGraphConformance) throw new LtInvalidStateException("The Property GraphConformance is not valid. Set GraphConformanceValid = true");
				return m_GraphConformance; 
			}
			set { m_GraphConformance = value; m_IsValidGraphConformance = true;  }
		}
		///<summary>Returns true of the property GraphConformance can be used</summary>
		public bool IsValidGraphConformance
		{
			get { return m_IsValidGraphConformance;}
			// Changing the flag resets the value to NON_BLOCKED; turning it off makes the getter
			// throw despite the attribute being required.
			set { if (value != m_IsValidGraphConformance) {GraphConformance = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA.NON_BLOCKED; m_IsValidGraphConformance = value; } }
		}
		
		/// <summary>
		/// ElementCollection = 
		/// Holds values for ElementCollection
		/// </summary>
		public ElementCol AnyElement 
		{
			get 
			{
				return m_AnyElement; 
			}
		}
		
		/// <summary>
		/// Collection of any attribute that does not belong to a recognised namespace.
		/// See <see cref="LiquidTechnologies.LtXmlLib5.AttributeCol" />  for details about how to add attributes of Any type
		/// </summary>

		public AttributeCol AnyAttributes 
		{
			get { return _anyAttributes; }
		}
		

		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public override XmlObjectBase GetBase() { return this; }

		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	
		static ConformanceClass()
		{
			 ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ConformanceClass", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

			 ms_elementInfo = new ElementInfo[] 
			{
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConformanceClass).GetProperty("AnyElement"))
			};
			 // The final argument gives the default NON_BLOCKED after whitespace collapsing, which
			 // matches the value set in Init.
			 ms_attributeInfo = new AttributeInfo[] 
			{
				new AttributeInfoEnum("GraphConformance", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConformanceClass).GetProperty("GraphConformance"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConformanceClass).GetProperty("IsValidGraphConformance"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ConformanceClass_GraphConformanceAFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ConformanceClass_GraphConformanceAToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "NON_BLOCKED")),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConformanceClass).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
		}
	}
}
#pragma warning restore 108
