/*
 * Binds an XML element in the XPDL 2.0 alpha namespace that carries a RoleName string attribute
 * plus open collections of child elements and attributes from other namespaces. The static
 * constructor builds metadata once. That metadata maps each XML item to one of this class's
 * properties through reflection, and the base class reads it through ClassInfo, ClassElementInfo
 * and ClassAttributeInfo. Both constructors call Init first, so every instance starts empty before
 * any name override.
 */
using System.Xml.Schema;
using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Description of MyRole.
	/// </summary>
    public class MyRole : XmlCommonBase
	{
		//Data Members

		protected string m_RoleName;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		//Operations

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public MyRole() { Init(); }

		public MyRole( string elementName )
		{
			Init();
			// Assigned after Init because Init sets the name to "MyRole", which would otherwise
			// overwrite the caller's name.
			_elementName = elementName;
		}

		// initialize this instance of the Element to be empty
		protected override void Init()
		{
            // Every construction, including the one inside Clone, resets this shared static field
            // to 0.
            Registration.iRegistrationIndicator = 0;
			m_RoleName = "";
			// Accepts zero (0) to unbounded (-1) child elements whose namespace differs from the
			// target namespace ("##other").
			m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol( "##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );

			_elementName = "MyRole";
		}


		public override object Clone()
		{
            // Passing _elementName keeps a custom element name on the copy.
            MyRole replacementElement = new MyRole(_elementName);

			replacementElement.m_RoleName = m_RoleName;
			// Each child is cloned individually so the copy does not share child elements with the
			// source.
			foreach (Element CurrentElement in m_AnyElement)
			    replacementElement.m_AnyElement.Add((Element) CurrentElement.Clone());
			replacementElement._anyAttributes = (AttributeCol) _anyAttributes.Clone();

			return replacementElement;
		}


		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}



		// Attribute: RoleName 
		//
		public string RoleName
         {
			get { return m_RoleName; }
			set {
				// Applies the same Preserve whitespace rule that the RoleName attribute metadata
				// declares, so stored and serialized values agree.
				value = WhitespaceUtils.Preserve( value ) ;
				m_RoleName = value;
			}
		}

		// Element: Any 
		//
		//    MinOccurs="0"
		//    MaxOccurs="Unbounded"
		//
		public ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}

		// Attribute: Any 
		//	
		public AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}



		public override  String Namespace {
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public override XmlObjectBase GetBase() { return this; }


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


		// -----------------------------------------------------------------
		// Static constructor
		// -----------------------------------------------------------------
		static MyRole()
		{
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "MyRole", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);


			
			ms_elementInfo = new ElementInfo[] {
				//Any Element
				new ElementInfoSeqUntpdCol("AnyElement", "", (PropertyInfo) typeof(MyRole).GetProperty("AnyElement")),

			};

			ms_attributeInfo = new AttributeInfo[] {
				// Attribute: RoleName
				new AttributeInfoPrimitive("RoleName", "", (PropertyInfo) typeof(MyRole).GetProperty("RoleName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				// Attribute: Any,
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", (PropertyInfo) typeof(MyRole).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
		}
	}
}
