/*
 * Represents a "Method" element in the XPDL 2.0 alpha namespace that carries text content and
 * attributes from other namespaces, but no child elements. The text lives in Text and the extra
 * attributes in AnyAttributes, and Init resets both. The static metadata hands the Text property
 * to the element description and lists no child elements. Clone copies the text and clones the
 * attribute collection.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Method : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LiquidTechnologies.LtXmlLib5.AttributeCol	_anyAttributes;
		protected string	_elementText;
		
		public	Method() { Init(); }
		/// <summary>
		/// Init must come first, since it sets _elementName back to "Method".
		/// </summary>
		public	Method(System.String elementName) { Init(); _elementName = elementName; }
		protected	override void Init() {
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			// Text starts as an empty string, not null.
			_elementText = "";
			_elementName = "Method";
		}
		public	override object Clone() {
			LANRITEC.XPDL.WfMC.Liquid.xpdl.Method c = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Method(this._elementName);
			
			c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			
			// Strings are immutable, so sharing the reference still leaves the copy's text
			// independent.
			c._elementText = _elementText;
			return c;
		}
		
		protected	override String TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes { get { return _anyAttributes; } }
		public string Text { get { return _elementText; } set { _elementText = value; } }
		public	override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private	static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private	static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private	static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		static	Method() {  
			// Text is the one property given for the element's own content, and the empty einfo
			// below declares no children.
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Method", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Method).GetProperty("Text"), true, false);
			LiquidTechnologies.LtXmlLib5.ElementInfo[] einfo = {};
			ms_elementInfo = einfo;
			// Lookups by property name: renaming Text or AnyAttributes makes GetProperty return
			// null.
			LiquidTechnologies.LtXmlLib5.AttributeInfo[] ainfo = { new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Method).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) }; ms_attributeInfo = ainfo; }
	}
}
