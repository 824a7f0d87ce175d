/*
 * Models an XML element that holds one of nine alternative type definitions. They sit in nine
 * fields, and the setters keep at most one of them non-null. Each property setter calls
 * ClearChoice first, which nulls every branch and records the chosen branch's name, and only then
 * stores its value, so setting a second branch discards the first. Static element and attribute
 * tables, bound to the properties by name through reflection, describe the element as a choice
 * group to the LtXmlLib5 base class. Clone deep-copies whichever branch is set, along with the
 * recorded choice and the wildcard attributes.
 */
using System;

using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class DataType : XmlCommonBase
	{
		/// <summary>
		/// These are the nine choice branches; the setters keep at most one of them non-null, and
		/// _validElement names which one is set.
		/// </summary>
		protected BasicType          m_BasicType;
		protected DeclaredType       m_DeclaredType;
		protected SchemaType         m_SchemaType;
		protected ExternalReference  m_ExternalReference;
		protected RecordType         m_RecordType;
		protected UnionType          m_UnionType;
		protected EnumerationType    m_EnumerationType;
		protected ArrayType          m_ArrayType;
		protected ListType           m_ListType;

		/// <summary>
		/// Holds the name of the branch last set through a property, or empty when nothing has been
		/// set or the last assignment was null; ChoiceSelectedElement exposes it.
		/// </summary>
		protected string _validElement;

		/// <summary>
		/// Holds attributes from namespaces other than the target one (the "##other" wildcard),
		/// which the AttributeInfoAny entry in ms_attributeInfo matches.
		/// </summary>
		protected AttributeCol	_anyAttributes;

		public DataType()
		{
			Init();
		}

		/// <summary>
		/// Lets a parent serialize this content under a different element name. Init must run first
		/// because it resets _elementName to the default.
		/// </summary>
		public DataType(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;

			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "DataType";

			_validElement = "";

		}

		/// <summary>
		/// Every branch setter calls this first: it nulls all nine branches and records
		/// selectedElement. Because it runs before the new value is stored, assigning BasicType and
		/// then DeclaredType leaves BasicType null and ChoiceSelectedElement equal to
		/// "DeclaredType".
		/// </summary>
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
			_validElement = selectedElement;
		}

		/// <summary>
		/// Builds the copy through the name-preserving constructor, then assigns backing fields
		/// directly instead of using the setters, since each setter would clear the branches
		/// already copied. Each non-null branch is cloned, so the copy shares no branch object with
		/// the original.
		/// </summary>
		public override Object Clone()
		{
			DataType ret = new DataType(_elementName);
			ret.m_BasicType = null;
			if (m_BasicType != null)
				ret.m_BasicType = (BasicType) m_BasicType.Clone();
			ret.m_DeclaredType = null;
			if (m_DeclaredType != null)
				ret.m_DeclaredType = (DeclaredType) m_DeclaredType.Clone();
			ret.m_SchemaType = null;
			if (m_SchemaType != null)
				ret.m_SchemaType = (SchemaType) m_SchemaType.Clone();
			ret.m_ExternalReference = null;
			if (m_ExternalReference != null)
				ret.m_ExternalReference = (ExternalReference) m_ExternalReference.Clone();
			ret.m_RecordType = null;
			if (m_RecordType != null)
				ret.m_RecordType = (RecordType) m_RecordType.Clone();
			ret.m_UnionType = null;
			if (m_UnionType != null)
				ret.m_UnionType = (UnionType) m_UnionType.Clone();
			ret.m_EnumerationType = null;
			if (m_EnumerationType != null)
				ret.m_EnumerationType = (EnumerationType) m_EnumerationType.Clone();
			ret.m_ArrayType = null;
			if (m_ArrayType != null)
				ret.m_ArrayType = (ArrayType) m_ArrayType.Clone();
			ret.m_ListType = null;
			if (m_ListType != null)
				ret.m_ListType = (ListType) m_ListType.Clone();

			// The choice name has to be copied explicitly because the field assignments above
			// bypass ClearChoice, which normally records it.
			ret._validElement = _validElement;
			ret._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return ret;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public BasicType BasicType
		{
			get { return m_BasicType; }
			set { 
				// Assigning null here clears every branch, not just this one, and leaves
				// ChoiceSelectedElement empty.
				ClearChoice((value == null) ?  "" : "BasicType");
				if (value == null) 
					m_BasicType = null;
				else
					m_BasicType = value;
			}
		}

		public DeclaredType DeclaredType
		{
			get { return m_DeclaredType; }
			set { 
				ClearChoice((value == null) ?  "" : "DeclaredType");
				if (value == null) 
					m_DeclaredType = null;
				else
					m_DeclaredType = value;
			}
		}

		public SchemaType SchemaType
		{
			get { return m_SchemaType; }
			set { 
				ClearChoice((value == null) ?  "" : "SchemaType");
				if (value == null) 
					m_SchemaType = null;
				else
					m_SchemaType = value;
			}
		}

		public ExternalReference ExternalReference
		{
			get { return m_ExternalReference; }
			set { 
				ClearChoice((value == null) ?  "" : "ExternalReference");
				if (value == null) 
					m_ExternalReference = null;
				else
					m_ExternalReference = value;
			}
		}

		public RecordType RecordType
		{
			get { return m_RecordType; }
			set { 
				ClearChoice((value == null) ?  "" : "RecordType");
				if (value == null) 
					m_RecordType = null;
				else
					m_RecordType = value;
			}
		}

		public UnionType UnionType
		{
			get { return m_UnionType; }
			set { 
				ClearChoice((value == null) ?  "" : "UnionType");
				if (value == null) 
					m_UnionType = null;
				else
					m_UnionType = value;
			}
		}

		public EnumerationType EnumerationType
		{
			get { return m_EnumerationType; }
			set { 
				ClearChoice((value == null) ?  "" : "EnumerationType");
				if (value == null) 
					m_EnumerationType = null;
				else
					m_EnumerationType = value;
			}
		}

		public ArrayType ArrayType
		{
			get { return m_ArrayType; }
			set { 
				ClearChoice((value == null) ?  "" : "ArrayType");
				if (value == null) 
					m_ArrayType = null;
				else
					m_ArrayType = value;
			}
		}

		public ListType ListType
		{
			get { return m_ListType; }
			set { 
				ClearChoice((value == null) ?  "" : "ListType");
				if (value == null) 
					m_ListType = null;
				else
					m_ListType = value;
			}
		}


		/// <summary>
		/// This is read-only and changes only through the branch setters.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
			}
		}

		public AttributeCol AnyAttributes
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

		public override XmlObjectBase GetBase()
		{
			return this;
		}

		/// <summary>
		/// These overrides hand the static tables below to the base class; all instances share
		/// them.
		/// </summary>
		protected override ParentElementInfo ClassInfo					{ get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo						{ get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo					{ get { return ms_attributeInfo; } }

		/// <summary>
		/// Declares the element a choice group, which matches the one-branch rule the setters
		/// enforce.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo =
			new ParentElementInfo(
			XmlElementGroupType.Choice,
			XmlElementType.Element,
			"DataType",
			"http://www.wfmc.org/2004/XPDL2.0alpha",
			null,
			true,
			false);
		/// <summary>
		/// Each entry binds an element name to a property by reflection. GetProperty returns null
		/// for a renamed property, so the names here must stay in step with the property names
		/// above.
		/// </summary>
		private static ElementInfo[] ms_elementInfo =
			new ElementInfo[] {
new ElementInfoChoiceClsOpt("BasicType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("BasicType"),
XmlElementType.Element, typeof(BasicType)),
new ElementInfoChoiceClsOpt("DeclaredType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("DeclaredType"),
XmlElementType.Element, typeof(DeclaredType)),
new ElementInfoChoiceClsOpt("SchemaType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("SchemaType"),
XmlElementType.Element, typeof(SchemaType)),
new ElementInfoChoiceClsOpt("ExternalReference",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("ExternalReference"),
XmlElementType.Element, typeof(ExternalReference)),
new ElementInfoChoiceClsOpt("RecordType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("RecordType"),
XmlElementType.Element, typeof(RecordType)),
new ElementInfoChoiceClsOpt("UnionType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("UnionType"),
XmlElementType.Element, typeof(UnionType)),
new ElementInfoChoiceClsOpt("EnumerationType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("EnumerationType"),
XmlElementType.Element, typeof(EnumerationType)),
new ElementInfoChoiceClsOpt("ArrayType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("ArrayType"),
XmlElementType.Element, typeof(ArrayType)),
new ElementInfoChoiceClsOpt("ListType",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(DataType).GetProperty("ListType"),
XmlElementType.Element, typeof(ListType))			};
		/// <summary>
		/// The single wildcard attribute entry, stored through AnyAttributes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo =
			new AttributeInfo[] {
				new AttributeInfoAny(
				"Any",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				typeof(DataType).GetProperty("AnyAttributes"),
				true,
				"##other",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null)				};
	}

}
