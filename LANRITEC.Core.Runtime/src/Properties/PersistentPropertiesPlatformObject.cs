using System;
using System.Collections;
using System.ComponentModel;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An abstract adapter purposed for easy inheritence of the IPersistentPropertiesHolder
	/// functions necessary for persistent property management.
	/// </summary>
	public class PersistentPropertiesPlatformObject:PlatformObject, IPersistentPropertiesHolder
	{
		/// <summary>
		/// The persistent properties holder
		/// </summary>
		private PersistentPropertiesHolder persistentPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public PersistentPropertiesPlatformObject()
		{
			// Each instance gets its own holder, created before any derived constructor body runs.
			persistentPropertiesHolder = new PersistentPropertiesHolder();
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual Hashtable GetPersistentPropertiesTable()
		{
			// Returns what the holder returns; nothing is copied or locked here.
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
			// does not compile, so cast it to pick one.
			return persistentPropertiesHolder.GetPersistentProperty(propertyName, defaultValue);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual bool GetPersistentProperty(String propertyName, bool defaultValue)
		{
			// Missing or unconvertible values are handled entirely by the holder.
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
			// Overloads are chosen by the argument's static type, so a bool held in an object
			// variable lands here rather than in the bool overload.
			persistentPropertiesHolder.SetPersistentProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from IPersistentPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetPersistentProperty(String propertyName, String value)
		{
			// A bare null value is ambiguous between this overload and the Byte[] one, so cast it.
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
