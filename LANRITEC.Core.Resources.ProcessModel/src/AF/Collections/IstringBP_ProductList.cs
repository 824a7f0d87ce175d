/*
 * Position-based list contract over stringBP_ProductEntry items. Entries are added (Add returns an
 * int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_ProductList : IstringBP_ProductCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_ProductEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_ProductEntry entry);

		void Clear();

		bool Contains(stringBP_ProductEntry entry);

		int IndexOf(stringBP_ProductEntry entry);

		void Insert(int index, stringBP_ProductEntry entry);

		void Remove(stringBP_ProductEntry entry);

		void RemoveAt(int index);
	}
}
