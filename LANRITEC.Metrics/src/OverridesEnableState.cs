/*
 * Lists the enable states that contribution overrides can report for an item.
 */
namespace LANRITEC.Metrics
{
	public enum OverridesEnableState
	{
		Enabled,
		Disabled,
		Undefined
	}
}
