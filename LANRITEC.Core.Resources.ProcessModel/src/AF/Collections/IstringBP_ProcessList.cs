/*
 * Position-based list contract over stringBP_ProcessEntry items. Entries are added (Add returns an
 * int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProcessList : IstringBP_ProcessCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_ProcessEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_ProcessEntry entry);

		void Clear();

		bool Contains(stringBP_ProcessEntry entry);

		int IndexOf(stringBP_ProcessEntry entry);

		void Insert(int index, stringBP_ProcessEntry entry);

		void Remove(stringBP_ProcessEntry entry);

		void RemoveAt(int index);
	}
}
