// Stand-in for the XPTable grid library: Table, the control that shows a ColumnModel and a
// TableModel as a plainly drawn grid with a header, selection, editing, sorting and scrolling.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Renderers;
using XPTable.Sorting;

namespace XPTable.Models
{
	/// <summary>
	/// A grid of rows (with their sub rows right below them) under a header of columns. A click
	/// selects a row (or a cell), double-click or F2 edits a cell with its column's editor, a click
	/// on the header sorts, dragging a header edge resizes a column.
	/// </summary>
	public partial class Table : Control, ISupportInitialize
	{
		private struct DisplayRow
		{
			public Row Row;
			public int TopIndex;
			public bool IsSub;
			public int Y;
			public int Height;
		}

		private ColumnModel columnModel;
		private TableModel tableModel;
		private readonly VScrollBar vScroll = new VScrollBar();
		private readonly HScrollBar hScroll = new HScrollBar();
		private readonly ToolTip toolTip = new ToolTip();
		private readonly List<DisplayRow> display = new List<DisplayRow>();
		private int totalHeight;
		private int updateCount;
		private bool layoutPending;

		private Color borderColor = Color.Black;
		private Color unfocusedBorderColor = Color.Black;
		private Color gridColor = SystemColors.Control;
		private GridLines gridLines = GridLines.None;
		private ColumnHeaderStyle headerStyle = ColumnHeaderStyle.Clickable;
		private Font headerFont;
		private string noItemsText = "There are no items to show.";
		private bool fullRowSelect;
		private bool familyRowSelect;
		private bool multiSelect;
		private bool hideSelection;
		private bool showSelectionRectangle = true;
		private bool enableToolTips;
		private bool enableWordWrap;
		private bool enableHeaderContextMenu = true;

		private int focusedRow = -1;
		private int focusedColumn = -1;
		private int anchorRow = -1;
		private int sortingColumn = -1;
		private CellEditor editor;
		private int editRow;
		private int editColumn;
		private int resizeColumn = -1;
		private int resizeStartX;
		private int resizeStartWidth;
		private int downRow = -1;
		private int downColumn = -1;
		private Cell toolTipCell;

		public Table()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			TabStop = true;
			vScroll.Visible = false;
			hScroll.Visible = false;
			vScroll.ValueChanged += delegate { StopEditing(); Invalidate(); };
			hScroll.ValueChanged += delegate { StopEditing(); Invalidate(); };
			Controls.Add(vScroll);
			Controls.Add(hScroll);
		}

		#region Events

		/// <summary>Raised before a cell is edited; Cancel prevents it.</summary>
		public event CellEditEventHandler BeginEditing;

		/// <summary>Raised when editing ends with a value; Cancel keeps the value out of the cell.</summary>
		public event CellEditEventHandler EditingStopped;

		/// <summary>Raised when editing ends without a value (Escape).</summary>
		public event CellEditEventHandler EditingCancelled;

		/// <summary>Raised when a cell of a row in the model changes (text, data, check state, style...).</summary>
		public event CellEventHandler CellPropertyChanged;

		/// <summary>Raised when a cell becomes the focused cell.</summary>
		public event CellFocusEventHandler CellGotFocus;

		/// <summary>Raised when the user toggles a check box cell.</summary>
		public event CellCheckBoxEventHandler CellCheckChanged;

		/// <summary>Raised when the user clicks a button cell.</summary>
		public event CellButtonEventHandler CellButtonClicked;

		/// <summary>Raised when a column property changes (width, text, ...).</summary>
		public event ColumnEventHandler ColumnPropertyChanged;

		/// <summary>Raised when the selected rows or cells change.</summary>
		public event SelectionEventHandler SelectionChanged;

		#endregion

		#region Models and settings

		public ColumnModel ColumnModel
		{
			get { return columnModel; }
			set
			{
				CancelEditing();
				if (columnModel != null && columnModel.table == this)
					columnModel.table = null;
				columnModel = value;
				if (columnModel != null)
					columnModel.table = this;
				OnModelChanged();
			}
		}

