/*
 * Models one enumeration value element: a Name attribute whose whitespace is collapsed, plus
 * wildcard child elements and attributes from other namespaces. The static ElementInfo and
 * AttributeInfo arrays bind those parts to the public properties through reflection, and the base
 * class uses them to read and write XML. EnumerationValueCol is the typed list that holds these
 * items. In FromXml it takes consecutive matching sibling elements and hands the first
 * non-matching one back to its caller, so the parent can go on parsing its sequence from there. In
 * ToXml it checks its occurrence bounds and then writes each item.
 */
using System;
using System.Reflection;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// The name of the enumeration value. Also this is an XSD NCName
	/// so does not allow white space to be specified.
	/// </summary>
	public class EnumerationValue : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		#region Base Class Members
		/// <summary>
		/// Starts as an empty string in Init and is changed through Name, so a stored value has
		/// always been through whitespace collapsing.
		/// </summary>
		protected string  m_Name;

		protected ElementCol			m_AnyElement;

		protected AttributeCol			_anyAttributes;
		
		public EnumerationValue()                                                               { Init();}
		public EnumerationValue(string elementName)	{ Init(); _elementName = elementName; }
		/// <summary>
		/// Both constructors call this first, so the named constructor's argument overwrites the
		/// default element name set at the end.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			 m_Name = "";
			 m_AnyElement = new ElementCol("" ,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			 _anyAttributes = new	AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "EnumerationValue";
		}


		/// <summary>
		/// The copy gets fresh collections from its own Init, so the cloned child elements go into
		/// a separate list and the two objects share no element list.
		/// </summary>
		public override object Clone() 
		{
			EnumerationValue c = new EnumerationValue(_elementName);
			c.m_Name = m_Name;
			foreach (Element var in m_AnyElement) c.m_AnyElement.Add((Element) var.Clone());
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return(c);
		}
		
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		#endregion
		#region Class Specific Code
		
		public string Name 
		{
			get { return m_Name; }
			// Collapsing follows the XML Schema rule: runs of whitespace become one space and the
			// ends are trimmed, so "  Loan   Rejected " is stored as "Loan Rejected".
			set { value = WhitespaceUtils.Collapse(value); m_Name = value; }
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
				
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "EnumerationValue", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		

		
		/// <summary>
		/// The only child particle is the wildcard, so every child element of an EnumerationValue
		/// lands in AnyElement.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{ new ElementInfoSeqUntpdCol("AnyElement", "", typeof(EnumerationValue).GetProperty("AnyElement")) };
		
		/// <summary>
		/// Name is mapped as a plain string attribute with the same collapse rule the setter
		/// applies, and any other attributes fall through to AnyAttributes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{ new AttributeInfoPrimitive("Name", "", typeof(EnumerationValue).GetProperty("Name"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "",	-1), null),			 new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EnumerationValue).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
		#endregion
	}
	/// <summary>
	/// The strongly typed collection for class EnumerationValue
	/// </summary>
	public class EnumerationValueCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		/// <summary>
		/// The occurrence bounds are stored for ValidateCount during ToXml, and the Clone below
		/// passes them on unchanged.
		/// </summary>
		internal EnumerationValueCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) { _targetNamespace = targetNamespace; _elementName = elementName; _minOccurs = minOccurs; _maxOccurs = maxOccurs; }
		public EnumerationValue	Add(EnumerationValue newCls)	{ base.Add(newCls); return(newCls); }
		/// <summary>
		/// The new item takes the collection's element name, not the class default, so it is
		/// written under the same tag as its siblings.
		/// </summary>
		public EnumerationValue	Add()							{ EnumerationValue newCls = new EnumerationValue(_elementName); base.Add(newCls); return(newCls); }
		public void				Insert(int index, EnumerationValue obj)	{ _coll.Insert(index, obj); }
		public EnumerationValue	this[int index]					{ get { return((EnumerationValue)_coll[index]); } }

		public override object Clone() 
		{
			EnumerationValueCol newCol = new EnumerationValueCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (EnumerationValue var in _coll) newCol.Add((EnumerationValue) var.Clone());
			return(newCol);
		}
		
		/// <summary>
		/// Serialize the collection of EnumerationValue from a strongly typed object model to XML.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
			// Each item is written in the collection's target namespace, with namespace
			// registration turned off for the individual items.
			foreach (EnumerationValue var in _coll) ToXml(var.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		/// <summary>
		/// Deserialize the collection of EnumerationValue from XML to a strongly typed object model.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Non-element nodes are skipped by the check below. Matching stops at the first
			// element whose name or namespace differs. For the children EnumerationValue,
			// EnumerationValue, Other, two items are added and Other is returned, or null if the
			// siblings run out first.
			for(; xmlChild != null; xmlChild = MoveNextSiblingElement(xmlChild))
			if (xmlChild.NodeType == XmlNodeType.Element)
			{
				if (!DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) break;
				EnumerationValue newObj = new EnumerationValue(_elementName);
				// The new item's own contents are parsed starting at the first element among the
				// child's children.
				XmlObjectBase.FromXml(newObj.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
				base.Add(newObj);
			} 
			return(xmlChild);
		}
		
		protected override string TargetNamespace { get { return _targetNamespace; } }
		public override string Namespace			{ get { return _targetNamespace; } }
	}
}
