/*
 * Callback signature taking a sender and a ShapesMovingEventArgs, matching the Before and During
 * moving handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void AfterMovingShapesEventHandler(object sender, ShapesMovingEventArgs args);

}
