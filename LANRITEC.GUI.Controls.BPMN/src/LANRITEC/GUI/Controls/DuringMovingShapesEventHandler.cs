/*
 * Callback signature taking a sender and a ShapesMovingEventArgs, matching the Before and After
 * moving handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void DuringMovingShapesEventHandler(object sender, ShapesMovingEventArgs args);
}
