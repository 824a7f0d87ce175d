/*
 * Declares the currently active workbench part and the events raised as parts are activated,
 * deactivated, opened, closed, hidden or made visible.
 */
namespace LANRITEC.GUI
{
	public interface IPartEvents
	{
		#region Properties
		IWorkbenchPart ActivePart { get; }
		event PartEventHandler PartActivated;
		event PartEventHandler PartClosed;
		event PartEventHandler PartDeactivated;
        event PartEventHandler PartOpened;
        event PartEventHandler PartHidden;
        event PartEventHandler PartVisible;
		#endregion
	} 
}
