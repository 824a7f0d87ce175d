/*
 * Callback signature taking a sender and a ShapesInsertingEventArgs, the same shape as the Before
 * and During inserting handlers.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void AfterInsertingShapesEventHandler(object sender, ShapesInsertingEventArgs args);
} 
