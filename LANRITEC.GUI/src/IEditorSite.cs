/*
 * Declares the site an editor lives in: its action bars, bar contributor and hidden flag.
 */
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI
{
	public interface IEditorSite : IWorkbenchPartSite
	{
		#region Properties
		IActionBars ActionBars { get; }
		IEditorActionBarContributor ActionBarContributor { get; }
		bool Hidden { get; }
		#endregion
	}
}
