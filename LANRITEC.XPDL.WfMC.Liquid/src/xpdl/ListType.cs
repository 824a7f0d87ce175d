/*
 * Models an XML element that holds exactly one type definition, chosen from nine alternatives,
 * plus any extra attributes from other namespaces. Each public option setter first calls
 * ClearChoice, which nulls all nine slots and records the chosen element name, and only then
 * stores the new value. Clone rebuilds the same state by copying fields directly and deep-cloning
 * whichever option is set, recursing when the option is itself a ListType. The static element and
 * attribute tables bind XML names to these properties by reflecting on their names, and the class
 * hands them to its base class as its class information.
 */
using LiquidTechnologies.LtXmlLib5;
using System.Reflection;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public  class ListType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
   		/// <summary>
   		/// Nine option slots for the choice; when changed only through the property setters, at
   		/// most one of them is non-null at a time.
   		/// </summary>
   		protected BasicType  m_BasicType;
		protected DeclaredType  m_DeclaredType;
		protected SchemaType  m_SchemaType;
		protected ExternalReference  m_ExternalReference;
		protected RecordType  m_RecordType;
		protected UnionType  m_UnionType;
		protected EnumerationType  m_EnumerationType;
		protected ArrayType  m_ArrayType;
		protected ListType  m_ListType;
   		/// <summary>
   		/// Element name of the option currently set, or "" when none is set; ChoiceSelectedElement
   		/// returns it.
   		/// </summary>
   		protected string _validElement;
		/// <summary>
		/// Holds attributes matched by the XML Schema "##other" wildcard, meaning attributes from
		/// namespaces other than the XPDL one.
		/// </summary>
		protected AttributeCol _anyAttributes;
        #region Constructors
		public ListType()
		{
			Init();
		}

        public ListType(string elementName)
        {
            // Init runs first because it assigns the default "ListType" to _elementName, which
            // would otherwise overwrite the caller's name.
            Init();
			_elementName = elementName;
		}

		protected override void Init()
        {
            // This is a static field, so every Init of this or the sibling classes resets it to 0
            // for the whole program.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator =0;
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			// Each instance gets its own collection, so attributes added to one object never
			// appear on another.
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ListType";
			_validElement = "";
		}		

		// We need a method to clear the option selections when we are in a choice relationship and
		// we make a selection. We need to deselect any previous option groups.
		protected void ClearChoice(string selectedElement)
        {
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			// For example, after BasicType = b and then DeclaredType = d, m_BasicType is null and
			// this field reads "DeclaredType". If DeclaredType is then set to null, all nine slots
			// are null and this field is "".
			_validElement = selectedElement;
		}
		#endregion
        
	public override object Clone()
    {
		// The constructor runs Init, which resets the registration indicator and builds an
		// attribute collection that the copy below replaces.
		ListType c = new ListType(_elementName);
		c.m_BasicType = null;
		// Each option is cloned through its own Clone and cast back to its type, so the copy
		// shares no child objects with the source.
		if (m_BasicType!=null) c.m_BasicType =(BasicType) m_BasicType.Clone();
		c.m_DeclaredType = null;
		if (m_DeclaredType!=null) c.m_DeclaredType =(DeclaredType) m_DeclaredType.Clone();
		c.m_SchemaType = null;
		if (m_SchemaType!=null) c.m_SchemaType =(SchemaType) m_SchemaType.Clone();
		c.m_ExternalReference = null;
		if (m_ExternalReference!=null) c.m_ExternalReference =(ExternalReference) m_ExternalReference.Clone();
		c.m_RecordType = null;
		if (m_RecordType!=null) c.m_RecordType =(RecordType) m_RecordType.Clone();
		c.m_UnionType = null;
		if (m_UnionType!=null) c.m_UnionType =(UnionType) m_UnionType.Clone();
		c.m_EnumerationType = null;
		if (m_EnumerationType!=null) c.m_EnumerationType =(EnumerationType) m_EnumerationType.Clone();
		c.m_ArrayType = null;
		if (m_ArrayType!=null) c.m_ArrayType =(ArrayType) m_ArrayType.Clone();
		c.m_ListType = null;
		if (m_ListType!=null) c.m_ListType =(ListType) m_ListType.Clone();
		// The field is copied directly rather than through a setter, so the copy keeps the
		// source's selected element name exactly, even "".
		c._validElement = _validElement;
		c._anyAttributes =(AttributeCol) _anyAttributes.Clone();
		return c;
	}

	protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha";  } }
 
		public 	BasicType  BasicType
		{
			get { return m_BasicType; }
			set
            {
			    // ClearChoice must run before the assignment, because it nulls every slot. In the
			    // reverse order, the value just stored would be wiped.
			    ClearChoice(value==null ? "" : "BasicType");
				if (value == null) m_BasicType = null; else m_BasicType = value;
			}
		}
		         
		public 	DeclaredType  DeclaredType
		{
			get { return m_DeclaredType; }
			set
            {
			    ClearChoice(value==null ? "" : "DeclaredType");
				if (value == null) m_DeclaredType = null; else m_DeclaredType = value;
			}
		}
		         
		public 	SchemaType  SchemaType
		{
			get { return m_SchemaType; }
			set
            {
			    ClearChoice(value==null ? "" : "SchemaType");
				if (value == null) m_SchemaType = null; else m_SchemaType = value;
			}
		}
		         
		public 	ExternalReference  ExternalReference
		{
			get { return m_ExternalReference; }
			set
            {
			    ClearChoice(value==null ? "" : "ExternalReference");
				if (value == null) m_ExternalReference = null; else m_ExternalReference = value;
			}
		}
		         
		public 	RecordType  RecordType
		{
			get { return m_RecordType; }
			set
            {
			    ClearChoice(value==null ? "" : "RecordType");
				if (value == null) m_RecordType = null; else m_RecordType = value;
			}
		}
		         
		public 	UnionType  UnionType
		{
			get { return m_UnionType; }
			set
            {
			    ClearChoice(value==null ? "" : "UnionType");
				if (value == null) m_UnionType = null; else m_UnionType = value;
			}
		}
		         
		public 	EnumerationType  EnumerationType
		{
			get { return m_EnumerationType; }
			set
            {
			    ClearChoice(value==null ? "" : "EnumerationType");
				if (value == null) m_EnumerationType = null; else m_EnumerationType = value;
			}
		}
		         
		public 	ArrayType  ArrayType
		{
			get { return m_ArrayType; }
			set
            {
			    ClearChoice(value==null ? "" : "ArrayType");
				if (value == null) m_ArrayType = null; else m_ArrayType = value;
			}
		}
		         
		/// <summary>
		/// The property is named ListTypeA because C# forbids a member named like its enclosing
		/// type. The element table still maps the XML name "ListType" to it, and the setter records
		/// "ListType".
		/// </summary>
		public 	ListType  ListTypeA
		{
			get { return m_ListType; }
			set
            {
			    ClearChoice(value==null ? "" : "ListType");
				if (value == null) m_ListType = null; else m_ListType = value;
			}
		}
		         

        // Choice support property
        public string ChoiceSelectedElement
        {
            // Returns "" after construction, or after any option has been set to null.
            get { return _validElement; }
        }
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        
        public override XmlObjectBase GetBase() {   return this;    }

        #region class info
        // class information, element information and attribute information. This is all
        // static information and does not depend upon a particular instance of the class.
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		/// <summary>
		/// Marks the class as a choice group and passes null where Location passes its Text
		/// property.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "ListType", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		protected override ElementInfo [] ClassElementInfo { get { return  ms_elementInfo; } }
        /// <summary>
        /// Each entry binds an XML element name to a property looked up by its name string. If a
        /// property is renamed without updating this string, GetProperty returns null for that
        /// entry.
        /// </summary>
        private static ElementInfo [] ms_elementInfo = new ElementInfo[]{
			new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("BasicType"), XmlElementType.Element, typeof(BasicType)),
			new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("DeclaredType"), XmlElementType.Element, typeof(DeclaredType)),
			new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("SchemaType"), XmlElementType.Element, typeof(SchemaType)),
			new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("ExternalReference"), XmlElementType.Element, typeof(ExternalReference)),
			new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("RecordType"), XmlElementType.Element, typeof(RecordType)),
			new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("UnionType"), XmlElementType.Element, typeof(UnionType)),
			new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("EnumerationType"), XmlElementType.Element, typeof(EnumerationType)),
			new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("ArrayType"), XmlElementType.Element, typeof(ArrayType)),
			new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("ListTypeA"), XmlElementType.Element, typeof(ListType)),
		};
		protected override AttributeInfo [] ClassAttributeInfo { get { return  ms_attributeInfo; } }
        /// <summary>
        /// The single wildcard entry maps to AnyAttributes. Its lookup uses the property name, so
        /// renaming that property breaks the binding.
        /// </summary>
        private static AttributeInfo [] ms_attributeInfo = new AttributeInfo[]{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ListType).GetProperty("AnyAttributes"), true,"##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};
        #endregion
	}

}
