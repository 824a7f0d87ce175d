/*
 * Represents the PackageHeader element of the XPDL 2.0 alpha namespace as an object that LtXmlLib5
 * reads and writes through reflection. The type constructor builds static tables once. They list
 * the child elements in sequence order: the mandatory XPDLVersion, Vendor and Created, then five
 * optional class elements, then an open collection for elements from other namespaces, plus an
 * open attribute set. Init gives each instance non-null mandatory children, null optional children
 * and empty wildcard collections. Clone stores each child's own Clone result. The setters reject
 * null only for the mandatory children.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class PackageHeader : XmlCommonBase
	{
		/// <summary>
		/// Mandatory children. Init creates them, and their setters refuse null, so they stay
		/// non-null unless Clone copies a null.
		/// </summary>
		protected XPDLVersion m_XPDLVersion;
		protected Vendor m_Vendor;
		protected Created m_Created;
		/// <summary>
		/// Optional children. Null marks the element as not set, and Init starts them all at null.
		/// </summary>
		protected Description m_Description;
		protected Documentation m_Documentation;
		protected PriorityUnit m_PriorityUnit;
		protected CostUnit m_CostUnit;
		protected VendorExtensions m_VendorExtensions;
		/// <summary>
		/// Elements from namespaces other than the target, bound to the last entry of the element
		/// table.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		/// <summary>
		/// Shared by all instances. The static constructor fills these, and ClassInfo,
		/// ClassElementInfo and ClassAttributeInfo return them.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		public PackageHeader() :base()
		{
			Init();
		}
		/// <summary>
		/// Init resets _elementName to "PackageHeader", so the caller's name is assigned after
		/// Init, or it would be overwritten.
		/// </summary>
		public PackageHeader(string elementName) :base()
		{
			Init();
			_elementName = elementName;
		}
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			m_XPDLVersion = new XPDLVersion("XPDLVersion");
			m_Vendor = new Vendor("Vendor");
			m_Created = new Created("Created");
			m_Description = null;
			m_Documentation = null;
			m_PriorityUnit = null;
			m_CostUnit = null;
			m_VendorExtensions = null;
			// The wildcard collections are built from TargetNamespace, so they follow whatever
			// that property returns.
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", TargetNamespace, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", TargetNamespace);
			_elementName = "PackageHeader";
		}

		/// <summary>
		/// The copy's constructor has already run Init and created default mandatory children. Each
		/// field is cleared first so that a null in the source stays null in the copy instead of
		/// keeping that default. Non-null children are replaced by their own Clone result rather
		/// than shared by reference.
		/// </summary>
		public override object Clone()
		{
			var cls = new PackageHeader(_elementName);
			cls.m_XPDLVersion = null;
			if (m_XPDLVersion != null) cls.m_XPDLVersion = (XPDLVersion) (m_XPDLVersion.Clone());
			cls.m_Vendor = null;
			if (m_Vendor != null) cls.m_Vendor = (Vendor) (m_Vendor.Clone());
			cls.m_Created = null;
			if (m_Created != null) cls.m_Created = (Created) (m_Created.Clone());
			cls.m_Description = null;
			if (m_Description != null) cls.m_Description = (Description) (m_Description.Clone());
			cls.m_Documentation = null;
			if (m_Documentation != null) cls.m_Documentation = (Documentation) (m_Documentation.Clone());
			cls.m_PriorityUnit = null;
			if (m_PriorityUnit != null) cls.m_PriorityUnit = (PriorityUnit) (m_PriorityUnit.Clone());
			cls.m_CostUnit = null;
			if (m_CostUnit != null) cls.m_CostUnit = (CostUnit) (m_CostUnit.Clone());
			cls.m_VendorExtensions = null;
			if (m_VendorExtensions != null) cls.m_VendorExtensions = (VendorExtensions) (m_VendorExtensions.Clone());
			LiquidTechnologies.LtXmlLib5.Element oVal;
			// The copy's collection starts empty from Init, so each source element's clone is
			// appended to it in the same order.
			foreach (LiquidTechnologies.LtXmlLib5.Element oVal_loopVariable in m_AnyElement)
			{
				oVal = oVal_loopVariable;
				cls.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) (oVal.Clone()));
			}

			// The attribute set is replaced as a whole by the clone, not merged into the one Init
			// created.
			cls._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) (_anyAttributes.Clone());
			return cls;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public XPDLVersion XPDLVersion
		{
			get
			{
				return m_XPDLVersion;
			}
			set
			{
				// Throw_IfPropertyIsNull runs before the assignment, so a null value leaves the
				// old child in place.
				Throw_IfPropertyIsNull(value, "XPDLVersion");
				m_XPDLVersion = value;
			}
		}
		public Vendor Vendor
		{
			get
			{
				return m_Vendor;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "Vendor");
				m_Vendor = value;
			}
		}
		public Created Created
		{
			get
			{
				return m_Created;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "Created");
				m_Created = value;
			}
		}
		public Description Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				// Null is accepted here because the element is optional. Both branches store
				// value.
				if (value == null) m_Description = null;
				else m_Description = value;
			}
		}
		public Documentation Documentation
		{
			get
			{
				return m_Documentation;
			}
			set
			{
				if (value == null) m_Documentation = null;
				else m_Documentation = value;
			}
		}
		public PriorityUnit PriorityUnit
		{
			get
			{
				return m_PriorityUnit;
			}
			set
			{
				if (value == null) m_PriorityUnit = null;
				else m_PriorityUnit = value;
			}
		}
		public CostUnit CostUnit
		{
			get
			{
				return m_CostUnit;
			}
			set
			{
				if (value == null) m_CostUnit = null;
				else m_CostUnit = value;
			}
		}
		public VendorExtensions VendorExtensions
		{
			get
			{
				return m_VendorExtensions;
			}
			set
			{
				if (value == null) m_VendorExtensions = null;
				else m_VendorExtensions = value;
			}
		}
		/// <summary>
		/// There is no setter. Callers change the contents of the collection itself, and only Init
		/// and Clone replace the field.
		/// </summary>
		public LiquidTechnologies.LtXmlLib5.ElementCol  AnyElement
		{
			get
			{
				return m_AnyElement;
			}
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
			}
		}
		
		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
		/// <summary>
		/// The serializer works on the object returned here, which is the instance itself.
		/// </summary>
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
		{
			return this;
		}

		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get
			{
				return (ms_parentElementInfo);
			}
		}
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get
			{
				return (ms_elementInfo);
			}
		}
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return (ms_attributeInfo);
			}
		}
		/// <summary>
		/// Runs once per type. The order of the element table is the order of the XML sequence.
		/// Each entry binds an element name to a property found by name with GetProperty, which
		/// returns null if the string no longer matches a property name.
		/// </summary>
		static PackageHeader()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "PackageHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("XPDLVersion", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("XPDLVersion"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(XPDLVersion),false), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("Vendor", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("Vendor"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(Vendor),false), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("Created", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("Created"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(Created),false), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("Description"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(Description)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Documentation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("Documentation"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(Documentation)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("PriorityUnit", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("PriorityUnit"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(PriorityUnit)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("CostUnit", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("CostUnit"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(CostUnit)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("VendorExtensions", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("VendorExtensions"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(VendorExtensions)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(PackageHeader).GetProperty("AnyElement"))};
			// One wildcard entry: any attribute from a namespace other than the target is kept in
			// AnyAttributes.
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(PackageHeader).GetProperty("AnyAttributes"),true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
		}
	}
}
