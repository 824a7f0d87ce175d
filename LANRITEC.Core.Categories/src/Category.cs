/*
 * Holds one category's attribute values in a hashtable keyed by attribute id, checked against the
 * attribute definitions of the owning category set. Reads look up the definition, then take the
 * stored value or fall back to the definition's default, and the typed overloads reject attributes
 * of another type. Writes store only values that differ from the default and remove the entry
 * otherwise, so the table keeps just overrides. Writes, set changes and persistent property
 * changes end in OnModified, which raises Modified and then reports the change to the owning set.
 */
namespace LANRITEC.Core.Categories {
	using System;
	using System.Drawing;
	using System.Collections;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Properties;

	public class Category : PropertiesPlatformObject {

		/// <summary>
		/// Owning set; its Definition supplies the attribute lookups that almost every accessor
		/// dereferences, so most members throw if it or its Definition is null.
		/// </summary>
		private CategorySet			categorySet;
		/// <summary>
		/// Attribute id to value, holding only values that differ from the attribute's default; a
		/// missing key means "use the default".
		/// </summary>
		private Hashtable			attributes;
		private PropertyChangedHandler	propertyChanged;
		private EventHandler		modified;

		/// <summary>
		/// Leaves the attribute table empty, so every read returns the definition's default until
		/// something is set.
		/// </summary>
		public Category (CategorySet categorySet) {
			this.categorySet	= categorySet;
			this.attributes	= new Hashtable ();
		}

		/// <summary>
		/// Setting Id and Name goes through SetAttributeValue, which needs categorySet and its
		/// Definition to be non-null and to define both built-in attributes as String type.
		/// </summary>
		public Category (string id, string name, CategorySet categorySet)
			: this(categorySet) {

			Id			= id;
			Name		= name;
		}

		/// <summary>
		/// Walks the definition's attributes from last to first, skipping the built-in id and name
		/// attributes. Only attributes whose own DefaultValue is null get a value, taken from
		/// CategoryAttribute.DefaultValues at the index of the attribute's type. For example, a
		/// Decimal attribute with no default is stored with DefaultValues[2]. Each store raises
		/// Modified. Nothing happens without a set or a definition.
		/// </summary>
		public static void FillAttributeDefaults (Category category) {
			if (category.CategorySet != null && category.CategorySet.Definition != null) {
				CategoryAttribute[] attrs = category.CategorySet.Definition.Attributes;
				for (int i = attrs.Length - 1; i >= 0; i--) {
					CategoryAttribute attr	= attrs [i];
					string attrId			= attr.Id;
					if (attrId == CategoryAttribute.DefaultIdAttributeId || attrId == CategoryAttribute.DefaultNameAttributeId)
						continue;
					if (attr.DefaultValue == null)
						category.SetAttributeValueInternal (attrId, CategoryAttribute.DefaultValues [(int)attr.Type]);
				}
			}
		}

		public string Id {
			get {
				// Uses the string overload, so a missing or non-String id attribute throws; a null
				// result means neither a stored value nor a string default exists.
				return GetAttributeValue (CategoryAttribute.DefaultIdAttributeId, null);
			}
			set {
				SetAttributeValue (CategoryAttribute.DefaultIdAttributeId, value);
			}
		}

		public string Name {
			get {
				return GetAttributeValue (CategoryAttribute.DefaultNameAttributeId, null);
			}
			set {
				SetAttributeValue (CategoryAttribute.DefaultNameAttributeId, value);
			}
		}

		public CategorySet CategorySet {
			get {
				return categorySet;
			}
			set {
				// Compares references and raises Modified only on a real change; the notification
				// goes to the new set, not the one being replaced.
				if (categorySet != value) {
					categorySet	= value;
					OnModified ();
				}
			}
		}

