/*
 * Callback signature taking a sender and a ShapesLinkingEventArgs, matching the Before and During
 * linking handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void AfterLinkingShapesEventHandler(object sender, ShapesLinkingEventArgs args);
}
