/*
 * Models the XPDL BlockActivity element: two string attributes, any number of foreign-namespace
 * child elements, and foreign attributes. ActivitySetId is always present, while StartActivityId
 * is optional and guarded by a validity flag that the attribute metadata links to it. Both string
 * setters pass the value through WhitespaceUtils.Collapse before storing it, which matches the
 * Collapse rule given in the metadata.
 */
using System;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class BlockActivity : XmlCommonBase
	{
		protected string m_ActivitySetId;
		protected bool m_IsValidStartActivityId;
		protected string m_StartActivityId;
		
		protected ElementCol m_AnyElement;
		
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public BlockActivity() { Init(); }
		public BlockActivity(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ActivitySetId = "";
			m_StartActivityId = "";
			// StartActivityId starts out unset, so reading it before any assignment throws.
			m_IsValidStartActivityId = false;
			m_AnyElement = new ElementCol("","##other","http://www.wfmc.org/2004/XPDL2.0alpha",  0,  -1);
			_anyAttributes = new AttributeCol("##other","##other","http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "BlockActivity";
		}
	
		public override Object Clone()
		{
			BlockActivity cCls = new BlockActivity(_elementName);
			// The fields are copied directly rather than through the properties, because reading
			// StartActivityId while its flag is false would throw.
			cCls.m_ActivitySetId = m_ActivitySetId;
			cCls.m_StartActivityId = m_StartActivityId;
			cCls.m_IsValidStartActivityId = m_IsValidStartActivityId;
			foreach(Element c in m_AnyElement)
				cCls.m_AnyElement.Add((Element)((XmlObjectBase)c).Clone());
			cCls._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cCls;
		}

		protected override string TargetNamespace{get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}}
	
		public string ActivitySetId{get{return m_ActivitySetId;}set{value=WhitespaceUtils.Collapse(value);m_ActivitySetId = value;}}
	
		public string StartActivityId{
			get
			{
				// Callers must check IsValidStartActivityId or assign a value first. The setter
				// turns the flag on for any assignment, including an empty string.
				if(!m_IsValidStartActivityId) throw new LtInvalidStateException("The Property StartActivityId is not valid. Set StartActivityIdValid = true");
				return m_StartActivityId;
			}set
				{value=WhitespaceUtils.Collapse(value);m_IsValidStartActivityId = true;m_StartActivityId = value;}}
		public bool IsValidStartActivityId
		{ 
			get{return m_IsValidStartActivityId;}
			set
			{
				// Changing the flag clears the value. Turning it on from false stores an empty
				// string: the StartActivityId setter sets the flag true, and it is then set true
				// again. Turning it off from true also empties the value and leaves the flag
				// false. Setting the flag to its current value keeps the stored value.
				if(value != m_IsValidStartActivityId)
				{
					StartActivityId = "";
					m_IsValidStartActivityId = value;
				}
			}
		}
		
		public ElementCol AnyElement{get{return m_AnyElement;}}
	
		public AttributeCol AnyAttributes{get{return _anyAttributes;}}

		public override string Namespace{get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
	
		protected override ParentElementInfo ClassInfo{get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo{get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo{get{return ms_attributeInfo;}}
	
		static BlockActivity()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "BlockActivity", "http://www.wfmc.org/2004/XPDL2.0alpha", null
				, true, false);
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqUntpdCol("AnyElement",  "", typeof(BlockActivity).GetProperty("AnyElement"))
			};
			// The StartActivityId entry carries IsValidStartActivityId as a second property, the
			// flag that marks whether the optional attribute is present.
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoPrimitive("ActivitySetId","",typeof(BlockActivity).GetProperty("ActivitySetId")
					,ConversionType.type_string,null
					,WhitespaceUtils.WhitespaceRule.Collapse,new PrimitiveRestrictions(""
					,-1,-1,"","","","",-1),null)
				,
				new AttributeInfoPrimitive("StartActivityId","",typeof(BlockActivity).GetProperty("StartActivityId"), typeof(BlockActivity).GetProperty("IsValidStartActivityId")
					,ConversionType.type_string,null
					,WhitespaceUtils.WhitespaceRule.Collapse,new PrimitiveRestrictions(""
					,-1,-1,"","","","",-1),null)
				,
				new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha"
				,typeof(BlockActivity).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
			};
		}
	}
}
