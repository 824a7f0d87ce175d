namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// This delegate is related to the NewGuiCommandEvent and is used for communication between the library and the manager
    /// </summary>
    public delegate void NewGuiCommandEventHandler(object sender, NewGuiCommandArgs args);
}
