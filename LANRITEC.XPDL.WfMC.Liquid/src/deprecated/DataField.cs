/*
 * Maps a DataField XML element with Id, Name and IsArray attributes and a sequence of children: a
 * required DataType, optional InitialValue, Length and Description text elements, and an optional
 * ExtendedAttributes. Each optional scalar is stored as a value plus a validity flag. Its getter
 * throws while the flag is false, its setter raises the flag, and its IsValid setter resets the
 * value whenever the flag flips. Id has no flag and can always be read. The static constructor
 * ties each XML name to a property by reflection and passes the metadata to the base class through
 * the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides.
 */
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class DataField : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_Id;
		protected bool m_IsValidName;
		protected string m_Name;
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA m_IsArray;
		protected bool m_IsValidIsArray;
		protected DataType m_DataType;
		protected bool m_IsValidInitialValue;
		protected string m_InitialValue;
		protected bool m_IsValidLength;
		protected string m_Length;
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected ExtendedAttributes m_ExtendedAttributes;
		
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		
		public DataField()
		{
			Init();
		}
		
		public DataField (string elementName)
		{
			Init();
			_elementName = elementName;
		}
		
		/// <summary>
		/// Id and Name both start empty, but only Name is marked unset. IsArray starts as a set
		/// false_, so reading it before any assignment returns false_ instead of throwing. DataType
		/// is created up front because it is the mandatory child and its setter rejects null.
		/// ExtendedAttributes stays null until something is assigned.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_IsArray = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA.false_;
			m_IsValidIsArray = true;
			m_DataType = new DataType("DataType") ;
			m_InitialValue = "";
			m_IsValidInitialValue = false;
			m_Length = "";
			m_IsValidLength = false;
			m_Description = "";
			m_IsValidDescription = false;
			m_ExtendedAttributes = null;
			_elementName = @"DataField";
		}
		
		/// <summary>
		/// DataType and ExtendedAttributes are cloned rather than shared, and a null
		/// ExtendedAttributes stays null on the copy. The DataType that the copy's constructor
		/// created is replaced by the clone.
		/// </summary>
		public override object Clone()
		{
			DataField _cClone = new DataField(_elementName);
			_cClone.m_Id = this.m_Id;
			_cClone.m_Name = this.m_Name;
			_cClone.m_IsValidName = this.m_IsValidName;
			_cClone.m_IsArray = this.m_IsArray;
			_cClone.m_IsValidIsArray = this.m_IsValidIsArray;
			_cClone.m_DataType = null;
			if (m_DataType != null)
			{
				_cClone.m_DataType = (DataType) ((XmlObjectBase) m_DataType).Clone();
			}
			_cClone.m_InitialValue = this.m_InitialValue;
			_cClone.m_IsValidInitialValue = this.m_IsValidInitialValue;
			_cClone.m_Length = this.m_Length;
			_cClone.m_IsValidLength = this.m_IsValidLength;
			_cClone.m_Description = this.m_Description;
			_cClone.m_IsValidDescription = this.m_IsValidDescription;
			_cClone.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null)
			{
				_cClone.m_ExtendedAttributes = (ExtendedAttributes) ((XmlObjectBase) m_ExtendedAttributes).Clone();
			}
			return _cClone;
		}
		
		protected override string TargetNamespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public string Id
		{
			get 
			{
				return m_Id;
			}
			set 
			{
				// The collapse rule applied here is the same rule the Id attribute metadata
				// declares.
				value = WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
		}
		public string Name
		{
			get 
			{
				if (!m_IsValidName)
				{
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				}
				return m_Name;
			}
			set 
			{
				// Assigning any value, including an empty string, marks Name as valid.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get 
			{
				return m_IsValidName;
			}
			set 
			{
				// The reset goes through the Name setter, which raises the flag, and the flag is
				// then overwritten with value. If the flag was true and is set to false, Name
				// becomes empty and the flag ends false. If the flag was false and is set to true,
				// Name becomes an empty but readable string. Setting the flag to its current value
				// leaves Name alone.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA IsArray
		{
			get 
			{
				if (!m_IsValidIsArray)
				{
					throw new LtInvalidStateException("The Property IsArray is not valid. Set IsArrayValid = true");
				}
				return m_IsArray;
			}
			set 
			{
				m_IsArray = value;
				m_IsValidIsArray = true;
			}
		}
		public bool IsValidIsArray
		{
			get 
			{
				return m_IsValidIsArray;
			}
			set 
			{
				// A change in either direction resets IsArray to false_, the same value Init
				// starts with.
				if (value != m_IsValidIsArray)
				{
					m_IsArray = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA.false_;
					m_IsValidIsArray = value;
				}
			}
		}
		public DataType DataType
		{
			get 
			{
				return m_DataType;
			}
			set 
			{
				// DataType is the mandatory child, so the value is checked by
				// Throw_IfPropertyIsNull before it is stored.
				Throw_IfPropertyIsNull(value, "DataType");
				m_DataType = value;
			}
		}
		public string InitialValue
		{
			get 
			{
				if (!m_IsValidInitialValue)
				{
					throw new LtInvalidStateException("The Property InitialValue is not valid. Set InitialValueValid = true");
				}
				return m_InitialValue;
			}
			set 
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidInitialValue = true;
				m_InitialValue = value;
			}
		}
		public bool IsValidInitialValue
		{
			get 
			{
				return m_IsValidInitialValue;
			}
			set 
			{
				// InitialValue, Length and Description all follow this pattern. A flip of the flag
				// stores an empty string through the property setter and then sets the flag, so
				// turning the flag on yields an empty, readable value.
				if (value != m_IsValidInitialValue)
				{
					this.InitialValue = "";
					m_IsValidInitialValue = value;
				}
			}
		}
		public string Length
		{
			get 
			{
				if (!m_IsValidLength)
				{
					throw new LtInvalidStateException("The Property Length is not valid. Set LengthValid = true");
				}
				return m_Length;
			}
			set 
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidLength = true;
				m_Length = value;
			}
		}
		public bool IsValidLength
		{
			get 
			{
				return m_IsValidLength;
			}
			set 
			{
				if (value != m_IsValidLength)
				{
					this.Length = "";
					m_IsValidLength = value;
				}
			}
		}
		public string Description
		{
			get 
			{
				if (!m_IsValidDescription)
				{
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				}
				return m_Description;
			}
			set 
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
			}
		}
		public bool IsValidDescription
		{
			get 
			{
				return m_IsValidDescription;
			}
			set 
			{
				if (value != m_IsValidDescription)
				{
					this.Description = "";
					m_IsValidDescription = value;
				}
			}
		}
		public ExtendedAttributes ExtendedAttributes
		{
			get 
			{
				return m_ExtendedAttributes;
			}
			set 
			{
				// Null is accepted here, in line with the optional ExtendedAttributes entry in the
				// metadata, and Clone carries a null value over as null.
				if (value == null)
				{
					m_ExtendedAttributes = null;
				}
				else
				{
					m_ExtendedAttributes = value;
				}
			}
		}
		public override string Namespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public override XmlObjectBase GetBase() 
		{ 
			return this;
		}
		protected override ParentElementInfo ClassInfo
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
		static DataField()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,														XmlObjectBase.XmlElementType.Element,														"DataField",														"http://www.wfmc.org/2002/XPDL1.0",														null,														true, false); 
			// The entries follow the Sequence order declared above. DataType comes first as a
			// mandatory class, then three optional string elements whose Preserve rule matches
			// their setters, then ExtendedAttributes as an optional class.
			ms_elementInfo = new ElementInfo[] 
			{ 
				new ElementInfoSeqClsMnd("DataType",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(DataField)).GetProperty("DataType"),														XmlObjectBase.XmlElementType.Element, typeof(DataType), false),
				new ElementInfoSeqPrimOpt("InitialValue",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(DataField)).GetProperty("InitialValue"),														(typeof(DataField)).GetProperty("IsValidInitialValue"),														Conversions.ConversionType.type_string,														null,														WhitespaceUtils.WhitespaceRule.Preserve,														new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
				new ElementInfoSeqPrimOpt("Length",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(DataField)).GetProperty("Length"),														(typeof(DataField)).GetProperty("IsValidLength"),														Conversions.ConversionType.type_string,														null,														WhitespaceUtils.WhitespaceRule.Preserve,														new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
				new ElementInfoSeqPrimOpt("Description",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(DataField)).GetProperty("Description"),														(typeof(DataField)).GetProperty("IsValidDescription"),														Conversions.ConversionType.type_string,														null,														WhitespaceUtils.WhitespaceRule.Preserve,														new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
				new ElementInfoSeqClsOpt("ExtendedAttributes",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(DataField)).GetProperty("ExtendedAttributes"),														XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes)),
			}; 
			// Id is declared without a validity property, which fits its lack of a flag, while
			// Name and IsArray name their IsValid properties. Only IsArray passes a non-null last
			// argument, a collapsed FALSE string, which sits alongside the false_ value Init
			// presets. Every member here is looked up by name, so renaming a property or a
			// conversion method in Enumerations requires updating these strings.
			ms_attributeInfo = new AttributeInfo[] 
			{ 
				new AttributeInfoPrimitive("Id",														"",														(typeof(DataField)).GetProperty("Id"),														Conversions.ConversionType.type_string,														null,														WhitespaceUtils.WhitespaceRule.Collapse,														new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("Name",														"",														(typeof(DataField)).GetProperty("Name"),														(typeof(DataField)).GetProperty("IsValidName"),														Conversions.ConversionType.type_string,														null,														WhitespaceUtils.WhitespaceRule.Preserve,														new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoEnum("IsArray",														"",														(typeof(DataField)).GetProperty("IsArray"),														(typeof(DataField)).GetProperty("IsValidIsArray"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("DataField_IsArrayAFromString"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("DataField_IsArrayAToString"),														WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,"FALSE")), 
			}; 
		}
	}
}
