/*
 * Position-based list contract over stringBP_DepartmentEntry items. Entries are added (Add returns
 * an int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_DepartmentList : IstringBP_DepartmentCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_DepartmentEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_DepartmentEntry entry);

		void Clear();

		bool Contains(stringBP_DepartmentEntry entry);

		int IndexOf(stringBP_DepartmentEntry entry);

		void Insert(int index, stringBP_DepartmentEntry entry);

		void Remove(stringBP_DepartmentEntry entry);

		void RemoveAt(int index);
	}
}
