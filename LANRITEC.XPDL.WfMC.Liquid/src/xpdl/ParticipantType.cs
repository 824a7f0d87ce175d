namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	using System;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
#pragma warning disable 1591

	/// <summary>
	/// Binds the ParticipantType element: one enum Type attribute plus wildcard elements and
	/// attributes from namespaces other than the XPDL target namespace.
	/// </summary>
	public class ParticipantType : XmlCommonBase
	{
		
		///<summary>Represents the value of the Type XML attribute</summary>
		protected Enumerations.ParticipantType_TypeA m_Type;
		
		///<summary>Represents the wildcard element in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		
		///<summary>Represents the wildcard attribute(s) in the XML schema</summary>
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		

		// Contains information about the class structure of this content model hierarchy
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		/// <summary>
		/// These layout tables are built once in the static constructor and shared by every
		/// instance; the serializer reads them through ClassElementInfo and ClassAttributeInfo.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		

		/// <summary>Class constructor</summary>
		public ParticipantType(){
			Init();
		}
		
				
		/// <summary>Version of the class constructor that allows you to specify an element name</summary>
		/// <param name="elementName">The element name to use during serialization</param>
		public ParticipantType(String elementName) {
			Init();
			// Init sets the default element name, so the custom name has to be assigned after it
			// or it would be overwritten.
			_elementName = elementName;
		}
		

		/// <summary>Sets all the members variables of this class to their default values</summary>
		protected override void Init()
		{
			// Init is called from every constructor, so this indicator is reset whenever an
			// instance is created.
			Registration.iRegistrationIndicator = 0;
			
			
			// A new instance, or a document that never sets Type, reports RESOURCE_SET until
			// something assigns it.
			m_Type = Enumerations.ParticipantType_TypeA.RESOURCE_SET;
			

			

			// The wildcard accepts zero or more elements (-1 means no upper limit) from any
			// namespace except the XPDL target namespace.
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha"
				, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other"
				, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "ParticipantType";
		}

		/// <summary>Performs a deep clone operation</summary>
		public override System.Object Clone() {
			
			// The copy is created with this instance's element name, so a renamed element keeps
			// its name in the clone.
			ParticipantType c= new  ParticipantType(_elementName);
			c.m_Type = m_Type;
			
			// Each wildcard element is cloned on its own, so editing the copy never changes this
			// instance's extra content.
			foreach(LiquidTechnologies.LtXmlLib5.Element e in m_AnyElement ){
				c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)e.Clone()); 
			}

			// Init always creates this collection, but it is a protected field that a subclass
			// could set to null, so it is checked before cloning.
			if (_anyAttributes != null) {
				c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			}

			return c;
		}

		protected override string TargetNamespace { 
			get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}		
		public Enumerations.ParticipantType_TypeA Type {
			get { 
				return m_Type;
			}
			set { 
				m_Type = value;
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
		/// The order of the entries in these arrays is the order the serializer uses, so reordering
		/// them changes the XML output.
		/// </summary>
		static ParticipantType()
		{

			// information about this member"s parent
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,
				"ParticipantType", 
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null, 
				true,
				false);

			// information about the elements contained in this class
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
				 new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol(
										 "AnyElement",
										"",
										(System.Reflection.PropertyInfo) typeof(ParticipantType).GetProperty("AnyElement"))
				};

			// information about the attributes contained in this class
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum(
									"Type",
									"",
									(System.Reflection.PropertyInfo) typeof(ParticipantType).GetProperty("Type"),
									(System.Reflection.MethodInfo) typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ParticipantType_TypeAFromString"),
									(System.Reflection.MethodInfo) typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ParticipantType_TypeAToString"),
                  null),
				 new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
										(System.Reflection.PropertyInfo) typeof(ParticipantType).GetProperty("AnyAttributes"),
										true,
										"##other",
										"http://www.wfmc.org/2004/XPDL2.0alpha",
										null)
				};

		}


	}
#pragma warning restore 1591
}
