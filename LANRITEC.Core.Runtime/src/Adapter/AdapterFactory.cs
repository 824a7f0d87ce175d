using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// An adapter factory that hands out one adapter object for the adapter types it serves, to
	/// every object of the adaptable types it is registered for.
	/// </summary>
	public class AdapterFactory : IAdapterFactory
	{
		private readonly object adapter;
		private readonly Type[] adapterTypes;
		private readonly Type[] adaptableTypes;

		public AdapterFactory(object adapter, Type adapterType, Type adaptableType)
			: this(adapter, new Type[] { adapterType }, new Type[] { adaptableType })
		{
		}

		public AdapterFactory(object adapter, Type[] adapterTypes, Type adaptableType)
			: this(adapter, adapterTypes, new Type[] { adaptableType })
		{
		}

		public AdapterFactory(object adapter, Type[] adapterTypes, Type[] adaptableTypes)
		{
			this.adapter = adapter;
			this.adapterTypes = adapterTypes;
			this.adaptableTypes = adaptableTypes;
		}

		/// <summary>
		/// The adapter object this factory hands out.
		/// </summary>
		public object Adapter
		{
			get { return adapter; }
		}

		/// <summary>
		/// Registers the factory with the platform for each adaptable type.
		/// </summary>
		public void Register()
		{
			foreach (Type t in adaptableTypes)
				Platform.AdapterManager.RegisterAdapters(this, t);
		}

		/// <summary>
		/// Removes the factory from the platform for all adaptable types.
		/// </summary>
		public void Unregister()
		{
			Platform.AdapterManager.UnregisterAdapters(this);
		}

		public virtual object GetAdapter(object adaptableObject, Type adapterType)
		{
			return Array.IndexOf(adapterTypes, adapterType) >= 0 && adapterType.IsInstanceOfType(adapter) ? adapter : null;
		}

		public virtual Type[] GetAdapterList()
		{
			return adapterTypes;
		}
	}
}
