/*
 * Keeps session properties in a Hashtable made with the first stored value; writes lock the
 * holder, reads do not.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// Keeps session properties in a table that is created with the first value.
	/// </summary>
	public class SessionPropertiesHolder : ISessionPropertiesHolder
	{
		private Hashtable properties;

		public SessionPropertiesHolder()
		{
		}

		public SessionPropertiesHolder(Hashtable properties)
		{
			this.properties = properties;
		}

		public virtual object GetSessionProperty(string propertyName)
		{
			// Read without the lock through a local, so the table cannot turn null between the
			// check and the lookup.
			Hashtable table = properties;
			return table == null || propertyName == null ? null : table[propertyName];
		}

		public virtual void SetSessionProperty(string propertyName, object value)
		{
			if (propertyName == null)
				return;
			lock (this)
			{
				// Null removes the name and creates no table.
				if (value == null)
				{
					if (properties != null)
						properties.Remove(propertyName);
					return;
				}
				if (properties == null)
					properties = new Hashtable();
				properties[propertyName] = value;
			}
		}
	}
}
