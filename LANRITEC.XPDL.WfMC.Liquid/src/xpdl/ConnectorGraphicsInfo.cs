#pragma warning disable 108
using System;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Base class for OrthogonalConnectorGraphInfo. Holds Attributes for a connector and its Anchors. A sequence of zero or more Coordinates if graphics elements for this connector.
	/// R9 
	/// </summary>
	public class ConnectorGraphicsInfo : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
    
		/// <summary>
		/// Holds values for ToolId
		/// Attribute for the ToolId that last change the element (R9 IDREF="Tool/@Id")
		/// </summary>
		protected bool m_IsValidToolId;
		/// <summary>
		/// Every optional string attribute below uses an m_IsValid flag: while false the getter
		/// throws and the attribute is omitted on write.
		/// </summary>
		protected string m_ToolId;
    
		/// <summary>
		/// Holds values for IsVisible
		/// Default value
		/// Attribute for the Visible indicator; default is shown (R9)
		/// </summary>
		protected bool m_IsValidIsVisible;
		protected bool m_IsVisible;
    
		/// <summary>
		/// Holds values for Page
		/// Attribute for the Id of the Page the element is shown on (R9). NMTOKEN attribute
		/// </summary>
		protected bool m_IsValidPage;
		protected string m_Page;
    
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Holds values for Style
		/// Used with External OrthogonalConnectorGraphicsInfo: Mandatory (if OrthogonalConnectorGraphicsInfo are used)
		/// Stylesheet entities may be specified for connectors. The value of this attribute identifies one of those stylesheet entities.
		/// </summary>
		protected bool m_IsValidStyle;
		protected string m_Style;
    
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Holds values for BorderColor
		/// Color of the connector line (rgb) -- all attributes are optional; if present then they override the shape-wide default or the ones defined in the ExternalStyleSheet
		/// </summary>
		protected bool m_IsValidBorderColor;
		protected string m_BorderColor;
    
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Holds values for FillColor
		/// Color of the connector line (rgb) -- all attributes are optional; if present then they override the shape-wide default or the ones defined in the ExternalStyleSheet
		/// </summary>
		protected bool m_IsValidFillColor;
		protected string m_FillColor;
    
		/// <summary>
		/// Group = IteratedAnchorGraphicsInfo | Coordinates
		/// </summary>
		protected ConnectorGraphicsInfo_Group m_ConnectorGraphicsInfo_Group;
    
		/// <summary>
		/// Collection of any attribute that does not belong to a recognised namespace.
		/// See <see cref="LiquidTechnologies.LtXmlLib5.AttributeCol" />  for details about how to add attributes of Any type
		/// </summary>

		protected AttributeCol _anyAttributes;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
    
		/// <summary>
		/// Creates a new ConnectorGraphicsInfo instance
		/// </summary>
		public ConnectorGraphicsInfo()
		{	Init();
			}
    
		public ConnectorGraphicsInfo(string elementName)
		{
      		Init();
			_elementName = elementName;
    		}
    	
		protected override void Init()
		{	LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_ToolId = "";m_IsValidToolId=false;			
			// IsVisible has a schema default of true, so it starts valid and true, unlike the
			// other attributes, which start invalid and "".
			m_IsVisible = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);m_IsValidIsVisible=true;
			m_Page = "";m_IsValidPage=false;			
			m_Style = "";m_IsValidStyle=false;			
			m_BorderColor = "";m_IsValidBorderColor=false;			
			m_FillColor = "";m_IsValidFillColor=false;			
			m_ConnectorGraphicsInfo_Group = null;
			
      		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ConnectorGraphicsInfo";
		}
	
		public override object Clone()
		{	ConnectorGraphicsInfo c = new ConnectorGraphicsInfo(_elementName);
			c.m_ToolId = m_ToolId;
			c.m_IsValidToolId = m_IsValidToolId;
			c.m_IsVisible = m_IsVisible;
			c.m_IsValidIsVisible = m_IsValidIsVisible;
			c.m_Page = m_Page;
			c.m_IsValidPage = m_IsValidPage;
			c.m_Style = m_Style;
			c.m_IsValidStyle = m_IsValidStyle;
			c.m_BorderColor = m_BorderColor;
			c.m_IsValidBorderColor = m_IsValidBorderColor;
			c.m_FillColor = m_FillColor;
			c.m_IsValidFillColor = m_IsValidFillColor;
			c.m_ConnectorGraphicsInfo_Group = null;
			if (m_ConnectorGraphicsInfo_Group != null) c.m_ConnectorGraphicsInfo_Group = (ConnectorGraphicsInfo_Group) m_ConnectorGraphicsInfo_Group.Clone();
			
      		c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return c;
		}
		
				protected override string TargetNamespace 
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
    	
		/// <summary>
		/// Attribute for the ToolId that last change the element (R9 IDREF="Tool/@Id")
		/// </summary>
		public string ToolId 
		{
			get 
			{
				if (!m_IsValidToolId) throw new LtInvalidStateException("The Property ToolId is not valid. Set ToolIdValid = true");
				return m_ToolId; 
			}
			// ToolId and Page collapse whitespace on assignment, e.g. "  a   b " is stored as "a
			// b"; Style and the colours keep it unchanged.
			set { value = WhitespaceUtils.Collapse(value); m_IsValidToolId = true;  m_ToolId = value;}
		}
		///<summary>Returns true of the property ToolId can be used</summary>
		public bool IsValidToolId
		{
			get { return m_IsValidToolId;}
			// Toggling validity resets the value to "" through the setter, so the old ToolId is
			// lost even if validity is turned back on.
			set { if (value != m_IsValidToolId) {ToolId = ""; m_IsValidToolId = value; } }
		}
		
		/// <summary>
		/// Default value
		/// Attribute for the Visible indicator; default is shown (R9)
		/// </summary>
		public Boolean IsVisible 
		{
			get 
			{
				if (!m_IsValidIsVisible) throw new LtInvalidStateException("The Property IsVisible is not valid. Set IsVisibleValid = true");
				return m_IsVisible; 
			}
			set { m_IsValidIsVisible = true;  m_IsVisible = value;}
		}
		///<summary>Returns true of the property IsVisible can be used</summary>
		public bool IsValidIsVisible
		{
			get { return m_IsValidIsVisible;}
			// Only setting false is rejected; setting true is a no-op because the flag is already
			// true from Init and can never become false.
			set { if (!value) {throw new LtInvalidStateException("The Property IsVisible has a a default value, and is an attribute, because of this it can not be removed from the schema");} }
		}
		
		/// <summary>
		/// Attribute for the Id of the Page the element is shown on (R9). NMTOKEN attribute
		/// </summary>
		public string Page 
		{
			get 
			{
				if (!m_IsValidPage) throw new LtInvalidStateException("The Property Page is not valid. Set PageValid = true");
				return m_Page; 
			}
			set { value = WhitespaceUtils.Collapse(value); m_IsValidPage = true;  m_Page = value;}
		}
		///<summary>Returns true of the property Page can be used</summary>
		public bool IsValidPage
		{
			get { return m_IsValidPage;}
			set { if (value != m_IsValidPage) {Page = ""; m_IsValidPage = value; } }
		}
		
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Used with External OrthogonalConnectorGraphicsInfo: Mandatory (if OrthogonalConnectorGraphicsInfo are used)
		/// Stylesheet entities may be specified for connectors. The value of this attribute identifies one of those stylesheet entities.
		/// </summary>
		public string Style 
		{
			get 
			{
				if (!m_IsValidStyle) throw new LtInvalidStateException("The Property Style is not valid. Set StyleValid = true");
				return m_Style; 
			}
			// Preserve rule: the string is stored exactly as given, matching the Preserve rule in
			// the attribute metadata.
			set { value = WhitespaceUtils.Preserve(value); m_IsValidStyle = true;  m_Style = value;}
		}
		///<summary>Returns true of the property Style can be used</summary>
		public bool IsValidStyle
		{
			get { return m_IsValidStyle;}
			set { if (value != m_IsValidStyle) {Style = ""; m_IsValidStyle = value; } }
		}
		
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Color of the connector line (rgb) -- all attributes are optional; if present then they override the shape-wide default or the ones defined in the ExternalStyleSheet
		/// </summary>
		public string BorderColor 
		{
			get 
			{
				if (!m_IsValidBorderColor) throw new LtInvalidStateException("The Property BorderColor is not valid. Set BorderColorValid = true");
				return m_BorderColor; 
			}
			set { value = WhitespaceUtils.Preserve(value); m_IsValidBorderColor = true;  m_BorderColor = value;}
		}
		///<summary>Returns true of the property BorderColor can be used</summary>
		public bool IsValidBorderColor
		{
			get { return m_IsValidBorderColor;}
			set { if (value != m_IsValidBorderColor) {BorderColor = ""; m_IsValidBorderColor = value; } }
		}
		
		/// <summary>
		/// Use only if OrthogonalConnectorGraphicsInfo is used
		/// Color of the connector line (rgb) -- all attributes are optional; if present then they override the shape-wide default or the ones defined in the ExternalStyleSheet
		/// </summary>
		public string FillColor 
		{
			get 
			{
				if (!m_IsValidFillColor) throw new LtInvalidStateException("The Property FillColor is not valid. Set FillColorValid = true");
				return m_FillColor; 
			}
			set { value = WhitespaceUtils.Preserve(value); m_IsValidFillColor = true;  m_FillColor = value;}
		}
		///<summary>Returns true of the property FillColor can be used</summary>
		public bool IsValidFillColor
		{
			get { return m_IsValidFillColor;}
			set { if (value != m_IsValidFillColor) {FillColor = ""; m_IsValidFillColor = value; } }
		}
		
		/// <summary>
		/// Group = IteratedAnchorGraphicsInfo | Coordinates
		/// Group = IteratedAnchorGraphicsInfo | Coordinates
		/// </summary>
		public ConnectorGraphicsInfo_Group ConnectorGraphicsInfo_Group 
		{
			get {return m_ConnectorGraphicsInfo_Group;}
			// Unlike Condition's choice members, no element renaming or choice bookkeeping happens
			// here; the group is a pseudo-element with no tag of its own.
			set {
				if (value == null) m_ConnectorGraphicsInfo_Group = null;
				else {

				m_ConnectorGraphicsInfo_Group = value;
				} }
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
	
		static ConnectorGraphicsInfo()
		{
			 // Sequence group whose only member is the optional pseudo-element group, so its
			 // children are written directly inside ConnectorGraphicsInfo.
			 ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ConnectorGraphicsInfo", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

			 ms_elementInfo = new ElementInfo[] 
			{
				new ElementInfoSeqClsOpt("ConnectorGraphicsInfo_Group", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("ConnectorGraphicsInfo_Group"), XmlObjectBase.XmlElementType.PseudoElement, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo_Group))
			};
			 // The whitespace rules here must match those used by the property setters, or values
			 // read from XML and values set in code would normalise differently.
			 ms_attributeInfo = new AttributeInfo[] 
			{
				new AttributeInfoPrimitive("ToolId", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("ToolId"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidToolId"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("IsVisible", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsVisible"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidIsVisible"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "true")),
				new AttributeInfoPrimitive("Page", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("Page"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidPage"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("Style", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("Style"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidStyle"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("BorderColor", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("BorderColor"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidBorderColor"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("FillColor", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("FillColor"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("IsValidFillColor"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
		}
	}
}
#pragma warning restore 108
