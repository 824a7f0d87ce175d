/*
 * Callback signature taking a sender and a ShapesScalingEventArgs, matching the Before and After
 * scaling handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void DuringScalingShapesEventHandler(object sender, ShapesScalingEventArgs args);
}
