/*
 * Position-based list contract over stringBP_RoleEntry items. Entries are added (Add returns an
 * int), inserted, located, replaced through the indexer and removed by entry or by index, with
 * fixed-size and read-only flags.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_RoleList : IstringBP_RoleCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_RoleEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_RoleEntry entry);

		void Clear();

		bool Contains(stringBP_RoleEntry entry);

		int IndexOf(stringBP_RoleEntry entry);

		void Insert(int index, stringBP_RoleEntry entry);

		void Remove(stringBP_RoleEntry entry);

		void RemoveAt(int index);
	}
}
