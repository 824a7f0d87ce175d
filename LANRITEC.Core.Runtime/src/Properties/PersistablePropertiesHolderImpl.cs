/*
 * Keeps named string properties plus an optional id and writes them to and reads them from XML of
 * the form <properties id="..."><property name="...">value</property></properties>. The table is
 * copy-on-write: each setter builds a new Hashtable and swaps the field, so a caller that copied
 * the field into a local keeps working on one unchanging table. An empty set of properties is
 * always stored as a null field, not an empty table.
 */
using System.Collections;
using System.Xml;

namespace LANRITEC.Core.Runtime.Properties
{
    /// <summary>
    /// Default implementation of <see cref="IPersistablePropertiesHolder"/>
    /// </summary>
    public class PersistablePropertiesHolderImpl : IPersistablePropertiesHolder, IXmlDocument
    {
        public const string XmlProperties = "properties";
        public const string XmlPropertiesId = "id";
        public const string XmlProperty = "property";
        public const string XmlPropertyName = "name";

        /// <summary>
        /// Null means no properties; a published table is never changed in place, only replaced.
        /// </summary>
        private Hashtable persistableProperties = null;
        private string propertiesId = null;

        /// <inheritdoc />
        public string GetPersistableProperty(string propertyName)
        {
            // The field is read once into a local so the lookup uses one table even if a setter
            // swaps the field meanwhile.
            Hashtable cache = persistableProperties;
            if (cache == null)
                return null;

            return (string)cache[propertyName];
        }

        /// <inheritdoc />
        public void SetPersistableProperty(string propertyName, string value)
        {
            Hashtable cache;
            // A null value removes the property; removing the last one sets the field back to
            // null, so HasPersistableProperties and Save then see none.
            if (value == null)
            {
                if (persistableProperties == null)
                    return;

                // The clone is edited rather than the live table, so readers holding the old table
                // are unaffected.
                cache = (Hashtable)persistableProperties.Clone();
                cache.Remove(propertyName);
                persistableProperties = ( cache.Count > 0? cache: null);
            }
            else
            {
                cache = persistableProperties;
                if (cache == null)
                    cache = new Hashtable();
                else
                    cache = (Hashtable)cache.Clone();
                // Setting an existing name replaces its value in the copy.
                cache[propertyName] = value;
                persistableProperties = cache;
            }
        }

        /// <inheritdoc />
        public string PropertiesId
        {
            get
            {
                return propertiesId;
            }
            set
            {
                propertiesId = value;
            }
        }

        /// <inheritdoc />
        public bool HasPersistableProperties
        {
            get
            {
                Hashtable cache = persistableProperties;
                return (cache != null) && (cache.Count > 0);
            }
        }

        /// <inheritdoc />
        public void Load(XmlReader reader)
        {
            // Nothing changes unless the reader is on a <properties> start tag; the id and
            // IsEmptyElement are read before ReadStartElement moves past the element. For an empty
            // element the existing properties are left as they were.
            if (!reader.IsStartElement(XmlProperties))
                return;
            propertiesId = reader.GetAttribute(XmlPropertiesId);
            bool isElementEmpty = reader.IsEmptyElement;
            reader.ReadStartElement(XmlProperties);
            if (isElementEmpty) 
                return;

            Hashtable cache = new Hashtable();
            string propName = null;
            string propValue = null;

            // Loops until the </properties> end tag, with MoveToContent skipping whitespace and
            // comments between properties.
            while (!reader.EOF &&
                   (reader.MoveToContent() != XmlNodeType.EndElement ||
                   reader.LocalName != XmlProperties))
            {
                if (reader.IsStartElement(XmlProperty))
                {
                    propName = reader.GetAttribute(XmlPropertyName);
                    // Property elements without a name or with an empty name are ignored; for a
                    // repeated name the last value wins.
                    if (propName != null && propName != string.Empty)
                    {
                        propValue = reader.ReadString();
                        if (propValue != null)
                            cache[propName] = propValue;
                    }
                }

                // Skip moves past the current node so each pass advances, including over elements
                // that are not <property>.
                reader.Skip();
            }

            reader.ReadEndElement();

            persistableProperties = cache.Count > 0 ? cache : null;
        }

        /// <inheritdoc />
        public void Save(XmlWriter writer)
        {
            // The <properties> element is written even when there are no properties; a null id
            // leaves the attribute out, so Load reads it back as null.
            writer.WriteStartElement(XmlProperties);
            if (propertiesId != null) // else => null then skip
                writer.WriteAttributeString(XmlPropertiesId, propertiesId);
            Hashtable cache = persistableProperties;
            if (cache != null)
            {
                IDictionaryEnumerator enumerator = cache.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    writer.WriteStartElement(XmlProperty);
                    writer.WriteAttributeString(XmlPropertyName, (string)enumerator.Key);
                    writer.WriteString((string) enumerator.Value);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
    }
}
