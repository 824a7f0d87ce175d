/*
 * Declares a contract taking a modified object and a flag named modifyValue.
 */
namespace LANRITEC.Metrics.Calculate
{
	public interface IMetricsFlow
	{
		void Flow(object objModified, bool modifyValue);
	}
}
