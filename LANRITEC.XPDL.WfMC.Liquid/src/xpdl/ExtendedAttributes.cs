/*
 * Binds the XPDL ExtendedAttributes container, whose content is a sequence of ExtendedAttribute
 * children with no attributes and no text. Init creates the child collection under the element
 * name "ExtendedAttribute". The static metadata points the base class at the ExtendedAttribute
 * property so it can reach that collection when reading or writing XML.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using System.Reflection;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
	public class ExtendedAttributes : XmlCommonBase {
		// SubElements		
		protected ExtendedAttributeCol m_ExtendedAttribute; // Class
	

		// Static class info
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public ExtendedAttributes()  {
			Init();
		}

		public ExtendedAttributes( string elementName ) { 
			Init();
			// Init resets _elementName, so the caller's name is applied after it.
			_elementName = elementName;
		}

		// Init Class Members
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_ExtendedAttribute = new ExtendedAttributeCol("ExtendedAttribute", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_elementName = "ExtendedAttributes";
		}

	
		// Clone Class Method 
		public override object Clone() {
			ExtendedAttributes c = new ExtendedAttributes(_elementName);
			// Each child is cloned into the fresh collection that the new instance's Init created,
			// so the copy shares no children with the source.
			foreach (ExtendedAttribute o in m_ExtendedAttribute) {
				c.m_ExtendedAttribute.Add((ExtendedAttribute)o.Clone());
			}
			

			return c;
		}

		protected override string TargetNamespace {
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public ExtendedAttributeCol ExtendedAttribute {
			get {return m_ExtendedAttribute;}
		}

	
		public override String Namespace {
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public override XmlObjectBase GetBase() {
			return this;
		}

		protected override ParentElementInfo ClassInfo {
			get {return ms_parentElementInfo;} 
		}

		protected override ElementInfo[] ClassElementInfo {
			get {return ms_elementInfo;}
		}

		protected override AttributeInfo[] ClassAttributeInfo {
			get {return ms_attributeInfo;}
		}

		static ExtendedAttributes() {
			// The text-property argument is null, so this element's character content is not bound
			// to any property.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);


			ms_elementInfo = new ElementInfo[1];
			// The property name must match the ExtendedAttribute property above, because it is
			// resolved by reflection.
			ms_elementInfo[0] = new ElementInfoSeqClsCol("ExtendedAttribute", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExtendedAttributes).GetProperty("ExtendedAttribute"), XmlObjectBase.XmlElementType.Element);

			ms_attributeInfo = new AttributeInfo[0] {};
		}
	}
}
