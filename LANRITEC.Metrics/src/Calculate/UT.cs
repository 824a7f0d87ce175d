/*
 * Computes the unit time metric as TotalTime divided by the sum of ExternVolume and InternVolume,
 * and writes the result back into the same property table.
 */
namespace LANRITEC.Metrics.Calculate
{
	using System;

	using LANRITEC.Metrics.Properties.Time;
	using LANRITEC.Metrics.Properties.Volume;

	public class UT : WrappedOperations
	{
		public UT()
		{
			
		}

		public override object Execute(PropertyTable table)
		{
			if (table != null) 
			{
				TimeSpan tTT = (TimeSpan)(new FormatedTime()).FromStoredData(table["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), null);
				double tIV = (double)(new ExternVolume()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
				tIV += (double)(new InternVolume()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
				// A zero total volume stores "0m" instead of dividing. For example, 2 hours over a
				// volume of 3 + 1 gives 30 minutes, and the tick quotient is truncated to a whole
				// tick.
				if (tIV == 0)
					table["LANRITEC.Metrics.Properties.Time.UnitTime"] = "0m";
				else
				{
					FormatedTime tTimeSpan = new FormatedTime();
					tTimeSpan.Value = new TimeSpan((long)(tTT.Ticks / tIV));
					table["LANRITEC.Metrics.Properties.Time.UnitTime"] = tTimeSpan.ToStoredData(null);
				}
			}
			return null;
		}
	}
}