		public TableModel TableModel
		{
			get { return tableModel; }
			set
			{
				CancelEditing();
				if (tableModel != null && tableModel.table == this)
					tableModel.table = null;
				tableModel = value;
				if (tableModel != null)
					tableModel.table = this;
				focusedRow = focusedColumn = anchorRow = -1;
				OnModelChanged();
			}
		}

		/// <summary>Number of columns of the column model.</summary>
		[Browsable(false)]
		public int ColumnCount
		{
			get { return columnModel == null ? 0 : columnModel.Columns.Count; }
		}

		/// <summary>Number of (top-level) rows of the table model.</summary>
		[Browsable(false)]
		public int RowCount
		{
			get { return tableModel == null ? 0 : tableModel.Rows.Count; }
		}

		/// <summary>The rows holding selected cells.</summary>
		[Browsable(false)]
		public Row[] SelectedItems
		{
			get { return tableModel == null ? new Row[0] : tableModel.Selections.SelectedItems; }
		}

		/// <summary>Indexes of the rows holding selected cells.</summary>
		[Browsable(false)]
		public int[] SelectedIndicies
		{
			get { return tableModel == null ? new int[0] : tableModel.Selections.SelectedIndicies; }
		}

		/// <summary>The column the rows are sorted by, or -1.</summary>
		[Browsable(false)]
		public int SortingColumn
		{
			get { return sortingColumn; }
		}

		/// <summary>The focused cell (row and column), or CellPos.Empty.</summary>
		[Browsable(false)]
		public CellPos FocusedCell
		{
			get { return new CellPos(focusedRow, focusedColumn); }
		}

