/*
 * Typed collection of strings with count, array copy, enumerator and synchronization properties;
 * every string-keyed dictionary here returns its Keys as this type.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringCollection
	{
		int Count
		{
			get;
		}

		void CopyTo(string[] array, int arrayIndex);

		bool IsSynchronized
		{
			get;
		}

		IstringEnumerator GetEnumerator();

		object SyncRoot
		{
			get;
		}
	}
}
