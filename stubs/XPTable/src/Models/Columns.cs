// Stand-in for the XPTable grid library: the column kinds of XPTable.Models (text, image, button,
// number, check box, colour and combo box columns).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Sorting;

namespace XPTable.Models
{
	/// <summary>Cells show and edit their Text.</summary>
	public class TextColumn : Column
	{
		public TextColumn()
		{
		}

		public TextColumn(string text) : base(text)
		{
		}

		public TextColumn(string text, int width) : base(text, width)
		{
		}

		protected override ICellEditor CreateDefaultEditor()
		{
			return new TextCellEditor();
		}
	}

	/// <summary>Cells show their Image, followed by their Text when DrawText is set.</summary>
	public class ImageColumn : Column
	{
		private bool drawText = true;

		public ImageColumn()
		{
		}

		public ImageColumn(string text, int width) : base(text, width)
		{
		}

		public bool DrawText
		{
			get { return drawText; }
			set { drawText = value; }
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			Rectangle textBounds = bounds;
			if (cell.Image != null)
			{
				int h = Math.Min(cell.Image.Height, bounds.Height - 2);
				int w = cell.Image.Height == 0 ? 0 : cell.Image.Width * h / cell.Image.Height;
				Rectangle r = drawText && !string.IsNullOrEmpty(cell.Text)
					? new Rectangle(bounds.Left + 2, bounds.Top + (bounds.Height - h) / 2, w, h)
					: AlignedBox(bounds, Math.Max(w, h));
				r.Width = w;
				r.Height = h;
				g.DrawImage(cell.Image, r);
				textBounds = Rectangle.FromLTRB(r.Right + 2, bounds.Top, bounds.Right, bounds.Bottom);
			}
			if (drawText)
				DrawCellText(g, textBounds, cell.Text, font, foreColor, Wraps(cell));
		}
	}

	/// <summary>Cells are buttons showing their Text; a click raises Table.CellButtonClicked.</summary>
	public class ButtonColumn : Column
	{
		public ButtonColumn()
		{
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			Rectangle r = Rectangle.Inflate(bounds, -2, -2);
			ControlPaint.DrawButton(g, r, cell.Enabled ? ButtonState.Normal : ButtonState.Inactive);
			TextRenderer.DrawText(g, cell.Text, font, r, SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
		}

		protected internal override bool OnCellClick(Table table, Cell cell, int row, int column, Rectangle bounds, Point location)
		{
			table.RaiseCellButtonClicked(cell, row, column);
			return true;
		}
	}

	/// <summary>Cells hold a number in Data (or Text), shown with Format and edited within Minimum..Maximum.</summary>
	public class NumberColumn : Column
	{
		private decimal minimum = decimal.MinValue;
		private decimal maximum = decimal.MaxValue;
		private decimal increment = 1;
		private bool showUpDownButtons;
		private string format = "G";

		public NumberColumn()
		{
		}

		public NumberColumn(string text, int width) : base(text, width)
		{
		}

		public decimal Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		public decimal Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		public decimal Increment
		{
			get { return increment; }
			set { increment = value; }
		}

		public bool ShowUpDownButtons
		{
			get { return showUpDownButtons; }
			set { showUpDownButtons = value; }
		}

		/// <summary>Format string for the number, as for decimal.ToString.</summary>
		public string Format
		{
			get { return format; }
			set { format = value; }
		}

		protected override ICellEditor CreateDefaultEditor()
		{
			return new NumberCellEditor();
		}

		internal override Type DefaultComparer
		{
			get { return typeof(NumberComparer); }
		}

		protected internal override string GetDisplayText(Cell cell)
		{
			decimal? number = ToNumber(cell);
			return number == null ? cell.Text : number.Value.ToString(format, CultureInfo.CurrentCulture);
		}

