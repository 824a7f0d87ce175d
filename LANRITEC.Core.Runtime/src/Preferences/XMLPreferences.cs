using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LANRITEC.Core.Runtime.Preferences
{
	/// <summary>
	/// Preferences kept in an XML file:
	/// <c>&lt;preferences&gt;&lt;section name="s"&gt;&lt;entry name="e"&gt;value&lt;/entry&gt;...</c>.
	/// Values are stored as text in the invariant culture (through the type's TypeConverter for
	/// types such as Rectangle or Color). The file is read on first use and written after every
	/// change; a missing file counts as empty. Reading an entry that is missing, with a default,
	/// creates it with the default.
	/// </summary>
	public class XMLPreferences : IPreferences
	{
		private const string XmlRoot = "preferences";
		private const string XmlSection = "section";
		private const string XmlEntry = "entry";
		private const string XmlName = "name";

		private readonly string fileName;
		private XmlDocument document;
		private bool readOnly;

		public XMLPreferences(string fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>When set, changes throw InvalidOperationException.</summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		private XmlDocument Document
		{
			get
			{
				if (document == null)
				{
					XmlDocument doc = new XmlDocument();
					try
					{
						if (File.Exists(fileName))
							doc.Load(fileName);
					}
					catch (XmlException)
					{
						doc = new XmlDocument();
					}
					if (doc.DocumentElement == null)
						doc.AppendChild(doc.CreateElement(XmlRoot));
					document = doc;
				}
				return document;
			}
		}

		private XmlElement FindSection(string section)
		{
			foreach (XmlNode n in Document.DocumentElement.ChildNodes)
				if (n is XmlElement && n.Name == XmlSection && ((XmlElement)n).GetAttribute(XmlName) == section)
					return (XmlElement)n;
			return null;
		}

		private static XmlElement FindEntry(XmlElement section, string entry)
		{
			if (section != null)
				foreach (XmlNode n in section.ChildNodes)
					if (n is XmlElement && n.Name == XmlEntry && ((XmlElement)n).GetAttribute(XmlName) == entry)
						return (XmlElement)n;
			return null;
		}

		public object GetValue(string section, string entry)
		{
			lock (this)
			{
				XmlElement e = FindEntry(FindSection(section), entry);
				return e == null ? null : e.InnerText;
			}
		}

		public string GetValue(string section, string entry, string defaultValue)
		{
			return GetValue<string>(section, entry, defaultValue);
		}

		public bool GetValue(string section, string entry, bool defaultValue)
		{
			return GetValue<bool>(section, entry, defaultValue);
		}

		public int GetValue(string section, string entry, int defaultValue)
		{
			return GetValue<int>(section, entry, defaultValue);
		}

		public long GetValue(string section, string entry, long defaultValue)
		{
			return GetValue<long>(section, entry, defaultValue);
		}

		public double GetValue(string section, string entry, double defaultValue)
		{
			return GetValue<double>(section, entry, defaultValue);
		}

		public T GetValue<T>(string section, string entry, T defaultValue)
		{
			string text = GetValue(section, entry) as string;
			// A missing entry is created with the default, unless the preferences are read-only
			// (so reading them once sets up their defaults).
			if (text == null)
			{
				if (!readOnly && defaultValue != null)
					SetValue(section, entry, defaultValue);
				return defaultValue;
			}
			try
			{
				if (typeof(T) == typeof(string) || typeof(T) == typeof(object))
					return (T)(object)text;
				if (typeof(T).IsEnum)
					return (T)Enum.Parse(typeof(T), text, true);
				if (typeof(IConvertible).IsAssignableFrom(typeof(T)))
					return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
				return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public string[] GetSectionNames()
		{
			lock (this)
			{
				System.Collections.ArrayList names = new System.Collections.ArrayList();
				foreach (XmlNode n in Document.DocumentElement.ChildNodes)
					if (n is XmlElement && n.Name == XmlSection)
						names.Add(((XmlElement)n).GetAttribute(XmlName));
				return (string[])names.ToArray(typeof(string));
			}
		}

		/// <summary>Returns the entry names of the section, or null when there is no such section.</summary>
		public string[] GetEntryNames(string section)
		{
			lock (this)
			{
				XmlElement s = FindSection(section);
				if (s == null)
					return null;
				System.Collections.ArrayList names = new System.Collections.ArrayList();
				foreach (XmlNode n in s.ChildNodes)
					if (n is XmlElement && n.Name == XmlEntry)
						names.Add(((XmlElement)n).GetAttribute(XmlName));
				return (string[])names.ToArray(typeof(string));
			}
		}

		public void SetValue(string section, string entry, object value)
		{
			if (value == null)
			{
				RemoveEntry(section, entry);
				return;
			}
			CheckWritable();
			string text = value as string;
			if (text == null)
				text = value is IConvertible ? Convert.ToString(value, CultureInfo.InvariantCulture)
					: TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
			lock (this)
			{
				XmlElement s = FindSection(section);
				if (s == null)
				{
					s = Document.CreateElement(XmlSection);
					s.SetAttribute(XmlName, section);
					Document.DocumentElement.AppendChild(s);
				}
				XmlElement e = FindEntry(s, entry);
				bool added = e == null;
				if (added)
				{
					e = Document.CreateElement(XmlEntry);
					e.SetAttribute(XmlName, entry);
					s.AppendChild(e);
				}
				// A new entry is saved also when its value is empty (the entry's name alone may be the data).
				if (!added && e.InnerText == text)
					return;
				e.InnerText = text;
				Save();
			}
		}

		/// <summary>Removes the entry; a section left empty is removed too.</summary>
		public void RemoveEntry(string section, string entry)
		{
			CheckWritable();
			lock (this)
			{
				XmlElement s = FindSection(section);
				XmlElement e = FindEntry(s, entry);
				if (e == null)
					return;
				s.RemoveChild(e);
				if (!s.HasChildNodes)
					s.ParentNode.RemoveChild(s);
				Save();
			}
		}

		private void CheckWritable()
		{
			if (readOnly)
				throw new InvalidOperationException("The preferences " + fileName + " are read-only.");
		}

		private void Save()
		{
			string dir = System.IO.Path.GetDirectoryName(fileName);
			if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
				Document.Save(writer);
		}
	}
}
