/*
 * Callback signature taking a sender and a ShapesLinkingEventArgs, matching the After and During
 * linking handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void BeforeLinkingShapesEventHandler(object sender, ShapesLinkingEventArgs args);
}
