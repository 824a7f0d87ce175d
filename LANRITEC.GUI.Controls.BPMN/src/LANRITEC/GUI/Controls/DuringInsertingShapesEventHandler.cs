/*
 * Callback signature taking a sender and a ShapesInsertingEventArgs, matching the Before and After
 * inserting handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void DuringInsertingShapesEventHandler(object sender, ShapesInsertingEventArgs args);
} 
