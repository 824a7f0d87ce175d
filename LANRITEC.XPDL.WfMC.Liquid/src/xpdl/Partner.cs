/*
 * Holds the data of one Partner XML element: the PartnerLinkId and RoleType attributes, plus
 * wildcard elements and attributes from other namespaces. The static constructor builds three
 * metadata tables that tie XML names to this class's properties by reflection, and the base class
 * reads them through ClassInfo, ClassElementInfo and ClassAttributeInfo. Both constructors call
 * Init for defaults before any element name is applied. Clone copies the two attribute values and
 * clones each wildcard element and the wildcard attribute collection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	using System;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
#pragma warning disable 1591

	public class Partner : XmlCommonBase
	{
		
		///<summary>Represents the value of the PartnerLinkId XML attribute</summary>
		protected String m_PartnerLinkId;
		
		///<summary>Represents the value of the RoleType XML attribute</summary>
		protected Enumerations.Partner_RoleType m_RoleType;
		
		///<summary>Represents the wildcard element in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		
		///<summary>Represents the wildcard attribute(s) in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		

		// Contains information about the class structure of this content model hierarchy
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		

		/// <summary>Class constructor</summary>
		public Partner(){
			// Init also sets _elementName to "Partner", so an instance built here uses that name.
			Init();
		}
		
				
		/// <summary>Version of the class constructor that allows you to specify an element name</summary>
		/// <param name="elementName">The element name to use during serialization</param>
		public Partner(String elementName) {
			// Init must run first because it writes _elementName; the assignment after it replaces
			// that default, so new Partner("Peer") is named Peer.
			Init();
			_elementName = elementName;
		}
		

		/// <summary>Sets all the members variables of this class to their default values</summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			
			// The default is an empty string, not null. This direct write bypasses the
			// whitespace-collapsing setter.
			m_PartnerLinkId = "";
			

			m_RoleType = Enumerations.Partner_RoleType.MyRole;
			

			

			// The wildcard element collection uses the "##other" namespace rule, with 0 and -1
			// passed as its occurrence bounds.
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha"
				, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other"
				, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "Partner";
		}

		/// <summary>Performs a deep clone operation</summary>
		public override System.Object Clone() {
			
			// Building the copy through the constructor runs Init, so the clone starts with empty
			// wildcard collections that the loop below fills, and it keeps this instance's element
			// name.
			Partner c= new  Partner(_elementName);
			// Strings are immutable, so sharing the reference is enough here.
			c.m_PartnerLinkId = m_PartnerLinkId;
			
			c.m_RoleType = m_RoleType;
			
			// Each element is cloned rather than shared, so edits to the copy's wildcard elements
			// leave this instance untouched.
			foreach(LiquidTechnologies.LtXmlLib5.Element e in m_AnyElement ){
				c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)e.Clone()); 
			}

			// If this is null, the clone keeps the empty collection its own Init created.
			if (_anyAttributes != null) {
				c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			}

			return c;
		}

		protected override string TargetNamespace { 
			get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}		
		public String PartnerLinkId {
			get { 
				return m_PartnerLinkId;
			}
			set { 
				// Whitespace is collapsed before storing, so "  a   b " is stored and returned as
				// "a b". This matches the Collapse rule declared for this attribute in the static
				// constructor.
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
				m_PartnerLinkId = value;
			}
		}
		public Enumerations.Partner_RoleType RoleType {
			get { 
				return m_RoleType;
			}
			set { 
				m_RoleType = value;
			}
		}
		/// <summary>
		/// There is no setter; callers add or remove wildcard elements on the returned collection
		/// itself.
		/// </summary>
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement {
			get {
				return m_AnyElement;
			}
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes {
			get {
				return _anyAttributes;
			}
		}
		

		#region Base Class Interface Implementation
		

		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }


		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
		#region Base Class Override Implementation Details
		/// <summary>
		/// These three properties return static tables, so every Partner instance shares the same
		/// metadata.
		/// </summary>
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { 
			get { return ms_parentElementInfo; }
		}

		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { 
			get { return ms_elementInfo; }
		}

		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { 
			get { return ms_attributeInfo; }
		}
		#endregion


		/// <summary>
		/// Runs once, before the type is first used. Properties and enum converters are looked up
		/// by string name through GetProperty and GetMethod, so renaming PartnerLinkId, RoleType,
		/// AnyElement, AnyAttributes or the Partner_RoleType conversion methods without updating
		/// these strings makes the lookups return null.
		/// </summary>
		static Partner()
		{

			// information about this member"s parent
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,
				"Partner", 
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null, 
				true,
				false);

			// information about the elements contained in this class
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
				 new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(
										 "AnyElement",
										"",
										(System.Reflection.PropertyInfo) typeof(Partner).GetProperty("AnyElement"))
				};

			// information about the attributes contained in this class
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive(
									"PartnerLinkId",
									"",
									(System.Reflection.PropertyInfo) typeof(Partner).GetProperty("PartnerLinkId"),
				 					LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, 
				                    null,
				                    LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse,
									new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1
						, "", "", "", ""
						, -1),
                  null),
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum(
									"RoleType",
									"",
									(System.Reflection.PropertyInfo) typeof(Partner).GetProperty("RoleType"),
									(System.Reflection.MethodInfo) typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Partner_RoleTypeFromString"),
									(System.Reflection.MethodInfo) typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Partner_RoleTypeToString"),
                  null),
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
										(System.Reflection.PropertyInfo) typeof(Partner).GetProperty("AnyAttributes"),
										true,
										"##other",
										"http://www.wfmc.org/2004/XPDL2.0alpha",
										null)
				};

		}


	}
#pragma warning restore 1591
}
