/*
 * Turns the manager's category sets into an XML categorySets document through three chained Write
 * overloads. The file-name form opens the file and logs any failure. The stream form wraps an
 * indented UTF-8 writer and brackets the document. The XmlWriter form writes the root element and
 * one element per set, advancing the progress monitor by one per set. Each set is written as its
 * schema definition, then its categories with their attribute values, then its own persistent
 * properties, all under names taken from CategoriesReader so that reading and writing share one
 * format.
 */
namespace LANRITEC.Core.Categories
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Properties;

	/// <summary>
	/// Writes the manager's category sets as a categorySets document, the form
	/// <see cref="CategoriesReader"/> reads: per set its xs:schema definition, its categories and
	/// its persistent properties.
	/// </summary>
	public class CategoriesWriter
	{
		/// <summary>
		/// Source of the category sets; its CategorySets array is read once at the start of each
		/// write.
		/// </summary>
		private CategoriesManager manager;

		/// <summary>
		/// Creates a new categories writer
		/// </summary>
		public CategoriesWriter(CategoriesManager manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Writes the file. Failures are logged, like the reader's.
		/// </summary>
		public void Write(string fileName, IProgressMonitor monitor)
		{
			try
			{
				// FileMode.Create truncates an existing file; the using block closes the stream
				// even when writing throws, before the exception reaches the catch blocks below.
				using (Stream output = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				{
					Write(output, monitor);
				}
			}
			catch (CoreException e)
			{
				// Failures are logged and never rethrown, so a caller of this overload sees no
				// exception.
				CategoriesPlugin.Log(e.Status);
			}
			catch (Exception e)
			{
				// Any other exception is wrapped in an error status with code 0, whose message
				// carries the file name, and the exception itself is passed along with it.
				CategoriesPlugin.Log(new Status(StatusSeverities.Error, CategoriesPlugin.PluginId, 0,
					CategoriesPlugin.Message.Format("CategsWriter.UnkownError", fileName), e));
			}
		}

		public void Write(Stream output, IProgressMonitor monitor)
		{
			// The stream is not closed here, so it stays owned by the caller; the file overload
			// closes it through its using block.
			XmlTextWriter writer = new XmlTextWriter(output, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			Write(writer, monitor);
			writer.WriteEndDocument();
			// Flush pushes the writer's buffered output into the stream before returning, since
			// the writer itself is never closed.
			writer.Flush();
		}

		public void Write(XmlWriter writer, IProgressMonitor monitor)
		{
			// The total work given to BeginTask is the number of sets, so each AddWorked(1) marks
			// one finished set; with 4 sets the task runs from 0 to 4.
			CategorySet[] categorySets = manager.CategorySets;
			monitor = ProgressMonitor.MonitorFor(monitor);
			try
			{
				monitor.BeginTask(CategoriesPlugin.Message.GetString("CategsWriter.Progress"), categorySets.Length);
				writer.WriteStartElement(CategoriesReader.XmlElemCategorySets);
				for (int i = 0; i < categorySets.Length; i++)
				{
					WriteCategorySet(categorySets[i], writer);
					monitor.AddWorked(1);
				}
				writer.WriteEndElement();
			}
			finally
			{
				// Set in finally so the monitor is marked done even when writing a set throws.
				monitor.IsDone = true;
			}
		}

		protected void WriteCategorySet(CategorySet categorySet, XmlWriter writer)
		{
			writer.WriteStartElement(CategoriesReader.XmlElemCategorySet);
			writer.WriteAttributeString(CategoriesReader.XmlAttrCategorySetId, categorySet.Id);
			writer.WriteAttributeString(CategoriesReader.XmlAttrCategorySetName, categorySet.Name);

			// A set without a definition still gets an empty schema, and its categories then get
			// no extra attributes.
			CategoryAttribute[] attrs = categorySet.Definition != null ? categorySet.Definition.Attributes : CategorySetDefinition.EmptyAttributes;
			WriteDefinition(attrs, writer);

			Category[] categories = categorySet.Categories;
			for (int i = 0; i < categories.Length; i++)
			{
				Category category = categories[i];
				writer.WriteStartElement(CategoriesReader.XmlElemCategory);
				writer.WriteAttributeString(CategoriesReader.XmlAttrCategoryId, category.Id);
				writer.WriteAttributeString(CategoriesReader.XmlAttrCategoryName, category.Name);
				for (int j = 0; j < attrs.Length; j++)
				{
					string attrId = attrs[j].Id;
					// Id and name are already written as the category's own attributes above, so
					// writing them again would put duplicate attributes on the element.
					if (attrId == CategoryAttribute.DefaultIdAttributeId || attrId == CategoryAttribute.DefaultNameAttributeId)
						continue;
					string value = category.GetAttributeValueAsString(attrId);
					// Attributes with no value are left off the category element.
					if (value != null)
						writer.WriteAttributeString(XmlConvert.EncodeName(attrId), value);
				}
				// Category properties are nested inside the category element, so they must be
				// written before it closes.
				new PersistentPropertiesWriter(category).Write(writer, null);
				writer.WriteEndElement();
			}

			// The set's own properties follow all of its categories, still inside the set element.
			new PersistentPropertiesWriter(categorySet).Write(writer, null);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The definition as an xs:schema whose element "category" holds one xs:attribute per
		/// category attribute.
		/// </summary>
		protected void WriteDefinition(CategoryAttribute[] attrs, XmlWriter writer)
		{
			string prefix = CategoriesReader.XmlSchemaPrefix;
			string ns = CategoriesReader.XmlSchemaNamespace;
			writer.WriteStartElement(prefix, CategoriesReader.XmlElemSchema, ns);
			writer.WriteStartElement(prefix, CategoriesReader.XmlElemElement, ns);
			writer.WriteAttributeString(CategoriesReader.XmlAttrElementName, CategoriesReader.XmlAttrElementNameValue);
			for (int i = 0; i < attrs.Length; i++)
			{
				CategoryAttribute attr = attrs[i];
				writer.WriteStartElement(prefix, CategoriesReader.XmlElemAttribute, ns);
				writer.WriteAttributeString(CategoriesReader.XmlAttrAttributeName, XmlConvert.EncodeName(attr.Id));
				if (attr.Name != null)
					writer.WriteAttributeString(CategoriesReader.XmlAttrAttributeLabel, attr.Name);
				// The type text comes from the first row of AttributeTypeValues, picked by the
				// attribute type's enum value, with the schema prefix filled in as its {0}
				// placeholder.
				writer.WriteAttributeString(CategoriesReader.XmlAttrAttributeType,
					string.Format(CategoriesReader.AttributeTypeValues[0][(int)attr.Type], prefix));
				// An attribute gets either a default value or the required use marker, never both.
				if (attr.DefaultValue != null)
					writer.WriteAttributeString(CategoriesReader.XmlAttrAttributeDefault, attr.ValueToString(attr.DefaultValue));
				else
					writer.WriteAttributeString(CategoriesReader.XmlAttrAttributeUse, CategoriesReader.XmlAttrAttributeUseValueRequired);
				writer.WriteEndElement();
			}
			// Closes the element first, then the schema, matching the two start calls above.
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
