// Stand-in for the XPTable grid library: the event arguments and handlers of XPTable.Events.
using System;
using XPTable.Editors;
using XPTable.Models;

namespace XPTable.Events
{
	/// <summary>What changed in a cell.</summary>
	public enum CellEventType
	{
		ValueChanged,
		CheckStateChanged,
		ImageChanged,
		StyleChanged,
		ToolTipTextChanged
	}

	/// <summary>What changed in a column.</summary>
	public enum ColumnEventType
	{
		TextChanged,
		WidthChanged,
		VisibleChanged,
		EditableChanged,
		EnabledChanged,
		SortableChanged,
		AlignmentChanged,
		HeaderAlignmentChanged,
		RendererChanged
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
	public delegate void CellFocusEventHandler(object sender, CellFocusEventArgs e);
	public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);
	public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);
	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

	/// <summary>
	/// A cell event: the cell and its row and column indexes.
	/// </summary>
	public class CellEventArgs : EventArgs
	{
		private readonly Cell cell;
		private readonly int row;
		private readonly int column;
		private readonly CellEventType eventType;
		private readonly object oldValue;

		public CellEventArgs(Cell cell, int row, int column, CellEventType eventType, object oldValue)
		{
			this.cell = cell;
			this.row = row;
			this.column = column;
			this.eventType = eventType;
			this.oldValue = oldValue;
		}

		public Cell Cell
		{
			get { return cell; }
		}

		/// <summary>Index of the cell's row in the model (for a sub row, in its parent's sub rows).</summary>
		public int Row
		{
			get { return row; }
		}

		public int Column
		{
			get { return column; }
		}

		public CellEventType EventType
		{
			get { return eventType; }
		}

		public object OldValue
		{
			get { return oldValue; }
		}
	}

	/// <summary>
	/// BeginEditing, EditingStopped and EditingCancelled: setting Cancel stops the editing from
	/// starting (BeginEditing) or keeps the editor's value out of the cell (EditingStopped).
	/// </summary>
	public class CellEditEventArgs : CellEventArgs
	{
		private readonly ICellEditor editor;

		public CellEditEventArgs(Cell cell, ICellEditor editor, int row, int column)
			: base(cell, row, column, CellEventType.ValueChanged, null)
		{
			this.editor = editor;
		}

		public ICellEditor Editor
		{
			get { return editor; }
		}

		public bool Cancel { get; set; }
	}

	/// <summary>A cell took the focus.</summary>
	public class CellFocusEventArgs : CellEventArgs
	{
		public CellFocusEventArgs(Cell cell, int row, int column)
			: base(cell, row, column, CellEventType.StyleChanged, null)
		{
		}
	}

	/// <summary>The user toggled a check box cell.</summary>
	public class CellCheckBoxEventArgs : CellEventArgs
	{
		public CellCheckBoxEventArgs(Cell cell, int row, int column)
			: base(cell, row, column, CellEventType.CheckStateChanged, null)
		{
		}
	}

	/// <summary>The user clicked a button cell.</summary>
	public class CellButtonEventArgs : CellEventArgs
	{
		public CellButtonEventArgs(Cell cell, int row, int column)
			: base(cell, row, column, CellEventType.ValueChanged, null)
		{
		}
	}

	/// <summary>A column property changed.</summary>
	public class ColumnEventArgs : EventArgs
	{
		private readonly Column column;
		private readonly int index;
		private readonly ColumnEventType eventType;
		private readonly object oldValue;

		public ColumnEventArgs(Column column, int index, ColumnEventType eventType, object oldValue)
		{
			this.column = column;
			this.index = index;
			this.eventType = eventType;
			this.oldValue = oldValue;
		}

		public Column Column
		{
			get { return column; }
		}

		public int Index
		{
			get { return index; }
		}

		public ColumnEventType EventType
		{
			get { return eventType; }
		}

		public object OldValue
		{
			get { return oldValue; }
		}
	}

	/// <summary>The selection changed: the selected row indexes before and after.</summary>
	public class SelectionEventArgs : EventArgs
	{
		private readonly int[] oldSelectedIndicies;
		private readonly int[] newSelectedIndicies;

		public SelectionEventArgs(int[] oldSelectedIndicies, int[] newSelectedIndicies)
		{
			this.oldSelectedIndicies = oldSelectedIndicies;
			this.newSelectedIndicies = newSelectedIndicies;
		}

		public int[] OldSelectedIndicies
		{
			get { return oldSelectedIndicies; }
		}

		public int[] NewSelectedIndicies
		{
			get { return newSelectedIndicies; }
		}
	}
}
