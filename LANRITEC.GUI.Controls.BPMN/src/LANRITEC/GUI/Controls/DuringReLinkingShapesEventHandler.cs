/*
 * Callback signature taking a sender and a ShapesReLinkingEventArgs, matching the Before and After
 * relinking handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void DuringReLinkingShapesEventHandler(object sender, ShapesReLinkingEventArgs args);
}
