/*
 * Binds an XPDL extended-attribute element: a Name attribute, an optional Value attribute, child
 * elements from other namespaces, and text content. It also defines the collection that reads and
 * writes a run of such elements. Name has no presence flag, while Value has one that its getter
 * enforces. Static metadata, built once per type, ties each XML attribute and child to a property
 * by name, and the base class reads and writes through those properties.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using System.Reflection;
using System.Collections; 

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {

	public class ExtendedAttribute : XmlCommonBase {        
		// Attributes
		protected string m_Name;  // Attribute
		protected bool m_IsValidValue;  // isUsed Flag for Value Attribute
		protected string m_Value;  // Attribute
		// SubElements		
		protected ElementCol m_AnyElement; // UnTypedAnyElementCol (i.e. elements that contain mixed data)		                
		// Element Text Property		
		protected string _elementText;

		// Static class info
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public ExtendedAttribute()  {
			Init();
		}

		public ExtendedAttribute( string elementName ) { 
			Init();
			// Init resets _elementName, so the caller's name is applied after it.
			_elementName = elementName;
		}

		// Init Class Members
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_Name = "";
			m_Value = "";
			m_IsValidValue = false;
			// Child elements whose namespace differs from the target namespace are gathered here
			// without a typed class.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_elementText = "";
			_elementName = "ExtendedAttribute";
		}

	
		// Clone Class Method 
		public override object Clone() {
			// Fields are copied directly, so Value keeps its presence flag even when it is unset.
			// Child elements are cloned one by one rather than shared.
			ExtendedAttribute c = new ExtendedAttribute(_elementName);
			c.m_Name = m_Name;
			c.m_Value = m_Value;
			c.m_IsValidValue = m_IsValidValue;
			foreach (Element o in m_AnyElement) {
				c.m_AnyElement.Add((Element)o.Clone());
			}
			
			c._elementText = _elementText;

			return c;
		}

		protected override string TargetNamespace {
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}
        // Properties
		public string Name {
			get {return m_Name;} 
			set {
				// Name starts as "" and its whitespace is collapsed on every assignment.
				value = WhitespaceUtils.Collapse(value);
				m_Name  = value;
			}
		}
		public string Value {
			get {
				// An absent Value throws rather than returning the stored "", so callers check
				// IsValidValue first.
				if (m_IsValidValue == false) {
					throw new LtInvalidStateException("The Property " + "Value" + " is not valid. Set " + "ValueValid" + " = true");
				}
				return m_Value;
			} 
			set {
				// Unlike Name, Value uses the Preserve rule, which matches its metadata entry in
				// the static constructor.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidValue = true;
				m_Value  = value;
			}
		}
		public bool IsValidValue {
			get { return m_IsValidValue;}
			set {
				// Get rid of the old value and IsValid State
				if (value != m_IsValidValue) {
					Value = "";
					m_IsValidValue = value;
				}
			}
		}
		public ElementCol AnyElement {
			get {return m_AnyElement;}
		}
		public string Text {
			get {return _elementText;}
			set {_elementText = value;}			
		}

	
		public override String Namespace {
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public override XmlObjectBase GetBase() {
			return this;
		}

		protected override ParentElementInfo ClassInfo {
			get {return ms_parentElementInfo;} 
		}

		protected override ElementInfo[] ClassElementInfo {
			get {return ms_elementInfo;}
		}

		protected override AttributeInfo[] ClassAttributeInfo {
			get {return ms_attributeInfo;}
		}

		static ExtendedAttribute() {
			// Properties are found by name through reflection, so renaming Text, Name, Value,
			// IsValidValue or AnyElement makes GetProperty return null here.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "ExtendedAttribute", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExtendedAttribute).GetProperty("Text"), true, false);


			ms_elementInfo = new ElementInfo[1];
			ms_elementInfo[0] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ExtendedAttribute).GetProperty("AnyElement"));

			ms_attributeInfo = new AttributeInfo[2];
			// Name is registered without a flag property. Value, in the next entry, also passes
			// IsValidValue, so its presence is tracked through that flag.
			ms_attributeInfo[0] = new AttributeInfoPrimitive("Name", "", typeof(ExtendedAttribute).GetProperty("Name"), ConversionType.type_string ,null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "", -1, -1, "", "", "", "", -1), null );
			ms_attributeInfo[1] = new AttributeInfoPrimitive("Value", "", typeof(ExtendedAttribute).GetProperty("Value"),typeof(ExtendedAttribute).GetProperty("IsValidValue") , ConversionType.type_string ,null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions( "", -1, -1, "", "", "", "", -1), null );
		}
	}
	public class ExtendedAttributeCol : XmlCollectionCommonBase { 
		protected string _targetNamespace;

		internal ExtendedAttributeCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		/// <summary>
		/// Adds the item as given, with no SetElementName call, so it keeps the element name it was
		/// built with.
		/// </summary>
		public ExtendedAttribute Add(ExtendedAttribute newCls) {
			base.Add(newCls);
			return newCls;			 
		}

		/// <summary>
		/// Items built here take the collection's element name.
		/// </summary>
		public ExtendedAttribute Add() {
			ExtendedAttribute c = new ExtendedAttribute(_elementName);
			base.Add(c);
			return c;			 
		}

		// IList support...
		public void Insert(int index, ExtendedAttribute obj) {
			// Writes straight to the inner list.
			_coll.Insert(index, obj);
		}
	    public ExtendedAttribute this[int index]
		{
			get { return (ExtendedAttribute) _coll[index]; }
		}

		// Clone Object
		public override object Clone() {
			ExtendedAttributeCol c = new ExtendedAttributeCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (ExtendedAttribute o in _coll) {
				c.Add((ExtendedAttribute)o.Clone());
			}
			
			return c;
		}

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
			// The count check runs before any item is written.
			ValidateCount(context);
			foreach (ExtendedAttribute cls in _coll) {
				base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
			// Skips non-element nodes and adds one item per matching sibling. It returns the first
			// non-matching element, or null when the run reaches the end of the siblings.
			while (xmlChild != null) {
				if (xmlChild.NodeType == XmlNodeType.Element) {
					if (false == XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) {
						break;
					}
					ExtendedAttribute cls = new ExtendedAttribute(_elementName); 
					XmlObjectBase.FromXml(cls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					Add(cls);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		protected override string TargetNamespace {
			get {return _targetNamespace;}
		}

		public override String Namespace {
			get {return _targetNamespace;}
		}
	}
}
