/*
 * Base contract for a typed collection of stringBP_ProductEntry items, with the count, array copy
 * at an offset, a typed enumerator and synchronization properties.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProductCollection
	{
		int Count
		{
			get;
		}

		void CopyTo(stringBP_ProductEntry[] array, int arrayIndex);

		bool IsSynchronized
		{
			get;
		}

		IstringBP_ProductEnumerator GetEnumerator();

		object SyncRoot
		{
			get;
		}
	}
}
