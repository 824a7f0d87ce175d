/*
 * Repeats Method member for member as a separate type, still using the element name "Method" in
 * the XPDL 2.0 alpha namespace. It holds text content in Text and attributes from other namespaces
 * in AnyAttributes, and has no child elements. Static metadata built once per type points at those
 * two properties. Clone copies the text and clones the attribute collection.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class MethodA : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LiquidTechnologies.LtXmlLib5.AttributeCol	_anyAttributes;
		protected string	_elementText;
		
		public	MethodA() { Init(); }
		/// <summary>
		/// Init runs before the name is set because it resets _elementName to "Method".
		/// </summary>
		public	MethodA(System.String elementName) { Init(); _elementName = elementName; }
		protected	override void Init() {
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			// An empty string, not null, is the starting text.
			_elementText = "";
			_elementName = "Method";
		}
		public	override object Clone() {
			LANRITEC.XPDL.WfMC.Liquid.xpdl.MethodA c = new LANRITEC.XPDL.WfMC.Liquid.xpdl.MethodA(this._elementName);
			
			// The clone replaces the collection Init created for c.
			c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			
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
		static	MethodA() {  
			// The element name here is "Method", not the class name, and Text is given as the
			// property for the element's content.
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Method", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MethodA).GetProperty("Text"), true, false);
			LiquidTechnologies.LtXmlLib5.ElementInfo[] einfo = {};
			ms_elementInfo = einfo;
			// Properties are found by name, so renaming Text or AnyAttributes makes GetProperty
			// return null.
			LiquidTechnologies.LtXmlLib5.AttributeInfo[] ainfo = { new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MethodA).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) }; ms_attributeInfo = ainfo; }
	}
}
