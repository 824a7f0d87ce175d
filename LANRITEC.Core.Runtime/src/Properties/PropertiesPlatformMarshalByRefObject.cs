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
	public class PropertiesPlatformMarshalByRefObject:SessionPropertiesPlatformMarshalByRefObject, IPersistentPropertiesHolder
	{
		/// <summary>
		/// The persistent properties holder
		/// </summary>
		private PersistentPropertiesHolder persistentPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public PropertiesPlatformMarshalByRefObject()
		{
			// Persistent values sit in a holder separate from the base class's session holder.
			// Both exist before a derived constructor body runs.
			persistentPropertiesHolder = new PersistentPropertiesHolder();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual Hashtable GetPersistentPropertiesTable()
		{
			// A remote caller receives a serialized copy of the Hashtable, so changing it does not
			// change this object.
			return persistentPropertiesHolder.GetPersistentPropertiesTable();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		[Browsable(false)]
		public virtual String[] PersistentPropertyNames
		{
			// Browsable(false) hides the names from property grids.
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
			// A bare null defaultValue matches both the String and Byte[] overloads and does not
			// compile, so cast it.
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual bool GetPersistentProperty(String propertyName, bool defaultValue)
		{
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
			// The overload is chosen by static type. A value typed as object comes here even when
			// it holds a String, bool, double or Byte[].
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, String value)
		{
			// A bare null value is ambiguous with the Byte[] overload, so cast it.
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
			// Byte arrays passed from another AppDomain arrive as copies, so later changes by the
			// caller are not seen here.
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}
	}
}
