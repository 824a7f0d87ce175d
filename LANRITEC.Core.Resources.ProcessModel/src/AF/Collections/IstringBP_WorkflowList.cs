/*
 * Position-based list contract over stringBP_WorkflowEntry items. Entries are added (Add returns
 * an int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_WorkflowList : IstringBP_WorkflowCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_WorkflowEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_WorkflowEntry entry);

		void Clear();

		bool Contains(stringBP_WorkflowEntry entry);

		int IndexOf(stringBP_WorkflowEntry entry);

		void Insert(int index, stringBP_WorkflowEntry entry);

		void Remove(stringBP_WorkflowEntry entry);

		void RemoveAt(int index);
	}
}