		public bool IsEditing
		{
			get { return editor != null; }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		public Color UnfocusedBorderColor
		{
			get { return unfocusedBorderColor; }
			set { unfocusedBorderColor = value; Invalidate(); }
		}

		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; Invalidate(); }
		}

		public GridLines GridLines
		{
			get { return gridLines; }
			set { gridLines = value; Invalidate(); }
		}

		/// <summary>Clickable headers sort; Nonclickable headers do not; None hides the header.</summary>
		public ColumnHeaderStyle HeaderStyle
		{
			get { return headerStyle; }
			set { headerStyle = value; OnModelChanged(); }
		}

		public Font HeaderFont
		{
			get { return headerFont ?? Font; }
			set { headerFont = value; OnModelChanged(); }
		}

		/// <summary>Text drawn when the table has no rows (null or empty draws nothing).</summary>
		public string NoItemsText
		{
			get { return noItemsText; }
			set { noItemsText = value; Invalidate(); }
		}

		/// <summary>A click selects the whole row rather than one cell.</summary>
		public bool FullRowSelect
		{
			get { return fullRowSelect; }
			set { fullRowSelect = value; Invalidate(); }
		}

		/// <summary>A row's sub rows are drawn selected with it, and clicking a sub row selects its row.</summary>
		public bool FamilyRowSelect
		{
			get { return familyRowSelect; }
			set { familyRowSelect = value; Invalidate(); }
		}

		/// <summary>Ctrl and Shift clicks add to the selection.</summary>
		public bool MultiSelect
		{
			get { return multiSelect; }
			set { multiSelect = value; }
		}

		/// <summary>The selection is not drawn while the table has no focus.</summary>
		public bool HideSelection
		{
			get { return hideSelection; }
			set { hideSelection = value; Invalidate(); }
		}

		/// <summary>A dotted rectangle marks the focused row or cell.</summary>
		public bool ShowSelectionRectangle
		{
			get { return showSelectionRectangle; }
			set { showSelectionRectangle = value; Invalidate(); }
		}

		/// <summary>Cells show their ToolTipText when the mouse rests on them.</summary>
		public bool EnableToolTips
		{
			get { return enableToolTips; }
			set { enableToolTips = value; if (!value) toolTip.SetToolTip(this, null); }
		}

		/// <summary>Cells with WordWrap set wrap their text (otherwise all text is one line).</summary>
		public bool EnableWordWrap
		{
			get { return enableWordWrap; }
			set { enableWordWrap = value; Invalidate(); }
		}

		/// <summary>A right click on the header offers the columns to show or hide.</summary>
		public bool EnableHeaderContextMenu
		{
			get { return enableHeaderContextMenu; }
			set { enableHeaderContextMenu = value; }
		}

		/// <summary>Kept for callers; this stand-in binds no data source.</summary>
		public string DataMember { get; set; }

		/// <summary>Kept for callers; this stand-in binds no data source.</summary>
		public DataSourceColumnBinder DataSourceColumnBinder { get; set; }

		/// <summary>Kept for callers; this stand-in offers no row drag and drop.</summary>
		public DragDropRenderer DragDropRenderer { get; set; }

		#endregion

		#region Updates

		/// <summary>Stops redrawing until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0 && layoutPending)
				OnModelChanged();
			if (updateCount == 0)
				Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		internal void OnModelChanged()
		{
			if (updateCount > 0)
			{
				layoutPending = true;
				return;
			}
			layoutPending = false;
			if (editor != null && (editor.EditingCell == null || editor.EditingCell.Row == null || editor.EditingCell.Row.TableModel != tableModel))
				CancelEditing();
			if (tableModel != null && focusedRow >= tableModel.Rows.Count)
				focusedRow = anchorRow = tableModel.Rows.Count - 1;
			UpdateLayoutInfo();
			Invalidate();
		}

		internal void OnCellPropertyChanged(CellEventArgs e)
		{
			if (CellPropertyChanged != null)
				CellPropertyChanged(this, e);
			if (updateCount == 0)
				Invalidate();
		}

		internal void OnColumnPropertyChanged(ColumnEventArgs e)
		{
			if (ColumnPropertyChanged != null)
				ColumnPropertyChanged(this, e);
		}

		internal void OnSelectionChanged(int[] oldIndicies)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionEventArgs(oldIndicies ?? new int[0], SelectedIndicies));
			if (updateCount == 0)
				Invalidate();
		}

		internal void RaiseCellCheckChanged(Cell cell, int row, int column)
		{
			if (CellCheckChanged != null)
				CellCheckChanged(this, new CellCheckBoxEventArgs(cell, row, column));
		}

		internal void RaiseCellButtonClicked(Cell cell, int row, int column)
		{
			if (CellButtonClicked != null)
				CellButtonClicked(this, new CellButtonEventArgs(cell, row, column));
		}

		#endregion

		#region Sorting

		/// <summary>
		/// Sorts the rows by a column with its comparer (Column.Comparer, else the column kind's),
		/// keeping equal rows in their order. SortOrder.None only clears the sort marks.
		/// </summary>
		public void Sort(int column, SortOrder sortOrder)
		{
			if (columnModel == null || column < 0 || column >= columnModel.Columns.Count)
				throw new ArgumentOutOfRangeException("column");
			foreach (Column c in columnModel.Columns)
				c.SetSortOrder(SortOrder.None);
			Column sortBy = columnModel.Columns[column];
			sortBy.SetSortOrder(sortOrder);
			sortingColumn = sortOrder == SortOrder.None ? -1 : column;
			if (sortOrder == SortOrder.None || tableModel == null)
			{
				Invalidate();
				return;
			}
			CancelEditing();
			Type type = sortBy.Comparer ?? sortBy.DefaultComparer;
			ComparerBase comparer = (ComparerBase)Activator.CreateInstance(type, tableModel, column, sortOrder);
			int sign = sortOrder == SortOrder.Descending ? -1 : 1;
			Row focused = focusedRow >= 0 && focusedRow < tableModel.Rows.Count ? tableModel.Rows[focusedRow] : null;
			List<Row> sorted = tableModel.Rows.Cast<Row>().OrderBy(r => r, Comparer<Row>.Create(delegate (Row a, Row b)
			{
				return sign * comparer.Compare(CellOf(a, column), CellOf(b, column));
			})).ToList();
			tableModel.Rows.SetOrder(sorted);
			if (focused != null)
				focusedRow = anchorRow = focused.Index;
		}

		private static Cell CellOf(Row row, int column)
		{
			return column < row.Cells.Count ? row.Cells[column] : null;
		}

		#endregion
	}
}
