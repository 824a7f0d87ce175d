// Stand-in for the XPTable grid library: Cell, one value of a Row.
using System;
using System.Drawing;
using XPTable.Events;

namespace XPTable.Models
{
	/// <summary>
	/// One cell of a row: text, data, a check state and an image, which the cell's column draws.
	/// Changes are reported by the table through CellPropertyChanged.
	/// </summary>
	public class Cell
	{
		private string text;
		private object data;
		private bool isChecked;
		private Image image;
		private Font font;
		private Color foreColor = Color.Empty;
		private Color backColor = Color.Empty;
		private string toolTipText;
		private int colSpan = 1;
		private bool wordWrap;
		private bool editable = true;
		private bool enabled = true;
		internal Row row;

		public Cell()
		{
		}

		public Cell(string text)
		{
			this.text = text;
		}

		public Cell(string text, Image image)
		{
			this.text = text;
			this.image = image;
		}

		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				string old = text;
				text = value;
				Changed(CellEventType.ValueChanged, old);
			}
		}

		/// <summary>
		/// The cell's value for number and colour columns.
		/// </summary>
		public object Data
		{
			get { return data; }
			set
			{
				if (Equals(data, value))
					return;
				object old = data;
				data = value;
				Changed(CellEventType.ValueChanged, old);
			}
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				Changed(CellEventType.CheckStateChanged, !value);
			}
		}

		public Image Image
		{
			get { return image; }
			set
			{
				Image old = image;
				image = value;
				Changed(CellEventType.ImageChanged, old);
			}
		}

		/// <summary>Font of the cell; null uses the table's.</summary>
		public Font Font
		{
			get { return font; }
			set { font = value; Changed(CellEventType.StyleChanged, null); }
		}

		/// <summary>Text colour; Color.Empty uses the row's, then the table's.</summary>
		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; Changed(CellEventType.StyleChanged, null); }
		}

		/// <summary>Background; Color.Empty uses the row's.</summary>
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; Changed(CellEventType.StyleChanged, null); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; Changed(CellEventType.ToolTipTextChanged, null); }
		}

		/// <summary>
		/// Number of columns the cell covers, starting at the column of its own index.
		/// </summary>
		public int ColSpan
		{
			get { return colSpan; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				colSpan = value;
				Changed(CellEventType.StyleChanged, null);
			}
		}

		public bool WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; Changed(CellEventType.StyleChanged, null); }
		}

		public bool Editable
		{
			get { return editable; }
			set { editable = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Changed(CellEventType.StyleChanged, null); }
		}

		public object Tag { get; set; }

		/// <summary>The row holding the cell, or null.</summary>
		public Row Row
		{
			get { return row; }
		}

		/// <summary>Position of the cell in its row, or -1.</summary>
		public int Index
		{
			get { return row == null ? -1 : row.Cells.IndexOf(this); }
		}

		/// <summary>True when the table's selection holds the cell.</summary>
		public bool Selected
		{
			get
			{
				TableModel model = row == null ? null : row.TableModel;
				return model != null && model.Selections.Contains(this);
			}
		}

		private void Changed(CellEventType type, object oldValue)
		{
			TableModel model = row == null ? null : row.TableModel;
			if (model != null && model.Table != null)
				model.Table.OnCellPropertyChanged(new CellEventArgs(this, row.Index, Index, type, oldValue));
		}
	}
}
