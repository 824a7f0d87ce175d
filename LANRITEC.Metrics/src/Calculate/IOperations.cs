namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// this serves to group and to execute operations over objects
	/// </summary>
	public interface IOperations
	{
		/// <summary>
		/// Process_SumDouble and TBTC both return null and write their results into the table.
		/// </summary>
		object Execute(PropertyTable table);
	}
}
