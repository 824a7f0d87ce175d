using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Editors;

namespace LANRITEC.Lua.DOM.Tables
{
	/// <summary>
	/// Editor of a script's report table (Tables.NewReport): a table the script fills through Table; it can be
	/// saved as CSV.
	/// </summary>
	public class TableEditor : LANRITEC.GUI.Workbench.Editor
	{
		private TableControl tableControl;

		public override void InitializeUIComponents()
		{
			base.InitializeUIComponents();
			tableControl = new TableControl(this);
			Title = EditorInput.Name;
		}

		public override Control Control
		{
			get { return tableControl; }
		}

		public XPTable.Models.Table Table
		{
			get { return tableControl.Table; }
		}

		public override bool IsSaveAsAllowed
		{
			get { return true; }
		}

		public override void DoSaveAs()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "CSV files (*.csv)|*.csv";
			dialog.DefaultExt = ".csv";
			dialog.FileName = EditorInput.Name;
			dialog.RestoreDirectory = true;
			if (dialog.ShowDialog() == DialogResult.OK)
				System.IO.File.WriteAllText(dialog.FileName, tableControl.ToCSV());
		}

		public override void Dispose()
		{
			if (tableControl != null && !tableControl.IsDisposed)
				tableControl.Dispose();
			tableControl = null;
			base.Dispose();
		}
	}

	/// <summary>
	/// Input of a report table: named after its title; two inputs of one title are one report.
	/// </summary>
	public class TableEditorInput : FileEditorInput
	{
		public TableEditorInput(IFile file) : base(file)
		{
		}

		public override string Name
		{
			get { return File.URI; }
		}

		public override bool Equals(object obj)
		{
			TableEditorInput other = obj as TableEditorInput;
			return other != null && other.File.URI == File.URI;
		}

		public override int GetHashCode()
		{
			return File.URI.GetHashCode();
		}
	}
}
