// Stand-in for LiquidTechnologies.LtXmlLib5 (commercial XML data-binding runtime, not served by any registry):
// the info tables the generated classes declare for their element, child elements and attributes. Each entry
// reads its part of an XML element into the bound property and writes it back.
using System;
using System.Reflection;
using System.Xml;

namespace LiquidTechnologies.LtXmlLib5
{
	/// <summary>
	/// Describes the class itself: the element name and namespace and the property holding the element's text.
	/// </summary>
	public class ParentElementInfo
	{
		public ParentElementInfo(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType, string name, string ns, PropertyInfo textProperty, bool hasChildElements, bool arrayMode)
		{
			GroupType = groupType;
			ElementType = elementType;
			Name = name;
			Namespace = ns;
			TextProperty = textProperty;
		}

		public XmlObjectBase.XmlElementGroupType GroupType { get; }
		public XmlObjectBase.XmlElementType ElementType { get; }
		public string Name { get; }
		public string Namespace { get; }
		public PropertyInfo TextProperty { get; }
	}

	/// <summary>
	/// Restrictions of a simple value (pattern, lengths, bounds); the generated files never set any.
	/// </summary>
	public class PrimitiveRestrictions
	{
		public PrimitiveRestrictions(string pattern, int minLength, int maxLength, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int totalDigits)
		{
		}
	}

	/// <summary>
	/// One child entry of a class: an element, a collection of elements, a group of elements with no tag of
	/// its own (namespace ""), or untyped elements.
	/// </summary>
	public abstract class ElementInfo
	{
		protected ElementInfo(string name, string ns, PropertyInfo property)
		{
			Name = name;
			Namespace = ns;
			Property = property;
		}

		public string Name { get; }
		public string Namespace { get; }
		public PropertyInfo Property { get; }

		/// <summary>
		/// True for the options of a choice; once one of them has read something the others are skipped.
		/// </summary>
		internal virtual bool IsChoice
		{
			get { return false; }
		}

		/// <summary>
		/// Reads the entry from <paramref name="current"/> on and returns the first element it left unread.
		/// </summary>
		internal abstract XmlElement Read(XmlObjectBase owner, XmlElement parent, XmlElement current, XmlSerializationContext context);

		internal abstract void Write(XmlObjectBase owner, XmlWriter writer, XmlSerializationContext context);

		protected bool Matches(XmlElement element, XmlSerializationContext context)
		{
			return element != null && XmlObjectBase.DoesElementNameMatch(context, element, Name, Namespace);
		}

		/// <summary>
		/// Throws when a mandatory entry is absent, unless the context lets mandatory elements be missing.
		/// </summary>
		protected void CheckMissing(bool mandatory, XmlElement parent, XmlElement current, XmlSerializationContext context)
		{
			if (mandatory && !context.IgnoreMissingMandatoryElements)
				throw new LtInvalidStateException("Element '" + parent.Name + "' lacks the mandatory element '" + Name + "'" + XmlObjectBase.Where(current));
		}
	}

	/// <summary>
	/// A child held in a property of a generated class type.
	/// </summary>
	public class ElementInfoSeqClsOpt : ElementInfo
	{
		private readonly Type _type;
		private readonly bool _mandatory;

		public ElementInfoSeqClsOpt(string name, string ns, PropertyInfo property, XmlObjectBase.XmlElementType elementType, Type type)
			: this(name, ns, property, type, false)
		{
		}

		protected ElementInfoSeqClsOpt(string name, string ns, PropertyInfo property, Type type, bool mandatory) : base(name, ns, property)
		{
			_type = type;
			_mandatory = mandatory;
		}

		/// <summary>
		/// An entry with no namespace is a group: its content stands directly in the parent element.
		/// </summary>
		private bool IsGroup
		{
			get { return Namespace == ""; }
		}

