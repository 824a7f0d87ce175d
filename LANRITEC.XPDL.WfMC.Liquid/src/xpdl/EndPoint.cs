using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// The EndPoint element specifies where a process invocation request should be sent (if synchronous) or where the result of the invocation should be delivered (if asynchronous). WSDL allows for message-level addressing but this is not defined/expected to be used at this level. There is not expected to be much detail at this level - as name spaces are defined the content of this element may become quite complex. But as yet XPDL does not mandate much. Essentially the WSDL file is specified and this allows the human user to see where the information will be going.
	/// </summary>
	public class EndPoint : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		#region Base Class Members
		/// <summary>
		/// Paired with m_IsValidEndPointType; the enum value is only readable while that flag is
		/// true, so an optional attribute can be absent without a sentinel enum member.
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType m_EndPointType;
		protected bool m_IsValidEndPointType;
		
		protected ExternalReference m_ExternalReference;

		protected ElementCol			m_AnyElement;

		protected AttributeCol			_anyAttributes;
		
		public EndPoint()                                                               { Init();}
		/// <summary>
		/// Init runs first and sets the default name, so the name passed here overrides it;
		/// collections use this to give items the name they were read under.
		/// </summary>
		public EndPoint(string elementName)	{ Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			 m_EndPointType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType.WSDL;
			 m_IsValidEndPointType = true;
			 m_ExternalReference = new LANRITEC.XPDL.WfMC.Liquid.xpdl .ExternalReference("ExternalReference");
			 // Holds any number of elements from namespaces other than the target one (minimum 0,
			 // maximum -1 for unbounded), so unknown extensions survive a read and write.
			 m_AnyElement = new ElementCol("" ,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			 // Keeps attributes from other namespaces that the schema does not name, so they are
			 // written back unchanged.
			 _anyAttributes = new	AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "EndPoint";
		}


		/// <summary>
		/// Deep copy: the external reference, each extra element and the extra attribute collection
		/// are cloned, so editing the copy leaves this object alone.
		/// </summary>
		public override object Clone() 
		{
			EndPoint c = new EndPoint(_elementName);
			c.m_EndPointType = m_EndPointType;
			c.m_IsValidEndPointType = m_IsValidEndPointType;
			c.m_ExternalReference = null;
			if(m_ExternalReference != null) c.m_ExternalReference = (LANRITEC.XPDL.WfMC.Liquid.xpdl .ExternalReference) m_ExternalReference.Clone();
			foreach (Element var in m_AnyElement) c.m_AnyElement.Add((Element) var.Clone());
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return(c);
		}
		
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		#endregion
		#region Class Specific Code
		
		/// <summary>
		/// Process invocation can only be via WSDL.
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType EndPointType 
		{
			get
			{
				// Reading the type after the flag was cleared throws instead of returning the WSDL
				// default, so callers must check IsValidEndPointType first.
				if (!m_IsValidEndPointType) throw new LtInvalidStateException("The Property EndPointType is not valid. Set EndPointTypeValid = true"); 
				return m_EndPointType;
			}
			// Any assignment marks the attribute as present again.
			set { m_EndPointType = value; m_IsValidEndPointType = true; }
		}
		
		public bool IsValidEndPointType 
		{
			get {	return m_IsValidEndPointType; }
			// A change in either direction resets the value to WSDL first; the setter it calls
			// sets the flag to true, so the flag is then assigned last to hold the requested
			// value.
			set { if(value != m_IsValidEndPointType) { EndPointType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType.WSDL; m_IsValidEndPointType = value; } }
		}
		
		/// <summary>
		/// This points to where the WSDL file resides that declares the interface of the Application being invoked.
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.xpdl .ExternalReference ExternalReference
		{
			get { return m_ExternalReference; } 
			// Null is rejected because the element is mandatory in the sequence map below.
			set { Throw_IfPropertyIsNull(value, "ExternalReference"); m_ExternalReference = value; }
		}
		
		public ElementCol AnyElement
		{
			get {	return m_AnyElement; }
		}

		public AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		
		public override string Namespace			{ get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public override XmlObjectBase GetBase() { return this; }
		#endregion	
		#region Liquid Technologies internal Stuff
		protected override ParentElementInfo ClassInfo { get {return ms_parentElementInfo;} }
		protected override ElementInfo[] ClassElementInfo { get {return ms_elementInfo;} }
		protected override AttributeInfo[] ClassAttributeInfo { get {return ms_attributeInfo;} }
				
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "EndPoint", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		

		
		/// <summary>
		/// Order here is the order of child elements on write and the order expected on read:
		/// ExternalReference first, then the extension elements.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{ new ElementInfoSeqClsMnd("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndPoint).GetProperty("ExternalReference"), XmlObjectBase.XmlElementType.Element,typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl .ExternalReference),false),			 new ElementInfoSeqUntpdCol("AnyElement", "", typeof(EndPoint).GetProperty("AnyElement")) };
		
		/// <summary>
		/// The attribute defaults to "WSDL" after whitespace collapse, and the From/To string
		/// methods on Enumerations convert between text and enum.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{ new AttributeInfoEnum("EndPointType", "", typeof(EndPoint).GetProperty("EndPointType"), typeof(EndPoint).GetProperty("IsValidEndPointType"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("EndPoint_EndPointTypeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("EndPoint_EndPointTypeToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WSDL")),			 new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndPoint).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
		#endregion
	}
}
