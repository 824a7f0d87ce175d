namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// Hands out progress monitors associated with an element (for example a resource), so that
	/// the progress of work on that element can be shown where the element is shown.
	/// <see cref="ProgressMonitor.Associated"/> asks an <see cref="IAdaptable"/> for it.
	/// </summary>
	public interface IProgressManager
	{
		IProgressMonitor CreateAssociated(object element);
	}
}
