using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Views.Navigator;

namespace LANRITEC.GUI.VersionControl.Util
{
	/// <summary>
	/// Methods used widely throughout projects.
	/// </summary>
	public class DialogHelper
	{
		/// <summary>
		/// Saves dirty editors of a element.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static bool SaveAndCloseEditors( object element )
		{
			// Editors are closed after saving by default.
			return SaveAndCloseEditors( element, true );
		}

		/// <summary>
		/// Saves dirty editors of an element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="close">True if close editors after save dirty editors, otherwise just save editors</param>
		/// <returns></returns>
		public static bool SaveAndCloseEditors( object element, bool close )
		{
			// get dirty editors
			IEditor[] opens = EditorUtil.GetOpenedEditors( element );
			// Only the dirty editors are offered for saving, but every open editor is closed
			// later.
			ArrayList dirtyEditors = EditorUtil.GetSortedDirtyEditors( opens );
			// show save confirm dialog
			if ( ! EditorUtil.SaveEditors( dirtyEditors, CvsGuiPlugin.Message.GetString("Message.Actions.SaveEditors.Title"), CvsGuiPlugin.Message.GetString("Message.Actions.SaveEditors.Title") ) ) return false;
			// close editors
			if ( close )
			{
				// This is reached only when the user saved or accepted the save prompt, so no
				// unsaved change is discarded.
				foreach( IEditor editor in opens )
				{
					// The false argument means no second save prompt, since saving was already
					// handled above.
					GUIPlugin.Workbench.WorkbenchLayout.CloseEditor( editor, false );
				}
			}
			return true;
		}
		
		/// <summary>
		/// Close editors of an element without saving.
		/// </summary>
		/// <param name="element"></param>
		public static void CloseEditors( object element )
		{
			// Unlike SaveAndCloseEditors, unsaved changes in these editors are lost.
			IEditor[] opens = EditorUtil.GetOpenedEditors( element );
			// remove any opened editor which contains the element as input
			foreach ( IEditor editor in opens )
			{
				GUIPlugin.Workbench.WorkbenchLayout.CloseEditor( editor, false );
			}
		}

		/// <summary>
		/// Gets title of workbench.
		/// </summary>
		public static string WorkbenchTitle
		{
			get
			{
				// This is used as the title of the plug-in's message boxes.
				return GUIPlugin.Workbench.Title;
			}
		}


		/// <summary>
		/// Gets winform IWin32Window of workbench.
		/// </summary>
		public static IWin32Window WorkbenchWindow
		{
			get
			{
				// This is the owner window for modal dialogs, so they stay above the workbench.
				return GUIPlugin.Workbench;
			}
		}


		/// <summary>
		/// Gets form of workbench.
		/// </summary>
		public static Form WorkbenchForm
		{
			get
			{
				// This is null when the workbench is not a Form.
				return GUIPlugin.Workbench as Form;
			}
		}

		/// <summary>
		/// Gets clr path to default put project.
		/// </summary>
		public static string DefaultProjectLocation
		{
			get
			{
                // This is the platform documents location in operating-system path form.
                return LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString();
			}
		}
	}
}
