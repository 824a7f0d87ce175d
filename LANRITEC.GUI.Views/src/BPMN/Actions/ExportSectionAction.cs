using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Util;
using LANRITEC.Core.Resources;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Used in the navigator to export a section of a diagram to a file.
	/// </summary>
	public class ExportSectionAction : ObjectActionDelegate 
	{
		/// <summary>
		/// Characters in the element name that are invalid in file names are replaced with underscores
		/// to build the suggested file name.
		/// </summary>
		public readonly Char[] InvalidChars = Path.GetInvalidFileNameChars();

		public override void SelectionChanged(IAction action, ISelection selection)
		{
			base.SelectionChanged (action, selection);
 
			IStructuredSelection structedSelection = this.Selection as IStructuredSelection;
			bool enable = false;
			if (structedSelection != null && !structedSelection.IsEmpty)
			{
				IEnumerator enumerator = structedSelection.Enumerator;
				// The loop stops at the first qualifying element, so any one exportable item in
				// the selection enables the command.
				while (enumerator.MoveNext() && !enable)
				{
					// Connections and event triggers cannot be exported on their own. Only other
					// diagram elements count.
					enable = enumerator.Current is BPD_Base && 
						!(enumerator.Current is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection) &&
						!(enumerator.Current is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger);
				}
			}
			// An empty or non-structured selection leaves the action disabled.
			action.Enabled = enable; 
		}
		
		/// <summary>
		/// Executes the menu command to export a section of a diagram to a file.
		/// </summary>
		/// <param name="action">The IAction object triggered by the command.</param>
		public override void Run( IAction action )
		{
			if (Selection is IStructuredSelection)
			{
				IStructuredSelection structuredSelection = (IStructuredSelection)this.Selection;

				if (structuredSelection != null && !structuredSelection.IsEmpty)
				{
					BPObject bpObject = structuredSelection.FirstElement as BPObject;
					// Use the first process-model object when the first element is something else.
					foreach (object element in structuredSelection.ToArrayList())
					{
						if (bpObject != null)
							break;
						bpObject = element as BPObject;
					}
					if (bpObject == null)
						return;

					//Display Save dialogue
					SaveFileDialog fileDiag = new SaveFileDialog();
					string filterString = ViewsPlugin.Plugin.GetResourceString( "Messages.Section.Filter" );
					IFile iFile = ModelFileManager.GetFile(bpObject.Tree as BPMNTree);
					fileDiag.InitialDirectory = iFile.ParentFolder.URI;

					// A null name becomes empty, so the dialog simply starts with no suggested
					// name.
					string name = bpObject.Name != null ? bpObject.Name : String.Empty;

					// Example: "a|b" gives {"a","b"} and becomes "a_b". A name with no invalid
					// characters is left unchanged.
					string[] subStrings = name.Split(InvalidChars);
					if (subStrings.Length > 0)
						name = String.Join("_",subStrings);

					fileDiag.FileName = name;

					fileDiag.Filter = filterString;
					fileDiag.FilterIndex = 1;
					fileDiag.RestoreDirectory = true;

					//Retrieve Result
					DialogResult result= DialogResult.Cancel;
					// If the dialog throws, the result stays Cancel and nothing is written.
					try
					{
						result = fileDiag.ShowDialog();
					}
					catch(Exception) { }

					if (result == DialogResult.OK)
					{

						if (bpObject != null)
						{
							String fileString = String.Empty;

							//Find all objects on the diagram, serialise if they exist on the current diagram.
							ArrayList selectedObjects = structuredSelection.ToArrayList();
							Hashtable editorList = new Hashtable();

							// Each diagram touched by the selection is mapped to its open editor,
							// or to null when it is not open.
							foreach(BPD_Diagram diagram in BP_ClipboardSection.GetAllDiagrams(selectedObjects) )
							{
								editorList[diagram] = EditorHelper.GetEditor( diagram ) as DiagramEditor;
							}

							ArrayList saveList = new ArrayList();

							DiagramEditor editor = EditorHelper.GetEditor( bpObject ) as DiagramEditor;
							// Only editors with unsaved changes get a temporary persistence, so
							// the exported string reflects what is on screen.
							if (editor != null && editor.IsDirty)
								saveList.Add(new TemporaryPersistenceSaver(selectedObjects, editor));

							foreach (DictionaryEntry entry in editorList)
							{
								BPObject entryObject = entry.Key as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;
								DiagramEditor entryEditor  = entry.Value as DiagramEditor;

								if (entryObject == null || entryEditor == null || !entryEditor.IsDirty)
									continue; 
				
								saveList.Add(new TemporaryPersistenceSaver(entryObject, entryEditor  ));
							}

							// The temporary savers are disposed in the finally block even if
							// serialising throws.
							try
							{
								BP_ClipboardSection clipboard = new BP_ClipboardSection(selectedObjects);
								fileString = clipboard.CreateString();
							}
							finally
							{
								foreach(TemporaryPersistenceSaver tempPersistSave in saveList)
									tempPersistSave.Dispose();
							}

							try
							{
								// Write failures are reported to the user with the error message.
								StreamWriter sw = new StreamWriter(fileDiag.FileName);
								using (sw)
								{
									sw.Write(fileString); // store string
								}
							}
							catch (Exception ex) { MessageBox.Show(ex.Message); };
						}
					}
				}
			}
		}
	}
}
