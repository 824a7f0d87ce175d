/*
 * Position-based list contract over stringBP_MetricEntry items. Entries are added (Add returns an
 * int), inserted, located, replaced through the indexer and removed by entry or by index, and
 * fixed-size and read-only flags are exposed.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_MetricList : IstringBP_MetricCollection
	{
		bool IsFixedSize
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		stringBP_MetricEntry this[int index]
		{
			get;
			set;
		}

		int Add(stringBP_MetricEntry entry);

		void Clear();

		bool Contains(stringBP_MetricEntry entry);

		int IndexOf(stringBP_MetricEntry entry);

		void Insert(int index, stringBP_MetricEntry entry);

		void Remove(stringBP_MetricEntry entry);

		void RemoveAt(int index);
	}
}
