/*
 * Models a DeclaredType element: an Id attribute with collapsed whitespace, an optional Name
 * attribute whose whitespace is kept as given, and wildcard elements and attributes from other
 * namespaces. Name is paired with an IsValidName flag, and its getter throws until a value is set,
 * whereas Id returns a string that is empty by default. The static tables bind both attributes by
 * property name, using whitespace rules that match the setters.
 */
using System;

using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class DeclaredType : XmlCommonBase
	{
		protected string  	m_Id;
		protected bool    	m_IsValidName;
		protected string  	m_Name;
		protected ElementCol	m_AnyElement;

		protected AttributeCol	_anyAttributes;

		public DeclaredType()
		{
			Init();
		}

		public DeclaredType(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;

			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "DeclaredType";
		}

		/// <summary>
		/// Strings are copied as references, which is harmless since they are immutable; extra
		/// elements are cloned one by one and the attribute collection is cloned as a whole.
		/// </summary>
		public override Object Clone()
		{
			DeclaredType ret = new DeclaredType(_elementName);
			ret.m_Id = m_Id;
			ret.m_Name = m_Name;
			ret.m_IsValidName = m_IsValidName;
			foreach (Element i in m_AnyElement)
				ret.m_AnyElement.Add((Element) i.Clone());
			ret._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return ret;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public string Id
		{
			get { return m_Id; }
			set {
				// Collapsing on set matches the Collapse rule in ms_attributeInfo: runs of
				// whitespace become single spaces and the ends are trimmed before the value is
				// stored.
				value = WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
		}
		public string Name
		{
			get
			{
				// Throws while no Name has been set, so a missing attribute is never read as an
				// empty string.
				if (!m_IsValidName)	
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				// Preserve keeps the whitespace as given, unlike the collapsing done for Id.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}

		public bool IsValidName
		{
			get { return m_IsValidName; }
			set {
				// On a real change, the Name setter empties the value and sets the flag, and then
				// the requested flag is stored. Clearing the flag therefore drops the old name,
				// and raising it yields an empty one.
				if (value != m_IsValidName)
				{
					Name = "";;
					m_IsValidName = value;
				}
			}
		}
		public ElementCol AnyElement
		{
			get { return m_AnyElement; }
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

		protected override ParentElementInfo ClassInfo					{ get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo						{ get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo					{ get { return ms_attributeInfo; } }

		private static ParentElementInfo ms_parentElementInfo =
			new ParentElementInfo(
			XmlElementGroupType.Sequence,
			XmlElementType.Element,
			"DeclaredType",
			"http://www.wfmc.org/2004/XPDL2.0alpha",
			null,
			true,
			false);
		/// <summary>
		/// A sequence holding only the wildcard child collection, because Id and Name are
		/// attributes.
		/// </summary>
		private static ElementInfo[] ms_elementInfo =
			new ElementInfo[] {
new ElementInfoSeqUntpdCol("AnyElement",
"",
typeof(DeclaredType).GetProperty("AnyElement"))			};
		/// <summary>
		/// Id is bound without a validity property and Name is bound with IsValidName, so only Name
		/// can be marked absent.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo =
			new AttributeInfo[] {
				new AttributeInfoPrimitive(
				"Id",
				"",
				typeof(DeclaredType).GetProperty("Id"),
				LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string,
				null,
				WhitespaceUtils.WhitespaceRule.Collapse,
				new PrimitiveRestrictions
				(
				"",
				-1,
				-1,
				"",
				"",
				"",
				"",
				-1
				),
				null),
				new AttributeInfoPrimitive(
				"Name",
				"",
				typeof(DeclaredType).GetProperty("Name"),
				typeof(DeclaredType).GetProperty("IsValidName"),
				LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string,
				null,
				WhitespaceUtils.WhitespaceRule.Preserve,
				new PrimitiveRestrictions
				(
				"",
				-1,
				-1,
				"",
				"",
				"",
				"",
				-1
				),
				null),
				new AttributeInfoAny(
				"Any",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				typeof(DeclaredType).GetProperty("AnyAttributes"),
				true,
				"##other",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null)				};
	}

}
