using System;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI 
{
	/// <summary>
	/// Interface to the workbench layout.
	/// </summary>
	public interface IWorkbenchLayout : IPartEvents, IDisposable, ISelectionService
    {
        #region Properties
        /// <summary>
        /// The layout holds open editors and views and reports their selection.
        /// </summary>
        IActionBarConfigurer ActionBarConfigurer { get; }
        IEditor ActiveEditor { get; }
        IEditor[] Editors { get; }
        IEditor[] DirtyEditors { get;}
        IView[] Views { get; }
        IWorkbench Workbench { get; }
		#endregion

		#region Methods
		void Activate(IWorkbenchPart part);

        /// <summary>
        /// Closes all the editors.
        /// All modified editors will prompt the user if save is required
        /// Accept this as last opportunity to block close that operation.
        /// </summary>
        /// <param name="save">The modified editor should be saved or not.</param>
        bool CloseAllEditors(bool save);
        /// <summary>
        /// A false result means the close did not happen.
        /// </summary>
        bool CloseEditor(IEditor editor, bool save);

        IEditor GetEditor(IEditorInput input);
        IEditor OpenEditor(IEditorInput input, String editorId);

        bool SaveAllEditors(bool confirm);

        bool SaveEditor(IEditor editor, bool confirm);

        /// <summary>
        /// Views are addressed by their registered identifier.
        /// </summary>
        IView GetView(String viewId);
		void HideView(IView view);
		void ShowView(String viewId);
		#endregion
	}
}
