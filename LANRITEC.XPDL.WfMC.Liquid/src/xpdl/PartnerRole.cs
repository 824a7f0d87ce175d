/*
 * PartnerRole models an XPDL PartnerRole XML element. It holds a RoleName attribute and optional
 * ServiceName and PortName attributes, each with a validity flag. It also holds a required
 * EndPoint child and open collections for elements and attributes from other namespaces. The
 * static constructor builds metadata tables that bind XML names to these properties by reflection,
 * and the base class reads them through ClassInfo, ClassElementInfo and ClassAttributeInfo. Both
 * constructors run Init for defaults.
 */
#pragma warning disable 219, 162

using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class PartnerRole : XmlCommonBase
	{
		public PartnerRole()
		{
			Init();
		}

		public PartnerRole(string elementName)
		{
			// Init sets _elementName to "PartnerRole", so the caller's name has to be assigned
			// after Init or it would be overwritten.
			Init();
			_elementName = elementName;
		}
		
		protected override void Init() 
		{
			Registration.iRegistrationIndicator = 0;
			m_RoleName = "";

			m_ServiceName = "";
			// ServiceName starts absent, and its getter throws until the setter or
			// IsValidServiceName = true marks it present.
			m_IsValidServiceName = false;
                                                
			m_PortName = "";
			m_IsValidPortName = false;
                                                
			// EndPoint exists from construction, and its setter refuses null, so it stays non-null
			// unless Clone copies a null.
			m_EndPoint = new EndPoint("EndPoint");
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "PartnerRole";
		}
		
		public override object Clone() 
		{
			// The name constructor keeps the copy's element name, and the assignments below
			// overwrite the defaults Init set. EndPoint, each foreign element and the attribute
			// collection are cloned rather than shared, so changing the copy's children leaves
			// this instance untouched.
			PartnerRole cloneObject = new PartnerRole(_elementName);
			cloneObject.m_RoleName = m_RoleName;
			cloneObject.m_ServiceName = m_ServiceName;
			cloneObject.m_IsValidServiceName = m_IsValidServiceName;
			cloneObject.m_PortName = m_PortName;
			cloneObject.m_IsValidPortName = m_IsValidPortName;
			cloneObject.m_EndPoint = null;
			if (m_EndPoint != null)
				cloneObject.m_EndPoint = (EndPoint)m_EndPoint.Clone();
			foreach (Element element in m_AnyElement)
			{
				cloneObject.m_AnyElement.Add((Element)element.Clone());
			}
			cloneObject._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return cloneObject;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		protected string m_RoleName;
		public string RoleName
		{
			get
			{
				return m_RoleName;
			}
			
			set
			{
			    // Whitespace is kept as given, matching the Preserve rule that the attribute
			    // metadata declares for RoleName.
			    value = WhitespaceUtils.Preserve(value);
			    m_RoleName = value;
			}
		}

		protected bool m_IsValidServiceName;
		protected string m_ServiceName;
		public string ServiceName
		{
			get
			{
			    if (!m_IsValidServiceName)
				    throw new LtInvalidStateException("The Property ServiceName is not valid. Set ServiceNameValid = true");
				return m_ServiceName;
			}
			
			set
			{
			    value = WhitespaceUtils.Preserve(value);
			    // Any assignment, even "", marks ServiceName present.
			    m_IsValidServiceName = true;
			    m_ServiceName = value;
			}
		}
		
		public bool IsValidServiceName
		{
		    get
		    {
		        return m_IsValidServiceName;
		    }
		    
		    set
		    {
		        // Going through the ServiceName setter clears the stored string and sets the flag
		        // to true, and the next line then stores the requested flag. For example, false
		        // when true leaves "" and false, and true when false leaves "" and true. Assigning
		        // the current flag changes nothing and keeps the existing string.
		        if (value != m_IsValidServiceName)
		        {
		            ServiceName = "";

		            m_IsValidServiceName = value;
		        }
		    }
		}

		protected bool m_IsValidPortName;
		protected string m_PortName;
		public string PortName
		{
			get
			{
			    if (!m_IsValidPortName)
				    throw new LtInvalidStateException("The Property PortName is not valid. Set PortNameValid = true");
				return m_PortName;
			}
			
			set
			{
			    value = WhitespaceUtils.Preserve(value);
			    m_IsValidPortName = true;
			    m_PortName = value;
			}
		}
		
		public bool IsValidPortName
		{
		    get
		    {
		        return m_IsValidPortName;
		    }
		    
		    set
		    {
		        // Works like IsValidServiceName: the stored PortName is cleared to "" whenever the
		        // flag actually changes.
		        if (value != m_IsValidPortName)
		        {
		            PortName = "";

		            m_IsValidPortName = value;
		        }
		    }
		}

		protected EndPoint m_EndPoint;
		public EndPoint EndPoint
		{
			get
			{
				return m_EndPoint;
			}
			
			set
			{
				Throw_IfPropertyIsNull(value, "EndPoint");

				m_EndPoint = value;
			}
		}

		protected ElementCol m_AnyElement;
		public ElementCol AnyElement
		{
			get
			{
				return m_AnyElement;
			}
		}

		protected AttributeCol _anyAttributes;
		public AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
			}
		}
		
		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		
		/// <summary>
		/// These static tables are shared by every PartnerRole and are filled once in the static
		/// constructor.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;
		
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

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

		static PartnerRole()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "PartnerRole", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

			// Entries follow the sequence order, EndPoint and then foreign elements. Properties
			// are looked up by name string, so renaming a property makes GetProperty return null
			// here.
			ms_elementInfo = new ElementInfo[] {
				new ElementInfoSeqClsMnd("EndPoint", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PartnerRole).GetProperty("EndPoint"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.EndPoint), true), 
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(PartnerRole).GetProperty("AnyElement"))
				};

			// ServiceName and PortName are paired with their IsValid properties, unlike RoleName.
			// The final entry routes attributes from other namespaces to AnyAttributes.
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoPrimitive("RoleName", "", typeof(PartnerRole).GetProperty("RoleName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
				new AttributeInfoPrimitive("ServiceName", "", typeof(PartnerRole).GetProperty("ServiceName"), typeof(PartnerRole).GetProperty("IsValidServiceName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
				new AttributeInfoPrimitive("PortName", "", typeof(PartnerRole).GetProperty("PortName"), typeof(PartnerRole).GetProperty("IsValidPortName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PartnerRole).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) 

			};
		}
	}
}
#pragma warning restore 219, 162
