/*
 * Position-based list contract over stringBP_WorkflowProcessEntry items. Entries are added (Add
 * returns an int), inserted, located, replaced through the indexer and removed by entry or by
 * index, and fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_WorkflowProcessList : IstringBP_WorkflowProcessCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_WorkflowProcessEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_WorkflowProcessEntry entry);

		void Clear();

		bool Contains(stringBP_WorkflowProcessEntry entry);

		int IndexOf(stringBP_WorkflowProcessEntry entry);

		void Insert(int index, stringBP_WorkflowProcessEntry entry);

		void Remove(stringBP_WorkflowProcessEntry entry);

		void RemoveAt(int index);
	}
}
