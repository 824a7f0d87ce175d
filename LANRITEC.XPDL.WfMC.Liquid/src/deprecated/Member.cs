using System.Reflection;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class implements the Member element
	/// </summary>
	public class Member : XmlCommonBase
	{
		/// <summary>
		/// Only one of these nine fields is non-null at a time. Every choice setter goes through
		/// ClearChoice, which enforces this.
		/// </summary>
		protected BasicType m_BasicType;
		protected DeclaredType m_DeclaredType;
		protected SchemaType m_SchemaType;
		protected ExternalReference m_ExternalReference;
		protected RecordType m_RecordType;
		protected UnionType m_UnionType;
		protected EnumerationType m_EnumerationType;
		protected ArrayType m_ArrayType;
		protected ListType m_ListType;
		/// <summary>
		/// Names the choice currently held, or is "" when none is set.
		/// </summary>
		protected string _validElement;

		//--Choices---
			private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "Member", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
			/// <summary>
			/// Each entry finds its property by name through reflection. GetProperty returns null
			/// if a property is renamed, so these strings and the property names must stay
			/// identical.
			/// </summary>
			private static ElementInfo[] ms_elementInfo = new ElementInfo[] { 
				new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("BasicType"), XmlElementType.Element, typeof(BasicType)), 
				new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("DeclaredType"), XmlElementType.Element, typeof(DeclaredType)), 
				new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("SchemaType"), XmlElementType.Element, typeof(SchemaType)), 
				new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("ExternalReference"), XmlElementType.Element, typeof(ExternalReference)), 
				new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("RecordType"), XmlElementType.Element, typeof(RecordType)), 
				new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("UnionType"), XmlElementType.Element, typeof(UnionType)), 
				new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("EnumerationType"), XmlElementType.Element, typeof(EnumerationType)), 
				new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("ArrayType"), XmlElementType.Element, typeof(ArrayType)), 
				new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Member).GetProperty("ListType"), XmlElementType.Element, typeof(ListType))
			};
		//--------

		static AttributeInfo[] ms_attributeInfo = new AttributeInfo[0];

		/// <summary>
		/// Initialize the xml object with the default name and values for elements and attributes
		/// </summary>
		public Member()
		{
			Init();
		}

		/// <summary>
		/// Initializes the xml object with the name specified by elementName and default values for elements and attributes
		/// </summary>
		/// <param name="elementName">The name of the xml element</param>
		public Member(string elementName)
		{
			// Init resets _elementName to "Member", so the custom name has to be assigned after
			// it.
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Sets all private members of the xml object to there default value
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// A fresh Member holds no choice, and ChoiceSelectedElement is "".
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			_elementName = "Member";
			_validElement = "";
		}

		/// <summary>
		/// Clears loaded choice elements
		/// </summary>
		/// <param name="selectedElement">name of the loaded element</param>
		protected void ClearChoice(string selectedElement)
		{
			// This clears every choice field, not only the one being replaced, so setting one type
			// drops whichever was held before. selectedElement becomes the new
			// ChoiceSelectedElement.
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// Returns a new class that is a copy of the current instance
		/// </summary>
		/// <returns>A new class that is a copy of the current instance</returns>
		public override object Clone()
		{
			// Held children are deep-cloned rather than shared, so edits to the copy never reach
			// the original. _validElement is copied so the selection name still matches the
			// non-null field.
			Member c = new Member(_elementName);
			c.m_BasicType = null;
			if (m_BasicType != null) c.m_BasicType = (BasicType)m_BasicType.Clone();
			c.m_DeclaredType = null;
			if (m_DeclaredType != null) c.m_DeclaredType = (DeclaredType)m_DeclaredType.Clone();
			c.m_SchemaType = null;
			if (m_SchemaType != null) c.m_SchemaType = (SchemaType)m_SchemaType.Clone();
			c.m_ExternalReference = null;
			if (m_ExternalReference != null) c.m_ExternalReference = (ExternalReference)m_ExternalReference.Clone();
			c.m_RecordType = null;
			if (m_RecordType != null) c.m_RecordType = (RecordType)m_RecordType.Clone();
			c.m_UnionType = null;
			if (m_UnionType != null) c.m_UnionType = (UnionType)m_UnionType.Clone();
			c.m_EnumerationType = null;
			if (m_EnumerationType != null) c.m_EnumerationType = (EnumerationType)m_EnumerationType.Clone();
			c.m_ArrayType = null;
			if (m_ArrayType != null) c.m_ArrayType = (ArrayType)m_ArrayType.Clone();
			c.m_ListType = null;
			if (m_ListType != null) c.m_ListType = (ListType)m_ListType.Clone();
			c._validElement = _validElement;

			return c;
		}

		/// <summary>
        /// The targetnamespace for the document. 
		/// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
		/// Gets and sets the xpdl:BasicType element
		/// </summary>
		public BasicType BasicType
		{
			get { return m_BasicType; }
			// ClearChoice runs before the store, so assigning null here empties the whole choice,
			// not just BasicType. Example: with DeclaredType set, BasicType = new BasicType()
			// leaves DeclaredType null and ChoiceSelectedElement "BasicType". The other eight
			// setters follow the same rule.
			set { ClearChoice(value == null ? "" : "BasicType"); if (value == null) m_BasicType = null; else m_BasicType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:DeclaredType element
		/// </summary>
		public DeclaredType DeclaredType
		{
			get { return m_DeclaredType; }
			set { ClearChoice(value == null ? "" : "DeclaredType"); if (value == null) m_DeclaredType = null; else m_DeclaredType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:SchemaType element
		/// </summary>
		public SchemaType SchemaType
		{
			get { return m_SchemaType; }
			set { ClearChoice(value == null ? "" : "SchemaType"); if (value == null) m_SchemaType = null; else m_SchemaType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ExternalReference element
		/// </summary>
		public ExternalReference ExternalReference
		{
			get { return m_ExternalReference; }
			set { ClearChoice(value == null ? "" : "ExternalReference"); if (value == null) m_ExternalReference = null; else m_ExternalReference = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:RecordType element
		/// </summary>
		public RecordType RecordType
		{
			get { return m_RecordType; }
			set { ClearChoice(value == null ? "" : "RecordType"); if (value == null) m_RecordType = null; else m_RecordType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:UnionType element
		/// </summary>
		public UnionType UnionType
		{
			get { return m_UnionType; }
			set { ClearChoice(value == null ? "" : "UnionType"); if (value == null) m_UnionType = null; else m_UnionType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:EnumerationType element
		/// </summary>
		public EnumerationType EnumerationType
		{
			get { return m_EnumerationType; }
			set { ClearChoice(value == null ? "" : "EnumerationType"); if (value == null) m_EnumerationType = null; else m_EnumerationType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ArrayType element
		/// </summary>
		public ArrayType ArrayType
		{
			get { return m_ArrayType; }
			set { ClearChoice(value == null ? "" : "ArrayType"); if (value == null) m_ArrayType = null; else m_ArrayType = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ListType element
		/// </summary>
		public ListType ListType
		{
			get { return m_ListType; }
			set { ClearChoice(value == null ? "" : "ListType"); if (value == null) m_ListType = null; else m_ListType = value; }
		}

		///<summary>
		///Returns the name of the element that is selected from the choice on this xml object
		///</summary>
		public string ChoiceSelectedElement
		{
			// Returns "" after Init, and after any choice property has been assigned null.
			get { return _validElement; }
		}

		/// <summary>
		/// gets the namespace for the XML OBJECT
		/// </summary>
        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
        /// gets the xmlbase
		/// </summary>
        /// <returns>    
        /// returns the xmlbase
        public override XmlObjectBase GetBase() { return this; }
		
		/// <summary>
        /// returns the ParentElementInfo
		/// </summary>
        /// returns the ParentElementInfo
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }    
    
		/// <summary>
        /// Gets the ElementInfo array
		/// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
    
		/// <summary>
        /// Gets the AttributeInfo array
		/// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
	}
}
