using System.Windows.Forms;

using LANRITEC.Metrics.Properties.Cost;
using LANRITEC.Metrics.Properties.Volume;
using LANRITEC.Core.Resources.ProcessModel;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Calculates the unit cost of an object.
	/// </summary>
	public class Process_UC : WrappedOperations
	{
		public Process_UC()
		{		
		}

		/// <summary>
		/// Computes the unit cost of the table's owner from its total cost and maximum volume.
		/// </summary>
		/// <param name="table">A table containing objects and values.</param>
		public override object Execute(PropertyTable table)
		{
			// The owner is read only when the table exists, so a null table yields null here
			// rather than throwing.
			object obj = table != null ? table.Owner : null;

			if(table != null && 
				obj != null)
			{
				// Both properties must be present in the table, since ToString is called on what
				// the indexer returns.
				double total = (double)(new TotalCost()).FromStoredData(table["LANRITEC.Metrics.Properties.Cost.TotalCost"].ToString(), null);
				double vol = (double)(new MaxVolume()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), null);

				MetricsManager mPipe = MetricsManagerHash.Instance.GetMetricsManager(obj);
				// A zero volume stores 0 as a number instead of dividing; otherwise the quotient
				// is stored as text, e.g. total 120 over volume 40 stores "3".
				if(vol == 0)
					table["LANRITEC.Metrics.Properties.Cost.UnitCost"] = 0;
				else
					table["LANRITEC.Metrics.Properties.Cost.UnitCost"] = (total / vol).ToString(); 

				mPipe.SaveMetricsValues(obj, table);
			}
			return null;
		}
	}
}
