// Stand-in for LiquidTechnologies.LtXmlLib5 (commercial XML data-binding runtime, not served by any registry):
// the collection base, untyped elements and attributes, and the string collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace LiquidTechnologies.LtXmlLib5
{
	/// <summary>
	/// Base of the collections of repeated children. Subclasses read and write their items through
	/// <see cref="XmlObjectBase.FromXml(XmlObjectBase, XmlElement, XmlElement, XmlSerializationContext)"/> and
	/// <see cref="ToXml(XmlObjectBase, XmlWriter, bool, string, XmlSerializationContext, bool)"/>.
	/// </summary>
	public abstract class XmlCollectionBase : XmlObjectBase, IEnumerable
	{
		public delegate void OnCollectionChangeEvent(object sender, EventArgs e);

		/// <summary>
		/// Raised when items are added or the collection is cleared.
		/// </summary>
		public event OnCollectionChangeEvent OnCollectionChange;

		protected IList _coll = new ArrayList();
		protected int _minOccurs;
		protected int _maxOccurs = -1;

		protected void Add(object item)
		{
			_coll.Add(item);
			Changed();
		}

		/// <summary>
		/// Removes all items; clearing an empty collection changes nothing and raises no event.
		/// </summary>
		public void Clear()
		{
			if (_coll.Count == 0)
				return;
			_coll.Clear();
			Changed();
		}

		public int Count
		{
			get { return _coll.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _coll.GetEnumerator();
		}

		private void Changed()
		{
			if (OnCollectionChange != null)
				OnCollectionChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// Throws unless the number of items is within the bounds (-1 is no upper bound).
		/// </summary>
		protected internal void ValidateCount(XmlSerializationContext context)
		{
			if (context.IgnoreInvalidCollectionCounts)
				return;
			if (_coll.Count < _minOccurs || (_maxOccurs >= 0 && _coll.Count > _maxOccurs))
				throw new LtInvalidStateException("The collection '" + _elementName + "' holds " + _coll.Count + " items, it must hold " + _minOccurs + " to " + (_maxOccurs < 0 ? "any number" : _maxOccurs.ToString()));
		}

		/// <summary>
		/// Writes one item: as an element named by the item in <paramref name="ns"/>, or, for a group (no
		/// namespace), as its content alone.
		/// </summary>
		protected void ToXml(XmlObjectBase item, XmlWriter writer, bool registerNamespaces, string ns, XmlSerializationContext context, bool isOptionalChoice)
		{
			if (string.IsNullOrEmpty(ns))
				WriteContent(item, writer, context);
			else
				WriteElement(item, item._elementName, ns, writer, context);
		}

		protected internal abstract void ToXml(XmlWriter writer, bool registerNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice);

		/// <summary>
		/// Reads items from <paramref name="child"/> on and returns the first element that is not one of them.
		/// </summary>
		protected internal abstract XmlElement FromXml(XmlElement parent, XmlElement child, XmlSerializationContext context, bool isOptionalChoice);
	}

	/// <summary>
	/// An element of no bound type: name, namespace, attributes, text and child elements.
	/// </summary>
	public class Element : XmlObjectBase
	{
		private string _namespace = "";
		private AttributeCol _attributes = new AttributeCol("##any", "##any", "");
		private List<Element> _children = new List<Element>();

		public Element(string name)
		{
			_elementName = name;
		}

		public string Name
		{
			get { return _elementName; }
			set { _elementName = value; }
		}

		public override string Namespace
		{
			get { return _namespace; }
		}

		protected internal override string TargetNamespace
		{
			get { return _namespace; }
		}

		public string Text { get; set; }

		public AttributeCol Attributes
		{
			get { return _attributes; }
		}

		public override object Clone()
		{
			Element copy = new Element(_elementName);
			copy._namespace = _namespace;
			copy.Text = Text;
			copy._attributes = (AttributeCol)_attributes.Clone();
			foreach (Element child in _children)
				copy._children.Add((Element)child.Clone());
			return copy;
		}

		internal static Element FromXmlElement(XmlElement xml)
		{
			Element e = new Element(xml.LocalName);
			e._namespace = xml.NamespaceURI;
			foreach (XmlAttribute a in xml.Attributes)
				if (a.NamespaceURI != XmlnsNamespace)
					e._attributes.Add(a.LocalName, a.NamespaceURI).Value = a.Value;
			foreach (XmlNode n in xml.ChildNodes)
			{
				if (n is XmlElement)
					e._children.Add(FromXmlElement((XmlElement)n));
				else if (n is XmlCharacterData && !(n is XmlComment))
					e.Text += n.Value;
			}
			if (e._children.Count > 0 && e.Text != null && e.Text.Trim() == "")
				e.Text = null;
			return e;
		}

		internal void Write(XmlWriter writer)
		{
			writer.Inner.WriteStartElement(_elementName, _namespace);
			foreach (Attribute a in _attributes)
				writer.Inner.WriteAttributeString(a.Name, a.Namespace, a.Value);
			if (Text != null)
				writer.Inner.WriteString(Text);
			foreach (Element child in _children)
				child.Write(writer);
			writer.Inner.WriteEndElement();
		}
	}

	/// <summary>
	/// Elements of no bound type whose namespace fits a wildcard ("##any", "##other" or a list).
	/// </summary>
	public class ElementCol : XmlCollectionBase
	{
		private readonly string _namespaceFilter;
		private readonly string _targetNamespace;

		public ElementCol(string elementName, string namespaceFilter, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_elementName = elementName;
			_namespaceFilter = namespaceFilter;
			_targetNamespace = targetNamespace;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public Element Add(Element element)
		{
			base.Add(element);
			return element;
		}

		public Element this[int index]
		{
			get { return (Element)_coll[index]; }
		}

		public override object Clone()
		{
			ElementCol copy = new ElementCol(_elementName, _namespaceFilter, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (Element e in _coll)
				copy.Add((Element)e.Clone());
			return copy;
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}

		protected internal override string TargetNamespace
		{
			get { return _targetNamespace; }
		}

		protected internal override void ToXml(XmlWriter writer, bool registerNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
			foreach (Element e in _coll)
				e.Write(writer);
		}

		protected internal override XmlElement FromXml(XmlElement parent, XmlElement child, XmlSerializationContext context, bool isOptionalChoice)
		{
			while (child != null && NamespaceAllowed(child.NamespaceURI, _namespaceFilter, _targetNamespace) && (_maxOccurs < 0 || _coll.Count < _maxOccurs))
			{
				base.Add(Element.FromXmlElement(child));
				child = MoveNextSiblingElement(child);
			}
			return child;
		}
	}

	/// <summary>
	/// One attribute of no bound type.
	/// </summary>
	public class Attribute
	{
		internal Attribute(string name, string ns)
		{
			Name = name;
			Namespace = ns;
		}

		public string Name { get; }
		public string Namespace { get; }
		public string Value { get; set; }
	}

	/// <summary>
	/// Attributes of no bound type (the "any attribute" wildcard, or the attributes of an <see cref="Element"/>).
	/// </summary>
	public class AttributeCol : XmlObjectBase, IEnumerable
	{
		private readonly string _namespaceFilter;
		private readonly string _processContents;
		private readonly string _targetNamespace;
		private readonly List<Attribute> _attributes = new List<Attribute>();

		public AttributeCol(string namespaceFilter, string processContents, string targetNamespace)
		{
			_namespaceFilter = namespaceFilter;
			_processContents = processContents;
			_targetNamespace = targetNamespace;
		}

		/// <summary>
		/// Adds an attribute of no namespace.
		/// </summary>
		public Attribute Add(string name)
		{
			return Add(name, "");
		}

		internal Attribute Add(string name, string ns)
		{
			Attribute a = new Attribute(name, ns);
			_attributes.Add(a);
			return a;
		}

		public int Count
		{
			get { return _attributes.Count; }
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}

		protected internal override string TargetNamespace
		{
			get { return _targetNamespace; }
		}

		public override object Clone()
		{
			AttributeCol copy = new AttributeCol(_namespaceFilter, _processContents, _targetNamespace);
			foreach (Attribute a in _attributes)
				copy.Add(a.Name, a.Namespace).Value = a.Value;
			return copy;
		}

		public IEnumerator GetEnumerator()
		{
			return _attributes.GetEnumerator();
		}
	}

	/// <summary>
	/// Repeated child elements holding strings.
	/// </summary>
	public class stringCol : XmlCollectionBase
	{
		private readonly string _targetNamespace;
		private readonly WhitespaceUtils.WhitespaceRule _rule;

		public stringCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs, string pattern, int minLength, int maxLength,
			string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int totalDigits, WhitespaceUtils.WhitespaceRule rule, object enumeration)
		{
			_elementName = elementName;
			_targetNamespace = targetNamespace;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
			_rule = rule;
		}

		public void Add(string value)
		{
			base.Add(WhitespaceUtils.ApplyRule(_rule, value));
		}

		public string this[int index]
		{
			get { return (string)_coll[index]; }
		}

		public override object Clone()
		{
			stringCol copy = (stringCol)MemberwiseClone();
			copy._coll = new ArrayList(_coll);
			return copy;
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}

		protected internal override string TargetNamespace
		{
			get { return _targetNamespace; }
		}

		protected internal override void ToXml(XmlWriter writer, bool registerNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
			foreach (string s in _coll)
				writer.Inner.WriteElementString(_elementName, _targetNamespace, s);
		}

		protected internal override XmlElement FromXml(XmlElement parent, XmlElement child, XmlSerializationContext context, bool isOptionalChoice)
		{
			while (child != null && DoesElementNameMatch(context, child, _elementName, _targetNamespace))
			{
				Add(child.InnerText);
				child = MoveNextSiblingElement(child);
			}
			return child;
		}
	}
}
