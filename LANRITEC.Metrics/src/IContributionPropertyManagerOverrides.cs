namespace LANRITEC.Metrics
{
	/// <summary> 
	/// This interface is not implemented much right now. But it is intended for global
	/// wide logic that can effect larger blocks of preference pages.
	/// </summary>
	public interface IContributionPropertyManagerOverrides
	{
		/// <summary>
		/// Callers must handle Undefined as a third outcome, distinct from Disabled.
		/// </summary>
		OverridesEnableState GetEnabledState(IContributionPropertyItem item);
	}	
}