		public event PropertyChangedHandler PropertyChanged {
			// Synchronized add and remove run under a lock on this instance, so concurrent
			// subscribers do not lose each other's handlers.
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				propertyChanged		+= value;
			}
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				propertyChanged		-= value;
			}
		}

		/// <summary>
		/// Property change listeners hear about the change before the general Modified notification
		/// fires.
		/// </summary>
		protected virtual void OnPropertyChanged (string name, object oldValue, object newValue) {
			if (propertyChanged != null)
				propertyChanged (this, new PropertyChangedArgs (name, oldValue, newValue));
			OnModified ();
		}

		public event EventHandler Modified {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				modified	+= value;
			}
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				modified	-= value;
			}
		}

		/// <summary>
		/// Instance subscribers are notified first, then the owning set through its OnModified,
		/// letting the set react to any change in one of its categories.
		/// </summary>
		protected virtual void OnModified () {
			if (modified != null)
				modified (this, EventArgs.Empty);
			if (categorySet != null)
				categorySet.OnModified (this);
		}

		/// <summary>
		/// Raw table read with no definition check and no default fallback; returns null when the
		/// attribute holds its default.
		/// </summary>
		internal object GetAttributeValueInternal (string attributeId) {
			return attributes [attributeId];
		}

		/// <summary>
		/// Untyped read: unknown ids throw, a stored value wins, and otherwise the definition's
		/// default is returned, which may itself be null.
		/// </summary>
		public object GetAttributeValue (string attributeId) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			return val;
		}

		/// <summary>
		/// The type check runs before the lookup, so a non-String attribute throws even if a value
		/// is stored. The caller's default is used only when neither a stored value nor a
		/// definition default is a string.
		/// </summary>
		public string GetAttributeValue (string attributeId, string defaultValue) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.String)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.String));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			return val is string ? (string)val : defaultValue;
		}

		/// <summary>
		/// Example: a Bool attribute with default false and no entry yields false, not the caller's
		/// default; the caller's default is returned only when the definition's default is null.
		/// </summary>
		public bool GetAttributeValue (string attributeId, bool defaultValue) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Bool)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Bool));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			return val is bool ? (bool)val : defaultValue;
		}

		public decimal GetAttributeValue (string attributeId, decimal defaultValue) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Decimal)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Decimal));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			return val is decimal ? (decimal)val : defaultValue;
		}

		public Color GetAttributeValue (string attributeId, Color defaultValue) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Color)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Color));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			return val is Color ? (Color)val : defaultValue;
		}

		/// <summary>
		/// Skips type checking, and stores the value as given when the definition lacks the id. A
		/// null value or one equal to the default removes the entry. Modified is raised even if
		/// nothing changed.
		/// </summary>
		internal void SetAttributeValueInternal (string attributeId, object value) {
			if (value == null)
				attributes.Remove (attributeId);
			else {
				CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
				if (attr != null && ValueIsAttributeDefaultValue (attr, value))
					attributes.Remove (attributeId);
				else
					attributes [attributeId]	= value;
			}
			OnModified ();
		}

		public void SetAttributeValue (string attributeId, string value) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			// The null check comes before the type check, so passing null clears an attribute of
			// any type without throwing.
			if (value == null)
				attributes.Remove (attributeId);
			else {
				if (attr.Type != CategoryAttributeType.String)
					throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.String));
				if (ValueIsAttributeDefaultValue (attr, value))
					attributes.Remove (attributeId);
				else
					attributes [attributeId]	= value;
			}
			OnModified ();
		}

		public void SetAttributeValue (string attributeId, bool value) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Bool)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Bool));
			// Example: with default true, setting true removes the entry and setting false stores
			// it, so AttributeIsPresent reports only overrides.
			if (ValueIsAttributeDefaultValue (attr, value))
				attributes.Remove (attributeId);
			else
				attributes [attributeId]	= value;
			OnModified ();
		}

		public void SetAttributeValue (string attributeId, decimal value) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Decimal)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Decimal));
			if (ValueIsAttributeDefaultValue (attr, value))
				attributes.Remove (attributeId);
			else
				attributes [attributeId]	= value;
			OnModified ();
		}

		public void SetAttributeValue (string attributeId, Color value) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			if (attr.Type != CategoryAttributeType.Color)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrWrongType", attributeId, CategoryAttributeType.Color));
			if (ValueIsAttributeDefaultValue (attr, value))
				attributes.Remove (attributeId);
			else
				attributes [attributeId]	= value;
			OnModified ();
		}

		public string GetAttributeValueAsString (string attributeId) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			object val	= attributes [attributeId];
			if (val == null)
				val		= attr.DefaultValue;
			// Formatting is left to the attribute, which receives the default when no value is
			// stored.
			return attr.ValueToString (val);
		}

		public void SetAttributeValueAsString (string attributeId, string valueAsString) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
			// A null result from parsing clears the attribute, just as a value equal to the
			// default does.
			object val	= attr.ValueFromString (valueAsString);
			if (val == null || ValueIsAttributeDefaultValue (attr, val))
				attributes.Remove (attributeId);
			else
				attributes [attributeId]	= val;
			OnModified ();
		}

		/// <summary>
		/// Reference equality catches the same object, and Equals handles boxed values such as two
		/// separate boxed decimals of equal value; null values and unknown ids give false.
		/// </summary>
		public bool ValueIsAttributeDefaultValue (string attributeId, object value) {
			if (value != null) {
				CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
				if (attr != null) {
					object attrDefault	= attr.DefaultValue;
					return (value == attrDefault || value.Equals (attrDefault));
				}
			}
			return false;
		}

		public bool ValueIsAttributeDefaultValue (CategoryAttribute attribute, object value) {
			if (value != null && attribute != null) {
				object attrDefault	= attribute.DefaultValue;
				return (value == attrDefault || value.Equals (attrDefault));
			}
			return false;
		}

		/// <summary>
		/// True only for stored overrides; an attribute at its default reports false here.
		/// </summary>
		public bool AttributeIsPresent (string attributeId) {
			return attributes.ContainsKey (attributeId);
		}

		/// <summary>
		/// A stored entry answers true without consulting the definition. Otherwise the id must be
		/// defined, and the result depends on whether the definition has a default.
		/// </summary>
		public bool AttributeHasValue (string attributeId) {
			if (attributes.ContainsKey (attributeId))
				return true;
			else {
				CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
				if (attr == null)
					throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));
				return (attr.DefaultValue != null);
			}
		}

		/// <summary>
		/// No default means false; with a default, a missing entry means true, and a stored entry
		/// is compared against the default.
		/// </summary>
		public bool AttributeHasDefaultValue (string attributeId) {
			CategoryAttribute attr	= categorySet.Definition.GetAttribute (attributeId);
			if (attr == null)
				throw new InvalidOperationException (CategoriesPlugin.Message.Format ("Categ.AttrNotFound", attributeId));

			if (attr.DefaultValue == null)
				return false;
			else if	(attributes.ContainsKey (attributeId))
				return ValueIsAttributeDefaultValue (attr, attributes [attributeId]);
			else
				return true;
		}

		/// <summary>
		/// Each overload passes the value to the base class and then raises Modified, so persistent
		/// property writes reach the owning set like attribute writes.
		/// </summary>
		public override void SetPersistentProperty (string propertyName, object value) {
			base.SetPersistentProperty (propertyName, value);
			OnModified ();
		}

		public override void SetPersistentProperty (string propertyName, string value) {
			base.SetPersistentProperty (propertyName, value);
			OnModified ();
		}

		public override void SetPersistentProperty (string propertyName, bool value) {
			base.SetPersistentProperty (propertyName, value);
			OnModified ();
		}

		public override void SetPersistentProperty (string propertyName, double value) {
			base.SetPersistentProperty (propertyName, value);
			OnModified ();
		}

		public override void SetPersistentProperty (string propertyName, byte[] value) {
			base.SetPersistentProperty (propertyName, value);
			OnModified ();
		}
	}

	/// <summary>
	/// The numeric values index CategoryAttribute.DefaultValues in FillAttributeDefaults, so
	/// renumbering changes which default is picked.
	/// </summary>
	public enum CategoryAttributeType {
		String = 0,
		Bool = 1,
		/// <summary>
		/// Alias with the same value as Bool, so both names select the same type and the same
		/// default entry.
		/// </summary>
		Boolean = Bool,
		Decimal = 2,
		Color = 3,
	}

	/// <summary>
	/// Handler signature for events that carry CategorySetEventArgs.
	/// </summary>
	public delegate void CategorySetEventHandler (object sender, CategorySetEventArgs e);

} // namespace LANRITEC.Core.Categories
