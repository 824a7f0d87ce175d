/*
 * Marks an event as pre-, in- or post-flight; PreFlight is zero.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events 
{
	public enum EventDescriptor 
	{
		PreFlight,
		InFlight,
		PostFlight,
	}
}
