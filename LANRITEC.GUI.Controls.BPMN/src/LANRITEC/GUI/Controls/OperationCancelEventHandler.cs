namespace LANRITEC.GUI.Controls
{
  /// <summary>
    /// This delegate handles the OperationCancelEvent of DiagramControl
    /// </summary>
  public delegate void OperationCancelEventHandler(object sender, OperationCancelType cancelType);

}
