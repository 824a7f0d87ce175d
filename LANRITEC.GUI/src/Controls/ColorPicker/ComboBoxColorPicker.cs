using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls.ColorPicker
{
	/// <summary>
	/// A combo box that shows a colour (swatch and name). Opening it shows a palette of colours
	/// and "More colours...", which opens the colour dialog; picking a colour raises
	/// <see cref="SelectedColorChanged"/>.
	/// </summary>
	public class ComboBoxColorPicker : ComboBox
	{
		private static readonly Color[] Palette = new Color[]
		{
			Color.Black, Color.DimGray, Color.Gray, Color.Silver, Color.LightGray, Color.White,
			Color.DarkRed, Color.Red, Color.Orange, Color.Gold, Color.Yellow, Color.LightYellow,
			Color.DarkGreen, Color.Green, Color.LimeGreen, Color.LightGreen, Color.Teal, Color.Turquoise,
			Color.Navy, Color.Blue, Color.RoyalBlue, Color.SkyBlue, Color.LightBlue, Color.AliceBlue,
			Color.Indigo, Color.Purple, Color.Violet, Color.Pink, Color.Brown, Color.Tan
		};
		private const int Swatch = 18;
		private const int Columns = 6;

		private Color color = Color.Black;
		private ToolStripDropDown palette;

		public ComboBoxColorPicker()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Raised when the user picks another colour.
		/// </summary>
		public event EventHandler SelectedColorChanged;

		/// <summary>
		/// The colour shown.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				if (Items.Count > 0)
				{
					Items[0] = value;
					SelectedIndex = 0;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Fills the box with the current colour; called once the colour is set.
		/// </summary>
		public void Initialize()
		{
			Items.Clear();
			Items.Add(color);
			SelectedIndex = 0;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			Color shown = e.Index >= 0 && e.Index < Items.Count ? (Color)Items[e.Index] : color;
			Rectangle box = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, e.Bounds.Height * 2, e.Bounds.Height - 5);
			using (SolidBrush brush = new SolidBrush(shown))
				e.Graphics.FillRectangle(brush, box);
			e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, box);
			TextRenderer.DrawText(e.Graphics, NameOf(shown), Font,
				new Point(box.Right + 4, e.Bounds.Top + 1), e.ForeColor);
			e.DrawFocusRectangle();
		}

		private static string NameOf(Color c)
		{
			if (c.IsNamedColor)
				return c.Name;
			return string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			// The list itself holds only the current colour; the palette takes its place.
			BeginInvoke(new MethodInvoker(ShowPalette));
		}

		private void ShowPalette()
		{
			DroppedDown = false;
			if (palette == null)
			{
				ToolStripDropDown created = palette = CreatePalette();
				// The dialog that holds the picker may be closed and not disposed: the palette goes with it.
				FindForm().FormClosed += delegate { created.Dispose(); palette = null; };
			}
			palette.Show(this, new Point(0, Height));
		}

		private ToolStripDropDown CreatePalette()
		{
			Panel panel = new Panel();
			int rows = (Palette.Length + Columns - 1) / Columns;
			panel.Size = new Size(Columns * Swatch + 4, rows * Swatch + 30);
			for (int i = 0; i < Palette.Length; i++)
			{
				Button swatch = new Button();
				swatch.FlatStyle = FlatStyle.Flat;
				swatch.BackColor = Palette[i];
				swatch.Tag = Palette[i];
				swatch.SetBounds(2 + (i % Columns) * Swatch, 2 + (i / Columns) * Swatch, Swatch - 2, Swatch - 2);
				swatch.Click += new EventHandler(Swatch_Click);
				panel.Controls.Add(swatch);
			}
			Button more = new Button();
			more.Text = "More colours...";
			more.SetBounds(2, rows * Swatch + 4, Columns * Swatch, 24);
			more.Click += new EventHandler(More_Click);
			panel.Controls.Add(more);

			ToolStripDropDown dropDown = new ToolStripDropDown();
			dropDown.Padding = Padding.Empty;
			ToolStripControlHost host = new ToolStripControlHost(panel);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			dropDown.Items.Add(host);
			return dropDown;
		}

		private void Swatch_Click(object sender, EventArgs e)
		{
			palette.Close();
			Pick((Color)((Control)sender).Tag);
		}

		private void More_Click(object sender, EventArgs e)
		{
			palette.Close();
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = color;
				dialog.FullOpen = true;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					Pick(dialog.Color);
			}
		}

		private void Pick(Color picked)
		{
			if (picked == color)
				return;
			Color = picked;
			OnSelectedColorChanged(EventArgs.Empty);
		}

		protected virtual void OnSelectedColorChanged(EventArgs e)
		{
			if (SelectedColorChanged != null)
				SelectedColorChanged(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && palette != null)
				palette.Dispose();
			palette = null;
			base.Dispose(disposing);
		}
	}
}
