/*
 * Turns a set of named values into an XML document with a "properties" root and one "property"
 * element per entry, written in name order. Every constructor ends up in the SortedDictionary
 * overload, which sets forceWrite and stores either an invariant-culture sorted copy of the input
 * or null. The other constructors then fill that field from their own kind of source. The Write
 * overloads are layered: the file-path overload opens a FileStream and passes it to the Stream
 * overload, which wraps it in an indented UTF-8 XmlTextWriter and hands that to the XmlWriter
 * overload. Problems with single properties become warnings in a MultiStatus, while failures in
 * the outer layers are logged and returned as an error status instead of being thrown.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;

#endregion

namespace LANRITEC.Core.Runtime.Properties {
    /// <summary>
    /// This class is used to write a persistent properties file in xml format.
    /// </summary>
    /// <seealso cref="IPersistentPropertiesHolder" />
    public class PersistentPropertiesWriter {

        #region Constants

        /// <summary>
        /// Names used in the output: a "property" element always carries "name", and then either a
        /// "value" attribute, plain text content, or a "type" of base64Binary followed by base64
        /// content.
        /// </summary>
        public const string XmlElemProperties = "properties";
        public const string XmlElemProperty = "property";
        public const string XmlAttrPropertyName = "name";
        public const string XmlAttrPropertyValue = "value";
        public const string XmlAttrPropertyType = "type";
        public const string XmlAttrPropertyTypeValueBase64Binary = "base64Binary";

        #endregion

        #region Constructors

        public PersistentPropertiesWriter(IPersistentPropertiesHolder properties)
                : this(properties, false) {
        }

        /// <summary>
        /// Copies each name reported by the holder together with the value it returns. A null or
        /// empty name list leaves properties null, and a repeated name makes SortedDictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public PersistentPropertiesWriter(IPersistentPropertiesHolder properties, bool forceWrite)
                : this((SortedDictionary<string, object>)null, forceWrite) {
            if (properties == null)
                return;

            String[] names = properties.PersistentPropertyNames;
            if (names == null || names.Length == 0)
                return;

            this.properties = new SortedDictionary<string, object>(StringComparer.InvariantCulture);
            for (int i = 0, len = names.Length; i < len; i++) {
                this.properties.Add(names[i], properties.GetPersistentProperty(names[i]));
            }
        }

        public PersistentPropertiesWriter(IEnumerable properties)
                : this(properties, false) {
        }

        /// <summary>
        /// Nothing is copied unless the first item is a DictionaryEntry. After that, only entries
        /// with string keys are kept, so a sequence with none of them leaves an empty but non-null
        /// dictionary, which still causes the root element to be written. Inside the do-while loop,
        /// continue jumps to the MoveNext check, so the loop keeps advancing.
        /// </summary>
        public PersistentPropertiesWriter(IEnumerable properties, bool forceWrite)
                : this((SortedDictionary<string, object>)null, forceWrite) {
            if (properties == null)
                return;

            IEnumerator enumr = properties.GetEnumerator();
            if (!enumr.MoveNext() || !(enumr.Current is DictionaryEntry))
                return;

            this.properties = new SortedDictionary<string, object>(StringComparer.InvariantCulture);
            do {
                if (!(enumr.Current is DictionaryEntry))
                    continue;

                DictionaryEntry entry = (DictionaryEntry)enumr.Current;
                if (entry.Key is string)
                    this.properties.Add((string)entry.Key, entry.Value);
            } while (enumr.MoveNext());
        }

        public PersistentPropertiesWriter(IEnumerable<KeyValuePair<string, object>> properties)
                : this(properties, false) {
        }

        public PersistentPropertiesWriter(IEnumerable<KeyValuePair<string, object>> properties, bool forceWrite)
                : this((SortedDictionary<string, object>)null, forceWrite) {
            // The emptiness check uses its own enumerator, so the sequence is enumerated twice. A
            // repeated key throws ArgumentException.
            if (properties == null || !properties.GetEnumerator().MoveNext())
                return;

            this.properties = new SortedDictionary<string, object>(StringComparer.InvariantCulture);
            foreach (KeyValuePair<string, object> kvp in properties)
                this.properties.Add(kvp.Key, kvp.Value);
        }

        public PersistentPropertiesWriter(SortedDictionary<string, object> properties)
                : this(properties, false) {
        }

        public PersistentPropertiesWriter(SortedDictionary<string, object> properties, bool forceWrite) {
            // Always builds a new dictionary ordered by the invariant-culture comparer, whatever
            // comparer the caller used, so later changes to the caller's dictionary do not reach
            // the writer. A null or empty input is stored as null.
            this.properties = (properties != null && properties.Count > 0) ?
                    new SortedDictionary<string, object>(properties, StringComparer.InvariantCulture) : null;

            this.forceWrite = forceWrite;
        }

        public PersistentPropertiesWriter(bool forceWrite) : this((SortedDictionary<string, object>)null, forceWrite) {
        }

        public PersistentPropertiesWriter() : this((SortedDictionary<string, object>)null, false) {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one. Errors such as a failed
        /// open are logged and returned as an error status built from the exception.
        /// </summary>
        public virtual IStatus Write(string fileName, IProgressMonitor monitor) {
            try {
                using (Stream fos = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
                    return Write(fos, monitor);
                }
            } catch (CoreException e) {
                RuntimePlugin.Log(e.Status);
                return e.Status;
            } catch (Exception e) {
                IStatus status = Status.CreateError(0, e.Message, e);
                RuntimePlugin.Log(status);
                return status;
            }
        }

        public virtual IStatus Write(Stream output, IProgressMonitor monitor) {
            // The writer is never disposed, so the caller's stream stays open.
            XmlTextWriter writer = new XmlTextWriter(output, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            try {
                writer.WriteStartDocument();
                return Write(writer, monitor);
            } catch (CoreException e) {
                RuntimePlugin.Log(e.Status);
                return e.Status;
            } catch (Exception e) {
                IStatus status = Status.CreateError(0, e.Message, e);
                RuntimePlugin.Log(status);
                return status;
            } finally {
                writer.WriteEndDocument();
                writer.Flush();
            }
        }

        /// <summary>
        /// Returns Status.OK when no property warnings were collected, otherwise the MultiStatus. A
        /// cancellation stops the loop quietly and returns what has been collected so far.
        /// </summary>
        public virtual IStatus Write(XmlWriter writer, IProgressMonitor monitor) {
            MultiStatus status = new MultiStatus("LANRITEC.Core.Runtime", 0,
                    RuntimePlugin.Message.GetString("PersProps.WriteProblems"), null);
            monitor = ProgressMonitor.MonitorFor(monitor);

            try {
                using (DisposableTask task = ProgressMonitor.Task(monitor,
                        RuntimePlugin.Message.GetString("PersProps.Writing"),
                        (this.properties == null ? 1 : this.properties.Count + 1))) {
                    // With forceWrite set, an empty "properties" element is written even when
                    // there is nothing to write.
                    if (this.forceWrite || this.properties != null)
                        writer.WriteStartElement(PersistentPropertiesWriter.XmlElemProperties);

                    if (this.properties != null && this.properties.Count > 0) {
                        foreach (KeyValuePair<string, object> kvp in this.properties) {
                            try {
                                string name = kvp.Key;
                                // A string value becomes the element's text content.
                                string value = kvp.Value as string;
                                bool forceAttribute = false;
                                byte[] binaryValue = null;

                                // A bool or a double is formatted with the invariant culture and
                                // goes into the "value" attribute; for example, true becomes
                                // "True" and 0.5 becomes "0.5". A byte array is written as base64
                                // content. Any other type, such as int, gets no element.
                                if (value == null) {
                                    if (kvp.Value is bool) {
                                        bool bValue = (bool)kvp.Value;
                                        value = bValue.ToString(CultureInfo.InvariantCulture);
                                        forceAttribute = true;
                                    } else if (kvp.Value is double) {
                                        double dValue = (double)kvp.Value;
                                        value = dValue.ToString(CultureInfo.InvariantCulture);
                                        forceAttribute = true;
                                    } else if (kvp.Value is byte[])
                                        binaryValue = kvp.Value as byte[];
                                }

                                if (value != null || binaryValue != null) {
                                    writer.WriteStartElement(PersistentPropertiesWriter.XmlElemProperty);
                                    writer.WriteAttributeString(PersistentPropertiesWriter.XmlAttrPropertyName, name);

                                    if (binaryValue != null) {
                                        writer.WriteAttributeString(PersistentPropertiesWriter.XmlAttrPropertyType, PersistentPropertiesWriter.XmlAttrPropertyTypeValueBase64Binary);
                                        writer.WriteBase64(binaryValue, 0, binaryValue.Length);
                                    } else if (forceAttribute)
                                        writer.WriteAttributeString(PersistentPropertiesWriter.XmlAttrPropertyValue, value);
                                    else
                                        writer.WriteString(value);

                                    writer.WriteEndElement();
                                } else {
                                    // A null value also reaches this branch. There GetType throws,
                                    // and the general catch below records a could-not-write
                                    // warning instead.
                                    status.Add(Status.CreateWarning(0, RuntimePlugin.Message.Format("PersProps.UnknownValueType", kvp.Key, kvp.Value.GetType())));
                                }

                                monitor.AddWorked(1);
                                // CheckCancelled throws OperationCancelledException. The rethrow
                                // below lets it pass the per-property catch so the whole loop
                                // stops.
                                ProgressMonitor.CheckCancelled(monitor);
                            } catch (OperationCancelledException oce) {
                                throw oce;
                            } catch (Exception e) {
                                status.Add(Status.CreateWarning(0, RuntimePlugin.Message.Format("PersProps.CouldNotWrite", new object[] { kvp.Key }), e));
                            }
                        }
                    }

                    // Uses the same condition as the start element so the two stay paired. On
                    // cancellation this line is skipped, and the Stream overload's
                    // WriteEndDocument closes the element.
                    if (this.forceWrite || this.properties != null)
                        writer.WriteEndElement();
                }
            } catch (OperationCancelledException) {
                // cancellation is OK
            }

            return status.IsOK ? Status.OK : status;
        }

        #endregion

        #region Protected Fields

        /// <summary>
        /// Holds null when there is nothing to write; otherwise its keys are ordered with
        /// StringComparer.InvariantCulture.
        /// </summary>
        protected SortedDictionary<string, object> properties;

        /// <summary>
        /// Makes Write emit the root element even when properties is null.
        /// </summary>
        protected bool forceWrite;

        #endregion
    }
}
