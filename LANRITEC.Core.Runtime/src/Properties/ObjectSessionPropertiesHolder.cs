using System;
using System.Collections;
using System.Reflection;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// ISessionPropertiesHolder implementation typicall used by an object
	/// wishing to make its properties available to the expression mechanism.
	/// </summary>
	public class ObjectSessionPropertiesHolder:ISessionPropertiesHolder
	{
		private SessionPropertiesHolder sessionPropertiesHolder = null;
		private object parent = null;
		private Hashtable parentPropertyInfos = null;

		/// <summary>
		/// The Constructor
		/// </summary>
		public ObjectSessionPropertiesHolder(object parent)
		{
			// The reflection fallbacks below read the parent's runtime type, so a parent is
			// required.
			LANRITEC.Util.Assert.IsNotNull(parent, "Cannot use a ObjectSessionPropertiesHolder with a null parent.");
			sessionPropertiesHolder = new SessionPropertiesHolder();
			this.parent = parent;
		}
		
		/// <summary>
		/// Gets the PropertyInfo for a particular property of the wrapped parent object
		/// </summary>
		private PropertyInfo GetParentPropertyInfo(String propertyName)
		{
			//validate that the parent is actually instantiated
			if (parent == null)
				return null;
			
			// Lookups are cached by name. Names with no public property are not cached and are
			// looked up again on every call.
			PropertyInfo propertyInfo = null;
			//see if we have a hashtable containing the PropertyInfo objects
			if (parentPropertyInfos != null && (propertyInfo = (PropertyInfo)parentPropertyInfos[propertyName]) != null)
				return propertyInfo;
			
			//get the PropertyInfo for the desired property.  If it exists, we update the hashtable
			propertyInfo = parent.GetType().GetProperty(propertyName);
			if (propertyInfo != null)
			{
				if (parentPropertyInfos == null)
					parentPropertyInfos = new Hashtable();
				parentPropertyInfos[propertyName] = propertyInfo;
			}
			return propertyInfo;
		}
		
		/// <summary>
		/// Inherited from ISessionPropertiesHolder.  Should not be overridden
		/// </summary>
		public object GetSessionProperty(String propertyName)
		{
			//get the object
			object theObject = sessionPropertiesHolder.GetSessionProperty(propertyName);
			// Stored session values win. A stored null counts as absent, so the parent's property
			// is read instead.
			if (theObject == null)
			{
				//if we don't have a valid object, see if the parent  has it
				PropertyInfo propertyInfo = GetParentPropertyInfo(propertyName);
				if (propertyInfo != null && propertyInfo.CanRead)
				{
					// Getter exceptions are swallowed and the result stays null.
					try
					{
						theObject = propertyInfo.GetValue(parent, null);
					}
					catch {}
				}
			}
			return theObject;
		}
		
		/// <summary>
		/// Inherited from ISessionPropertiesHolder.  Should not be overridden
		/// </summary>
		public void SetSessionProperty(String propertyName, object value)
		{
			object theObject = sessionPropertiesHolder.GetSessionProperty(propertyName);
			// A name that already holds a non-null session value stays there, even if the parent
			// has a property of that name.
			if (theObject != null)
			{
				sessionPropertiesHolder.SetSessionProperty(propertyName, value);
			}
			else
			{
				PropertyInfo propertyInfo = GetParentPropertyInfo(propertyName);
				// Names the parent lacks become session values. For a read-only property, or a
				// value of the wrong type (including null), nothing is stored.
				if (propertyInfo == null)
					sessionPropertiesHolder.SetSessionProperty(propertyName, value);
				else if (propertyInfo.CanWrite && propertyInfo.PropertyType.IsInstanceOfType(value))
				{
					try
					{
						propertyInfo.SetValue(parent, value, null);
					}
					catch {}
				}
			}
		}
	}
}