		internal override XmlElement Read(XmlObjectBase owner, XmlElement parent, XmlElement current, XmlSerializationContext context)
		{
			// An optional group is absent when no element is left, even one whose first element is mandatory.
			if (IsGroup && !_mandatory && current == null)
				return current;
			XmlObjectBase child = (XmlObjectBase)Activator.CreateInstance(_type);
			if (IsGroup)
			{
				XmlElement next = XmlObjectBase.ReadContent(child, parent, current, context, true);
				if (next != current || _mandatory)
					Property.SetValue(owner, child);
				return next;
			}
			if (!Matches(current, context))
			{
				CheckMissing(_mandatory, parent, current, context);
				return current;
			}
			child._elementName = Name;
			XmlObjectBase.FromXml(child, current, XmlObjectBase.FindFirstSliblingElement(current.FirstChild), context);
			Property.SetValue(owner, child);
			return XmlObjectBase.MoveNextSiblingElement(current);
		}

		internal override void Write(XmlObjectBase owner, XmlWriter writer, XmlSerializationContext context)
		{
			XmlObjectBase child = (XmlObjectBase)Property.GetValue(owner);
			if (child == null)
				return;
			if (IsGroup)
				XmlObjectBase.WriteContent(child, writer, context);
			else
				XmlObjectBase.WriteElement(child, Name, Namespace, writer, context);
		}
	}

	/// <summary>
	/// An option of a choice held in a property of a generated class type.
	/// </summary>
	public class ElementInfoChoiceClsOpt : ElementInfoSeqClsOpt
	{
		public ElementInfoChoiceClsOpt(string name, string ns, PropertyInfo property, XmlObjectBase.XmlElementType elementType, Type type)
			: base(name, ns, property, elementType, type)
		{
		}

		internal override bool IsChoice
		{
			get { return true; }
		}
	}

	/// <summary>
	/// A child that must be present.
	/// </summary>
	public class ElementInfoSeqClsMnd : ElementInfoSeqClsOpt
	{
		public ElementInfoSeqClsMnd(string name, string ns, PropertyInfo property, XmlObjectBase.XmlElementType elementType, Type type, bool isAbstract)
			: base(name, ns, property, type, true)
		{
		}
	}

	/// <summary>
	/// Repeated children held in a collection property; the collection reads and writes its own items.
	/// </summary>
	public class ElementInfoSeqClsCol : ElementInfo
	{
		public ElementInfoSeqClsCol(string name, string ns, PropertyInfo property, XmlObjectBase.XmlElementType elementType) : base(name, ns, property)
		{
		}

		protected ElementInfoSeqClsCol(string name, string ns, PropertyInfo property) : base(name, ns, property)
		{
		}

		internal override XmlElement Read(XmlObjectBase owner, XmlElement parent, XmlElement current, XmlSerializationContext context)
		{
			XmlCollectionBase col = (XmlCollectionBase)Property.GetValue(owner);
			XmlElement next = current == null ? null : col.FromXml(parent, current, context, IsChoice);
			// An option of a choice that is not taken holds no items, whatever its bounds.
			if (!IsChoice || next != current)
				col.ValidateCount(context);
			return next;
		}

		internal override void Write(XmlObjectBase owner, XmlWriter writer, XmlSerializationContext context)
		{
			XmlCollectionBase col = (XmlCollectionBase)Property.GetValue(owner);
			if (!IsChoice || col.Count > 0)
				col.ToXml(writer, false, Namespace, context, IsChoice);
		}
	}

	/// <summary>
	/// Repeated children as an option of a choice.
	/// </summary>
	public class ElementInfoChoiceClsCol : ElementInfoSeqClsCol
	{
		public ElementInfoChoiceClsCol(string name, string ns, PropertyInfo property, XmlObjectBase.XmlElementType elementType) : base(name, ns, property)
		{
		}

		internal override bool IsChoice
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Elements of any name held in an <see cref="ElementCol"/>.
	/// </summary>
	public class ElementInfoSeqUntpdCol : ElementInfoSeqClsCol
	{
		public ElementInfoSeqUntpdCol(string name, string ns, PropertyInfo property) : base(name, ns, property)
		{
		}
	}

