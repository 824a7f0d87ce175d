namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// This event notifies the diagram manager that a new link is added
    /// </summary>
    public delegate void InsertLinkEventHandler(object sender, InsertLinkEventArgs args);
}
