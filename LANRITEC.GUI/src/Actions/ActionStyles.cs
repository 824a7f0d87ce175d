namespace LANRITEC.GUI.Actions
{
    /// <summary>
    /// Defines the various styles of actions available.
    /// </summary>
    public enum ActionStyles
    {
        /// <summary>
        /// How an action is rendered: button, check box, radio button or drop-down menu.
        /// </summary>
        PushButton,
        CheckBox,
        RadioButton,
        DropDownMenu
    }
}
