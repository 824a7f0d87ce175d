/*
 * Models the XPDL Author element as plain text content plus attributes from other namespaces, with
 * no child elements. Init starts the text as an empty string. Clone copies the text and
 * deep-copies the attribute collection. The static constructor ties the element's content to the
 * Text property through reflection.
 */
using System;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Author : XmlCommonBase
	{
		
		protected AttributeCol _anyAttributes;
		
		protected string _elementText;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public Author() { Init(); }
		public Author(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_anyAttributes = new AttributeCol("##other","##other","http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";
			_elementName = "Author";
		}
	
		public override Object Clone()
		{
			Author cCls = new Author(_elementName);
			cCls._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			// Strings are immutable, so sharing the text reference between the source and the copy
			// is enough.
			cCls._elementText = _elementText;
			return cCls;
		}

		protected override string TargetNamespace{get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}}
	
		public AttributeCol AnyAttributes{get{return _anyAttributes;}}
	
		public string Text{ get { return _elementText; } set{ _elementText = value; } }

		public override string Namespace{get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
	
		protected override ParentElementInfo ClassInfo{get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo{get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo{get{return ms_attributeInfo;}}
	
		static Author()
		{
			// The Text property is supplied here as the element's content property. The element
			// list below is empty because Author carries only text.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Author", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Author).GetProperty("Text")
				, true, false);
			ms_elementInfo = new ElementInfo[]
			{
			};
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha"
				,typeof(Author).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
			};
		}
	}
}
