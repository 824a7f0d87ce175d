namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	using System;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
#pragma warning disable 1591

	/// <summary>
	/// Binds the PartnerLinks element: a list of at least one PartnerLink child, followed by
	/// wildcard elements from other namespaces.
	/// </summary>
	public class PartnerLinks : XmlCommonBase
	{
		
		///<summary>Represents the element(s) contained in the list element PartnerLinks.PartnerLink</summary>
		protected PartnerLinkCol m_PartnerLink;
		
		///<summary>Represents the wildcard element in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		
		///<summary>Represents the wildcard attribute(s) in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		

		// Contains information about the class structure of this content model hierarchy
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		

		/// <summary>Class constructor</summary>
		public PartnerLinks(){
			Init();
		}
		
				
		/// <summary>Version of the class constructor that allows you to specify an element name</summary>
		/// <param name="elementName">The element name to use during serialization</param>
		public PartnerLinks(String elementName) {
			Init();
			_elementName = elementName;
		}
		

		/// <summary>Sets all the members variables of this class to their default values</summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			
			// With minOccurs set to 1 and no upper limit, serialising this object while the list
			// is empty fails the count check in PartnerLinkCol.ToXml.
			m_PartnerLink = new PartnerLinkCol("PartnerLink", "http://www.wfmc.org/2004/XPDL2.0alpha",
				1, -1);
			

			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha"
				, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other"
				, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "PartnerLinks";
		}

		/// <summary>Performs a deep clone operation</summary>
		public override System.Object Clone() {
			
			PartnerLinks c= new  PartnerLinks(_elementName);
			// Each PartnerLink is cloned on its own, so the copy's list shares no items with this
			// one.
			foreach(PartnerLink e in m_PartnerLink){
				c.m_PartnerLink.Add((PartnerLink)e.Clone()); 
			}
			
			foreach(LiquidTechnologies.LtXmlLib5.Element e in m_AnyElement ){
				c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)e.Clone()); 
			}

			if (_anyAttributes != null) {
				c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			}

			return c;
		}

		protected override string TargetNamespace { 
			get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}		
		/// <summary>
		/// The property is read-only, so the list instance stays fixed and callers change only its
		/// contents.
		/// </summary>
		public PartnerLinkCol PartnerLink {
			get { 
				return m_PartnerLink;
			}
		}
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
		/// PartnerLink comes before AnyElement in this array, which makes the typed children come
		/// before the wildcard content, in sequence order.
		/// </summary>
		static PartnerLinks()
		{

			// information about this member"s parent
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,
				"PartnerLinks", 
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null, 
				true,
				false);

			// information about the elements contained in this class
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
				 new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol(
				 					"PartnerLink", 
				 					"http://www.wfmc.org/2004/XPDL2.0alpha",
				 					(System.Reflection.PropertyInfo) typeof(PartnerLinks).GetProperty("PartnerLink"),
				                    LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element),
				 new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(
										 "AnyElement",
										"",
										(System.Reflection.PropertyInfo) typeof(PartnerLinks).GetProperty("AnyElement"))
				};

			// information about the attributes contained in this class
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
										(System.Reflection.PropertyInfo) typeof(PartnerLinks).GetProperty("AnyAttributes"),
										true,
										"##other",
										"http://www.wfmc.org/2004/XPDL2.0alpha",
										null)
				};

		}


	}
#pragma warning restore 1591
}
