// Stand-in for the XPTable grid library: ColumnModel, the columns of a Table.
using System;
using System.ComponentModel;
using XPTable.Events;

namespace XPTable.Models
{
	/// <summary>
	/// The columns a Table shows, left to right.
	/// </summary>
	public class ColumnModel : Component
	{
		private readonly ColumnCollection columns;
		internal Table table;

		public ColumnModel()
		{
			columns = new ColumnCollection(this);
		}

		public ColumnCollection Columns
		{
			get { return columns; }
		}

		/// <summary>The table showing these columns, or null.</summary>
		public Table Table
		{
			get { return table; }
		}

		/// <summary>Sum of the widths of the visible columns.</summary>
		public int VisibleColumnsWidth
		{
			get
			{
				int width = 0;
				foreach (Column column in columns)
					if (column.Visible)
						width += column.Width;
				return width;
			}
		}

		internal void OnChanged()
		{
			if (table != null)
				table.OnModelChanged();
		}

		internal void OnColumnPropertyChanged(Column column, ColumnEventType type, object oldValue)
		{
			if (table != null)
				table.OnColumnPropertyChanged(new ColumnEventArgs(column, columns.IndexOf(column), type, oldValue));
		}
	}
}
