namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// This event notifies the diagram manager that a new Shape is added.
    /// </summary>
    public delegate void SendShapeIDEventHandler(object sender, ShapeIDEventArgs sde); 
} 
