using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	///
	/// A BusinessRule refers to a rule by its name and location
	/// </summary>
	///
	/// <remarks>
	/// Required Child Element 'RuleName'.
	/// Required Child Element 'Location'.
	/// Optional Child Element 'AnyElement'.
	/// Attribute 'AnyAttributes' is only used in Xml Parsing and is not intended for
	/// End-User Use
	/// </remarks>
	public class BusinessRule : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		/// <summary>
		///
		/// </summary>
		///
		/// <remarks>
		/// Required.
		/// </remarks>
		protected RuleName m_RuleName;
		/// <summary>
		/// Required child; Init always creates it, so a new BusinessRule already holds an empty
		/// RuleName and Location.
		/// </summary>
		protected Location m_Location;
		/// <summary>
		/// Holds child elements from namespaces other than the XPDL one, kept so that they survive
		/// a read and write round trip.
		/// </summary>
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		#region Class Internal Schema Infomation Declarations

		/// <summary>
		/// Schema metadata shared by every instance and filled once by the static constructor; the
		/// serializer reads it through ClassInfo, ClassElementInfo and ClassAttributeInfo.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo ;
		private static AttributeInfo[] ms_attributeInfo ;

		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public BusinessRule()
		{
			Init();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="elementName">The name of this element.</param>
		public BusinessRule(string elementName)
		{
			// Init sets the default element name, so the caller's name has to be assigned after it
			// or it would be overwritten.
			Init();
			_elementName = elementName;
		}
		/// <summary>
		/// Initializes the Element Object
		/// </summary>
		protected override void Init()
		{
			// Builds fresh child objects and collections, so a call to Init discards any existing
			// content.
			Registration.iRegistrationIndicator = 0;

			m_RuleName = new LANRITEC.XPDL.WfMC.Liquid.xpdl.RuleName("RuleName");
			m_Location = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Location("Location");
			// Accepts zero to any number of foreign elements (minOccurs 0, maxOccurs -1),
			// restricted to namespaces other than the XPDL one.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = @"BusinessRule";
		}

		/// <summary>
		/// Deep Clone an element
		/// </summary>
		/// <returns>The cloned object</returns>
		public override object Clone()
		{
			// The clone keeps this instance's element name, not the default "BusinessRule".
			LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule clone = new LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule(this._elementName);

			// Each child is reset and then cloned only when present, so a null child stays null in
			// the copy instead of getting the fresh default from the constructor.
			clone.m_RuleName = null;
			if (m_RuleName != null) clone.m_RuleName = (LANRITEC.XPDL.WfMC.Liquid.xpdl.RuleName)m_RuleName.Clone();
			clone.m_Location = null;
			if (m_Location != null) clone.m_Location = (LANRITEC.XPDL.WfMC.Liquid.xpdl.Location)m_Location.Clone();

			// The foreign elements are cloned one by one into the collection the constructor
			// created, so the copy shares no children with the original.
			foreach (Element any in m_AnyElement)
			{
				clone.m_AnyElement.Add((Element)any.Clone());
			}

			clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return clone;
		}

		/// <summary>
		/// The Targetnamespace for this class - used for PropertyChanged Events
		/// </summary>
		protected override string TargetNamespace
		{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		/// <summary>
		///
		/// </summary>
		///
		/// <remarks>
		/// Required.
		/// </remarks>
		public  LANRITEC.XPDL.WfMC.Liquid.xpdl.RuleName RuleName
		{
			set
			{
				// The name is forced to "RuleName" so that the child serializes under the tag the
				// schema expects, whatever name it was built with.
				base.Throw_IfPropertyIsNull(value, "RuleName");
				if (value != null) base.SetElementName(value, "RuleName");
				m_RuleName = value;
			}
			get {return m_RuleName;}

		}
		public  LANRITEC.XPDL.WfMC.Liquid.xpdl.Location Location
		{
			set
			{
				// Same renaming as RuleName: the assigned object always serializes as "Location".
				base.Throw_IfPropertyIsNull(value, "Location");
				if (value != null) base.SetElementName(value, "Location");
				m_Location = value;
			}
			get {return m_Location;}

		}
		public ElementCol AnyElement
		{
			get {return m_AnyElement;}
		}
		public AttributeCol AnyAttributes
		{
			get {return _anyAttributes; }
		}

		///<summary>Gets the Namespace of this element</summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the generic XmlObject underlying this typed wrapper
		/// </summary>
		/// <returns>An object encapsulating this element.</returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#region Virtual Methods

		#region Class Info Methods
		/// <summary>Gets the Type Information for this class</summary>
		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
		/// <summary>Gets the Array of Child Element Infomation for this class</summary>
		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		/// <summary>Gets the Array of Child Attribute Infomation for this class</summary>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}


		#endregion
		#endregion

		static BusinessRule()
		{
			ms_parentElementInfo = new ParentElementInfo(
				XmlElementGroupType.Sequence,
				XmlElementType.Element,
				"BusinessRule",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null,
				true,
				false);

			 // The order of this array follows the schema sequence RuleName, Location, then
			 // foreign elements; parsing and writing follow it, so it must not be reordered.
			 ms_elementInfo = new ElementInfo[]{
				new ElementInfoSeqClsMnd("RuleName", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule).GetProperty("RuleName"), XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.RuleName), false ),
				new ElementInfoSeqClsMnd("Location", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule).GetProperty("Location"), XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Location), false ),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule).GetProperty("AnyElement"))};

			ms_attributeInfo = new AttributeInfo[]{
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };

		}
	} // End LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule Class

} // End namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
