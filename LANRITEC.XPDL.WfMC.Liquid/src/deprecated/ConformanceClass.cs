/*
 * Maps a ConformanceClass XML element that has no child elements and no text, only an optional
 * GraphConformance attribute. Its static constructor builds the shared reflection metadata, and
 * the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides return that metadata to the
 * base class. GraphConformance keeps a value and a validity flag side by side. The getter throws
 * LtInvalidStateException while the flag is false, and the setter raises the flag.
 */
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class ConformanceClass : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance m_GraphConformance;
		protected bool m_IsValidGraphConformance;
		
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		
		public ConformanceClass()
		{
			Init();
		}
		
		public ConformanceClass (string elementName)
		{
			Init();
			_elementName = elementName;
		}
		
		/// <summary>
		/// Both constructors call this before anything else. The named constructor replaces the
		/// default element name afterwards, so the order of those two steps matters.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_GraphConformance = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance.FULL_BLOCKED;
			m_IsValidGraphConformance = false;
			_elementName = @"ConformanceClass";
		}
		
		/// <summary>
		/// Only the enum value and its flag vary between instances, so those and the element name
		/// are all the copy needs.
		/// </summary>
		public override object Clone()
		{
			ConformanceClass _cClone = new ConformanceClass(_elementName);
			_cClone.m_GraphConformance = this.m_GraphConformance;
			_cClone.m_IsValidGraphConformance = this.m_IsValidGraphConformance;
			return _cClone;
		}
		
		protected override string TargetNamespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance GraphConformance
		{
			get 
			{
				if (!m_IsValidGraphConformance)
				{
					throw new LtInvalidStateException("The Property GraphConformance is not valid. Set GraphConformanceValid = true");
				}
				return m_GraphConformance;
			}
			set 
			{
				m_GraphConformance = value;
				m_IsValidGraphConformance = true;
			}
		}
		public bool IsValidGraphConformance
		{
			get 
			{
				return m_IsValidGraphConformance;
			}
			// Changing the flag in either direction resets the value to FULL_BLOCKED, so turning
			// it on yields FULL_BLOCKED rather than any earlier value. Repeating the current flag
			// value changes nothing.
			set 
			{
				if (value != m_IsValidGraphConformance)
				{
					m_GraphConformance = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance.FULL_BLOCKED;
					m_IsValidGraphConformance = value;
				}
			}
		}
		public override string Namespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public override XmlObjectBase GetBase() 
		{ 
			return this;
		}
		protected override ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		
		protected override ElementInfo[] ClassElementInfo
		{
			get 
			{
				return ms_elementInfo;
			}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get 
			{
				return ms_attributeInfo;
			}
		}
		static ConformanceClass()
		{
			// The null where other classes pass a Text property, together with the empty element
			// array, matches the lack of text content and child elements. GetProperty and
			// GetMethod look members up by name, so these strings have to track both the property
			// names and the conversion method names in Enumerations.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,														XmlObjectBase.XmlElementType.Element,														"ConformanceClass",														"http://www.wfmc.org/2002/XPDL1.0",														null,														true, false); 
			ms_elementInfo = new ElementInfo[] 
			{ 
			}; 
			ms_attributeInfo = new AttributeInfo[] 
			{ 
				new AttributeInfoEnum("GraphConformance",														"",														(typeof(ConformanceClass)).GetProperty("GraphConformance"),														(typeof(ConformanceClass)).GetProperty("IsValidGraphConformance"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("ConformanceClass_GraphConformanceFromString"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("ConformanceClass_GraphConformanceToString"),														null), 
			}; 
		}
	}
}
