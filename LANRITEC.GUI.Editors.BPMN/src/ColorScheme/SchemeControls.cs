using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
	/// <summary>
	/// One BPMN kind in the scheme editor's tree: its label (also the name of its icon in the
	/// workbench's BPIcons), its kind, its scheme (a shape persistence string) and what of it a
	/// scheme can set.
	/// </summary>
	internal class SchemeTreeData
	{
		private string label;
		private BPMNAdapterKind shapeType;
		private string preferences;

		public SchemeTreeData(string label, BPMNAdapterKind shapeType, string scheme)
		{
			this.label = label;
			this.shapeType = shapeType;
			this.preferences = scheme;
		}

		public string Label
		{
			get { return label; }
		}

		public BPMNAdapterKind ShapeType
		{
			get { return shapeType; }
		}

		/// <summary>
		/// The kind's scheme: the persistence of its preview shape.
		/// </summary>
		public string Preferences
		{
			get { return preferences; }
			set { preferences = value; }
		}

		/// <summary>
		/// Links have a fixed line pattern, annotations and groups no fill; the others have all.
		/// </summary>
		public SchemeColorProperties SchemeProperties
		{
			get
			{
				if (shapeType <= BPMNAdapterKind.CompensationAssociation)
					return SchemeColorProperties.Connecting;
				if (shapeType == BPMNAdapterKind.TextAnnotation || shapeType == BPMNAdapterKind.Group)
					return SchemeColorProperties.Annotation;
				return SchemeColorProperties.Activity;
			}
		}

		/// <summary>
		/// The kind's icon (a blank one when the workbench has none of that name).
		/// </summary>
		public Image CreateImage()
		{
			Image image = null;
			try
			{
				image = GUIPlugin.Instance.GetImageRegistry("BPIcons").GetImage(label);
			}
			catch (Exception)
			{
			}
			return image == null ? new Bitmap(16, 16) : new Bitmap(image);
		}

		public override string ToString()
		{
			return label;
		}
	}

	/// <summary>
	/// A fill style of the list: its number (as the diagram control takes it) and its name.
	/// </summary>
	internal class FillStyleData
	{
		private int fillStyle;
		private string name;

		public FillStyleData(int fillStyle, string name)
		{
			this.fillStyle = fillStyle;
			this.name = name;
		}

		public int FillStyle
		{
			get { return fillStyle; }
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// A list of the fill styles, each drawn as a swatch in the current fore and back colours.
	/// </summary>
	public class FillStyleListBox : ListBox
	{
		private static readonly string[] names = { "Solid", "None", "Vertical gradient", "Horizontal gradient", "Hatch" };
		private Color fore = Color.White;
		private Color back = Color.Black;

		public FillStyleListBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = 20;
			for (int i = 0; i < names.Length; i++)
				Items.Add(new FillStyleData(i, names[i]));
		}

		public Color FillForeColor
		{
			get { return fore; }
			set
			{
				fore = value;
				Invalidate();
			}
		}

		public Color FillBackColor
		{
			get { return back; }
			set
			{
				back = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Selects the style, clamped to the list.
		/// </summary>
		public void Select(int fillStyle)
		{
			SelectedIndex = fillStyle < 0 ? 0 : Math.Min(fillStyle, Items.Count - 1);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
				return;
			FillStyleData data = (FillStyleData)Items[e.Index];
			Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 40, e.Bounds.Height - 4);
			using (Brush brush = CreateBrush(data.FillStyle, swatch))
				if (brush != null)
					e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);
			using (Brush text = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(data.ToString(), e.Font, text, swatch.Right + 6, e.Bounds.Y + 3);
			e.DrawFocusRectangle();
		}

		private Brush CreateBrush(int fillStyle, Rectangle r)
		{
			switch (fillStyle)
			{
				case 0: return new SolidBrush(fore);
				case 2: return new LinearGradientBrush(r, fore, back, LinearGradientMode.Vertical);
				case 3: return new LinearGradientBrush(r, fore, back, LinearGradientMode.Horizontal);
				case 4: return new HatchBrush(HatchStyle.DiagonalCross, fore, back);
				default: return null;
			}
		}
	}

	/// <summary>
	/// A combo box of line widths 0 to 10 (0 draws no line), each drawn in the current line colour.
	/// </summary>
	public class LineThickComboBox : ComboBox
	{
		private Color lineColor = Color.Black;

		public LineThickComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			for (int width = 0; width <= 10; width++)
				Items.Add(width);
		}

		public Color LineColor
		{
			get { return lineColor; }
			set
			{
				lineColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Selects the width, clamped to the list.
		/// </summary>
		public void Select(int width)
		{
			SelectedIndex = width < 0 ? 0 : Math.Min(width, Items.Count - 1);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
				return;
			int width = (int)Items[e.Index];
			string text = width + ":";
			using (Brush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(text, e.Font, brush, e.Bounds.X + 2, e.Bounds.Y + 1);
			if (width > 0)
			{
				int y = e.Bounds.Y + e.Bounds.Height / 2;
				using (Pen pen = new Pen(lineColor, width))
					e.Graphics.DrawLine(pen, e.Bounds.X + 30, y, e.Bounds.Right - 4, y);
			}
			e.DrawFocusRectangle();
		}
	}
}
