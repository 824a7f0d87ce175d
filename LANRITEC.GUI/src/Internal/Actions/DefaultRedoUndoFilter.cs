using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary>
    /// This command filter is used for undo/redo history initialiezed in the 
    /// default factory method. Either the wrapped editor of a editor command is
    /// the same as the active editor or there is no active editor at all and no wrapped
    /// editor. For this reason the command filter accepts all commands which are not
    /// dependent on editor change (active editor references a null pointer or wrapped editor 
    /// references null pointer) otherwise the active wrapped editor must be the same
    /// as the active workbench editor (application window).
    /// </summary>
    public class DefaultRedoUndoFilter : ICommandFilter
    {
        private static DefaultRedoUndoFilter instance = new DefaultRedoUndoFilter();

        private DefaultRedoUndoFilter() { }

        public static DefaultRedoUndoFilter Instance { get { return instance; } }

        #region ICommandFilter Members

        /// <summary>
        /// Valid, when the wrapped editor of the command is the same as the active editor OR
        /// there is no active editor at all and no wrapped editor. Otherwise returns false.
        /// </summary>
        /// <param name="cmd">The command, must be of type EditorCommandWrapper.</param>
        /// <returns>True, when the wrapped editor of the command is the same as the active editor OR
        /// there is no active editor at all and no wrapped editor. Otherwise returns false.</returns>
        public bool Accept(ICommand cmd)
        {
            // Commands that are not EditorCommandWrapper depend only on whether the active part is
            // an editor.
            EditorCommandWrapper cmd1 = cmd as EditorCommandWrapper;
            IEditor editor = DefaultWorkbench.Instance.WorkbenchLayout.ActiveEditor;
            IWorkbenchPart part = DefaultWorkbench.Instance.WorkbenchLayout.ActivePart;
            // Accepted when no editor is the active part, rejected when one is.
            if (cmd1 == null && !(part is IEditor)) return true;
            if (cmd1 == null && (part is IEditor)) return false;

            IEditor wrappedEditor = cmd1.WrappedEditor;
            // A wrapped command must name its editor.
            LANRITEC.Util.Assert.IsNotNull(wrappedEditor);
            // Compares references, so only the exact active editor instance matches.
            return (wrappedEditor == editor);
        }
        #endregion
    }
}
