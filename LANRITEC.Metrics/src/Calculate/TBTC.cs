/*
 * Computes a time-based total cost from four stored values and writes it back as text under the
 * TotalCost.TimeBased key. All four input keys must be present in the table, because each is read
 * with ToString.
 */
using System;

namespace LANRITEC.Metrics.Calculate
{
	public class TBTC : WrappedOperations
	{
		public TBTC()
		{
		}

		public override object Execute(PropertyTable table)
		{
			if (table != null)
			{
				// get parameter data
				TimeSpan totalTime = (TimeSpan) new LANRITEC.Metrics.Properties.Time.FormatedTime().FromStoredData(table[@"LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), null);
				TimeSpan unitTime = (TimeSpan) new LANRITEC.Metrics.Properties.Time.FormatedTime().FromStoredData(table[@"LANRITEC.Metrics.Properties.Time.UnitTime"].ToString(), null);
				double unitCostTimeBased = (double) new LANRITEC.Metrics.Properties.Cost.UnitCost().FromStoredData(table[@"LANRITEC.Metrics.Properties.Cost.UnitCost.TimeBased"].ToString(), null);
				double totalCostWaitTime = (double) new LANRITEC.Metrics.Properties.Cost.TotalCost().FromStoredData(table[@"LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"].ToString(), null);
				// calcucate total cost based on time
				if (unitTime.TotalSeconds == 0)
					table[@"LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"] = totalCostWaitTime.ToString();
				else
					table[@"LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"] =
						( totalTime.TotalSeconds*unitCostTimeBased/unitTime.TotalSeconds + totalCostWaitTime ).ToString();
			}
			return null;
		}
		
	}
}
