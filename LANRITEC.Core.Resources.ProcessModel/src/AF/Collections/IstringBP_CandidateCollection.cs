/*
 * Base contract for a typed collection of stringBP_CandidateEntry items, with the count, array
 * copy at an offset, a typed enumerator and synchronization properties.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CandidateCollection
	{
		int Count
		{
			get;
		}

		void CopyTo(stringBP_CandidateEntry[] array, int arrayIndex);

		bool IsSynchronized
		{
			get;
		}

		IstringBP_CandidateEnumerator GetEnumerator();

		object SyncRoot
		{
			get;
		}
	}
}
