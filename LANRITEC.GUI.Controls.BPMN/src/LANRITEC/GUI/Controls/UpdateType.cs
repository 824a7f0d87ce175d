namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Types of update events
    /// Used to specify which information has been updated
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// Implicitly numbered from zero in declaration order, so inserting a member shifts every
        /// later value.
        /// </summary>
        updateAll, //updates all information
        updateCurrentPos, //updates only the position of current drawing activity
        updateOldAndNewPos, //updates the current drawing activity and information of the last activity
        updateDiagramSize, //updates the diagram size
        updatePageSettings, //updates page settings
        updateDiagramInit, //updates information on initialized diagrams
        HorzLink
    }
}
