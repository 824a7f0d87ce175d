/*
 * Reads a properties element into the destination fixed by the constructor: a Hashtable, a
 * Dictionary, or an owner's SetPersistentProperty. The file and stream overloads open an XmlReader
 * that drops comments and whitespace and hand it on to the XmlReader overload. That overload does
 * the parsing, turns any exception into an error status and a cancellation into Status.Cancel.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

#endregion

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// Reads the properties file that <see cref="PersistentPropertiesWriter"/> writes into a table:
	/// <c>&lt;properties&gt;&lt;property name="n" [value="v" | type="base64Binary"]&gt;text&lt;/property&gt;...</c>.
	/// Element text is a string, base64Binary text a byte array; a <c>value</c> attribute holds a
	/// boolean ("True"/"False") or a double written in the invariant culture.
	/// </summary>
	public class PersistentPropertiesReader
	{
		private readonly IDictionary table;
		/// <summary>
		/// Exactly one of these is set; Put writes to table whenever there is one.
		/// </summary>
		private readonly IPersistentPropertiesHolder owner;

		public PersistentPropertiesReader(Hashtable properties)
		{
			table = properties;
		}

		public PersistentPropertiesReader(Dictionary<string, object> properties)
		{
			table = properties;
		}

		/// <summary>
		/// Reads into the persistent properties of the owner (SetPersistentProperty).
		/// </summary>
		public PersistentPropertiesReader(IPersistentPropertiesHolder owner)
		{
			this.owner = owner;
		}

		public virtual IStatus Read(string fileName, IProgressMonitor monitor)
		{
			try
			{
				// The stream is closed when reading ends, even on error; a missing or locked file
				// comes back as an error status.
				using (Stream input = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					return Read(input, monitor);
			}
			catch (Exception e)
			{
				return new Status(StatusSeverities.Error, RuntimePlugin.Identifier, 0, e.Message, e);
			}
		}

		public virtual IStatus Read(Stream input, IProgressMonitor monitor)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(input, settings))
				return Read(reader, monitor);
		}

		public virtual IStatus Read(XmlReader reader, IProgressMonitor monitor)
		{
			monitor = ProgressMonitor.MonitorFor(monitor);
			try
			{
				// When the first element is not properties, nothing is read and the result is
				// still OK.
				if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != PersistentPropertiesWriter.XmlElemProperties)
					return Status.OK;
				// The whole element is consumed, so that a caller reading a larger document goes on
				// after it.
				if (reader.IsEmptyElement)
				{
					reader.Read();
					return Status.OK;
				}
				reader.ReadStartElement(PersistentPropertiesWriter.XmlElemProperties);
				while (reader.MoveToContent() == XmlNodeType.Element)
				{
					// Unknown elements are skipped with their content.
					if (reader.LocalName != PersistentPropertiesWriter.XmlElemProperty)
					{
						reader.Skip();
						continue;
					}
					string name = reader.GetAttribute(PersistentPropertiesWriter.XmlAttrPropertyName);
					string type = reader.GetAttribute(PersistentPropertiesWriter.XmlAttrPropertyType);
					string attrValue = reader.GetAttribute(PersistentPropertiesWriter.XmlAttrPropertyValue);
					object value;
					// The base64Binary type wins over a value attribute; bad base64 text ends the
					// read with an error status.
					if (type == PersistentPropertiesWriter.XmlAttrPropertyTypeValueBase64Binary)
						value = Convert.FromBase64String(reader.ReadElementContentAsString());
					else if (attrValue != null)
					{
						value = ParseValue(attrValue);
						// The value came from the attribute, so Skip moves past the element and
						// any text in it.
						reader.Skip();
					}
					else
						value = reader.ReadElementContentAsString();
					// A property without a name is still read, which keeps the reader in place,
					// but it is not stored.
					if (name != null)
						Put(name, value);
					// Checked after each property; properties stored before a cancel stay in the
					// destination.
					ProgressMonitor.CheckCancelled(monitor);
				}
				// The end tag is consumed only when the loop stopped on it.
				if (reader.NodeType == XmlNodeType.EndElement)
					reader.ReadEndElement();
			}
			catch (OperationCancelledException)
			{
				return Status.Cancel;
			}
			catch (Exception e)
			{
				return new Status(StatusSeverities.Error, RuntimePlugin.Identifier, 0, e.Message, e);
			}
			return Status.OK;
		}

		private static object ParseValue(string text)
		{
			bool b;
			// Booleans are tried before doubles: "True" gives true, "2.5" gives 2.5 and "abc"
			// stays a string, so a numeric string written as a value comes back as a double.
			if (Boolean.TryParse(text, out b))
				return b;
			double d;
			if (Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return d;
			return text;
		}

		private void Put(string name, object value)
		{
			if (table != null)
				table[name] = value;
			else
				owner.SetPersistentProperty(name, value);
		}
	}
}
