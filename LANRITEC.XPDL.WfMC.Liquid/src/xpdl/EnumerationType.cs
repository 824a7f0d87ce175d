using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// The type can be ENUMERATION or STRING. The ENUMERATION type is similar to an enumeration in Pascal, C++, C#, Java or the schema.Enum type in XML Schema. In the more limited computer science sense, ENUMERATION is also constrained : this means that each member of the ENUMERATION can be unambiguously ordered within the list (the first EenumerationValue child element is declared representing the first, the last of these the last and returning the order will be as declared). This is useful for this type for reporting and queries - for example to report the loan Record in "rejected" and "successfully Investigated" status. If sorted ASCENDING by loan record status, then even if alphabetically the "rejected" records are first - they are actually the "last" as "rejected" was the last EnumerationValue child element declared. Similarly queries can be performed, such as bring back all loan records that are not included in a specific set of EnumerationValues.
	/// </summary>
	public class EnumerationType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		#region Base Class Members
		/// <summary>
		/// Holds one or more EnumerationValue children; the declared order is meaningful, since the
		/// first declared value sorts first.
		/// </summary>
		protected EnumerationValueCol   m_EnumerationValue;

		protected ElementCol			m_AnyElement;

		protected AttributeCol			_anyAttributes;
		
		public EnumerationType()                                                               { Init();}
		public EnumerationType(string elementName)	{ Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			 // Minimum 1, maximum -1 (unbounded): writing an EnumerationType with no values fails
			 // the count check in the collection's ToXml.
			 m_EnumerationValue = new EnumerationValueCol("EnumerationValue","http://www.wfmc.org/2004/XPDL2.0alpha",1,-1);
			 m_AnyElement = new ElementCol("" ,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			 _anyAttributes = new	AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "EnumerationType";
		}


		/// <summary>
		/// Deep copy that keeps the order of the enumeration values, which matters because their
		/// position defines their ordering.
		/// </summary>
		public override object Clone() 
		{
			EnumerationType c = new EnumerationType(_elementName);
			foreach (EnumerationValue var in m_EnumerationValue) c.m_EnumerationValue.Add((EnumerationValue) var.Clone());
			foreach (Element var in m_AnyElement) c.m_AnyElement.Add((Element) var.Clone());
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return(c);
		}
		
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		#endregion
		#region Class Specific Code
		/// <summary>
		/// Read-only: callers add, insert or remove through the collection, so the instance created
		/// in Init is never replaced.
		/// </summary>
		public EnumerationValueCol EnumerationValue {get { return(m_EnumerationValue); } }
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
				
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "EnumerationType", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		

		
		/// <summary>
		/// The values must come before any extension elements, because reading stops the value
		/// collection at the first child whose name does not match.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{ new ElementInfoSeqClsCol("EnumerationValue", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EnumerationType).GetProperty("EnumerationValue"), XmlObjectBase.XmlElementType.Element),			 new ElementInfoSeqUntpdCol("AnyElement", "", typeof(EnumerationType).GetProperty("AnyElement")) };
		
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{ new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EnumerationType).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
		#endregion
	}
}
