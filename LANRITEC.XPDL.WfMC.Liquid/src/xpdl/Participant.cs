/*
 * Represents the Participant element. Id and Name are attributes, and ParticipantType is a
 * mandatory child followed by optional Description, ExternalReference and ExtendedAttributes, then
 * wildcard elements and attributes. Name is paired with the IsValidName flag: the Name getter
 * throws while the flag is false, any Name assignment sets the flag, and the attribute table hands
 * both properties to the serializer. Id is whitespace-collapsed and Name preserved on every set,
 * matching the whitespace rules in the static attribute table.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Participant : XmlCommonBase
	{
		protected string m_Id;
		/// <summary>
		/// Marks whether the Name attribute is present. The Name getter depends on it, and it is
		/// passed to the serializer with Name.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		protected ParticipantType m_ParticipantType;
		protected Description m_Description;
		protected ExternalReference m_ExternalReference;
		protected ExtendedAttributes m_ExtendedAttributes;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		public Participant() :base()
		{
			Init();
		}
		public Participant(string elementName) :base()
		{
			Init();
			_elementName = elementName;
		}
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			// A fresh Participant has an empty Id and no Name: m_Name is empty and the flag is
			// false, so reading Name throws until it is set.
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_ParticipantType = new ParticipantType("ParticipantType");
			m_Description = null;
			m_ExternalReference = null;
			m_ExtendedAttributes = null;
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", TargetNamespace, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", TargetNamespace);
			_elementName = "Participant";
		}

		public override object Clone()
		{
			var cls = new Participant(_elementName);
			cls.m_Id = m_Id;
			cls.m_Name = m_Name;
			// The strings are immutable, so copying the references is enough. The flag is copied
			// too, so a copy without a Name also throws on reading Name.
			cls.m_IsValidName = m_IsValidName;
			cls.m_ParticipantType = null;
			// Clearing first keeps a null source child null, instead of keeping the default
			// ParticipantType that the copy's constructor created.
			if (m_ParticipantType != null) cls.m_ParticipantType = (ParticipantType) (m_ParticipantType.Clone());
			cls.m_Description = null;
			if (m_Description != null) cls.m_Description = (Description) (m_Description.Clone());
			cls.m_ExternalReference = null;
			if (m_ExternalReference != null) cls.m_ExternalReference = (ExternalReference) (m_ExternalReference.Clone());
			cls.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null) cls.m_ExtendedAttributes = (ExtendedAttributes) (m_ExtendedAttributes.Clone());
			LiquidTechnologies.LtXmlLib5.Element oVal;
			foreach (LiquidTechnologies.LtXmlLib5.Element oVal_loopVariable in m_AnyElement)
			{
				oVal = oVal_loopVariable;
				cls.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) (oVal.Clone()));
			}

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

		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				// XML Schema collapse turns tabs and line breaks into spaces, merges runs of
				// spaces and trims the ends. For example, "  a\t\tb " is stored as "a b".
				value =  LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
		}
		public string Name
		{
			get
			{
				// The check comes before the read, so an unset Name cannot be mistaken for an
				// empty one.
				if (!m_IsValidName) throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value =  LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
				// Any assignment, including "", sets the flag, so "" counts as a present, empty
				// Name.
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
				// Only a change has any effect. The Name setter is called with "", which clears
				// the text and sets the flag to true, and then the flag takes the requested value.
				// Going from true to false leaves Name "" and the flag false. Going from false to
				// true leaves Name "" and the flag true.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
				
			}
		}
		public ParticipantType ParticipantType
		{
			get
			{
				return m_ParticipantType;
			}
			set
			{
				// Mandatory element. A null value throws and leaves the old child in place.
				Throw_IfPropertyIsNull(value, "ParticipantType");
				m_ParticipantType = value;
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
				// Optional element. Null clears it.
				if (value == null) m_Description= null;
				else m_Description = value;
			}
		}
		public ExternalReference ExternalReference
		{
			get
			{
				return m_ExternalReference;
			}
			set
			{
				if (value == null) m_ExternalReference= null;
				else m_ExternalReference = value;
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
				if (value == null) m_ExtendedAttributes= null;
				else m_ExtendedAttributes = value;
			}
		}
		/// <summary>
		/// Read-only. Callers change the collection in place.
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
		/// Built once per type. The element table orders ParticipantType, then the optional
		/// children, then wildcard elements. In the attribute table, Id and Name have no namespace,
		/// and Name's entry also carries the IsValidName property, unlike Id's entry.
		/// </summary>
		static Participant()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Participant", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("ParticipantType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participant).GetProperty("ParticipantType"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(ParticipantType),false), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participant).GetProperty("Description"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(Description)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participant).GetProperty("ExternalReference"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(ExternalReference)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participant).GetProperty("ExtendedAttributes"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,typeof(ExtendedAttributes)), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(Participant).GetProperty("AnyElement"))};
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id", "", typeof(Participant).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name", "", typeof(Participant).GetProperty("Name"), typeof(Participant).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participant).GetProperty("AnyAttributes"),true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
		}
	}
}
