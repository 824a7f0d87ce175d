using System;
using System.Collections;
using System.ComponentModel;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An abstract adapter purposed for easy inheritence of the IPersistentPropertiesHolder
	/// functions necessary for persistent property management.
	/// </summary>
	public class PersistentPropertiesPlatformMarshalByRefObject:PlatformMarshalByRefObject, IPersistentPropertiesHolder
	{
		/// <summary>
		/// The persistent properties holder
		/// </summary>
		private PersistentPropertiesHolder persistentPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public PersistentPropertiesPlatformMarshalByRefObject()
		{
			// Each instance owns its holder. Remote callers reach it through a proxy, so stored
			// object values must be serializable or MarshalByRefObject to cross.
			persistentPropertiesHolder = new PersistentPropertiesHolder();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual Hashtable GetPersistentPropertiesTable()
		{
			// Across an AppDomain boundary the Hashtable is serialized, so a remote caller gets a
			// copy and its edits do not reach this object.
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
			// A bare null defaultValue is ambiguous between the String and Byte[] overloads, so
			// cast it.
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
			// Conversion and missing-value behaviour are decided by the holder.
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
			// The overload follows the argument's static type, so a bool held in an object
			// variable comes here.
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, String value)
		{
			// Cast a bare null value to String or Byte[]; otherwise the call is ambiguous.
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
