/*
 * Declares a contract with one untyped Value property that can be read and written.
 */
namespace LANRITEC.Metrics.Calculate
{
	public interface IValue
	{
		object Value{
			get;
			set;
		}
	}
}
