/*
 * Declares a saveable workbench part bound to an editor site and input, supplied through Init.
 */
namespace LANRITEC.GUI
{
	public interface IEditor : IWorkbenchPart, ISaveable
	{
		#region Properties
		IEditorSite EditorSite { get; }
        IEditorInput EditorInput { get; }
		#endregion

		#region Methods
		void Init( IEditorSite editorSite, IEditorInput input );
		#endregion
	}
}
