/*
 * Maps an element that has two attributes, Name and Value, free text content and any number of
 * arbitrary child elements, and provides ExtendedAttributeCol to hold a run of such elements.
 * Value uses a validity flag: reading it before it is set throws, and the flag is passed with the
 * attribute metadata. Name collapses whitespace on assignment while Value preserves it, matching
 * the whitespace rules in the attribute table. The collection validates its count before writing
 * and, when parsing, reads matching siblings in order.
 */
using System;
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

//  <extendedAttribute>
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class ExtendedAttribute : XmlCommonBase
	{
		#region Constructors
		public ExtendedAttribute() => Init();

        public ExtendedAttribute(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion
		/// <summary>
		/// Resets both attributes to empty, marks Value as unset, and creates an empty collection
		/// of arbitrary children that allows zero or more.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Name = "";
			m_Value = "";
			m_IsValidValue = false;
			m_AnyElement = new ElementCol("http://www.wfmc.org/2002/XPDL1.0", "##any", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementText = "";
			_elementName = "ExtendedAttribute";
		}

		#region Clone method
		/// <summary>
		/// Copies the attributes, the validity flag and the text, and clones every arbitrary child
		/// into the new instance's own collection.
		/// </summary>
		public override object Clone()
		{
			ExtendedAttribute c = new ExtendedAttribute(_elementName);
			c.m_Name = m_Name;
			c.m_Value = m_Value;
			c.m_IsValidValue = m_IsValidValue;
			foreach (Element b in m_AnyElement)
				c.m_AnyElement.Add((Element) b.Clone());
			c._elementText = _elementText;
			return c;
		}
		#endregion
	#region Public Indexers
	#endregion

	#region Public Properties
		protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

        protected string  m_Name;
		public string Name
		{
			get 
			{
					return(m_Name);
			}
			set 
			{
				// Normalizes the name with the collapse rule, the same rule declared for the Name
				// attribute in the static table.
				value = WhitespaceUtils.Collapse(value);
				m_Name=value;
			}
			}
		protected bool   m_IsValidValue;
		protected string m_Value;
		public string Value
		{
			get 
			{
				// Reading before any value is set, or after IsValidValue was set to false, throws
				// rather than returning the empty default.
				if (!m_IsValidValue)
					throw(new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Value is not valid. Set ValueValid = true"));
				return(m_Value);
			}
			set 
			{
				// Assigning any value, even an empty string, marks Value as present.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidValue = true;
				m_Value=value;
			}
		}

		public bool IsValidValue
		{
			get 
			{
				return(m_IsValidValue);
			}
			set 
			{
				// A change of flag first resets the value to an empty string through the Value
				// setter, then stores the new flag. Going to false leaves Value cleared and unset;
				// going to true gives a present, empty value; setting the current state again
				// changes nothing. Example: after Value = "x", setting IsValidValue to false makes
				// m_Value "" and the getter throw.
				if (value != m_IsValidValue) 
				{
					Value = "";
					m_IsValidValue = value;
				}
			}
			}
		/// <summary>
		/// Arbitrary child elements from any namespace, zero or more.
		/// </summary>
		protected ElementCol m_AnyElement; // minOccurs=0 maxOccurs=-1

		public ElementCol AnyElement => m_AnyElement;


    protected string  _elementText;
		public string Text
		{
			get 
			{
					return (_elementText);
			}
			set 
			{
				_elementText = value;
			}
			}
		public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

		public override XmlObjectBase GetBase() => this;

		#endregion
	#region Public methods


	#endregion
	#region Private/Protected/Internal methods

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

        protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

        protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

        static ExtendedAttribute()
		{
			ms_parentElementInfo = new ParentElementInfo(
				XmlObjectBase.XmlElementGroupType.None,  // XML Object Group type
				XmlObjectBase.XmlElementType.Element,  // Element Ture type
				"ExtendedAttribute",
				"http://www.wfmc.org/2002/XPDL1.0",  // target namespace
					typeof(ExtendedAttribute).GetProperty("Text"),  // LtXmlObject Property on ParentClass
					true,	// IsSchemaStandard
					false ); // is inTargetNamespace
				// Maps the arbitrary children as an untyped collection through the AnyElement
				// property.
				ElementInfo[] elementInfo = new ElementInfo[] {new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ExtendedAttribute).GetProperty("AnyElement"))};
			ms_elementInfo = elementInfo;

			// Name is mapped with the collapse rule and no validity property; Value is mapped with
			// the preserve rule and with IsValidValue as its validity property.
			AttributeInfo[] attributeInfo = new AttributeInfo[] {new AttributeInfoPrimitive("Name", "", typeof(ExtendedAttribute).GetProperty("Name"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),new AttributeInfoPrimitive("Value", "", typeof(ExtendedAttribute).GetProperty("Value"),	typeof(ExtendedAttribute).GetProperty("IsValidValue"),  Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)};
			ms_attributeInfo = attributeInfo;
        }
	#endregion
		#region Cleanup methods
		#endregion
	} // class

	//ExtendedAttributeCol collection
	public class ExtendedAttributeCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		#region Constructors
		/// <summary>
		/// Same design as EnumerationValueCol: an internal constructor, count bounds checked on
		/// write, and matching siblings read in order when parsing.
		/// </summary>
		internal ExtendedAttributeCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		#endregion
		#region Public methods
		public new ExtendedAttribute Add(ExtendedAttribute newCls) 
		{
			base.Add(newCls);
			return newCls;
		}

		public new ExtendedAttribute Add()
		{
			ExtendedAttribute newCls = new ExtendedAttribute(_elementName);
			base.Add(newCls);
			return (newCls);
		}

		public new void Insert(int index, ExtendedAttribute obj) =>  _coll.Insert(index, obj);

        #endregion
        #region Public Properties
        public new ExtendedAttribute this[int index] => (ExtendedAttribute)_coll[index];

        #endregion
        #region Clone methods
        public override object Clone()
		{
			ExtendedAttributeCol c = new ExtendedAttributeCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (ExtendedAttribute b in _coll)
				c.Add((ExtendedAttribute) b.Clone());
			return c;
		}
		#endregion
		#region xml methods
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
		
			foreach (ExtendedAttribute b in _coll)
				base.ToXml(b.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

  /// <summary>
  /// Stops at the first sibling element whose name or namespace differs and returns it, or returns
  /// null at the end, so the caller can continue from there.
  /// </summary>
  protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
  {
    for (; xmlChild != null; xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild))
    {
      if (xmlChild.NodeType == XmlNodeType.Element)
      {
        if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
          break;

        ExtendedAttribute b = new ExtendedAttribute(_elementName);
        XmlObjectBase.FromXml(b.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
        base.Add(b);
      }
    }
    return (xmlChild);
  }
  protected override string TargetNamespace => _targetNamespace;

  public override string Namespace => _targetNamespace;

  #endregion
  }//class ExtendedAttributeCol 
} // namespace
