// Stand-in for LiquidTechnologies.LtXmlLib5 (commercial XML data-binding runtime, not served by any registry):
// the base of every bound object, with the generic reader and writer driven by the classes' info tables.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace LiquidTechnologies.LtXmlLib5
{
	/// <summary>
	/// Base of the generated classes, their collections and the untyped <see cref="Element"/>.
	/// </summary>
	public abstract class XmlObjectBase : ICloneable
	{
		#region Enumerations
		/// <summary>
		/// How the children of a class are grouped. The runtime tells choices from their entries, so these are only
		/// names of three kinds.
		/// </summary>
		public enum XmlElementGroupType
		{
			Sequence = 0,
			Choice = 1,
			None = 2
		}

		/// <summary>
		/// Whether a class stands for an element with a tag of its own or for a group of elements. The runtime tells
		/// groups by their entries' empty namespace; these are only names of three kinds.
		/// </summary>
		public enum XmlElementType
		{
			Element = 0,
			PseudoElement = 1,
			Group = 2
		}
		#endregion

		internal const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
		internal const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";

		/// <summary>
		/// The tag this object is read from and written as.
		/// </summary>
		protected internal string _elementName;

		/// <summary>
		/// When set, written documents carry no comment naming the runtime.
		/// </summary>
		public static bool NoBanner;

		public abstract object Clone();

		public abstract string Namespace { get; }

		protected internal abstract string TargetNamespace { get; }

		public virtual XmlObjectBase GetBase()
		{
			return this;
		}

		#region Public reading and writing
		/// <summary>
		/// Reads this object from a document in a file.
		/// </summary>
		public void FromXmlFile(string fileName)
		{
			FromXmlFile(fileName, XmlSerializationContext.Default);
		}

		public void FromXmlFile(string fileName, XmlSerializationContext context)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.PreserveWhitespace = true;
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException e)
			{
				throw new LtException("The document '" + fileName + "' is not well-formed XML", e);
			}
			FromXmlElement(doc.DocumentElement, context);
		}

		/// <summary>
		/// Reads this object from a document held in a string.
		/// </summary>
		public void FromXml(string xml)
		{
			FromXml(xml, XmlSerializationContext.Default);
		}

		public void FromXml(string xml, XmlSerializationContext context)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.PreserveWhitespace = true;
			try
			{
				doc.LoadXml(xml);
			}
			catch (XmlException e)
			{
				throw new LtException("The document is not well-formed XML", e);
			}
			FromXmlElement(doc.DocumentElement, context);
		}

		/// <summary>
		/// Reads this object from an element, which must have this object's name and namespace.
		/// </summary>
		public void FromXmlElement(XmlElement element, XmlSerializationContext context)
		{
			if (!DoesElementNameMatch(context, element, _elementName, TargetNamespace))
				throw new LtInvalidStateException("Expected the element '" + _elementName + "' of the namespace '" + TargetNamespace + "', found '" + element.LocalName + "' of '" + element.NamespaceURI + "'");
			FromXml(this, element, FindFirstSliblingElement(element.FirstChild), context);
		}

		/// <summary>
		/// Writes this object as a document into a file.
		/// </summary>
		public void ToXmlFile(string fileName)
		{
			ToXmlFile(fileName, XmlSerializationContext.Default);
		}

		public void ToXmlFile(string fileName, XmlSerializationContext context)
		{
			using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(fileName, WriterSettings(new UTF8Encoding(false))))
				WriteDocument(w, context);
		}

		/// <summary>
		/// Writes this object as a document into a string.
		/// </summary>
		public string ToXml()
		{
			return ToXml(XmlSerializationContext.Default);
		}

		public string ToXml(XmlSerializationContext context)
		{
			StringWriter sw = new StringWriter();
			using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(sw, WriterSettings(Encoding.Unicode)))
				WriteDocument(w, context);
			return sw.ToString();
		}

		private static XmlWriterSettings WriterSettings(Encoding encoding)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.Encoding = encoding;
			return settings;
		}

		private void WriteDocument(System.Xml.XmlWriter w, XmlSerializationContext context)
		{
			w.WriteStartDocument();
			if (!NoBanner)
				w.WriteComment(" Written by the LtXmlLib5 stand-in ");
			string prefix = null;
			foreach (var alias in context.NamespaceAliases)
				if (alias.Value == TargetNamespace)
					prefix = alias.Key;
			w.WriteStartElement(prefix, _elementName, TargetNamespace);
			foreach (var alias in context.NamespaceAliases)
				w.WriteAttributeString("xmlns", alias.Key, XmlnsNamespace, alias.Value);
			WriteBody(this, new XmlWriter(w), context);
			w.WriteEndElement();
			w.WriteEndDocument();
		}
		#endregion

		#region Helpers for the generated classes
		/// <summary>
		/// A no-op: this stand-in takes no licences.
		/// </summary>
		public static void Register(string licensee, string schema, string key)
		{
		}

		/// <summary>
		/// Returns <paramref name="node"/> or the first element among its following siblings.
		/// </summary>
		public static XmlElement FindFirstSliblingElement(XmlNode node)
		{
			while (node != null && !(node is XmlElement))
				node = node.NextSibling;
			return (XmlElement)node;
		}

		public static XmlElement MoveNextSiblingElement(XmlElement element)
		{
			return FindFirstSliblingElement(element.NextSibling);
		}

		public static bool DoesElementNameMatch(XmlSerializationContext context, XmlElement element, string name, string ns)
		{
			return element.LocalName == name && (context.IgnoreNamespaces || element.NamespaceURI == (ns ?? ""));
		}

		/// <summary>
		/// Throws if an untyped element's namespace is not allowed by the wildcard ("##any", "##other" or a list).
		/// </summary>
		public static void TestNamespace(string ns, string processContents, string targetNamespace)
		{
			if (!NamespaceAllowed(ns, processContents, targetNamespace))
				throw new LtInvalidValueException("The namespace '" + ns + "' is not allowed here (" + processContents + ")");
		}

		internal static bool NamespaceAllowed(string ns, string filter, string targetNamespace)
		{
			ns = ns ?? "";
			if (filter == "##any")
				return true;
			if (filter == "##other")
				return ns != targetNamespace;
			return Array.IndexOf(filter.Split(' '), ns) >= 0 || (ns == targetNamespace && filter.Contains("##targetNamespace"));
		}

		protected void Throw_IfPropertyIsNull(object value, string propertyName)
		{
			if (value == null)
				throw new LtInvalidValueException("The property " + propertyName + " is mandatory and can not be null");
		}

		protected void SetElementName(XmlObjectBase obj, string elementName)
		{
			obj._elementName = elementName;
		}
		#endregion

		#region The reader
		/// <summary>
		/// Reads <paramref name="obj"/>. If it is an element (named like <paramref name="parent"/>), its attributes
		/// and text come from <paramref name="parent"/> and its children start at <paramref name="firstChild"/>; if it
		/// is a group, it reads siblings from <paramref name="firstChild"/> on. Returns the first element left unread.
		/// </summary>
		protected internal static XmlElement FromXml(XmlObjectBase obj, XmlElement parent, XmlElement firstChild, XmlSerializationContext context)
		{
			XmlGeneratedClass g = obj as XmlGeneratedClass;
			bool isElement = parent.LocalName == obj._elementName || (g != null && g.ClassInfo != null && g.ClassInfo.Name == parent.LocalName);
			if (!isElement)
				return ReadContent(obj, parent, firstChild, context, true);
			if (g != null)
			{
				ReadAttributes(g, parent, context);
				PropertyText(g, parent);
			}
			return ReadContent(obj, parent, firstChild, context, false);
		}

		internal static XmlElement ReadContent(XmlObjectBase obj, XmlElement parent, XmlElement current, XmlSerializationContext context, bool isGroup)
		{
			XmlGeneratedClass g = obj as XmlGeneratedClass;
			bool hasChoice = false;
			bool chosen = false;
			if (g != null && g.ClassElementInfo != null)
			{
				foreach (ElementInfo info in g.ClassElementInfo)
				{
					if (info.IsChoice)
					{
						hasChoice = true;
						if (chosen)
							continue;
					}
					XmlElement next = info.Read(obj, parent, current, context);
					if (info.IsChoice && next != current)
						chosen = true;
					current = next;
				}
			}
			if (isGroup)
				return current;
			// Mixed content (a class with a text property) may hold text instead of its choice.
			bool mixed = g != null && g.ClassInfo != null && g.ClassInfo.TextProperty != null;
			if (hasChoice && !chosen && !mixed && !context.IgnoreMissingChoice)
				throw new LtInvalidStateException("Element '" + parent.Name + "' holds none of the elements of its choice" + Where(current));
			if (current != null && !context.IgnoreUnknownElements)
				throw new LtInvalidStateException("Unexpected element '" + current.Name + "' in '" + parent.Name + "'" + Where(current));
			return null;
		}

		private static void ReadAttributes(XmlGeneratedClass g, XmlElement element, XmlSerializationContext context)
		{
			AttributeInfo[] infos = g.ClassAttributeInfo ?? new AttributeInfo[0];
			foreach (XmlAttribute a in element.Attributes)
			{
				if (a.NamespaceURI == XmlnsNamespace || a.NamespaceURI == XsiNamespace)
					continue;
				AttributeInfo found = Array.Find(infos, i => !(i is AttributeInfoAny) && i.Accepts(a, g.TargetNamespace))
					?? Array.Find(infos, i => i.Accepts(a, g.TargetNamespace));
				if (found != null)
					found.Read(g, a);
				else if (!context.IgnoreUnknownAttributes)
					throw new LtInvalidStateException("Unexpected attribute '" + a.Name + "' in '" + element.Name + "'" + Where(element));
			}
		}

		private static void PropertyText(XmlGeneratedClass g, XmlElement element)
		{
			if (g.ClassInfo == null || g.ClassInfo.TextProperty == null)
				return;
			StringBuilder text = new StringBuilder();
			foreach (XmlNode n in element.ChildNodes)
				if (n is XmlCharacterData && !(n is XmlComment))
					text.Append(n.Value);
			// Indentation around child elements is not text.
			if (FindFirstSliblingElement(element.FirstChild) != null && text.ToString().Trim() == "")
				text.Length = 0;
			g.ClassInfo.TextProperty.SetValue(g, Conversions.FromString(text.ToString(), g.ClassInfo.TextProperty.PropertyType, WhitespaceUtils.WhitespaceRule.Preserve));
		}

		/// <summary>
		/// Names where in the document an element stands, for error messages.
		/// </summary>
		internal static string Where(XmlNode node)
		{
			StringBuilder path = new StringBuilder();
			for (; node is XmlElement; node = node.ParentNode)
				path.Insert(0, "/" + node.LocalName);
			return path.Length == 0 ? "" : " (at " + path + ")";
		}
		#endregion

		#region The writer
		internal static void WriteElement(XmlObjectBase obj, string name, string ns, XmlWriter writer, XmlSerializationContext context)
		{
			writer.Inner.WriteStartElement(name, ns);
			WriteBody(obj, writer, context);
			writer.Inner.WriteEndElement();
		}

		private static void WriteBody(XmlObjectBase obj, XmlWriter writer, XmlSerializationContext context)
		{
			XmlGeneratedClass g = obj as XmlGeneratedClass;
			if (g != null && g.ClassAttributeInfo != null)
				foreach (AttributeInfo info in g.ClassAttributeInfo)
					info.Write(g, writer);
			if (g != null && g.ClassInfo != null && g.ClassInfo.TextProperty != null)
			{
				string text = Conversions.ToString(g.ClassInfo.TextProperty.GetValue(g));
				if (text != "")
					writer.Inner.WriteString(text);
			}
			WriteContent(obj, writer, context);
		}

		internal static void WriteContent(XmlObjectBase obj, XmlWriter writer, XmlSerializationContext context)
		{
			XmlGeneratedClass g = obj as XmlGeneratedClass;
			if (g != null && g.ClassElementInfo != null)
				foreach (ElementInfo info in g.ClassElementInfo)
					info.Write(g, writer, context);
		}
		#endregion
	}

	/// <summary>
	/// Base of the generated element and group classes, which describe themselves through info tables.
	/// </summary>
	public abstract class XmlGeneratedClass : XmlObjectBase
	{
		protected abstract void Init();

		protected internal abstract ParentElementInfo ClassInfo { get; }

		protected internal abstract ElementInfo[] ClassElementInfo { get; }

		protected internal abstract AttributeInfo[] ClassAttributeInfo { get; }
	}

	/// <summary>
	/// Wraps the System.Xml writer a document is written with.
	/// </summary>
	public class XmlWriter
	{
		internal XmlWriter(System.Xml.XmlWriter inner)
		{
			Inner = inner;
		}

		internal System.Xml.XmlWriter Inner { get; }
	}

	/// <summary>
	/// Base of the generated class factories: reads the xsi:type of an element.
	/// </summary>
	public abstract class ClassFactoryBase
	{
		/// <summary>
		/// The local name of the element's xsi:type, or "" when it has none.
		/// </summary>
		public static string GetElementType(XmlElement element)
		{
			string type = element.GetAttribute("type", XmlObjectBase.XsiNamespace);
			int colon = type.IndexOf(':');
			return colon < 0 ? type : type.Substring(colon + 1);
		}

		/// <summary>
		/// The namespace of the prefix in the element's xsi:type.
		/// </summary>
		public static string GetElementTypeNamespaceUri(XmlElement element)
		{
			string type = element.GetAttribute("type", XmlObjectBase.XsiNamespace);
			int colon = type.IndexOf(':');
			return element.GetNamespaceOfPrefix(colon < 0 ? "" : type.Substring(0, colon));
		}
	}
}
