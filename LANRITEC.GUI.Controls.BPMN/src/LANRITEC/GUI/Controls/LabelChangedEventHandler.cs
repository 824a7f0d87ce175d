/*
 * Declares the handler type for events that report a changed shape label.
 */
namespace LANRITEC.GUI.Controls
{
    public delegate void LabelChangedEventHandler(object sender, ChangeShapeLabelEventArgs lce);
}
