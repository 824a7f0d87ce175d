using System;
using System.Collections;
using System.ComponentModel;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An abstract adapter purposed for easy inheritence of the ISessionPropertiesHolder
	/// and IPersistentPropertiesHolder functions necessary for session and persistent property
	/// management.
	/// </summary>
	public class PropertiesPlatformObject:SessionPropertiesPlatformObject, IPersistentPropertiesHolder
	{
		/// <summary>
		/// The persistent properties holder
		/// </summary>
		private PersistentPropertiesHolder persistentPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public PropertiesPlatformObject()
		{
			// Persistent values live in their own holder, separate from the session holder the
			// base class creates. Both exist before a derived constructor body runs.
			persistentPropertiesHolder = new PersistentPropertiesHolder();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual Hashtable GetPersistentPropertiesTable()
		{
			// Returns what the holder returns, without copying or locking here.
			return persistentPropertiesHolder.GetPersistentPropertiesTable();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		[Browsable(false)]
		public virtual String[] PersistentPropertyNames
		{
			// Browsable(false) keeps the names out of property grids.
			get { return persistentPropertiesHolder.PersistentPropertyNames; }
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual object GetPersistentProperty(String propertyName)
		{
			return persistentPropertiesHolder.GetPersistentProperty(propertyName);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual String GetPersistentProperty(String propertyName, String defaultValue)
		{
			// A bare null defaultValue is ambiguous between the String and Byte[] overloads and
			// will not compile, so cast it.
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual bool GetPersistentProperty(String propertyName, bool defaultValue)
		{
			// Missing or unconvertible values are handled by the holder, not here.
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual double GetPersistentProperty(String propertyName, double defaultValue)
		{
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual Byte[] GetPersistentProperty(String propertyName, Byte[] defaultValue)
		{
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, object value)
		{
			// The overload is picked by the argument's static type, so a double stored in an
			// object variable comes here, not to the double overload.
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, String value)
		{
			// A bare null value is ambiguous with the Byte[] overload, so cast it to choose.
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, bool value)
		{
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, double value)
		{
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, Byte[] value)
		{
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}
	}
}
