using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// DeclaredType carries only an Id attribute and no child elements.
	/// </summary>
	public class DeclaredType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
	{
		protected string m_Id;
	
	
		// Class constructor 
		public DeclaredType() {Init();}


		// Class constructor with element name
		public DeclaredType(string elementName) { Init(); _elementName = elementName; }


		// Sets the class (and all its sub-members to default values
		protected override void Init()
		{
			// Keep this here to make sure the schema reg is built even if the user doesn't use the Registration class directly
 			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Id starts as an empty string rather than null.
			m_Id = "";

			_elementName = "DeclaredType";		
		}
		
		public override object Clone()
		{
			DeclaredType newCls = new DeclaredType(_elementName);
			
			newCls.m_Id =  m_Id;

			return newCls;
		}


		protected override string TargetNamespace   
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		// Class members defined in the schema
		
	
		public string Id
		{
			set
			{
				// XML Schema whitespace collapse: "  a   b " is stored as "a b". This matches the
				// collapse rule in the attribute metadata, so values set in code and values read
				// from XML compare the same.
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
			get
			{
				return m_Id;
			}
		}
		

		public override string Namespace
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }

		//Class members for reflection
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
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
		static DeclaredType()
		{

			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "DeclaredType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};

			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoPrimitive("Id","", typeof(DeclaredType).GetProperty("Id"), Conversions.ConversionType.type_token, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			};
		}
	}
}
