/*
 * Holds an XPDL 2.0 alpha element whose content is an open list of child elements and attributes
 * from other namespaces, for use with the LtXmlLib5 data-binding classes. Init gives each instance
 * its own element and attribute collections, which are reached through AnyElement and
 * AnyAttributes. The static constructor builds metadata once per type, and the ClassInfo,
 * ClassElementInfo and ClassAttributeInfo overrides return it. Clone gives the copy its own
 * collections.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class AnyElementContainer : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement ;
		
		
		protected LiquidTechnologies.LtXmlLib5.AttributeCol	_anyAttributes;
		
		public	AnyElementContainer() { Init(); }
		/// <summary>
		/// Init runs first because it resets _elementName to "No"; in the reverse order the
		/// caller's name would be lost.
		/// </summary>
		public	AnyElementContainer(System.String elementName) { Init(); _elementName = elementName; }
		protected	override void Init() {
			// This static is written on every construction, so creating any instance changes it
			// for all code that reads it.
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "No";
		}
		public	override object Clone() {
			// The name overload runs Init, so c starts with fresh, empty collections before the
			// loop fills them.
			LANRITEC.XPDL.WfMC.Liquid.xpdl.AnyElementContainer c = new LANRITEC.XPDL.WfMC.Liquid.xpdl.AnyElementContainer(this._elementName);
			
			foreach(LiquidTechnologies.LtXmlLib5.Element a in m_AnyElement) {
				c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) a.Clone());
			}
			// The collection Init made for c is replaced outright, not merged into.
			c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			
			return c;
		}
		
		protected	override String TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement { get { return m_AnyElement;} }
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes { get { return _anyAttributes; } }
		public	override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private	static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private	static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private	static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		/// <summary>
		/// Runs once, before the type is first used; every instance returns these same arrays.
		/// </summary>
		static	AnyElementContainer() {  
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "No", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// The properties are found by name through reflection, so renaming AnyElement or
			// AnyAttributes makes GetProperty return null here.
			LiquidTechnologies.LtXmlLib5.ElementInfo[] einfo = { new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(AnyElementContainer).GetProperty("AnyElement")) }; ms_elementInfo = einfo; LiquidTechnologies.LtXmlLib5.AttributeInfo[] ainfo = { new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(AnyElementContainer).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) }; ms_attributeInfo = ainfo; }
	}
}
