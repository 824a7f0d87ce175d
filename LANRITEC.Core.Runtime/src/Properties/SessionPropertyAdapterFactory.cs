using System;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// An adapter factory that creates one adapter per adaptable object and keeps it in a session
	/// property of that object (which must be an <see cref="ISessionPropertiesHolder"/>), so that
	/// later requests get the same adapter. Subclasses create the adapter in
	/// <see cref="CreateAdapter(object, Type)"/>.
	/// </summary>
	public abstract class SessionPropertyAdapterFactory : SessionPropertyCollectionAdapterFactory
	{
		public SessionPropertyAdapterFactory(string propertyName, Type adapterType)
			: base(propertyName, adapterType)
		{
		}

		public SessionPropertyAdapterFactory(string propertyName, Type[] adapterList)
			: base(propertyName, adapterList)
		{
		}

		/// <summary>
		/// Creates the adapter of the type for the object, or returns null.
		/// </summary>
		protected virtual object CreateAdapter(object adaptableObject, Type adapterType)
		{
			return null;
		}

		protected override object CreateAdapter(object adaptableObject, Type adapterType, object key)
		{
			return CreateAdapter(adaptableObject, adapterType);
		}

		/// <summary>
		/// There is one adapter per type, so no key.
		/// </summary>
		protected override object GetKey(object adapterObject, Type adapterType)
		{
			return null;
		}
	}
}
