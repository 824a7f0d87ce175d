/*
 * Callback signature taking a sender and a ShapesScalingEventArgs, matching the Before and During
 * scaling handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void AfterScalingShapesEventHandler(object sender, ShapesScalingEventArgs args);
}
