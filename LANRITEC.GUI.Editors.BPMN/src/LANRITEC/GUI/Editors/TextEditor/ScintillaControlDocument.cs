
namespace LANRITEC.GUI.Editors.TextEditor
{
    /// <summary>
    /// The basic Scintilla.NET code editing control used for documents.
    /// </summary>
    public class ScintillaControlDocument : global::Scintilla.ScintillaControl
    {
        #region Constructors
        /// <summary>
        /// All behavior comes from the Scintilla.ScintillaControl base. This type only gives it its
        /// own name for documents.
        /// </summary>
        public ScintillaControlDocument()
        {
        }
        #endregion

    }
}
