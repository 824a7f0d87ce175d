/*
 * Callback signature taking a sender and a ShapesMovingEventArgs, matching the After and During
 * moving handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void BeforeMovingShapesEventHandler(object sender, ShapesMovingEventArgs args);
}
