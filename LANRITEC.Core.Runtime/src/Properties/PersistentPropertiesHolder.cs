/*
 * Keeps persistent properties in a Hashtable keyed by name, made only when a value is first stored
 * or the table is asked for. Typed getters return the default unless the stored object has exactly
 * the asked type, and every typed setter goes through the object setter, where null removes the
 * entry.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// Keeps persistent properties in memory; the owner saves them with
	/// <see cref="PersistentPropertiesWriter"/> and loads them with
	/// <see cref="PersistentPropertiesReader"/> (both take <see cref="GetPersistentPropertiesTable"/>).
	/// Setting null removes a property.
	/// </summary>
	public class PersistentPropertiesHolder : IPersistentPropertiesHolder
	{
		/// <summary>
		/// Shared by every holder without properties; it has no elements that could change.
		/// </summary>
		public static readonly string[] EmptyStrings = new string[0];

		private Hashtable properties;

		public PersistentPropertiesHolder()
		{
		}

		/// <summary>
		/// The given table itself is used, so changes show in it and in any other holder given the
		/// same table.
		/// </summary>
		public PersistentPropertiesHolder(Hashtable properties)
		{
			this.properties = properties;
		}

		/// <summary>
		/// The table of the properties (created if there is none yet).
		/// </summary>
		public virtual Hashtable GetPersistentPropertiesTable()
		{
			if (properties == null)
				properties = new Hashtable();
			return properties;
		}

		public virtual string[] PersistentPropertyNames
		{
			get
			{
				if (properties == null || properties.Count == 0)
					return EmptyStrings;
				string[] names = new string[properties.Count];
				// Names come in the Hashtable's own order, not the order they were stored in.
				properties.Keys.CopyTo(names, 0);
				return names;
			}
		}

		public virtual object GetPersistentProperty(string propertyName)
		{
			// A null name, a missing table or an unknown name all give null.
			return properties == null || propertyName == null ? null : properties[propertyName];
		}

		public virtual string GetPersistentProperty(string propertyName, string defaultValue)
		{
			string value = GetPersistentProperty(propertyName) as string;
			return value != null ? value : defaultValue;
		}

		public virtual bool GetPersistentProperty(string propertyName, bool defaultValue)
		{
			object value = GetPersistentProperty(propertyName);
			// The stored object must already be a bool; a string "True" gives the default.
			return value is bool ? (bool)value : defaultValue;
		}

		public virtual double GetPersistentProperty(string propertyName, double defaultValue)
		{
			object value = GetPersistentProperty(propertyName);
			// Only a boxed double matches: an int 3 stored under the name returns the default, not
			// 3.0.
			return value is double ? (double)value : defaultValue;
		}

		public virtual byte[] GetPersistentProperty(string propertyName, byte[] defaultValue)
		{
			byte[] value = GetPersistentProperty(propertyName) as byte[];
			return value != null ? value : defaultValue;
		}

		public virtual void SetPersistentProperty(string propertyName, object value)
		{
			if (propertyName == null)
				return;
			// Null removes the name and does not create a table when there is none.
			if (value == null)
			{
				if (properties != null)
					properties.Remove(propertyName);
				return;
			}
			GetPersistentPropertiesTable()[propertyName] = value;
		}

		public virtual void SetPersistentProperty(string propertyName, string value)
		{
			// The cast selects the object overload, so this does not call itself.
			SetPersistentProperty(propertyName, (object)value);
		}

		public virtual void SetPersistentProperty(string propertyName, bool value)
		{
			SetPersistentProperty(propertyName, (object)value);
		}

		public virtual void SetPersistentProperty(string propertyName, double value)
		{
			SetPersistentProperty(propertyName, (object)value);
		}

		public virtual void SetPersistentProperty(string propertyName, byte[] value)
		{
			SetPersistentProperty(propertyName, (object)value);
		}
	}
}
