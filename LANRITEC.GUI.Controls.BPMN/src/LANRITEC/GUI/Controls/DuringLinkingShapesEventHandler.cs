/*
 * Callback signature taking a sender and a ShapesLinkingEventArgs, matching the Before and After
 * linking handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void DuringLinkingShapesEventHandler(object sender, ShapesLinkingEventArgs args);
}
