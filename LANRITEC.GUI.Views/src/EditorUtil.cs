/*
 * Collects the editors open on an object and saves the dirty ones the user confirms.
 * GetOpenedEditors joins the editors of the object's children with the editor of the object
 * itself. GetSortedDirtyEditors keeps the dirty ones, with hidden editors first. SaveEditors lists
 * a collection in a selection dialog and saves the entries left checked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;

namespace LANRITEC.GUI.Views.Navigator
{
	public sealed class EditorUtil
	{
		public static IEditor[] GetOpenedEditors( object obj )
		{
			Assert.IsNotNull( obj );
			IEditor[] editors = LANRITEC.GUI.Editors.EditorHelper.GetChildrenOpenedEditors( obj );

			IEditor   mainEditor  = GUIPlugin.Workbench.WorkbenchLayout.GetEditor( new ObjectEditorInput( obj ) );

			if ( mainEditor != null )
			{
				if ( editors.Length == 0 )   return ( editors = new IEditor[] { mainEditor } );

				// append
				IEditor[] larger = new IEditor[ editors.Length + 1 ];

				Array.Copy( editors, larger, editors.Length );

				larger[ editors.Length ] = mainEditor;
				editors = larger;
			}

			return editors;
		}

		public static ArrayList GetSortedDirtyEditors( object obj )
		{
			return GetSortedDirtyEditors( GetOpenedEditors( obj ) );
		}

		/// <summary>
		/// Hidden editors are inserted at a running index, so they come before the visible ones,
		/// and each group keeps the order in which it was met. Dirty editors [A visible, B hidden,
		/// C visible, D hidden] give [B, D, A, C]. A Site that is not an IEditorSite makes the cast
		/// throw.
		/// </summary>
		public static ArrayList GetSortedDirtyEditors( ICollection editors )
		{
			ArrayList result = new ArrayList();
			int index = 0;

			foreach ( IEditor editor in editors )
			{
				if ( !editor.IsDirty )   continue;

				if ( !( ( IEditorSite ) editor.Site ).Hidden )
				{
					result.Add( editor );
				}
				else
				{
					result.Insert( index++, editor );
				}
			}

			return result;
		}

		// return false if not saved
		public static bool SaveEditors( ICollection editors, string saveTitle, string saveMessage )
		{
			// Null or empty input returns true without showing a dialog.
			if ( ( editors == null ) || ( editors.Count == 0 ) )   return true;

			IProgressMonitor monitor = ProgressMonitor.MonitorFor( null );
			object[] array = new object[ editors.Count ];

			editors.CopyTo( array, 0 );

			AdaptableList input = new AdaptableList( array );
			ListSelectionDialog dialog = new ListSelectionDialog( input, new BaseWorkbenchContentProvider(), new WorkbenchImageListLabelProvider(), saveTitle, saveMessage );

			// Every editor starts checked, so confirming at once saves them all.
			dialog.InitialSelection = array;

			DialogResult response = dialog.ShowDialog( GUIPlugin.Workbench );

			if ( response == DialogResult.Cancel )   return false;

			object[] results = dialog.Result;

			ArrayList editorsToSave = new ArrayList();
			if ( editorsToSave != null )   editorsToSave.AddRange( results );

			int count = editorsToSave.Count;

			for ( int i = 0; i < count; i++ )
			{
				IEditor editor = editorsToSave[ i ] as IEditor;

				// An editor that an earlier save left clean is not saved again (a model file's save
				// writes the shapes of all its diagram editors, so the file is written once).
				if ( ( editor != null ) && editor.IsDirty )
				{
					editor.DoSave( monitor );
				}
			}

			return true;
		}
	}
}
