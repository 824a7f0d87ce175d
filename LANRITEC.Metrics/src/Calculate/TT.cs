/*
 * Computes a total time from a property table. The unit time is multiplied by the sum of the
 * extern and intern volumes, and the product is stored as the total time in FormatedTime's stored
 * form.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Metrics.Properties.Time;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics.Properties.Volume;

namespace LANRITEC.Metrics.Calculate
{
	public class TT : WrappedOperations 
	{
		public TT()
			:base()
		{
		}
	
		public override object  Execute(PropertyTable table)
		{
			if( table != null ){
				
				TimeSpan timeSpan = ((TimeSpan)new FormatedTime().FromStoredData(table["LANRITEC.Metrics.Properties.Time.UnitTime"].ToString(), null));
				
				double v1 = (double)new ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
				double v2 = (double)new InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
				
				v1 += v2;
				
				FormatedTime time = new FormatedTime();
				
				// Scaling the tick count keeps fractional volumes. For example, a 30-minute unit
				// time with volumes 3 and 1.5 gives 4.5 × 30 = 135 minutes. The cast to long drops
				// any fractional tick.
				time.Value = new TimeSpan((long)(timeSpan.Ticks * v1));
 
				table["LANRITEC.Metrics.Properties.Time.TotalTime"] = time.ToStoredData(null);
			}
			return null;
		}
	}
}
