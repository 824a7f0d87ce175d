using System;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter
{
	/// <summary>
	/// Bind two kinds of objects used by ProcessModel adapter
	/// </summary>
	public class ODAdapterBindingEntry : System.MarshalByRefObject
	{
		public Type AdaptableType 
		{
			get { return fAdaptableType; }
		}

		public Type AdapterType 
		{
			get { return fAdapterType; }		
		}

		private Type fAdaptableType;
		private Type fAdapterType;

		/// <summary>
		/// Arguments are adaptable type first, adapter type second; the fields are stored in the
		/// other order but map one to one.
		/// </summary>
		public ODAdapterBindingEntry(Type itsAdaptableType, Type itsAdapterType)
		{
			fAdapterType = itsAdapterType;
			fAdaptableType = itsAdaptableType;
		}
	}
}
