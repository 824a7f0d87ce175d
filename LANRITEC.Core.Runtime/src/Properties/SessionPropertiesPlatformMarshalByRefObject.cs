using System;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An abstract adapter purposed for easy inheritence of the ISessionPropertiesHolder
	/// functions necessary for session property management.
	/// </summary>
	public class SessionPropertiesPlatformMarshalByRefObject:PlatformMarshalByRefObject, ISessionPropertiesHolder
	{
		/// <summary>
		/// The session properties holder
		/// </summary>
		private SessionPropertiesHolder sessionPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public SessionPropertiesPlatformMarshalByRefObject()
		{
			// One holder per instance. Callers in another AppDomain reach it through a proxy, so
			// values passed must be serializable or MarshalByRefObject.
			sessionPropertiesHolder = new SessionPropertiesHolder();
		}

		/// <summary>
		/// Inherited from ISessionPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetSessionProperty(String propertyName, object value)
		{
			// Null values and repeated names are handled by SessionPropertiesHolder.
			sessionPropertiesHolder.SetSessionProperty(propertyName, value);
		}

		/// <summary>
		/// Inherited from ISessionPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual object GetSessionProperty(String propertyName)
		{
			return sessionPropertiesHolder.GetSessionProperty(propertyName);
		}
	}
}
