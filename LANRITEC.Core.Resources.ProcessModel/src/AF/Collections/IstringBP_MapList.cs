/*
 * Position-based list contract over stringBP_MapEntry items. Entries are added (Add returns an
 * int), inserted, located, replaced through the indexer and removed by entry or by index, with
 * fixed-size and read-only flags.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_MapList : IstringBP_MapCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_MapEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_MapEntry entry);

		void Clear();

		bool Contains(stringBP_MapEntry entry);

		int IndexOf(stringBP_MapEntry entry);

		void Insert(int index, stringBP_MapEntry entry);

		void Remove(stringBP_MapEntry entry);

		void RemoveAt(int index);
	}
}
