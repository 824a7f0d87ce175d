/*
 * Computes a unit cost by dividing the stored total cost by the sum of the extern and intern
 * volumes. Each value is read from the property table as text, parsed to a double, and the result
 * is written back to the table.
 */
using LANRITEC.GUI.Editors;


namespace LANRITEC.Metrics.Calculate {
	public class UVC : WrappedOperations {
		public UVC() {}
		
		public override object Execute(PropertyTable table) {
			if(table != null) {
				double totalCost = (double) new LANRITEC.Metrics.Properties.Cost.UnitCost().FromStoredData(table["LANRITEC.Metrics.Properties.TotalCost.Variable"].ToString(),null);
				
				double volume = (double) new LANRITEC.Metrics.Properties.Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(),null);
				volume += (double) new LANRITEC.Metrics.Properties.Volume.InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(),null);

				// A zero volume stores the integer 0 instead of a quotient string, which avoids
				// dividing by zero. For example, a total of 500 with volumes 30 and 20 stores
				// "10".
				if (volume == 0.0)
					table["LANRITEC.Metrics.Properties.UnitCost.Variable"] = 0;
				else
					table["LANRITEC.Metrics.Properties.UnitCost.Variable"] = (totalCost / volume).ToString();
			}

			// The result reaches callers only through the table, since this always returns null.
			return null;
		}
	
	}
}
