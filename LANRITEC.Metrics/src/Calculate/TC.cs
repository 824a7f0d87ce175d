/*
 * Adds the variable, fixed and time-based total-cost entries of a property table and writes the
 * sum back as the table's total cost. A null table is left unchanged, and Execute returns null in
 * both cases.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics.Properties.Cost;

namespace LANRITEC.Metrics.Calculate
{
	public class TC : WrappedOperations 
	{
		public TC()
			:base()
		{
		}
	
		public override object  Execute(PropertyTable table)
		{
			if (table != null)
            {
				// Each entry is read as text and parsed with a null culture. For example, 10, 5
				// and 2.5 are stored as "17.5".
				double v1 = (double)new VariableTotalCost().FromStoredData(table["LANRITEC.Metrics.Properties.TotalCost.Variable"].ToString(), null);
				double v2 = (double)new VariableTotalCost().FromStoredData(table["LANRITEC.Metrics.Properties.Cost.FixedCost"].ToString(), null);
				double v3 = (double)new VariableTotalCost().FromStoredData(table["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"].ToString(), null);
				table["LANRITEC.Metrics.Properties.Cost.TotalCost"] = ((v1 + v2 + v3).ToString());
			}
			return null;
		}
	}
}
