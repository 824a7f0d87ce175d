using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// An object that can be adapted to other types (for display, editing, ...).
	/// </summary>
	public interface IAdaptable
	{
		/// <summary>
		/// Returns an object of the given type for this object, or null.
		/// </summary>
		object GetAdapter(Type adapterType);
	}

	/// <summary>
	/// Makes adapters of some types for the objects it is registered for.
	/// </summary>
	public interface IAdapterFactory
	{
		object GetAdapter(object adaptableObject, Type adapterType);
		Type[] GetAdapterList();
	}

	/// <summary>
	/// Keeps the adapter factories per adaptable type and finds the one for an object.
	/// </summary>
	public interface IAdapterManager
	{
		object GetAdapter(object adaptableObject, Type adapterType);
		void RegisterAdapters(IAdapterFactory factory, Type adaptableType);
		void UnregisterAdapters(IAdapterFactory factory, Type adaptableType);
		void UnregisterAdapters(IAdapterFactory factory);
	}

	/// <summary>
	/// An <see cref="IAdaptable"/> whose adapters come from the platform's adapter manager.
	/// </summary>
	public class PlatformObject : IAdaptable
	{
		public virtual object GetAdapter(Type adapterType)
		{
			return Platform.AdapterManager.GetAdapter(this, adapterType);
		}
	}
}
