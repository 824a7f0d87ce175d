/*
 * Callback signature taking a sender and a ShapesInsertingEventArgs, the same arguments that the
 * After and During inserting handlers receive.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void BeforeInsertingShapesEventHandler(object sender, ShapesInsertingEventArgs args);
} 
