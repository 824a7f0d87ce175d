using LANRITEC.GUI.Actions;
namespace LANRITEC.GUI
{
	/// <summary>
	/// Interface to a view site.
	/// </summary>
	public interface IViewSite : IWorkbenchPartSite
	{
        #region Properties
        /// <summary>
        /// A view site adds per-view action bars.
        /// </summary>
        IActionBars ActionBars { get; }
		#endregion
	}
}
