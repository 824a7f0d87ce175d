// Stand-in for the native diagram engine's property dialogs (measurements and size, default and
// shape properties, grid, diagram colour, custom zoom) in their plainest form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiagramEngine
{
	/// <summary>
	/// A small form of labelled rows with OK and Cancel.
	/// </summary>
	public class DiagramDialog : Form
	{
		private readonly TableLayoutPanel m_rows = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };

		public DiagramDialog(string title)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(m_rows);
		}

		private T Row<T>(string label, T c) where T : Control
		{
			m_rows.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			m_rows.Controls.Add(c);
			return c;
		}

		public NumericUpDown Number(string label, int value, int min, int max)
		{
			return Row(label, new NumericUpDown { Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)) });
		}

		public CheckBox Check(string label, bool value)
		{
			return Row(label, new CheckBox { Checked = value });
		}

		public ComboBox Choice(string label, string[] items, int index)
		{
			ComboBox c = Row(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			c.Items.AddRange(items);
			c.SelectedIndex = index;
			return c;
		}

		/// <summary>
		/// A button showing a colour; clicking it opens the colour dialog.
		/// </summary>
		public Button ColorButton(string label, Color value)
		{
			Button b = Row(label, new Button { BackColor = value, Width = 60 });
			b.Click += delegate
			{
				using (ColorDialog d = new ColorDialog { Color = b.BackColor })
					if (d.ShowDialog(this) == DialogResult.OK)
						b.BackColor = d.Color;
			};
			return b;
		}

		public bool Run(IWin32Window owner)
		{
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			m_rows.Controls.Add(ok);
			m_rows.Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			return ShowDialog(owner) == DialogResult.OK;
		}

		/// <summary>
		/// Edits font, text colour, fill and line of a style.
		/// </summary>
		public static bool EditStyle(IWin32Window owner, string title, ShapeStyle st)
		{
			using (DiagramDialog d = new DiagramDialog(title))
			{
				Font font = new Font(st.FontName, st.FontSize, (st.Bold ? FontStyle.Bold : 0) | (st.Italic ? FontStyle.Italic : 0) | (st.Underline ? FontStyle.Underline : 0));
				Button fb = d.Row("Font", new Button { Text = font.Name + " " + st.FontSize, AutoSize = true });
				fb.Click += delegate
				{
					using (FontDialog fd = new FontDialog { Font = font })
						if (fd.ShowDialog(d) == DialogResult.OK)
						{
							font = fd.Font;
							fb.Text = font.Name + " " + (int)font.SizeInPoints;
						}
				};
				Button fc = d.ColorButton("Text colour", st.FontColor);
				Button ff = d.ColorButton("Fill colour", st.FillFore);
				Button fk = d.ColorButton("Fill back colour", st.FillBack);
				ComboBox fs = d.Choice("Fill style", new string[] { "Solid", "None", "Vertical gradient", "Horizontal gradient", "Hatch" }, Math.Max(0, Math.Min(4, st.FillStyle)));
				Button lc = d.ColorButton("Line colour", st.LineColor);
				NumericUpDown lw = d.Number("Line width", st.LineWidth, 0, 20);
				ComboBox ls = d.Choice("Line style", new string[] { "Solid", "Dash", "Dot", "Dash dot", "Dash dot dot" }, Math.Max(0, Math.Min(4, st.LineStyle)));
				if (!d.Run(owner))
					return false;
				st.FontName = font.Name;
				st.FontSize = (int)font.SizeInPoints;
				st.Bold = font.Bold;
				st.Italic = font.Italic;
				st.Underline = font.Underline;
				st.FontColor = fc.BackColor;
				st.FillFore = ff.BackColor;
				st.FillBack = fk.BackColor;
				st.FillStyle = fs.SelectedIndex;
				st.LineColor = lc.BackColor;
				st.LineWidth = (int)lw.Value;
				st.LineStyle = ls.SelectedIndex;
				return true;
			}
		}
	}
}
