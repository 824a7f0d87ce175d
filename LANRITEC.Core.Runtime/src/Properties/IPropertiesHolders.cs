using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An object that keeps named values for the running session only.
	/// </summary>
	public interface ISessionPropertiesHolder
	{
		object GetSessionProperty(string propertyName);
		/// <summary>Sets a value; null removes it.</summary>
		void SetSessionProperty(string propertyName, object value);
	}

	/// <summary>
	/// An object that keeps named values that are saved with it. Values are strings, booleans,
	/// doubles or byte arrays; a typed getter returns the default when the value is missing or
	/// of another type.
	/// </summary>
	public interface IPersistentPropertiesHolder
	{
		Hashtable GetPersistentPropertiesTable();
		string[] PersistentPropertyNames { get; }
		object GetPersistentProperty(string propertyName);
		string GetPersistentProperty(string propertyName, string defaultValue);
		bool GetPersistentProperty(string propertyName, bool defaultValue);
		double GetPersistentProperty(string propertyName, double defaultValue);
		byte[] GetPersistentProperty(string propertyName, byte[] defaultValue);
		void SetPersistentProperty(string propertyName, object value);
		void SetPersistentProperty(string propertyName, string value);
		void SetPersistentProperty(string propertyName, bool value);
		void SetPersistentProperty(string propertyName, double value);
		void SetPersistentProperty(string propertyName, byte[] value);
	}

	/// <summary>
	/// An object with named string properties that are saved in its XML (see
	/// <see cref="PersistablePropertiesHolderImpl"/>).
	/// </summary>
	public interface IPersistablePropertiesHolder
	{
		string PropertiesId { get; set; }
		bool HasPersistableProperties { get; }
		string GetPersistableProperty(string propertyName);
		void SetPersistableProperty(string propertyName, string value);
	}
}