		/// <summary>The cell's number: numeric Data, or Data / Text parsed; null when none.</summary>
		internal static decimal? ToNumber(Cell cell)
		{
			object data = cell.Data;
			if (data is IConvertible && !(data is string) && !(data is bool))
			{
				try
				{
					return Convert.ToDecimal(data, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
				}
			}
			string text = data as string ?? cell.Text;
			decimal value;
			if (text != null && decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				return value;
			return null;
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			Rectangle r = bounds;
			if (showUpDownButtons && r.Width > 20)
			{
				int w = 14;
				int half = r.Height / 2;
				ControlPaint.DrawScrollButton(g, new Rectangle(r.Right - w, r.Top, w, half), ScrollButton.Up, ButtonState.Flat);
				ControlPaint.DrawScrollButton(g, new Rectangle(r.Right - w, r.Top + half, w, r.Height - half), ScrollButton.Down, ButtonState.Flat);
				r.Width -= w;
			}
			base.PaintCell(g, r, cell, font, foreColor);
		}
	}

	/// <summary>Cells are check boxes showing Checked (and Text when DrawText); a click toggles them.</summary>
	public class CheckBoxColumn : Column
	{
		private bool drawText = true;

		public CheckBoxColumn()
		{
		}

		public bool DrawText
		{
			get { return drawText; }
			set { drawText = value; }
		}

		internal override Type DefaultComparer
		{
			get { return typeof(CheckBoxComparer); }
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			Rectangle box = drawText && !string.IsNullOrEmpty(cell.Text)
				? new Rectangle(bounds.Left + 3, bounds.Top + (bounds.Height - 13) / 2, 13, 13)
				: AlignedBox(bounds, 13);
			ButtonState state = (cell.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat;
			if (!cell.Enabled || !Enabled)
				state |= ButtonState.Inactive;
			ControlPaint.DrawCheckBox(g, box, state);
			if (drawText)
				DrawCellText(g, Rectangle.FromLTRB(box.Right + 3, bounds.Top, bounds.Right, bounds.Bottom), cell.Text, font, foreColor, Wraps(cell));
		}

		protected internal override bool OnCellClick(Table table, Cell cell, int row, int column, Rectangle bounds, Point location)
		{
			cell.Checked = !cell.Checked;
			table.RaiseCellCheckChanged(cell, row, column);
			return true;
		}
	}

	/// <summary>Cells hold a Color in Data, shown as a swatch (and its name when ShowColorName).</summary>
	public class ColorColumn : Column
	{
		private bool showColorName = true;

		public ColorColumn()
		{
		}

		public bool ShowColorName
		{
			get { return showColorName; }
			set { showColorName = value; }
		}

		protected override ICellEditor CreateDefaultEditor()
		{
			return new ColorCellEditor();
		}

		internal override Type DefaultComparer
		{
			get { return typeof(ColorComparer); }
		}

		protected internal override string GetDisplayText(Cell cell)
		{
			return cell.Data is Color ? ((Color)cell.Data).Name : cell.Text;
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			if (!(cell.Data is Color))
			{
				base.PaintCell(g, bounds, cell, font, foreColor);
				return;
			}
			int h = Math.Max(4, bounds.Height - 6);
			int w = Math.Max(4, Math.Min(h * 2, bounds.Width - 6));
			int x = bounds.Left + 3;
			if (!showColorName && Alignment == ColumnAlignment.Center)
				x = bounds.Left + (bounds.Width - w) / 2;
			else if (!showColorName && Alignment == ColumnAlignment.Right)
				x = bounds.Right - 3 - w;
			Rectangle swatch = new Rectangle(x, bounds.Top + 3, w, h);
			using (Brush b = new SolidBrush((Color)cell.Data))
				g.FillRectangle(b, swatch);
			g.DrawRectangle(Pens.Black, swatch);
			if (showColorName)
				DrawCellText(g, Rectangle.FromLTRB(swatch.Right + 3, bounds.Top, bounds.Right, bounds.Bottom), GetDisplayText(cell), font, foreColor, false);
		}
	}

	/// <summary>Cells show their Text and are edited with a drop-down list (the column's Editor).</summary>
	public class ComboBoxColumn : Column
	{
		private bool showDropDownButton = true;

		public ComboBoxColumn()
		{
		}

		public bool ShowDropDownButton
		{
			get { return showDropDownButton; }
			set { showDropDownButton = value; }
		}

		protected override ICellEditor CreateDefaultEditor()
		{
			return new ComboBoxCellEditor();
		}

		protected internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor)
		{
			Rectangle r = bounds;
			if (showDropDownButton && r.Width > 20)
			{
				Rectangle button = new Rectangle(r.Right - 16, r.Top + 1, 15, r.Height - 2);
				ControlPaint.DrawComboButton(g, button, ButtonState.Flat);
				r.Width -= 16;
			}
			base.PaintCell(g, r, cell, font, foreColor);
		}
	}
}
