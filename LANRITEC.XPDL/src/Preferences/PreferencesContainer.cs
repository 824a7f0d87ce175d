/*
 * Copies the current values of the static Conversion.Preferences flags into plain fields when
 * constructed, and lets the property grid change those fields through ordinary properties. The
 * class never writes the values back itself, so applying the edits is up to whoever holds the
 * object. The grid asks for properties through ICustomTypeDescriptor: GetProperties wraps each
 * reflected property, and every other descriptor member hands the question back to TypeDescriptor
 * while telling it to skip this class's own descriptor.
 */
using System;
using System.ComponentModel;

namespace LANRITEC.XPDL.Preferences
{
	/// <summary>
	/// Editable snapshot of the XPDL conversion preferences shown by the preference page's property
	/// grid. It implements ICustomTypeDescriptor so each property is wrapped in
	/// PreferencesPropertyDescriptor, which takes its label, category and help text from the messages.
	/// </summary>
	public class PreferencesContainer : ICustomTypeDescriptor
	{
		private bool importExternalIDs;
		private bool canonicalIDs;
		private bool persistence;
		private bool metrics;
		private bool categories;
		private bool ignoreInvalidCollectionCounts;
		private bool ignoreMissingChoice;
		private bool ignoreMissingMandatoryElements;
		private bool ignoreNameSpaces;
		private bool ignoreUnknownAttributes;
		private bool ignoreUnknownElements;

		/// <summary>
		/// Starts from the static conversion settings.
		/// </summary>
		public PreferencesContainer()
		{
			// Each field is filled through its property; bools are copied by value, so later
			// changes to Conversion.Preferences are not seen by this object.
			ImportExternalIDs = Conversion.Preferences.ImportExternalIDs;
			CanonicalIDs = Conversion.Preferences.FriendlyIDs;
			Persistence = Conversion.Preferences.UsePersistence;
			Metrics = Conversion.Preferences.UseMetrics;
			Categories = Conversion.Preferences.UseCategories;
			IgnoreInvalidCollectionCounts = Conversion.Preferences.IgnoreInvalidCollectionCounts;
			IgnoreMissingChoice = Conversion.Preferences.IgnoreMissingChoice;
			IgnoreMissingMandatoryElements = Conversion.Preferences.IgnoreMissingMandatoryElements;
			IgnoreNameSpaces = Conversion.Preferences.IgnoreNameSpaces;
			IgnoreUnknownAttributes = Conversion.Preferences.IgnoreUnknownAttributes;
			IgnoreUnknownElements = Conversion.Preferences.IgnoreUnknownElements;
		}

		public bool ImportExternalIDs
		{
			get { return importExternalIDs; }
			set { importExternalIDs = value; }
		}

		/// <summary>
		/// Stored as "CanonicalIDs", held in Conversion.Preferences.FriendlyIDs.
		/// </summary>
		public bool CanonicalIDs
		{
			get { return canonicalIDs; }
			set { canonicalIDs = value; }
		}

		public bool Persistence
		{
			get { return persistence; }
			set { persistence = value; }
		}

		public bool Metrics
		{
			get { return metrics; }
			set { metrics = value; }
		}

		public bool Categories
		{
			get { return categories; }
			set { categories = value; }
		}

		public bool IgnoreInvalidCollectionCounts
		{
			get { return ignoreInvalidCollectionCounts; }
			set { ignoreInvalidCollectionCounts = value; }
		}

		public bool IgnoreMissingChoice
		{
			get { return ignoreMissingChoice; }
			set { ignoreMissingChoice = value; }
		}

		public bool IgnoreMissingMandatoryElements
		{
			get { return ignoreMissingMandatoryElements; }
			set { ignoreMissingMandatoryElements = value; }
		}

		public bool IgnoreNameSpaces
		{
			get { return ignoreNameSpaces; }
			set { ignoreNameSpaces = value; }
		}

		public bool IgnoreUnknownAttributes
		{
			get { return ignoreUnknownAttributes; }
			set { ignoreUnknownAttributes = value; }
		}

		public bool IgnoreUnknownElements
		{
			get { return ignoreUnknownElements; }
			set { ignoreUnknownElements = value; }
		}

		#region ICustomTypeDescriptor Members

		/// <summary>
		/// Wraps every reflected property in a PreferencesPropertyDescriptor.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] filter)
		{
			// Asks by type rather than by instance, because asking TypeDescriptor about this
			// instance would call back into this method without end; a null filter applies no
			// filtering.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this.GetType(), filter);
			// The wrapped descriptors keep the reflected order and count, and each one receives
			// the same filter.
			PropertyDescriptor[] tdc = new PropertyDescriptor[pdc.Count];
			for (int i = 0; i < pdc.Count; i++)
				tdc[i] = new PreferencesPropertyDescriptor(pdc[i], filter);
			return new PropertyDescriptorCollection(tdc);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public AttributeCollection GetAttributes()
		{
			// Passing true makes TypeDescriptor ignore this class's own ICustomTypeDescriptor
			// members, which keeps this and the delegating methods below from calling themselves.
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Returns this instance for every descriptor, so the grid reads and writes values on
			// this object.
			return this;
		}

		#endregion
	}
}
