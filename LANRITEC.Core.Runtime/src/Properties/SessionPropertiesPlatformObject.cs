using System;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An abstract adapter purposed for easy inheritence of the ISessionPropertiesHolder
	/// functions necessary for session property management.
	/// </summary>
	public class SessionPropertiesPlatformObject:PlatformObject, ISessionPropertiesHolder
	{
		/// <summary>
		/// The session properties holder
		/// </summary>
		private SessionPropertiesHolder sessionPropertiesHolder;

		/// <summary>
		/// The constructor.
		/// </summary>
		public SessionPropertiesPlatformObject()
		{
			// Each instance gets its own holder, so session properties are not shared between
			// objects.
			sessionPropertiesHolder = new SessionPropertiesHolder();
		}

		/// <summary>
		/// Inherited from ISessionPropertiesHolder. Should not be overriden.
		/// </summary>
		public virtual void SetSessionProperty(String propertyName, object value)
		{
			// Null values and repeated names are handled by SessionPropertiesHolder; this class
			// only forwards.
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