	/// <summary>
	/// Elements of any name as an option of a choice.
	/// </summary>
	public class ElementInfoChoiceUntpdCol : ElementInfoChoiceClsCol
	{
		public ElementInfoChoiceUntpdCol(string name, string ns, PropertyInfo property) : base(name, ns, property, XmlObjectBase.XmlElementType.Element)
		{
		}
	}

	/// <summary>
	/// One named child element of no fixed type, held as an <see cref="Element"/>.
	/// </summary>
	public class ElementInfoSeqUntpdOpt : ElementInfo
	{
		public ElementInfoSeqUntpdOpt(string name, string ns, PropertyInfo property, string processContents, string targetNamespace) : base(name, ns, property)
		{
		}

		internal override XmlElement Read(XmlObjectBase owner, XmlElement parent, XmlElement current, XmlSerializationContext context)
		{
			if (!Matches(current, context))
				return current;
			Property.SetValue(owner, Element.FromXmlElement(current));
			return XmlObjectBase.MoveNextSiblingElement(current);
		}

		internal override void Write(XmlObjectBase owner, XmlWriter writer, XmlSerializationContext context)
		{
			Element element = (Element)Property.GetValue(owner);
			if (element != null)
				element.Write(writer);
		}
	}

	/// <summary>
	/// A child element holding a simple value, with an IsValid property telling whether it is present.
	/// </summary>
	public class ElementInfoSeqPrimOpt : ElementInfo
	{
		private readonly PropertyInfo _isValid;
		private readonly WhitespaceUtils.WhitespaceRule _rule;

		public ElementInfoSeqPrimOpt(string name, string ns, PropertyInfo property, PropertyInfo isValidProperty, Conversions.ConversionType type, string pattern, WhitespaceUtils.WhitespaceRule rule, PrimitiveRestrictions restrictions)
			: base(name, ns, property)
		{
			_isValid = isValidProperty;
			_rule = rule;
		}

		protected virtual bool Mandatory
		{
			get { return false; }
		}

		internal override XmlElement Read(XmlObjectBase owner, XmlElement parent, XmlElement current, XmlSerializationContext context)
		{
			if (!Matches(current, context))
			{
				CheckMissing(Mandatory, parent, current, context);
				return current;
			}
			Property.SetValue(owner, Conversions.FromString(current.InnerText, Property.PropertyType, _rule));
			return XmlObjectBase.MoveNextSiblingElement(current);
		}

		internal override void Write(XmlObjectBase owner, XmlWriter writer, XmlSerializationContext context)
		{
			if (_isValid != null && !(bool)_isValid.GetValue(owner))
				return;
			writer.Inner.WriteElementString(Name, Namespace, Conversions.ToString(Property.GetValue(owner)));
		}
	}

	/// <summary>
	/// A child element holding a simple value that must be present.
	/// </summary>
	public class ElementInfoSeqPrimMnd : ElementInfoSeqPrimOpt
	{
		public ElementInfoSeqPrimMnd(string name, string ns, PropertyInfo property, Conversions.ConversionType type, string pattern, WhitespaceUtils.WhitespaceRule rule, PrimitiveRestrictions restrictions)
			: base(name, ns, property, null, type, pattern, rule, restrictions)
		{
		}

		protected override bool Mandatory
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Repeated child elements holding strings, kept in a <see cref="stringCol"/>.
	/// </summary>
	public class ElementInfoSeqPrimCol : ElementInfoSeqClsCol
	{
		public ElementInfoSeqPrimCol(string name, string ns, PropertyInfo property) : base(name, ns, property)
		{
		}
	}

	/// <summary>
	/// One attribute of a class.
	/// </summary>
	public abstract class AttributeInfo
	{
		protected AttributeInfo(string name, string ns, PropertyInfo property, PropertyInfo isValidProperty)
		{
			Name = name;
			Namespace = ns;
			Property = property;
			IsValidProperty = isValidProperty;
		}

		public string Name { get; }
		public string Namespace { get; }
		public PropertyInfo Property { get; }
		public PropertyInfo IsValidProperty { get; }

