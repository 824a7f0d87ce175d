// Stand-in for the XPTable grid library: Column, the base of all column kinds, which draws its cells.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Sorting;

namespace XPTable.Models
{
	/// <summary>
	/// A column: header text, width, flags, and how its cells are drawn, edited and sorted.
	/// </summary>
	public abstract class Column : Component
	{
		private string text = string.Empty;
		private int width = 75;
		private bool visible = true;
		private bool editable = true;
		private bool enabled = true;
		private bool sortable = true;
		private bool resizable = true;
		private bool isTextTrimmed = true;
		private ColumnAlignment alignment = ColumnAlignment.Left;
		private ColumnAlignment headerAlignment = ColumnAlignment.Left;
		private SortOrder sortOrder = SortOrder.None;
		private Type comparer;
		private ICellEditor editor;
		internal ColumnModel columnModel;

		protected Column()
		{
		}

		protected Column(string text)
		{
			this.text = text ?? string.Empty;
		}

		protected Column(string text, int width) : this(text)
		{
			this.width = width;
		}

		#region Properties

		/// <summary>Header text.</summary>
		[Localizable(true)]
		public string Text
		{
			get { return text; }
			set
			{
				object old = text;
				text = value ?? string.Empty;
				Changed(ColumnEventType.TextChanged, old);
			}
		}

		[Localizable(true)]
		public int Width
		{
			get { return width; }
			set
			{
				int w = Math.Max(4, value);
				if (w == width)
					return;
				object old = width;
				width = w;
				Changed(ColumnEventType.WidthChanged, old);
			}
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Changed(ColumnEventType.VisibleChanged, !value); }
		}

		/// <summary>Whether the column's cells may be edited (with an editor or a click).</summary>
		public bool Editable
		{
			get { return editable; }
			set { editable = value; Changed(ColumnEventType.EditableChanged, !value); }
		}

		/// <summary>A disabled column draws its cells greyed and cannot be edited.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Changed(ColumnEventType.EnabledChanged, !value); }
		}

		/// <summary>Whether a header click sorts by this column.</summary>
		public bool Sortable
		{
			get { return sortable; }
			set { sortable = value; Changed(ColumnEventType.SortableChanged, !value); }
		}

		/// <summary>Whether the header edge can be dragged to resize the column.</summary>
		public bool Resizable
		{
			get { return resizable; }
			set { resizable = value; }
		}

		/// <summary>When true, text too long for the cell ends in an ellipsis; else it is cut.</summary>
		public bool IsTextTrimmed
		{
			get { return isTextTrimmed; }
			set { isTextTrimmed = value; Changed(ColumnEventType.RendererChanged, null); }
		}

		/// <summary>Alignment of the cells.</summary>
		public ColumnAlignment Alignment
		{
			get { return alignment; }
			set { object old = alignment; alignment = value; Changed(ColumnEventType.AlignmentChanged, old); }
		}

		/// <summary>Alignment of the header text.</summary>
		public ColumnAlignment HeaderAlignment
		{
			get { return headerAlignment; }
			set { object old = headerAlignment; headerAlignment = value; Changed(ColumnEventType.HeaderAlignmentChanged, old); }
		}

		/// <summary>How the table is sorted by this column (None when it is not the sort column).</summary>
		[Browsable(false)]
		public SortOrder SortOrder
		{
			get { return sortOrder; }
		}

		internal void SetSortOrder(SortOrder order)
		{
			sortOrder = order;
		}

		/// <summary>
		/// A ComparerBase subclass used to sort by this column; null uses the column kind's own.
		/// </summary>
		public Type Comparer
		{
			get { return comparer; }
			set
			{
				if (value != null && !typeof(ComparerBase).IsAssignableFrom(value))
					throw new ArgumentException("The comparer must derive from ComparerBase.");
				comparer = value;
			}
		}

		/// <summary>
		/// The editor for the column's cells; by default the column kind's own (none for image,
		/// check box and button columns).
		/// </summary>
		[Browsable(false)]
		public ICellEditor Editor
		{
			get
			{
				if (editor == null)
					editor = CreateDefaultEditor();
				return editor;
			}
			set { editor = value; }
		}

		public object Tag { get; set; }

		/// <summary>The model holding the column, or null.</summary>
		[Browsable(false)]
		public ColumnModel ColumnModel
		{
			get { return columnModel; }
		}

		#endregion

		#region Kind-specific behaviour

		protected virtual ICellEditor CreateDefaultEditor()
		{
			return null;
		}

		internal virtual Type DefaultComparer
		{
			get { return typeof(TextComparer); }
		}

		/// <summary>The text drawn for a cell.</summary>
		protected internal virtual string GetDisplayText(Cell cell)
		{
			return cell.Text;
		}

		/// <summary>Draws a cell's content (the table has drawn its background).</summary>
		protected internal virtual void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			DrawCellText(g, bounds, GetDisplayText(cell), font, foreColor, Wraps(cell));
		}

		/// <summary>
		/// A click (press and release on the same cell) on an editable cell; true when the column
		/// acted on it.
		/// </summary>
		protected internal virtual bool OnCellClick(Table table, Cell cell, int row, int column, Rectangle bounds, Point location)
		{
			return false;
		}

		/// <summary>Whether a cell's text wraps: its WordWrap, when the table enables word wrap.</summary>
		protected bool Wraps(Cell cell)
		{
			Table table = columnModel == null ? null : columnModel.table;
			return cell.WordWrap && (table == null || table.EnableWordWrap);
		}

		protected void DrawCellText(Graphics g, Rectangle bounds, string text, Font font, Color color, bool wordWrap)
		{
			if (string.IsNullOrEmpty(text))
				return;
			TextFormatFlags flags = TextFormatFlags.NoPrefix;
			if (wordWrap)
				flags |= TextFormatFlags.WordBreak;
			else
				flags |= TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			if (isTextTrimmed)
				flags |= TextFormatFlags.EndEllipsis;
			flags |= AlignmentFlags(alignment);
			Rectangle r = Rectangle.Inflate(bounds, -2, wordWrap ? -1 : 0);
			TextRenderer.DrawText(g, text, font, r, color, flags);
		}

		internal static TextFormatFlags AlignmentFlags(ColumnAlignment alignment)
		{
			switch (alignment)
			{
				case ColumnAlignment.Center: return TextFormatFlags.HorizontalCenter;
				case ColumnAlignment.Right: return TextFormatFlags.Right;
			}
			return TextFormatFlags.Left;
		}

		/// <summary>A square of the given size placed in the bounds by the column's alignment.</summary>
		protected Rectangle AlignedBox(Rectangle bounds, int size)
		{
			int x = bounds.Left + 3;
			if (alignment == ColumnAlignment.Center)
				x = bounds.Left + (bounds.Width - size) / 2;
			else if (alignment == ColumnAlignment.Right)
				x = bounds.Right - size - 3;
			return new Rectangle(x, bounds.Top + (bounds.Height - size) / 2, size, size);
		}

		#endregion

		private void Changed(ColumnEventType type, object oldValue)
		{
			if (columnModel == null)
				return;
			columnModel.OnColumnPropertyChanged(this, type, oldValue);
			columnModel.OnChanged();
		}
	}
}
