/*
 * Defines a sequence group made of one Association element followed by any number of elements from
 * other namespaces, plus the collection type that holds repeated groups. The group describes its
 * contents through static reflection metadata. The collection drives serialization itself: it
 * checks its count and writes each group in order, and when reading it creates groups one at a
 * time until a group consumes no input.
 */
using System;
using System.Xml;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Associations_Group : XmlCommonBase
	{
		protected Association m_Association;
		
		protected ElementCol m_AnyElement;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public Associations_Group() { Init(); }
		public Associations_Group(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// A default Association is created up front, so a new group already has its mandatory
			// element and the property never starts out null.
			m_Association = new Association("Association");
			m_AnyElement = new ElementCol("","##other","http://www.wfmc.org/2004/XPDL2.0alpha",  0,  -1);
			_elementName = "Associations_Group";
		}
	
		public override Object Clone()
		{
			Associations_Group cCls = new Associations_Group(_elementName);
			
			// The copy's default Association is replaced either with a deep clone of the source's
			// Association or with null if the source field is null.
			cCls.m_Association = null;
			if(m_Association != null)
				cCls.m_Association = (Association)((XmlObjectBase)m_Association).Clone();
			foreach(Element c in m_AnyElement)
				cCls.m_AnyElement.Add((Element)((XmlObjectBase)c).Clone());
			return cCls;
		}

		protected override string TargetNamespace{get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}}
	
		/// <summary>
		/// The setter rejects null through Throw_IfPropertyIsNull, which keeps the mandatory
		/// element present.
		/// </summary>
		public Association Association{get{return m_Association;}set{Throw_IfPropertyIsNull(value,"Association");m_Association = value;}}
	
		public ElementCol AnyElement{get{return m_AnyElement;}}

		public override string Namespace{get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
	
		protected override ParentElementInfo ClassInfo{get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo{get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo{get{return ms_attributeInfo;}}
	
		static Associations_Group()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Group, "Associations_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null
				, false, false);
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsMnd("Association", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Associations_Group).GetProperty("Association")
					,XmlElementType.Element, typeof(Association), false)
				,
				new ElementInfoSeqUntpdCol("AnyElement",  "", typeof(Associations_Group).GetProperty("AnyElement"))
			};
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}
	}
    public class Associations_GroupCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{ 
		protected string _targetNamespace;
		/// <summary>
		/// The constructor is internal, so collections are created inside this assembly, as
		/// Associations.Init does. Clone later copies the names and bounds given here unchanged.
		/// </summary>
		internal Associations_GroupCol(string elementName, string targetNamespace, 
			int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs=minOccurs; _maxOccurs=maxOccurs;
		}
		public Associations_Group Add(Associations_Group newCls)
        { 
			base.Add(newCls);
			return newCls;
		}
        /// <summary>
        /// Creates a group named with the collection's element name, appends it, and returns it so
        /// the caller can fill it in.
        /// </summary>
        public Associations_Group Add()
        { 
			Associations_Group newCls = new Associations_Group(_elementName);
			base.Add(newCls);
			return newCls;
		}
		
        public override Object Clone()
        {
			Associations_GroupCol cCol = new Associations_GroupCol(_elementName, _targetNamespace, 
				_minOccurs, _maxOccurs);
			foreach(Associations_Group c in _coll)
				cCol.Add((Associations_Group)((XmlObjectBase)c).Clone());
			return cCol;
		}
		public void Insert(int index, Associations_Group obj){ _coll.Insert(index, obj); } 
	    public Associations_Group this[int index] { get { return (Associations_Group)_coll[index]; } }
	    protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The count is checked against the collection's bounds before anything is written.
			// Every group is then written with namespace registration turned off and with the
			// collection's own target namespace.
			ValidateCount(context);
			foreach(Associations_Group c in _coll)
				base.ToXml(((XmlObjectBase)c).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent,System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) 
		{ 
			Associations_Group c;
			System.Xml.XmlElement xmlOrg;
			// Each pass reads one group starting at xmlChild. If the element returned is the same
			// one passed in, the group consumed nothing, so it is dropped and the loop stops.
			// Otherwise the group is kept and reading resumes from the returned element. The
			// caller receives the first element no group took, or null once all were consumed.
			while (xmlChild != null)
			{
				c = new Associations_Group(_elementName);
				xmlOrg = FromXml(((XmlObjectBase)c).GetBase(), xmlParent, xmlChild, context);
				if(xmlOrg == xmlChild)
					break;
				base.Add(c);
				xmlChild = xmlOrg;
			}
			return xmlChild;
		}
		protected override string TargetNamespace{get{return _targetNamespace;}}
		public override string Namespace{get{return _targetNamespace;}}
	}
}
