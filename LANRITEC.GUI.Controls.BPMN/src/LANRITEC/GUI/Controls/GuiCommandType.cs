namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Values are explicit and start at zero, so stored or exchanged numbers must not be
    /// renumbered.
    /// </summary>
    public enum GuiCommandType
    { //constants for command types

        cmdMove = 0, //move command
        cmdScale = 1, //scale command
        cmdMacro = 2, //macro command
        cmdFont = 3, //font command
        cmdProperty = 4, //property command
        cmdSpace = 5, //proportional space command
        cmdMoveVertex = 6, //vertex move command
        cmdMovePort = 7,  // port move command
        RefreshEditorControl = 8, Move = cmdMove, GraphicScalling = cmdScale

    }
}
