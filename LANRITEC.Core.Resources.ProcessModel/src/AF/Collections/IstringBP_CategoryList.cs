/*
 * Position-based list contract over stringBP_CategoryEntry items. Entries are added (Add returns
 * an int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_CategoryList : IstringBP_CategoryCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_CategoryEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_CategoryEntry entry);

		void Clear();

		bool Contains(stringBP_CategoryEntry entry);

		int IndexOf(stringBP_CategoryEntry entry);

		void Insert(int index, stringBP_CategoryEntry entry);

		void Remove(stringBP_CategoryEntry entry);

		void RemoveAt(int index);
	}
}
