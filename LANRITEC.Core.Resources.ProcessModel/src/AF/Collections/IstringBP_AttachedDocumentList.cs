/*
 * Position-based list contract over stringBP_AttachedDocumentEntry items. Entries are added (Add
 * returns an int), inserted, located, replaced through the indexer and removed by entry or by
 * index, and fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_AttachedDocumentList : IstringBP_AttachedDocumentCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_AttachedDocumentEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_AttachedDocumentEntry entry);

		void Clear();

		bool Contains(stringBP_AttachedDocumentEntry entry);

		int IndexOf(stringBP_AttachedDocumentEntry entry);

		void Insert(int index, stringBP_AttachedDocumentEntry entry);

		void Remove(stringBP_AttachedDocumentEntry entry);

		void RemoveAt(int index);
	}
}
