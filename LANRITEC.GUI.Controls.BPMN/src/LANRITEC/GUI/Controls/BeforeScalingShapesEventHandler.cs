/*
 * Callback signature taking a sender and a ShapesScalingEventArgs, matching the After and During
 * scaling handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void BeforeScalingShapesEventHandler(object sender, ShapesScalingEventArgs args);
}
