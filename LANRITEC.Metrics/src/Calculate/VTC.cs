/*
 * Multiplies the stored unit cost by the sum of the extern and intern volumes and writes the
 * product, as a string, to the total-cost entry of the property table.
 */
using LANRITEC.GUI.Editors;


namespace LANRITEC.Metrics.Calculate {
	public class VTC : WrappedOperations {
		public VTC() {}
		
		public override object Execute(PropertyTable table) {
			if(table != null) {
				// Calling ToString before parsing lets this read either a quotient string or the
				// integer 0 that UVC stores for zero volume.
				double unitCost = (double) new LANRITEC.Metrics.Properties.Cost.UnitCost().FromStoredData(table["LANRITEC.Metrics.Properties.UnitCost.Variable"].ToString(),null);
				
				double volume = (double) new LANRITEC.Metrics.Properties.Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(),null);
				volume += (double) new LANRITEC.Metrics.Properties.Volume.InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(),null);

				// For example, a unit cost of 10 with volumes 30 and 20 stores "500".
				table["LANRITEC.Metrics.Properties.TotalCost.Variable"] = (unitCost * volume).ToString();
			}

			return null;
		}
	
	}
}
