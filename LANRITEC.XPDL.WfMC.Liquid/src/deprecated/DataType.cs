/*
 * Models an XML element that holds one of nine alternative child types, kept as nine nullable
 * fields. Every setter first calls ClearChoice, which nulls all nine fields and records the chosen
 * element name, and then stores its value, so the setters leave at most one alternative set.
 * ChoiceSelectedElement reports the name stored by the last setter, or an empty string. The type
 * constructor builds static tables once; they describe the choice group and bind each child
 * element name to its property by reflection, and the base class receives them through ClassInfo,
 * ClassElementInfo and ClassAttributeInfo. Clone deep-copies whichever alternative is present.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class DataType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
	{
		/// <summary>
		/// These are the alternatives of the choice; ClearChoice and the setters below keep at most
		/// one of them non-null, so any code that writes these protected fields directly must do
		/// the same.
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
		/// Holds the name of the alternative currently chosen, spelled as its element name in the
		/// static table, or an empty string when none is chosen.
		/// </summary>
		protected string _validElement;

	
	
		// Class constructor 
		public DataType() {Init();}


		// Class constructor with element name
		public DataType(string elementName) { Init(); _elementName = elementName; }


		// Sets the class (and all its sub-members to default values
		protected override void Init()
		{
			// Keep this here to make sure the schema reg is built even if the user doesn't use the Registration class directly
 			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Every alternative starts null and _validElement starts empty, so a new DataType has
			// no selection until a setter runs.
			m_BasicType = null;
 			m_DeclaredType = null;
 			m_SchemaType = null;
 			m_ExternalReference = null;
 			m_RecordType = null;
 			m_UnionType = null;
 			m_EnumerationType = null;
 			m_ArrayType = null;
 			m_ListType = null;


			// The element-name constructor runs Init first and then overwrites this default.
			_elementName = "DataType";
			_validElement = "";

		}

		/// <summary>
		/// Resets the choice before a setter stores its value: after BasicType = b, setting
		/// ListType = l nulls m_BasicType, sets _validElement to "ListType" and leaves only
		/// m_ListType set.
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
		/// Builds the copy with the same element name, then clones each non-null alternative
		/// through its own Clone so the copy shares no child objects.
		/// </summary>
		public override object Clone()
		{
			DataType newCls = new DataType(_elementName);
			
			newCls.m_BasicType = null;
			if(m_BasicType != null) newCls.m_BasicType = (BasicType)m_BasicType.Clone();
			
			newCls.m_DeclaredType = null;
			if(m_DeclaredType != null) newCls.m_DeclaredType = (DeclaredType)m_DeclaredType.Clone();
			
			newCls.m_SchemaType = null;
			if(m_SchemaType != null) newCls.m_SchemaType = (SchemaType)m_SchemaType.Clone();
			
			newCls.m_ExternalReference = null;
			if(m_ExternalReference != null) newCls.m_ExternalReference = (ExternalReference)m_ExternalReference.Clone();
			
			newCls.m_RecordType = null;
			if(m_RecordType != null) newCls.m_RecordType = (RecordType)m_RecordType.Clone();
			
			newCls.m_UnionType = null;
			if(m_UnionType != null) newCls.m_UnionType = (UnionType)m_UnionType.Clone();
			
			newCls.m_EnumerationType = null;
			if(m_EnumerationType != null) newCls.m_EnumerationType = (EnumerationType)m_EnumerationType.Clone();
			
			newCls.m_ArrayType = null;
			if(m_ArrayType != null) newCls.m_ArrayType = (ArrayType)m_ArrayType.Clone();
			
			newCls.m_ListType = null;
			if(m_ListType != null) newCls.m_ListType = (ListType)m_ListType.Clone();


			// Copying the name keeps ChoiceSelectedElement on the copy pointing at the same
			// alternative as the cloned field.
			newCls._validElement = _validElement;
			return newCls;
		}


		protected override string TargetNamespace   
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		// Class members defined in the schema
		
	
		public BasicType BasicType
		{
			set
			{
				// Assigning null clears every alternative, not just this one, and leaves the
				// selection empty; any non-null value replaces whichever alternative was set
				// before.
				ClearChoice( value == null ? "" : "BasicType" );
				if( value == null) m_BasicType = null; else m_BasicType = value;
			}
			get
			{
				return m_BasicType;
			}
		}
		
	
		public DeclaredType DeclaredType
		{
			set
			{
				ClearChoice( value == null ? "" : "DeclaredType" );
				if( value == null) m_DeclaredType = null; else m_DeclaredType = value;
			}
			get
			{
				return m_DeclaredType;
			}
		}
		
	
		public SchemaType SchemaType
		{
			set
			{
				ClearChoice( value == null ? "" : "SchemaType" );
				if( value == null) m_SchemaType = null; else m_SchemaType = value;
			}
			get
			{
				return m_SchemaType;
			}
		}
		
	
		public ExternalReference ExternalReference
		{
			set
			{
				ClearChoice( value == null ? "" : "ExternalReference" );
				if( value == null) m_ExternalReference = null; else m_ExternalReference = value;
			}
			get
			{
				return m_ExternalReference;
			}
		}
		
	
		public RecordType RecordType
		{
			set
			{
				ClearChoice( value == null ? "" : "RecordType" );
				if( value == null) m_RecordType = null; else m_RecordType = value;
			}
			get
			{
				return m_RecordType;
			}
		}
		
	
		public UnionType UnionType
		{
			set
			{
				ClearChoice( value == null ? "" : "UnionType" );
				if( value == null) m_UnionType = null; else m_UnionType = value;
			}
			get
			{
				return m_UnionType;
			}
		}
		
	
		public EnumerationType EnumerationType
		{
			set
			{
				ClearChoice( value == null ? "" : "EnumerationType" );
				if( value == null) m_EnumerationType = null; else m_EnumerationType = value;
			}
			get
			{
				return m_EnumerationType;
			}
		}
		
	
		public ArrayType ArrayType
		{
			set
			{
				ClearChoice( value == null ? "" : "ArrayType" );
				if( value == null) m_ArrayType = null; else m_ArrayType = value;
			}
			get
			{
				return m_ArrayType;
			}
		}
		
	
		public ListType ListType
		{
			set
			{
				ClearChoice( value == null ? "" : "ListType" );
				if( value == null) m_ListType = null; else m_ListType = value;
			}
			get
			{
				return m_ListType;
			}
		}
		
		/// <summary>
		/// This is read-only; it changes only through the setters, ClearChoice, Init or Clone.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
			}
		}



		public override string Namespace
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }

		//Class members for reflection
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		protected override ElementInfo[] ClassElementInfo
		{
			get
			{
				return ms_elementInfo;
			}
		}
	
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return ms_attributeInfo;
			}
		}

		static DataType()
		{

			// Declares the element as a Choice group, unlike the Sequence and None groups used by
			// the sibling classes.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "DataType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			// Each entry binds an element name to a property looked up by its name string; if a
			// property is renamed without updating its string here, GetProperty returns null.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoChoiceClsOpt("BasicType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("BasicType"), XmlElementType.Element, typeof(BasicType)),
				new ElementInfoChoiceClsOpt("DeclaredType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("DeclaredType"), XmlElementType.Element, typeof(DeclaredType)),
				new ElementInfoChoiceClsOpt("SchemaType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("SchemaType"), XmlElementType.Element, typeof(SchemaType)),
				new ElementInfoChoiceClsOpt("ExternalReference","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("ExternalReference"), XmlElementType.Element, typeof(ExternalReference)),
				new ElementInfoChoiceClsOpt("RecordType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("RecordType"), XmlElementType.Element, typeof(RecordType)),
				new ElementInfoChoiceClsOpt("UnionType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("UnionType"), XmlElementType.Element, typeof(UnionType)),
				new ElementInfoChoiceClsOpt("EnumerationType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("EnumerationType"), XmlElementType.Element, typeof(EnumerationType)),
				new ElementInfoChoiceClsOpt("ArrayType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("ArrayType"), XmlElementType.Element, typeof(ArrayType)),
				new ElementInfoChoiceClsOpt("ListType","http://www.wfmc.org/2002/XPDL1.0", typeof(DataType).GetProperty("ListType"), XmlElementType.Element, typeof(ListType)),
			};

			// The element carries no attributes.
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}
	}
}
