/*
 * Position-based list contract over stringBP_CandidateEntry items. Entries are added (Add returns
 * an int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CandidateList : IstringBP_CandidateCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_CandidateEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_CandidateEntry entry);

		void Clear();

		bool Contains(stringBP_CandidateEntry entry);

		int IndexOf(stringBP_CandidateEntry entry);

		void Insert(int index, stringBP_CandidateEntry entry);

		void Remove(stringBP_CandidateEntry entry);

		void RemoveAt(int index);
	}
}
