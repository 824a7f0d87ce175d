/*
 * Loads category sets from an XML document into a CategoriesManager. Read(string) opens the file
 * and logs any failure instead of throwing, and Read(Stream) wraps the stream in an XmlTextReader.
 * Read(XmlReader) walks the categorySets root and passes each categorySet element to
 * ReadCategorySet. ReadCategorySet calls ReadDefinition for the xs:schema that declares the
 * category attributes, then reads the category elements and properties against that definition.
 * Each level collects problems in a MultiStatus, drops entries whose status is too severe and
 * keeps going. Read(XmlReader) then replaces the manager's sets and throws one CoreException
 * carrying the problems, if there are any.
 */
namespace LANRITEC.Core.Categories
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Resources;
    using System.Xml;
    using System.Xml.XPath;
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Properties;

    /// <summary>
    /// The reader moves forward only. Each Read method expects the XmlReader to be on its own start
    /// element and, on success, leaves it just past the matching end element, so the calling loop
    /// can go on with the next sibling.
    /// </summary>
    public class CategoriesReader
    {
        /// <summary>
        /// Creates a new categories reader
        /// </summary>
        public CategoriesReader(CategoriesManager manager)
        {
            // The manager receives the result only at the end of Read(XmlReader), through its
            // CategorySets setter.
            this.manager = manager;
        }

        /// <inheritdoc/>
        public void Read(string fileName, IProgressMonitor monitor)
        {
            try
            {
                // A missing file is raised as a CoreException so it flows into the same catch
                // below and is logged rather than passed to the caller.
                if (!File.Exists(fileName))
                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.FileNotFound", fileName), null));
                // FileShare.Read lets others read the file meanwhile; the using block closes the
                // stream even when parsing throws.
                using (Stream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Read(input, monitor);
                }
            }
            catch (CoreException e)
            {
                // Read(XmlReader) throws one CoreException holding every collected problem; here
                // it is only logged, so this overload does not pass errors on.
                CategoriesPlugin.Log(e.Status);
            }
            catch (Exception e)
            {
                // Any other exception, such as an IOException while opening the file, is wrapped
                // together with the file name and logged the same way.
                CategoriesPlugin.Log(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                    CategoriesPlugin.Message.Format("CategsReader.UnkownError", fileName), e));
            }
        }

        /// <inheritdoc/>
        public void Read(Stream input, IProgressMonitor monitor)
        {
            XmlTextReader reader = new XmlTextReader(input);
            // With no resolver, external DTDs and entities named in the document are not fetched.
            reader.XmlResolver = null;
            Read(reader, monitor);
        }


        /// <inheritdoc/>
        public void Read(XmlReader reader, IProgressMonitor monitor)
        {
            // Gathers the non-OK statuses of all sets; whether the whole read throws is decided
            // from it at the end.
            MultiStatus status = new MultiStatus(CategoriesPlugin.PluginId, 0,
                CategoriesPlugin.Message.GetString("CategsReader.Problems"), null);
            monitor = ProgressMonitor.MonitorFor(monitor);
            try
            {
                // Progress is planned as 100 units, and each category set takes one of them
                // through a sub-monitor.
                monitor.BeginTask(CategoriesPlugin.Message.GetString("CategsReader.Progress"), 100);

                // The root must be a non-empty categorySets element. An empty one is skipped
                // first, so the reader does not stay on it, and then the read fails with an Error.
                if(!reader.IsStartElement(XmlElemCategorySets) || reader.IsEmptyElement)
                {
                    if(reader.IsEmptyElement)
                        reader.Skip();

                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.NonEmptyElemExpected", XmlElemCategorySets), null));
                }

                reader.ReadStartElement(XmlElemCategorySets);

                // Sets are gathered here and handed to the manager in one step, so an exception
                // before that step leaves the manager's previous sets in place.
                ArrayList categorySets = new ArrayList();
                // reads as much documents as possible; a reader that failed on broken XML (a cut-off
                // file) stays on its last node, so this loop and the inner ones end once it is no
                // longer interactive
                while(reader.ReadState == ReadState.Interactive && (reader.MoveToContent() != XmlNodeType.EndElement || reader.LocalName != XmlElemCategorySets))
                {
                    // Anything that is not a categorySet element is skipped whole, children
                    // included.
                    if(!reader.IsStartElement(XmlElemCategorySet))
                        reader.Skip();
                    else
                    {
                        CategorySet categorySet = new CategorySet();
                        // Each set is read into a fresh object. ReadCategorySet catches its own
                        // exceptions and returns them as a status, so one bad set does not stop
                        // the others.
                        IStatus resultStatus = ReadCategorySet(categorySet, reader, ProgressMonitor.SubMonitorFor(monitor, 1));
                        if(!resultStatus.IsOK)
                            status.Add(resultStatus);

                        // collect all the categories that are not in a very bad state
                        if(!resultStatus.Matches((int)StatusSeverities.Error))
                            categorySets.Add(categorySet);
                    }

                    // On cancellation, the catch below ends the read without assigning any sets.
                    ProgressMonitor.CheckCancelled(monitor);
                }

                reader.ReadEndElement();
                // The readable sets are assigned even when other sets reported problems. Those
                // problems are still thrown at the end, so a caller can get an exception although
                // sets were loaded.
                manager.CategorySets = (CategorySet[])categorySets.ToArray(typeof(CategorySet));
            }
            catch (OperationCancelledException)
            {
                // just forget this read!
            }
            catch (CoreException e)
            {
                status.Add(e.Status);
            }
            catch (Exception e)
            {
                status.Add(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                    CategoriesPlugin.Message.GetString("CategsReader.UnkownException"), e));
            }
            finally
            {
                // Setting IsDone in finally closes the progress task on every path, cancellation
                // included.
                monitor.IsDone = true;
            }

            // Thrown only after the monitor is finished. A cancelled read with no earlier problems
            // returns without an exception.
            if (!status.IsOK)
                throw new CoreException(status);
        }


        /// <summary>
        /// Reads a content element, that contains multiple categories
        /// </summary>
        protected IStatus ReadCategorySet(CategorySet categorySet, XmlReader reader, IProgressMonitor monitor)
        {
            // The message is formatted with an empty id and replaced once the id attribute is
            // known, so problems found before that carry no set id.
            MultiStatus status = new MultiStatus(CategoriesPlugin.PluginId, 0,
                CategoriesPlugin.Message.Format("CategsReader.CategSet.Problems", string.Empty), null);
            monitor = ProgressMonitor.MonitorFor(monitor);
            try
            {
                // Four units are planned: the definition takes one through a sub-monitor, and one
                // unit is added after the categories and one after the properties.
                monitor.BeginTask(CategoriesPlugin.Message.GetString("CategsReader.Progress.CategSet"), 4);

                // This is the same guard as for the root. An empty categorySet is skipped and then
                // rejected with an Error, so Read leaves the set out.
                if (!reader.IsStartElement(XmlElemCategorySet) || reader.IsEmptyElement)
                {
                    if(reader.IsEmptyElement)
                        reader.Skip();

                    // invalid element in this place, skip it!
                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.NonEmptyElemExpected", XmlElemCategorySet), null));
                }


                // we have a id?
                string id = reader.GetAttribute(XmlAttrCategorySetId);
                // A missing id or name throws an Error and drops the set. Both attributes must be
                // read before ReadStartElement moves the reader off the element.
                if (id == null)
                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemCategorySet, XmlAttrCategorySetId), null));

                categorySet.Id = id;
                status.Message = CategoriesPlugin.Message.Format("CategsReader.Problems.CategSet", categorySet.Id);


                // parse and add the name
                string name = reader.GetAttribute(XmlAttrCategorySetName);
                if (name == null)
                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemCategorySet, XmlAttrCategorySetName), null));

                categorySet.Name = name;
                
                reader.ReadStartElement(XmlElemCategorySet);

                // parse definition
                if (!reader.IsStartElement(XmlElemSchema, XmlSchemaNamespace))
                    throw new CoreException(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.DefExpected"), null));

                CategorySetDefinition definition = new CategorySetDefinition(categorySet);
                IStatus definitionStatus = ReadDefinition(definition, reader, ProgressMonitor.SubMonitorFor(monitor, 1));
                ProgressMonitor.CheckCancelled(monitor);

                // An Error in the definition aborts the set, because the categories below are read
                // against its attribute list; lesser problems are only recorded.
                if (definitionStatus.Matches((int)StatusSeverities.Error))
                    throw new CoreException(definitionStatus);

                if (!definitionStatus.IsOK)
                    status.Add(definitionStatus);

                // The definition is assigned before the categories are parsed, because the
                // category loop reads categorySet.Definition.Attributes.
                categorySet.Definition = definition;

                // parse categories
                if (reader.IsStartElement(XmlElemCategory))
                {
                    // Create a list to store the categories, they are not immediatly
                    // added to the category set, because it would trigger events, for this
                    // we store the categories in the array list and then added them at before
                    // the reader is closed for this set
                    ArrayList categories = new ArrayList();
                    MultiStatus catsStatus = new MultiStatus(CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.Problems.Categs"), null);

                    // Only consecutive category elements are read. The loop stops at the first
                    // other element, such as properties, or once the reader is no longer
                    // interactive.
                    while (reader.ReadState == ReadState.Interactive && reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == XmlElemCategory)
                    {
                        // create a new category
                        Category category = new Category(categorySet);
                        // Each category gets its own status, so its problems are grouped under its
                        // id inside catsStatus.
                        MultiStatus catStatus = new MultiStatus(CategoriesPlugin.PluginId, 0,
                            CategoriesPlugin.Message.Format("CategsReader.Problems.Categ", string.Empty), null);

                        try
                        {

                            // parse and add the category id
                            id = reader.GetAttribute(XmlAttrCategoryId);
                            // A category without an id is skipped whole and not added to the list;
                            // a missing name is handled the same way below.
                            if (id == null)
                            {
                                catStatus.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                    CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemCategory, XmlAttrCategoryId), null));

                                reader.Skip();
                                continue;
                            }

                            category.Id = id;
                            catStatus.Message = CategoriesPlugin.Message.Format("CategsReader.Problems.Categ", category.Id);

                            // parse and add the category name
                            name = reader.GetAttribute(XmlAttrCategoryName);
                            if (name == null)
                            {
                                catStatus.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                    CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemCategory, XmlAttrCategoryName), null));

                                reader.Skip();
                                continue;
                            }

                            category.Name = name;

                            // iterate and read all the attributes
                            CategoryAttribute[] attrs = categorySet.Definition.Attributes;
                            // The definition's attributes are walked from last to first. The id
                            // and name attributes are passed over, since they were taken from the
                            // element above.
                            for (int i = attrs.Length - 1; i >= 0; i--)
                            {
                                CategoryAttribute attr = attrs[i];
                                string attrId = attr.Id;
                                if (attrId == CategoryAttribute.DefaultIdAttributeId ||
                                    attrId == CategoryAttribute.DefaultNameAttributeId)
                                {
                                    continue;
                                }

                                // Attribute ids are decoded with XmlConvert.DecodeName when the
                                // definition is read, so they are encoded back to find the XML
                                // attribute. For example, an id "my attr" is looked up as
                                // "my_x0020_attr".
                                name = reader.GetAttribute(System.Xml.XmlConvert.EncodeName(attrId));
                                // An attribute that is absent and has no default adds a Warning
                                // and stops reading further attributes. That Warning then keeps
                                // the category out of the list at the check below.
                                if (name == null && attr.DefaultValue == null)
                                {
                                    catStatus.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                        CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemCategory, attrId), null));

                                    break;
                                }

                                // try appending the value
                                category.SetAttributeValueAsString(attrId, name);
                            }

                            // A non-empty category may hold a properties element, which
                            // PersistentPropertiesReader reads, and any other child is skipped. An
                            // empty category is consumed by ReadStartElement, so the next sibling
                            // comes up.
                            if (!reader.IsEmptyElement)
                            {
                                reader.ReadStartElement(XmlElemCategory);
                                while (reader.ReadState == ReadState.Interactive && (reader.MoveToContent() != XmlNodeType.EndElement || reader.LocalName != XmlElemCategory))
                                {
                                    if (reader.IsStartElement(XmlElemProperties))
                                        new PersistentPropertiesReader(category).Read(reader, null);
                                    else
                                        reader.Skip();
                                }

                                reader.ReadEndElement();
                            }
                            else
                                reader.ReadStartElement();
                        }
                        catch (CoreException e)
                        {
                            // CoreExceptions raised while reading this category are recorded for
                            // it alone, so later categories are still read.
                            catStatus.Add(e.Status);
                        }
                        catch (Exception e)
                        {
                            catStatus.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                    CategoriesPlugin.Message.GetString("CategsReader.UnkownException"), e));
                            // A value that cannot be parsed leaves the reader on the category; it is
                            // skipped so the loop goes on with the next one.
                            reader.Skip();
                        }

                        if (!catStatus.IsOK)
                            catsStatus.Add(catStatus);

                        // A category is kept only when its status matches neither Warning nor
                        // Error, so any missing attribute drops that category while the rest of
                        // the set is still read.
                        if (!catStatus.Matches((int)(StatusSeverities.Warning | StatusSeverities.Error)))
                            categories.Add(category);
                    }

                    if (!catsStatus.IsOK)
                        status.Add(catsStatus);

                    // The collected categories become the set's categories unless one of them
                    // reported an Error; Warnings alone only drop the affected categories.
                    if (!catsStatus.Matches((int)StatusSeverities.Error))
                        categorySet.Categories = (Category[])categories.ToArray(typeof(Category));
                }

                // Counts the category stage before the properties are read.
                monitor.AddWorked(1);
                ProgressMonitor.CheckCancelled(monitor);

                // skip categories, reads properties
                if (reader.IsStartElement(XmlElemProperties))
                    new PersistentPropertiesReader(categorySet).Read(reader, null);


                monitor.AddWorked(1);
                ProgressMonitor.CheckCancelled(monitor);

                // ignores everything which cant be parsed
                while (reader.ReadState == ReadState.Interactive && (reader.MoveToContent() != XmlNodeType.EndElement || reader.LocalName != XmlElemCategorySet))
                {
                    // Whatever follows the properties, up to the closing categorySet tag, is
                    // ignored, so unknown content does not break the read.
                    reader.Skip();   
                }

                // Consumes the closing tag, so Read finds the next set or the end of the root.
                reader.ReadEndElement();
                ProgressMonitor.CheckCancelled(monitor);
            }
            catch (OperationCancelledException)
            {
                // just forget this read!
            }
            catch (CoreException e)
            {
                // Problems raised by throwing, including the Errors for a missing id, a missing
                // name or a failed definition, end up here. Returning them instead of throwing
                // lets Read go on with the next set.
                status.Add(e.Status);
            }
            catch (Exception e)
            {
                status.Add(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                    CategoriesPlugin.Message.GetString("CategsReader.UnkownException"), e));
            }
            finally
            {
                monitor.IsDone = true;
            }

            // Returns Status.OK when nothing was recorded, so callers can test IsOK directly.
            return (status.IsOK ? Status.OK : status);
        }

        /// <summary>
        /// Reads a defintion set
        /// </summary>
        /// <remarks>
        /// <para>
        /// The category set definition is an <code>xsd:schema</code> XML structure,
        /// which contains the type definition of the <code>category</code> element of a
        /// category set.
        /// </para>
        /// <para>
        /// Every attribute in the schema definition is translated to a category attribute,
        /// but only when it's name is <code>category</code> and it's type is an xs:element.
        /// </para>
        /// </remarks>
        protected IStatus ReadDefinition(CategorySetDefinition definition, XmlReader reader, IProgressMonitor monitor)
        {
            MultiStatus status = new MultiStatus(CategoriesPlugin.PluginId, 0,
                CategoriesPlugin.Message.GetString("CategsReader.Problems.Def"), null);
            monitor = ProgressMonitor.MonitorFor(monitor);
            try
            {
                monitor.BeginTask(CategoriesPlugin.Message.GetString("CategsReader.Progress.Def"), 1);

                // The definition needs a non-empty schema element in the XML Schema namespace.
                // Matching is by namespace, so any prefix bound to that namespace is accepted.
                if (!reader.IsStartElement(XmlElemSchema, XmlSchemaNamespace) || reader.IsEmptyElement)
                    throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                        CategoriesPlugin.Message.Format("CategsReader.NonEmptyElemExpected", XmlElemSchema), null));

                // The prefix must be taken before ReadStartElement moves off the element; it is
                // needed to recognise type names such as xs:string.
                string prefix = reader.Prefix;
                // read element open tag
                reader.ReadStartElement();

                // prepare the attribute types
                string[] attrTypeValues = AttributeTypeValues[1];
                // With no prefix, the plain names of row 1 are used. With the prefix "xsd", row 0
                // becomes xsd:string, xsd:boolean, xsd:decimal and color, since the last entry has
                // no placeholder.
                if (!string.IsNullOrEmpty(prefix))
                {
                    // fill array with defaults
                    attrTypeValues = new string[AttributeTypeValues[0].Length];
                    for (int i = attrTypeValues.Length - 1; i >= 0; i--)
                        attrTypeValues[i] = string.Format(AttributeTypeValues[0][i], prefix);
                }

                // Only the first xs:element named category is parsed; later matches fall to the
                // Skip at the end of this loop.
                bool foundElement = false;
                ArrayList attributes = new ArrayList();

                // iterate elements
                while (reader.ReadState == ReadState.Interactive && (reader.MoveToContent() != XmlNodeType.EndElement || reader.LocalName != XmlElemSchema))
                {
                    // parse the element named category
                    if (!foundElement && reader.IsStartElement(XmlElemElement, XmlSchemaNamespace) &&
                        XmlAttrElementNameValue.Equals(reader.GetAttribute(XmlAttrElementName)))
                    {
                        // An empty category element yields an Error, which ReadCategorySet treats
                        // as fatal for the whole set.
                        if (reader.IsEmptyElement)
                            throw new CoreException(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                                CategoriesPlugin.Message.Format("CategsReader.NonEmptyElemExpected", XmlElemElement), null));

                        reader.ReadStartElement();
                        foundElement = true;

                        // iterate elements
                        while (reader.ReadState == ReadState.Interactive && (reader.MoveToContent() != XmlNodeType.EndElement || reader.LocalName != XmlElemElement))
                        {
                            if (reader.IsStartElement(XmlElemAttribute, XmlSchemaNamespace))
                            {
                                CategoryAttribute attr = new CategoryAttribute();
                                try
                                {
                                    string value = reader.GetAttribute(XmlAttrAttributeName);
                                    // An attribute without a name, without a type or with an
                                    // unknown type is skipped with a Warning and not added, and
                                    // the rest of the definition is still read.
                                    if (value == null)
                                    {
                                        status.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                            CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemAttribute, XmlAttrAttributeName), null));
                                       
                                        reader.Skip();
                                        continue;
                                    }

                                    // try decoding the name of the attribute
                                    attr.Id = System.Xml.XmlConvert.DecodeName(value);
                                    value = reader.GetAttribute(XmlAttrAttributeLabel);
                                    // The label attribute is optional; without it the attribute's
                                    // Name is null.
                                    attr.Name = value;

                                    // validate the attribute type and add it
                                    value = reader.GetAttribute(XmlAttrAttributeType);
                                    if (value == null)
                                    {
                                        status.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                            CategoriesPlugin.Message.Format("CategsReader.AttrExpected", XmlElemAttribute, XmlAttrAttributeType), null));

                                        reader.Skip();
                                        continue;
                                    }

                                    // compare
                                    int typeIndex = Array.IndexOf(attrTypeValues, value);
                                    if (typeIndex < 0)
                                    {
                                        status.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                            CategoriesPlugin.Message.Format("CategsReader.UnknownAttrType", value), null));
                                       
                                        reader.Skip();
                                        continue;
                                    }

                                    // The position found in attrTypeValues is cast to
                                    // CategoryAttributeType, so the rows in the static constructor
                                    // must list the types in the enum's order. For example,
                                    // "xs:decimal" at index 2 becomes the enum value 2.
                                    attr.Type = (CategoryAttributeType)typeIndex;

                                    // default value
                                    value = reader.GetAttribute(XmlAttrAttributeDefault);
                                    // Type is set first, because ValueFromString converts the
                                    // default according to it.
                                    if (value != null)
                                        attr.DefaultValue = attr.ValueFromString(value);

                                    // Skip moves past the whole attribute element, children
                                    // included, to its next sibling.
                                    reader.Skip();
                                }
                                catch (Exception e)
                                {
                                    status.Add(new Status(StatusSeverities.Warning, CategoriesPlugin.PluginId, 0,
                                    CategoriesPlugin.Message.GetString("CategsReader.UnkownException"), e));
                                
                                    // The attribute element is skipped, so the loop goes on with the
                                    // next node instead of reading this one again.
                                    reader.Skip();
                                    continue;
                                }

                                // Reached only when every check above has passed.
                                attributes.Add(attr);
                            }
                            else
                                reader.Skip();
                        }

                        // Closes the category xs:element; its later siblings are skipped by the
                        // outer loop.
                        reader.ReadEndElement();
                    }
                    else
                        reader.Skip();
                }

                // Consumes the closing schema tag, so ReadCategorySet continues with the category
                // elements.
                reader.ReadEndElement();

                // Without a category xs:element, the definition's attributes are left as they were
                // when it was constructed.
                if (foundElement)
                    definition.Attributes = (CategoryAttribute[])attributes.ToArray(typeof(CategoryAttribute));
            }
            catch (OperationCancelledException)
            {
            }
            catch (CoreException e)
            {
                // Errors thrown above are returned rather than thrown; ReadCategorySet checks the
                // result for Error and then drops the set.
                status.Add(e.Status);
            }
            catch (Exception e)
            {
                status.Add(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
                    CategoriesPlugin.Message.GetString("CategsReader.UnkownException"), e));
            }
            finally
            {
                monitor.IsDone = true;
            }

            return (status.IsOK ? Status.OK : status);
        }


        // public since it is used by other readers
        public static readonly string[][] AttributeTypeValues;

        /// <summary>
        /// These are the local names the reader matches. Prefixes are ignored, and only the schema
        /// elements are also checked against the namespace.
        /// </summary>
        public const string XmlElemCategorySets = "categorySets";
        public const string XmlElemCategorySet = "categorySet";
        public const string XmlAttrCategorySetId = "id";
        public const string XmlAttrCategorySetName = "name";
        public const string XmlElemSchema = "schema";
        public const string XmlElemElement = "element";
        public const string XmlAttrElementName = "name";
        public const string XmlAttrElementNameValue = "category";
        public const string XmlElemAttribute = "attribute";
        public const string XmlAttrAttributeName = "name";
        public const string XmlAttrAttributeType = "type";
        public const string XmlAttrAttributeDefault = "default";
        public const string XmlAttrAttributeUse = "use";
        public const string XmlAttrAttributeUseValueRequired = "required";
        public const string XmlAttrAttributeLabel = "label";
        public const string XmlElemCategory = "category";
        public const string XmlAttrCategoryId = "id";
        public const string XmlAttrCategoryName = "name";
        public const string XmlElemProperties = "properties";

        public const string XmlSchemaPrefix = "xs";
        /// <summary>
        /// Schema elements are matched by this namespace URI, not by the prefix constant above.
        /// </summary>
        public const string XmlSchemaNamespace = "http://www.w3.org/2001/XMLSchema";

        private CategoriesManager manager;

        /// <summary>
        /// Row 0 holds prefix templates that ReadDefinition fills in, and row 1 holds the names
        /// used when the schema has no prefix. Both rows must keep the same length and order, since
        /// an index into either one is cast to CategoryAttributeType.
        /// </summary>
        static CategoriesReader()
        {
            AttributeTypeValues = new string[][] {
                new string[] {"{0}:string", "{0}:boolean", "{0}:decimal", "color"},
                new string[] {"string", "boolean", "decimal", "color"}
            };
        }
    }
}
