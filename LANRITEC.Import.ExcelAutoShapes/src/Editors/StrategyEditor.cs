/*
 * Shows the Decoder.Lookups Hashtable as a two-column grid of key and value text and writes it
 * back to the edited file as a binary-serialized Hashtable. When the UI is built, UpdateEditor
 * reads the file through StrategyBinder into Decoder.Lookups, and LoadFromTable turns each entry
 * into a row. DoSave goes the other way: RewriteLookups first pushes the grid into
 * Decoder.Lookups, then that table is serialized to the file. Save As exports the grid as CSV
 * instead. Copy, refresh and select-all actions are kept by id, registered as global handlers, and
 * copy is also placed in the context menu.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Views;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;
using LANRITEC.Import.ExcelAutoShapes.Conversion;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
	public class StrategyEditor : LANRITEC.GUI.Workbench.Editor
	{

		/// <summary>
		/// Created in InitializeUIComponents; Activate, Refresh, Table and the save methods all
		/// need it, so they only work after that call.
		/// </summary>
		private StrategyTableControl tableControl;
		/// <summary>
		/// Maps an action id to its StrategyEditorAction; the two lists below hold ids that index
		/// into it.
		/// </summary>
		private System.Collections.Hashtable actionMap = new System.Collections.Hashtable();
		private System.Collections.ArrayList stateActions = new System.Collections.ArrayList();
		private System.Collections.ArrayList selectionActions = new System.Collections.ArrayList();

		public StrategyEditor()
			: base()
		{
		}

		public override void Activate() {
			// Assumes InitializeUIComponents has already created the table control.
			tableControl.Focus();
		}

		public override void Init( IEditorSite editorSite, IEditorInput input ) {
			base.Init(editorSite, input);
			// The file's property changes update the title; only a FileEditorInput supplies a
			// file, so any other input gets no subscription.
			IPropertyPublisher targetFile = null;
			// Look for changes to the edited file
			if ((input is FileEditorInput))
				targetFile = (input as FileEditorInput).File;
			if (targetFile != null)
				targetFile.PropertyChanged += new PropertyChangedHandler(TargetFile_PropertyChanged);
		}

		protected void TargetFile_PropertyChanged( object sender, LANRITEC.Core.Runtime.PropertyChangedArgs pca ) {
			UpdateTitle();
		}

		public override void InitializeUIComponents() {
			base.InitializeUIComponents();
			// The control must exist before UpdateTitle, the action setup and LoadFromTable, all
			// of which reach the table.
			tableControl = new StrategyTableControl(this);
			UpdateTitle();
			CreateActions();

			foreach (DictionaryEntry entry in actionMap) {
				EditorSite.ActionBars.SetGlobalActionHandler(entry.Key as String, entry.Value as IAction);
			}

			// Fills the grid from whatever Decoder.Lookups holds now; UpdateEditor below reloads
			// it from the file and fills the grid again.
			LoadFromTable();

			// Context menu setup
			MenuManager menu = new MenuManager();
			menu.AboutToShow += new MenuAboutToShowHandler(MenuManager_AboutToShow);
			Site.RegisterContextMenu(menu, null);
			Control.ContextMenuStrip = menu.CreateContextMenu();

			Refresh();
			UpdateEditor();
		}

		public override void Dispose() {
			// The IsDisposed check keeps an already disposed control from being disposed a second
			// time.
			if ((tableControl != null) && !tableControl.IsDisposed)
				tableControl.Dispose();
			tableControl = null;
			base.Dispose();
		}
     
		public void LoadFromTable() {
			// Clearing first lets this run repeatedly without duplicating rows.
			Table.TableModel.Rows.Clear();
			foreach (DictionaryEntry entry in Decoder.Lookups)
			{
				// The new row has one cell per column, so the table needs at least two columns for
				// cells 0 and 1 below.
				Row row = AddRow();
				SetCellText(row, 0, entry.Key.ToString());
				SetCellText(row, 1, entry.Value.ToString());
				// The Tag keeps the original key and value objects, not just their display text.
				Pair p = new Pair();
				p.val = entry.Value;
				p.key = entry.Key;
				row.Tag = p;
			}

			// A freshly loaded grid matches the lookups, so the title loses its "*".
			IsDirty = false;
			Refresh();
		}

		public void Refresh() {
			tableControl.Refresh();
		}

		public override System.Windows.Forms.Control Control {
			get {
				return tableControl;
			}
		}
		public Table Table {
			get {
				// Throws if Control is not a StrategyTableControl, for example before
				// InitializeUIComponents has run.
				return (Control as StrategyTableControl).Table;
			}
		}


		protected override void OnPropertyChanged( LANRITEC.Core.Runtime.PropertyChangedArgs pca ) {
			base.OnPropertyChanged(pca);
			if (pca.Name.Equals("IsDirty"))
				UpdateTitle();
		}

		

		public override void DoSaveAs() {
			// The CSV text is built before the dialog opens, so a cancelled dialog discards it and
			// writes nothing.
			string text = tableControl.ToCSV();

			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.DefaultExt = ".csv";

			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			if (EditorInput is FileEditorInput) {
				using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName)) {
					sw.Write(text);
					sw.Flush();
				}
				IsDirty = false;
			}
		}

		public void RewriteLookups() {
			Hashtable lookups = Decoder.Lookups;
			// Copies the grid's current contents into the shared Decoder.Lookups table, so that
			// table reflects the user's edits before it is serialized.
			tableControl.ToLookups(lookups);
		}
		
		public override void DoSave( IProgressMonitor monitor ) {
			
			if (EditorInput is FileEditorInput) {
				string uri = ((EditorInput as FileEditorInput).File as IWorkspaceNode).URI;
				
				try
				{
					using(FileStream fs = new FileStream(uri,FileMode.OpenOrCreate,FileAccess.Write))
					{
						BinaryFormatter bf = new BinaryFormatter();

						// Must run before Serialize; otherwise the file would get the lookups as
						// they were loaded, without grid edits.
						RewriteLookups();

						bf.Serialize(fs,Decoder.Lookups);
					
						fs.Close();
					}

					IsDirty = false;
				}
				catch(Exception ex)
				{
					// On any failure the error text is shown with the input's name as caption, and
					// because the line that clears the dirty flag was skipped, the editor stays
					// dirty.
					MessageBox.Show(ex.Message, EditorInput.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Returns the deserialized Hashtable and also stores it in Decoder.Lookups. It returns
		/// null when the node has no URI, the file does not exist, or reading fails; in the last
		/// case Decoder.Lookups is left unchanged.
		/// </summary>
		public static object LoadStrategyFile(IFile file)
		{
			object obj = null;

			string uri = (file as IWorkspaceNode).URI;
			
			FileStream fs = null;

			if((uri != null) && System.IO.File.Exists(uri))
			{
				try
				{
					fs = new FileStream(uri,FileMode.Open);
					
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new StrategyBinder();
					
					// If the stream holds something other than a Hashtable, the cast throws and
					// obj stays null.
					obj=(Hashtable) bf.Deserialize(fs);

					Decoder.Lookups = (Hashtable) obj;

					fs.Close();
				}
				catch(Exception)
				{
					// A file that is no strategy (a new, empty one, or one holding other types) is closed
					// again, so it can be saved.
					if (fs != null)
						fs.Close();
				}
			}

			return obj;
		}

        private void UpdateEditor() {
            // Cleared first so that the title set at the end has no "*".
            IsDirty = false;

            string uri = null;
            if (EditorInput is FileEditorInput)
                uri = ((EditorInput as FileEditorInput).File as IWorkspaceNode).URI;

			
			FileStream fs = null;

            if ((uri != null) && System.IO.File.Exists(uri))
			{
				try
				{
					fs = new FileStream(uri,FileMode.Open);
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new StrategyBinder();
					
					// A Hashtable is assigned only after a successful read; on failure the earlier
					// lookups remain and are shown.
					Decoder.Lookups=(Hashtable) bf.Deserialize(fs);
					fs.Close();

				}
				catch(Exception)
				{
					// A file that is no strategy (a new, empty one, or one holding other types) is closed
					// again, so it can be saved.
					if (fs != null)
						fs.Close();
				}
			}

			LoadFromTable();
			UpdateTitle();
        }

        private void UpdateTitle() {
            if (IsDirty)
                Title = EditorInput.Name + "*";
            else
                Title = EditorInput.Name;
        }

        // Helpers
        /// <summary>
        /// Add a text column to the table.
        /// </summary>
        /// <param name="name">Column name.</param>
        /// <param name="width">Width, pixels.</param>
        /// <param name="sortable">Is the column sortable?</param>
        /// <returns></returns>
        public TextColumn AddTextColumn(string name, int width, bool sortable) {
            TextColumn column = new TextColumn(name, width);
            column.Sortable = sortable;
            Table.ColumnModel.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Add a number column to the table.
        /// </summary>
        /// <param name="name">Column name.</param>
        /// <param name="width">Width, pixels.</param>
        /// <returns></returns>
        public NumberColumn AddNumberColumn(string name, int width) {
            NumberColumn numberColumn = new NumberColumn(name, width);
            // align and format the numbers to the right
            numberColumn.Alignment = ColumnAlignment.Right;
            // Using the decimal extremes as bounds puts no practical limit on the entered value.
            numberColumn.Minimum = decimal.MinValue;
            numberColumn.Maximum = decimal.MaxValue;
            numberColumn.ShowUpDownButtons = false;
            numberColumn.Visible = true;
            Table.ColumnModel.Columns.Add(numberColumn);
            return numberColumn;
        }
        /// <summary>
        /// Creates a new empty row.
        /// </summary>
        /// <returns></returns>
        public Row AddRow() {
            string[] rowvals = new string[Table.ColumnModel.Columns.Count];
            rowvals.Initialize();
            Row row = new Row(rowvals);
            Table.TableModel.Rows.Add(row);
            return row;
        }
        public void Freeze() { Table.BeginUpdate(); }
        public void Unfreeze() { Table.EndUpdate(); }
        /// <summary>
        /// The column index must be within the row's cell count; the BPObject overload below also
        /// needs a non-null object.
        /// </summary>
        public void SetCellText(Row row, int column, string text) { row.Cells[column].Text = text; }
        public void SetCell(Row row, int column, string text) { row.Cells[column].Text = text; }
        public void SetCell(Row row, int column, int number) { row.Cells[column].Text = Convert.ToInt32(number).ToString(); }
        public void SetCellText(Row row, int column, BPObject o) { row.Cells[column].Text = o.Name; }

        // Actions stuff
        private void SetAction(string id, StrategyEditorAction action) {
            Assert.IsNotNull(id);
            Assert.IsValid(id != String.Empty);
            // A second call with the same id replaces the earlier action.
            actionMap[id] = action;
        }

        private void MarkAsStateDependentAction(string id) {
            Assert.IsNotNull(id);
            Assert.IsValid(id != String.Empty);
            // The Contains check keeps each id in the list once, so Update runs once per action.
            if (!stateActions.Contains(id))
                stateActions.Add(id);
        }

        internal void UpdateStateDependentActions() {
            foreach (string action in stateActions) {
                // An id with no stored action, or with an action of another type, yields null and
                // is skipped.
                StrategyEditorAction a = actionMap[action] as StrategyEditorAction;
                if (a != null)
                    a.Update();
            }
        }

        private void MarkAsSelectionDependentAction(string id) {
            Assert.IsNotNull(id);
            Assert.IsValid(id != String.Empty);
            if (!selectionActions.Contains(id))
                selectionActions.Add(id);
        }

        internal void UpdateSelectionDependentActions() {
            foreach (string action in selectionActions) {
                StrategyEditorAction a = actionMap[action] as StrategyEditorAction;
                if (a != null)
                    a.Update();
            }
        }


        protected virtual void CreateActions() {

			StrategyEditorAction action;

            action = new CopyAction();
            SetAction(action.Identifier, action);
            MarkAsSelectionDependentAction(action.Identifier);

            action = new RefreshAction();
            SetAction(action.Identifier, action);
            // Select-all goes into neither list, so it is only installed as a global handler and
            // is never refreshed by the update methods.
            MarkAsStateDependentAction(action.Identifier);

			action = new SelectAllAction();
			SetAction(action.Identifier,action);
        }

		public override bool IsReadOnly {
            get {
                // Edits can only be stored through the save methods.
                return true;
            }
        }

        public override bool IsSaveAsAllowed {
            get {
                return true;
            }
        }

        private void MenuManager_AboutToShow( object sender, IMenuManager menu ) {
            MenuManager manager = menu as MenuManager;
            if (manager == null)
                return;

            // Menu is preloaded with structure already
            if (manager.Items.Length > 0) {
                // When the menu already has items, the Clipboard group is placed at the front;
                // otherwise it becomes the first item.
                manager.InsertBefore(manager.Items[0].Identifier, new GroupMarkerItem("Clipboard", true));
			}
            // If it isn't preloaded, this'll add in the default structure
            else {
                manager.Add(new GroupMarkerItem("Clipboard", true));
            }
            manager.Add(new GroupMarkerItem("Additions", true));

            // The copy action is looked up under the literal id "copy"; if nothing is stored under
            // that id, the cast gives null.
            manager.AppendToGroup("Clipboard", new ActionItem(actionMap["copy"] as IAction));
        }

		/// <summary>
		/// Admits only the types a strategy file holds: the Hashtable, its AutoShape type keys and the
		/// types they map to, which BinaryFormatter writes as UnitySerializationHolder. Any other type
		/// is refused before an object of it is made.
		/// </summary>
		private class StrategyBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Types are matched by full name only, and assemblyName is ignored. For example,
			/// "System.Collections.Hashtable" resolves to Hashtable, and UnitySerializationHolder
			/// is taken from the assembly that defines object. Any other name throws a
			/// SerializationException carrying that name.
			/// </summary>
			public override Type BindToType( string assemblyName, string typeName ) {
				if (typeName == typeof(Hashtable).FullName)
					return typeof(Hashtable);
				if (typeName == typeof(Microsoft.Office.Core.MsoAutoShapeType).FullName)
					return typeof(Microsoft.Office.Core.MsoAutoShapeType);
				if (typeName == "System.UnitySerializationHolder")
					return typeof(object).Assembly.GetType(typeName);
				throw new System.Runtime.Serialization.SerializationException(typeName);
			}
		}
	}
}	
