/*
 * Carries a cost rate and the hours that rate covers, both zero until set, for TBUC's unit-cost
 * formula.
 */
namespace LANRITEC.Metrics.Calculate
{
	public class CostingDefinition
	{
		protected double costing = 0;
		protected double hours = 0;
		public CostingDefinition() { }
		public double Costing
		{
			get { return costing; }
			set { costing = value; }
		}
		public double Hours
		{
			get { return hours; }
			set { hours = value; }
		}	
	}
}