		internal virtual bool Accepts(XmlAttribute attribute, string targetNamespace)
		{
			return attribute.LocalName == Name && attribute.NamespaceURI == Namespace;
		}

		internal abstract void Read(XmlObjectBase owner, XmlAttribute attribute);

		internal virtual void Write(XmlObjectBase owner, XmlWriter writer)
		{
			if (IsValidProperty != null && !(bool)IsValidProperty.GetValue(owner))
				return;
			writer.Inner.WriteAttributeString(Name, Namespace, Format(Property.GetValue(owner)));
		}

		protected abstract string Format(object value);
	}

	/// <summary>
	/// An attribute holding a simple value.
	/// </summary>
	public class AttributeInfoPrimitive : AttributeInfo
	{
		private readonly WhitespaceUtils.WhitespaceRule _rule;

		public AttributeInfoPrimitive(string name, string ns, PropertyInfo property, Conversions.ConversionType type, string pattern, WhitespaceUtils.WhitespaceRule rule, PrimitiveRestrictions restrictions, string defaultValue)
			: this(name, ns, property, null, type, pattern, rule, restrictions, defaultValue)
		{
		}

		public AttributeInfoPrimitive(string name, string ns, PropertyInfo property, PropertyInfo isValidProperty, Conversions.ConversionType type, string pattern, WhitespaceUtils.WhitespaceRule rule, PrimitiveRestrictions restrictions, string defaultValue)
			: base(name, ns, property, isValidProperty)
		{
			_rule = rule;
		}

		internal override void Read(XmlObjectBase owner, XmlAttribute attribute)
		{
			Property.SetValue(owner, Conversions.FromString(attribute.Value, Property.PropertyType, _rule));
		}

		protected override string Format(object value)
		{
			return Conversions.ToString(value);
		}
	}

	/// <summary>
	/// An attribute holding an enumeration value, converted by the generated FromString/ToString methods.
	/// </summary>
	public class AttributeInfoEnum : AttributeInfo
	{
		private readonly MethodInfo _fromString;
		private readonly MethodInfo _toString;

		public AttributeInfoEnum(string name, string ns, PropertyInfo property, MethodInfo fromString, MethodInfo toString, string defaultValue)
			: this(name, ns, property, null, fromString, toString, defaultValue)
		{
		}

		public AttributeInfoEnum(string name, string ns, PropertyInfo property, PropertyInfo isValidProperty, MethodInfo fromString, MethodInfo toString, string defaultValue)
			: base(name, ns, property, isValidProperty)
		{
			_fromString = fromString;
			_toString = toString;
		}

		internal override void Read(XmlObjectBase owner, XmlAttribute attribute)
		{
			try
			{
				Property.SetValue(owner, _fromString.Invoke(null, new object[] { WhitespaceUtils.Collapse(attribute.Value) }));
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		protected override string Format(object value)
		{
			return (string)_toString.Invoke(null, new object[] { value });
		}
	}

	/// <summary>
	/// The wildcard for attributes of other namespaces, kept in an <see cref="AttributeCol"/>.
	/// </summary>
	public class AttributeInfoAny : AttributeInfo
	{
		public AttributeInfoAny(string name, string ns, PropertyInfo property, bool isOptional, string namespaceFilter, string targetNamespace, string processContents)
			: base(name, ns, property, null)
		{
		}

		internal override bool Accepts(XmlAttribute attribute, string targetNamespace)
		{
			return attribute.NamespaceURI != "" && attribute.NamespaceURI != targetNamespace;
		}

		internal override void Read(XmlObjectBase owner, XmlAttribute attribute)
		{
			((AttributeCol)Property.GetValue(owner)).Add(attribute.LocalName, attribute.NamespaceURI).Value = attribute.Value;
		}

		internal override void Write(XmlObjectBase owner, XmlWriter writer)
		{
			foreach (Attribute a in (AttributeCol)Property.GetValue(owner))
				writer.Inner.WriteAttributeString(a.Name, a.Namespace, a.Value);
		}

		protected override string Format(object value)
		{
			return null;
		}
	}
}
