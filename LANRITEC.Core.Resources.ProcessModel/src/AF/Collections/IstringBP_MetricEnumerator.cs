/*
 * Typed cursor over stringBP_MetricEntry items that exposes the entry, string Key and BP_Metric
 * Value at the current position, using the MoveNext/Reset pattern.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core;



namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	public interface IstringBP_MetricEnumerator
	{
		stringBP_MetricEntry Current
		{
			get;
		}

		stringBP_MetricEntry Entry
		{
			get;
		}

		string Key
		{
			get;
		}

		bool MoveNext();

		void Reset();

		BP_Metric Value
		{
			get;
		}
	}
}
