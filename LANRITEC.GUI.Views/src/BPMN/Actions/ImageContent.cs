/*
 * Gathers the diagrams under a selected model node, lets the user filter them, and writes each one
 * to an image file beside the model file. Collect must run first, because it sets the output
 * folder and fills a table that maps each diagram to its file name. Filter makes duplicate names
 * unique and empties the table on cancel. Export then walks the table, borrowing or opening each
 * diagram's editor and saving a snapshot through Save. The filter dialog reads and replaces the
 * table and the settings through the public properties.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	public class ImageContent
	{
		private DiagramEditor.SnapshotFileType file_type;
		/// <summary>
		/// Save picks from this array by the numeric value of file_type minus one, so its order
		/// must follow the enum's values.
		/// </summary>
		private string[] file_ext = new string[] { ".BMP", ".JPG", ".EMF" };
		/// <summary>
		/// Keys are BPD_Diagram objects; values are their output file names without a folder or
		/// extension.
		/// </summary>
		private Hashtable diagrams;
		private string task_name = null;
		/// <summary>
		/// Folder of the model file, set by Collect; Save puts it directly in front of each file
		/// name.
		/// </summary>
		private string path;

		private readonly char[] invalid_chars = System.IO.Path.GetInvalidFileNameChars();

		public ImageContent()
		{
			task_name = ViewsPlugin.Message.GetString("Monitor.TaskName.Image");
			file_type = DiagramEditor.SnapshotFileType.JPG;
			diagrams = new Hashtable();
		}

		internal void Collect(BPD_Base selection)
		{
			// Only a BPMNTree yields a model file; for any other tree, path keeps its previous
			// value.
			BPMNTree tree = selection.Tree as BPMNTree;
			if (tree != null)
			{
				IFile file = ModelFileManager.GetFile(tree);
				LANRITEC.Core.Runtime.IPath p = new LANRITEC.Core.Runtime.Path(file.URI).RemoveLastSegments(1);
				path = p.ToOSString();
			}

			LocalCollect(selection);
		}

		private void LocalCollect(BPD_Base selection)
		{
			foreach (DictionaryEntry de in selection.Children)
			{
				BPD_Base obj = de.Value as BPD_Base;

				// Diagrams are found at any depth reached through measure-point nodes; other kinds
				// of children, and everything below them, are ignored.
				if (obj is BPD_Diagram)
					diagrams.Add(obj, obj.Name);
				else // process node
					if (obj is BPD_MeasurePoint)
						LocalCollect(obj);
			}
		}

		internal void Filter()
		{
			// Names are made unique before the dialog shows them, so two diagrams with the same
			// name don't write to the same file.
			RenameDuplicates(ref diagrams);
			ImageFilterDialog dia = new ImageFilterDialog(this);

			// Cancelling empties the table, so IsExportable turns false and Export writes nothing.
			if (dia.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				diagrams.Clear();
		}

		internal void Export(IProgressMonitor monitor)
		{
			monitor = ProgressMonitor.MonitorFor(monitor);
			monitor.BeginTask(task_name, -1);

			try
			{
				IDictionaryEnumerator enm = diagrams.GetEnumerator();
				IWorkbenchLayout layout = GUIPlugin.Workbench.WorkbenchLayout;
				string dir = GetDirFromPath(path);

				if (System.IO.Directory.Exists(dir) == false)
				{
					try { Directory.CreateDirectory(dir); }
					catch { ViewsPlugin.Log(string.Format("Couldn't not create directory [{0}].", dir)); monitor.IsDone = true; return; }
				}

				int done = 0;
				while (enm.MoveNext() && monitor.IsCancelled == false)
				{
					BPD_Diagram diagram = enm.Key as BPD_Diagram;

					if (null != diagram)
					{
						bool editor_opened = true;
						// An editor that is already open is reused and left open; only editors
						// opened here are closed again.
						DiagramEditor diagrameditor = EditorHelper.GetEditor(diagram) as DiagramEditor;

						if (diagrameditor == null)
						{
							editor_opened = false;
							diagrameditor = EditorHelper.OpenEditor(diagram) as DiagramEditor;
						}
						
						if (diagrameditor != null)
						{
							Save(diagrameditor, enm.Value as string);

							if (editor_opened == false)
								layout.CloseEditor(diagrameditor, false);
						}
					}

					//sub-progress
					done++;
					// Integer percentage of entries handled: with 3 diagrams it reads 33, 66, then
					// 100. An entry counts even when it isn't a diagram or no editor could be
					// opened for it.
					monitor.SubTaskName = string.Format("{0}% completed.", done * 100 / diagrams.Count);

					monitor.AddWorked(1);
				}
			}
			finally
			{
				// Runs on every exit, including the early return when the directory can't be
				// created.
				monitor.IsDone = true;
			}
		}

		internal void Save(DiagramEditor diagram_editor, string file_name)
		{
			// any width & height : both zero means whole canvas
			Rectangle rc = Rectangle.Empty;
			Rectangle rc2 = Rectangle.Empty;

			// replace invalid char(s) using underscore
			FilterInvalidChars(ref file_name);

			// No separator is inserted, so path must already end in one for the file to land
			// inside the folder.
			string filepath = path + file_name + file_ext[(int)file_type - 1];

			bool export_ok = diagram_editor.CreateSnapshotImage(filepath, file_type, rc, ref rc2, 5);
			if (export_ok == false)
				ViewsPlugin.Log(string.Format("Couldn't export canvas image to file [{0}]. The canvas is too large.", file_name));
		}

		public DiagramEditor.SnapshotFileType File_Type
		{
			set { file_type = value; }
		}

		public bool IsExportable
		{
			get { return (diagrams.Count > 0); }
		}

		public Hashtable Diagrams
		{
			set { diagrams = value; }
			get { return diagrams; }
		}

		public string Path
		{
			set { path = value; }
			get { return path; }
		}

		//
		// renamming duplicated file name
		//
		private void RenameDuplicates(ref Hashtable diagrams)
		{
			// rules: diagram name substitutes empty string

			//if there is only one item
			if (diagrams.Count < 2)
				return;

			Hashtable copy = new Hashtable();

			// convert 'diagrams' to array for manipulation
			Array keys = Array.CreateInstance(typeof(BPD_Diagram), diagrams.Count);
			// A Hashtable's Keys and Values enumerate in the same order, so index i of keys and
			// index i of vals belong to the same entry.
			diagrams.Keys.CopyTo(keys, 0);
			Array vals = Array.CreateInstance(typeof(string), diagrams.Count);
			diagrams.Values.CopyTo(vals, 0);

			int count = vals.Length; //constant value during loop
			for (int i=0; i < count; i++)
			{
				string val = vals.GetValue(i) as string;
				
				if (val == null) //empty name
					continue;

				// Clearing slot i and each later match marks them as handled. A slot that is null
				// when the outer loop reaches it is either a match already added to copy or a
				// diagram with no name, and neither is added again.
				Array.Clear(vals, i, 1); // already tested

				bool duplicated = false;
				for (int j=i+1; j < count; j++)
				{
					if (val == (vals.GetValue(j) as string))
					{
						duplicated = true;
						copy.Add(keys.GetValue(j), val + "." + (keys.GetValue(j) as BPD_Diagram).Id);
						Array.Clear(vals, j, 1); // to prevent the same comparison occurs again
					}
				}

				if (duplicated)
					val = val + "." + (keys.GetValue(i) as BPD_Diagram).Id;

				copy.Add(keys.GetValue(i), val);
			}

			// Replaced through ref, so the field now refers to the new table.
			diagrams = copy;
		}

		private string GetDirFromPath(string path)
		{
			// The directory is everything before the last separator, so for "C:\models\" it is
			// "C:\models".
			return System.IO.Path.GetDirectoryName(path);
		}

		//
		// replace invalid chars with underscore char
		//
		private void FilterInvalidChars(ref string file_name)
		{
			// Splitting on every invalid character and joining the pieces with "_" replaces each
			// such character, so "a/b" becomes "a_b".
			string[] parts = file_name.Split(invalid_chars);
			if (parts.Length > 0)
				file_name = string.Join("_", parts);
		}
	}
}
