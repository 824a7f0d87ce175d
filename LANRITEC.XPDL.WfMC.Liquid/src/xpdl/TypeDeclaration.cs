/*
 * Maps the XPDL TypeDeclaration, TypeDeclarations, UnionType, ValidFrom and ValidTo elements to
 * objects that the LtXmlLib5 serializer reads and writes. Each class keeps its values in protected
 * fields. It describes its child elements and attributes in static metadata tables, which are
 * bound to its public properties by name through reflection. It hands those tables to its base
 * class through ClassInfo, ClassElementInfo and ClassAttributeInfo. Each constructor runs Init,
 * which sets every field to its default, before any custom element name is applied, and Clone
 * builds a fresh instance and deep-copies the child objects, collections and wildcard attributes.
 * TypeDeclarationCol holds the repeated TypeDeclaration children of TypeDeclarations, reads
 * consecutive matching elements and writes each one in turn.
 */
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using System;
using System.Reflection;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

	/// <summary>
	/// Holds one type declaration: Id and Name attributes, a mandatory choice child, optional
	/// Description and ExtendedAttributes, and wildcard elements and attributes from other
	/// namespaces.
	/// </summary>
	public class TypeDeclaration : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_Id;
		/// <summary>
		/// Tracks whether Name holds a value. The Name getter throws while this is false, and it
		/// starts false, so a fresh instance has no readable Name.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		/// <summary>
		/// Never null after Init, and the setter rejects null because the metadata marks this child
		/// as mandatory.
		/// </summary>
		protected TypeDeclaration_Choice m_TypeDeclaration_Choice;
		protected Description m_Description;
		protected ExtendedAttributes m_ExtendedAttributes;

		/// <summary>
		/// Wildcard children and attributes from namespaces other than XPDL, so content that the
		/// typed fields do not cover has a place to go.
		/// </summary>
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		/// <summary>
		/// Static metadata shared by every instance and returned by ClassInfo; it names the element
		/// TypeDeclaration in the XPDL namespace.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "TypeDeclaration", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		/// <summary>
		/// Child elements are listed in sequence order: the mandatory choice (a pseudo-element with
		/// no tag of its own), then the optional Description and ExtendedAttributes, then untyped
		/// wildcard elements. Each entry finds its property by the string given to GetProperty, so
		/// renaming a property without changing its string here leaves the entry with a null
		/// PropertyInfo.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = 
		{
			new ElementInfoSeqClsMnd("TypeDeclaration_Choice", "", typeof(TypeDeclaration).GetProperty("TypeDeclaration_Choice"), XmlObjectBase.XmlElementType.PseudoElement, typeof(TypeDeclaration_Choice), false),
			new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration).GetProperty("Description"), XmlObjectBase.XmlElementType.Element, typeof(Description)),
			new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration).GetProperty("ExtendedAttributes"), XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes)),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TypeDeclaration).GetProperty("AnyElement")),
		};

		/// <summary>
		/// Id collapses whitespace and Name preserves it, matching what their setters do, and Name
		/// also carries the IsValidName property as its presence flag. The last entry takes
		/// attributes from namespaces other than XPDL into AnyAttributes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoPrimitive("Id", "", typeof(TypeDeclaration).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new AttributeInfoPrimitive("Name", "", typeof(TypeDeclaration).GetProperty("Name"), typeof(TypeDeclaration).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};

		public TypeDeclaration()
		{
			Init();
		}

		/// <summary>
		/// Init must run first because it resets _elementName to TypeDeclaration, and the
		/// assignment after it then replaces that default, for example when a collection creates
		/// items under its own element name.
		/// </summary>
		public TypeDeclaration(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Resets every field to its default: empty Id and Name with Name marked invalid, a fresh
		/// choice object, no optional children, and empty wildcard collections. It also writes zero
		/// to the static Registration.iRegistrationIndicator on every call.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_TypeDeclaration_Choice = new TypeDeclaration_Choice("TypeDeclaration_Choice");
			m_Description = null;
			m_ExtendedAttributes = null;

			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "TypeDeclaration";
		}

		/// <summary>
		/// Makes a deep copy. The constructor runs Init on the copy, so its wildcard collection
		/// starts empty and each source element is cloned into it. Child objects are cloned only
		/// when they are non-null, and otherwise the copy keeps null.
		/// </summary>
		public override object Clone()
		{
			TypeDeclaration cloned = new TypeDeclaration(_elementName);
			cloned.m_Id = m_Id;
			cloned.m_Name = m_Name;
			cloned.m_IsValidName = m_IsValidName;
			cloned.m_TypeDeclaration_Choice = null;
			if (m_TypeDeclaration_Choice != null)
				cloned.m_TypeDeclaration_Choice = (TypeDeclaration_Choice)((XmlObjectBase)m_TypeDeclaration_Choice).Clone();
			cloned.m_Description = null;
			if (m_Description != null)
				cloned.m_Description = (Description)((XmlObjectBase)m_Description).Clone();
			cloned.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null)
				cloned.m_ExtendedAttributes = (ExtendedAttributes)((XmlObjectBase)m_ExtendedAttributes).Clone();
			foreach (Element cls in m_AnyElement)
				cloned.m_AnyElement.Add((Element)((XmlObjectBase)cls).Clone());
			
			cloned._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cloned;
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
				// Applies the collapse rule that ms_attributeInfo declares for Id before the value
				// is stored.
				value = WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
		}

		public string Name
		{
			get
			{
				// Reading Name before it is set, or after IsValidName is set to false, throws
				// LtInvalidStateException instead of returning the stored string.
				if (IsValidName == false)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// Any assignment, even an empty string, marks Name as present.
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
				// Only a change clears the value: Name = "" first sets the flag to true, then the
				// requested value is stored. Setting false on a named declaration leaves Name
				// empty and unreadable, while setting true on an unnamed one makes Name readable
				// as an empty string.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		public TypeDeclaration_Choice TypeDeclaration_Choice
		{
			get
			{
				return m_TypeDeclaration_Choice;
			}
			set
			{
				// Throws on null, so a null cannot replace the mandatory choice object that Init
				// created.
				Throw_IfPropertyIsNull(value, "TypeDeclaration_Choice");
				m_TypeDeclaration_Choice = value;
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
				// Null is accepted and removes the optional Description; any other value is stored
				// as the same reference, not copied.
				if (value == null)
					m_Description = null;
				else
					m_Description = value;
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
				// Follows the same rule as Description: null drops the optional child.
				if (value == null)
					m_ExtendedAttributes = null;
				else
					m_ExtendedAttributes = value;
			}
		}

		/// <summary>
		/// Read-only; callers add or remove wildcard elements through the returned collection
		/// itself.
		/// </summary>
		public ElementCol AnyElement
		{
			get
			{
				return m_AnyElement;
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

		/// <summary>
		/// Returns this object itself; TypeDeclarationCol calls GetBase on each item when reading
		/// and writing.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

		/// <summary>
		/// These three overrides hand the shared static metadata tables to the base class.
		/// </summary>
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

	}

	/// <summary>
	/// Ordered list of TypeDeclaration objects that serializes as consecutive elements sharing one
	/// name and namespace, both set at construction together with the occurrence bounds.
	/// </summary>
	public class TypeDeclarationCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		/// <summary>
		/// Internal, so only code in this assembly, such as TypeDeclarations.Init, creates
		/// collections and sets their bounds.
		/// </summary>
		internal TypeDeclarationCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) : base()
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public new TypeDeclaration Add(TypeDeclaration newCls) 
		{
			base.Add(newCls);
			return newCls;
		}

		/// <summary>
		/// Creates the item with this collection's element name, so it serializes under the same
		/// tag that the collection reads.
		/// </summary>
		public new TypeDeclaration Add()
		{
			TypeDeclaration newObj  = new TypeDeclaration(_elementName);
			base.Add(newObj);
			return newObj;
		}

		public void Insert(int index, TypeDeclaration obj) 
		{
			_coll.Insert(index, obj); 
		}

		public new TypeDeclaration this[int index] 
		{
			get 
			{ 
				return (TypeDeclaration)_coll[index];
			}
		}

		/// <summary>
		/// Rebuilds the collection with the same name, namespace and bounds, then clones each item
		/// so the copies share no TypeDeclaration objects.
		/// </summary>
		public override object Clone()
		{
			TypeDeclarationCol cloned;
			cloned = new TypeDeclarationCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (TypeDeclaration cls in _coll)
				cloned.Add((TypeDeclaration)((XmlObjectBase)cls).Clone());
			return cloned;
		}

		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Checks the item count before writing anything. Each item is then written with
			// namespace registration off, under this collection's target namespace.
			ValidateCount(context);
			foreach (TypeDeclaration cls in _coll)
				base.ToXml(((XmlObjectBase)cls).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Consumes consecutive sibling elements that match this collection's name and
			// namespace, skipping non-element nodes. Each match becomes a new TypeDeclaration,
			// filled starting at the first element among its children. The loop stops at the first
			// element that does not match and returns it, so the caller can go on with the next
			// part of the sequence; when the siblings run out it returns null. For example, three
			// TypeDeclaration elements followed by some other element add three items and return
			// that fourth element.
			while(xmlChild != null)
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					if (XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace) == false)
						break;
					TypeDeclaration cls = new TypeDeclaration(_elementName);
					XmlObjectBase.FromXml(((XmlObjectBase)cls).GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(cls);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		/// <summary>
		/// Both namespace properties return the namespace passed to the constructor rather than a
		/// constant.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return  _targetNamespace;
			}
		}

		public override string Namespace
		{
			get
			{
				return _targetNamespace;
			}
		}
	}

	/// <summary>
	/// Container holding any number of TypeDeclaration children plus wildcard elements and
	/// attributes.
	/// </summary>
	public class TypeDeclarations : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected TypeDeclarationCol m_TypeDeclaration;

		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "TypeDeclarations", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

		/// <summary>
		/// Typed declarations come before wildcard elements in the sequence, and both entries bind
		/// to their properties by name through reflection.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = 
		{
			new ElementInfoSeqClsCol("TypeDeclaration", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclarations).GetProperty("TypeDeclaration"), XmlObjectBase.XmlElementType.Element),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TypeDeclarations).GetProperty("AnyElement")),
		};

		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclarations).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};

		public TypeDeclarations()
		{
			Init();
		}

		public TypeDeclarations(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

			// The minimum is 0, so an empty TypeDeclarations element is allowed. The element name
			// given here is the tag that the collection's FromXml matches against.
			m_TypeDeclaration = new TypeDeclarationCol("TypeDeclaration", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "TypeDeclarations";
		}

		/// <summary>
		/// Each declaration is cloned into the copy's collection, which Init has already created
		/// empty.
		/// </summary>
		public override object Clone()
		{
			TypeDeclarations cloned = new TypeDeclarations(_elementName);
			foreach (TypeDeclaration cls in m_TypeDeclaration)
				cloned.m_TypeDeclaration.Add((TypeDeclaration)((XmlObjectBase)cls).Clone());
			
			foreach (Element cls in m_AnyElement)
				cloned.m_AnyElement.Add((Element)((XmlObjectBase)cls).Clone());
			
			cloned._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cloned;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		/// <summary>
		/// Read-only; items are added through the returned collection.
		/// </summary>
		public TypeDeclarationCol TypeDeclaration
		{
			get
			{
				return m_TypeDeclaration;
			}
		}

		public ElementCol AnyElement
		{
			get
			{
				return m_AnyElement;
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

	}

	/// <summary>
	/// Union of Member children, at least one of them required, plus wildcard elements and
	/// attributes.
	/// </summary>
	public class UnionType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected MemberCol m_Member;

		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "UnionType", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

		private static ElementInfo[] ms_elementInfo = 
		{
			new ElementInfoSeqClsCol("Member", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(UnionType).GetProperty("Member"), XmlObjectBase.XmlElementType.Element),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(UnionType).GetProperty("AnyElement")),
		};

		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(UnionType).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};

		public UnionType()
		{
			Init();
		}

		public UnionType(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

			// The minimum is 1, so an empty Member collection falls below the lower bound given
			// here.
			m_Member = new MemberCol("Member", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "UnionType";
		}

		/// <summary>
		/// Deep-copies the members, wildcard elements and wildcard attributes, in the same way as
		/// TypeDeclarations.Clone.
		/// </summary>
		public override object Clone()
		{
			UnionType cloned = new UnionType(_elementName);
			foreach (Member cls in m_Member)
				cloned.m_Member.Add((Member)((XmlObjectBase)cls).Clone());
			
			foreach (Element cls in m_AnyElement)
				cloned.m_AnyElement.Add((Element)((XmlObjectBase)cls).Clone());
			
			cloned._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cloned;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public MemberCol Member
		{
			get
			{
				return m_Member;
			}
		}

		public ElementCol AnyElement
		{
			get
			{
				return m_AnyElement;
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

	}

	/// <summary>
	/// Text-only element with no child elements; its content is held in Text and any
	/// foreign-namespace attributes in AnyAttributes.
	/// </summary>
	public class ValidFrom : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{

		protected AttributeCol _anyAttributes;
		protected string _elementText;


		/// <summary>
		/// Passing the Text property here binds the element's character content to Text.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "ValidFrom", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ValidFrom).GetProperty("Text"), true, false);

		/// <summary>
		/// Empty because the element has no child elements.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = 
		{
		};

		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ValidFrom).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};

		public ValidFrom()
		{
			Init();
		}

		public ValidFrom(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";

			_elementName = "ValidFrom";
		}

		/// <summary>
		/// Copies the text string and clones the wildcard attributes.
		/// </summary>
		public override object Clone()
		{
			ValidFrom cloned = new ValidFrom(_elementName);
			cloned._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			cloned._elementText = _elementText;
			return cloned;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}


		public AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
			}
		}

		public string Text
		{
			get
			{
				return _elementText;
			}
			// Stored as given, with no whitespace rule applied, unlike the Id and Name attributes
			// of TypeDeclaration.
			set
			{
				_elementText = value;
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

	}

	/// <summary>
	/// Same structure as ValidFrom, under the element name ValidTo. Both hold their content as a
	/// plain string without converting it to any other type.
	/// </summary>
	public class ValidTo : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{

		protected AttributeCol _anyAttributes;
		protected string _elementText;


		/// <summary>
		/// Text is bound as the element's content, as in ValidFrom.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "ValidTo", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ValidTo).GetProperty("Text"), true, false);

		private static ElementInfo[] ms_elementInfo = 
		{
		};

		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ValidTo).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};

		public ValidTo()
		{
			Init();
		}

		public ValidTo(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";

			_elementName = "ValidTo";
		}

		public override object Clone()
		{
			ValidTo cloned = new ValidTo(_elementName);
			cloned._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			cloned._elementText = _elementText;
			return cloned;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}


		public AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
			}
		}

		public string Text
		{
			get
			{
				return _elementText;
			}
			// No validation or whitespace handling on assignment.
			set
			{
				_elementText = value;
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

	}
#pragma warning restore 1591
}
