// Stand-in for the native diagram engine's shape and link objects and their style properties
// (font, fill, line): plain data with the engine's XML persistence of one shape.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;

namespace DiagramEngine
{
	/// <summary>
	/// The drawn form of a shape, from its resource id.
	/// </summary>
	public enum ShapeForm
	{
		Task,
		SubProcess,
		Event,
		Gateway,
		Pool,
		Lane,
		DataObject,
		Annotation,
		Group,
		Link
	}

	/// <summary>
	/// Font, fill and line properties of a shape.
	/// </summary>
	public class ShapeStyle
	{
		public string FontName = "Arial";
		public int FontSize = 8;
		public bool Bold, Italic, Underline;
		public Color FontColor = Color.Black;
		public Color FillFore = Color.White;
		public Color FillBack = Color.White;
		/// <summary>0 solid fore colour, 1 none, 2 vertical gradient fore to back, 3 horizontal gradient, 4 hatch.</summary>
		public int FillStyle;
		public Color LineColor = Color.Black;
		public int LineWidth = 1;
		/// <summary>0 solid, 1 dash, 2 dot, 3 dash-dot, 4 dash-dot-dot.</summary>
		public int LineStyle;

		public ShapeStyle Clone()
		{
			return (ShapeStyle)MemberwiseClone();
		}

		public XElement ToXml()
		{
			return new XElement("Style",
				new XAttribute("fn", FontName), new XAttribute("fs", FontSize),
				new XAttribute("b", Bold ? 1 : 0), new XAttribute("i", Italic ? 1 : 0), new XAttribute("u", Underline ? 1 : 0),
				new XAttribute("fc", Hex(FontColor)), new XAttribute("ff", Hex(FillFore)), new XAttribute("fb", Hex(FillBack)),
				new XAttribute("fst", FillStyle), new XAttribute("lc", Hex(LineColor)),
				new XAttribute("lw", LineWidth), new XAttribute("ls", LineStyle));
		}

		/// <summary>
		/// Takes the attributes present in a Style element; missing ones keep their value.
		/// </summary>
		public void Read(XElement e)
		{
			if (e == null)
				return;
			FontName = (string)e.Attribute("fn") ?? FontName;
			FontSize = (int?)e.Attribute("fs") ?? FontSize;
			Bold = ((int?)e.Attribute("b") ?? (Bold ? 1 : 0)) != 0;
			Italic = ((int?)e.Attribute("i") ?? (Italic ? 1 : 0)) != 0;
			Underline = ((int?)e.Attribute("u") ?? (Underline ? 1 : 0)) != 0;
			FontColor = ReadColor(e, "fc", FontColor);
			FillFore = ReadColor(e, "ff", FillFore);
			FillBack = ReadColor(e, "fb", FillBack);
			FillStyle = (int?)e.Attribute("fst") ?? FillStyle;
			LineColor = ReadColor(e, "lc", LineColor);
			LineWidth = (int?)e.Attribute("lw") ?? LineWidth;
			LineStyle = (int?)e.Attribute("ls") ?? LineStyle;
		}

		public static string Hex(Color c)
		{
			return c.ToArgb().ToString("X8");
		}

		public static Color ReadColor(XElement e, string name, Color def)
		{
			string s = (string)e.Attribute(name);
			return s == null ? def : Color.FromArgb(int.Parse(s, NumberStyles.HexNumber));
		}
	}

	/// <summary>
	/// A shape or a link of the model, addressed by its handle.
	/// </summary>
	public class DiagramShape
	{
		public int Id;
		/// <summary>Resource id of a shape, or link kind (0 sequence, 1 message, 2 association, 3 directional association, 4 exception flow, 5 compensation association).</summary>
		public int Kind;
		public ShapeForm Form;
		public string Name = string.Empty;
		public string Label = string.Empty;
		public Rectangle Bounds;
		public int Parent;
		/// <summary>Appearance flags of an activity (2 collapsed sub-process, 4 expanded, 8 compensation, 16/32 loops).</summary>
		public int Flags;
		public bool Expanded;
		public bool Visible = true;
		public bool LabelVisible = true;
		/// <summary>Label position relative to the shape's top-left corner, once set.</summary>
		public Point? LabelOffset;
		public ShapeStyle Style;
		public bool SelectionLocked;
		public bool ShowFocusRect;
		public Color TemporaryColor = Color.Empty;

		public int SubType;
		public int Source = -1, Target = -1;
		public int SourceSide = -1, SourcePort = -1, TargetSide = -1, TargetPort = -1;
		public bool SourceAuto = true, TargetAuto = true;
		public List<Point> Points = new List<Point>();

		public bool IsLink
		{
			get { return Form == ShapeForm.Link; }
		}

		/// <summary>
		/// Maps a resource id onto the form the engine draws.
		/// </summary>
		public static ShapeForm FormOf(int resId)
		{
			switch (resId)
			{
				case 110: case 118: case 120: return ShapeForm.Event;
				case 111: case 112: case 113: case 116: return ShapeForm.Gateway;
				case 109: return ShapeForm.DataObject;
				case 117: return ShapeForm.Group;
				case 122: return ShapeForm.SubProcess;
				case 126: return ShapeForm.Annotation;
				case 128: return ShapeForm.Pool;
				case 129: return ShapeForm.Lane;
				default: return ShapeForm.Task;
			}
		}

		/// <summary>
		/// Size a new shape of a resource id gets.
		/// </summary>
		public static Size DefaultSize(int resId, int flags)
		{
			switch (FormOf(resId))
			{
				case ShapeForm.Event: return new Size(36, 36);
				case ShapeForm.Gateway: return new Size(42, 42);
				case ShapeForm.DataObject: return new Size(36, 50);
				case ShapeForm.Group: return new Size(200, 150);
				case ShapeForm.Annotation: return new Size(100, 50);
				case ShapeForm.Pool: return new Size(700, 200);
				case ShapeForm.Lane: return new Size(670, 100);
				case ShapeForm.SubProcess: return (flags & 4) != 0 ? new Size(300, 200) : new Size(100, 60);
				default: return resId == 130 ? new Size(60, 40) : new Size(100, 60);
			}
		}

		/// <summary>
		/// The style a shape of a kind starts with, on the model's default font and line.
		/// </summary>
		public static ShapeStyle DefaultStyle(ShapeForm form, int kind, ShapeStyle modelDefault)
		{
			ShapeStyle s = modelDefault.Clone();
			switch (form)
			{
				case ShapeForm.Task:
				case ShapeForm.SubProcess:
					s.FillFore = kind == 130 ? Color.DimGray : Color.FromArgb(255, 255, 225);
					break;
				case ShapeForm.Event:
					s.FillFore = kind == 120 ? Color.FromArgb(220, 255, 220) : kind == 110 ? Color.FromArgb(255, 220, 220) : Color.FromArgb(255, 250, 205);
					s.LineWidth = kind == 110 ? 3 : 1;
					break;
				case ShapeForm.Gateway:
					s.FillFore = Color.FromArgb(255, 240, 200);
					break;
				case ShapeForm.Pool:
				case ShapeForm.Lane:
					s.FillBack = Color.FromArgb(235, 235, 245);
					break;
				case ShapeForm.Annotation:
				case ShapeForm.Group:
					s.FillStyle = 1;
					s.LineStyle = form == ShapeForm.Group ? 3 : 0;
					break;
				case ShapeForm.Link:
					s.FillStyle = 1;
					s.LineStyle = kind == 1 ? 1 : (kind == 2 || kind == 3 || kind == 5) ? 2 : 0;
					break;
			}
			return s;
		}

		/// <summary>
		/// The engine's XML of one shape or link: label visibility (V), expanded state (E), bounds (R),
		/// label position and style; the label text and the link's ends come from the caller.
		/// </summary>
		public string ToXml()
		{
			XElement e = new XElement(IsLink ? "BPMNLink" : "BPMNShape",
				new XAttribute("V", LabelVisible ? 1 : 0), new XAttribute("E", Expanded ? 1 : 0),
				new XAttribute("K", Kind), new XAttribute("F", IsLink ? SubType : Flags),
				new XElement("R", new XAttribute("l", Bounds.Left), new XAttribute("t", Bounds.Top),
					new XAttribute("r", Bounds.Right), new XAttribute("b", Bounds.Bottom)));
			if (LabelOffset.HasValue)
				e.Add(new XElement("L", new XAttribute("x", LabelOffset.Value.X), new XAttribute("y", LabelOffset.Value.Y)));
			if (IsLink)
				e.Add(new XElement("P", new XAttribute("ss", SourceSide), new XAttribute("sp", SourcePort),
					new XAttribute("ts", TargetSide), new XAttribute("tp", TargetPort),
					new XAttribute("sa", SourceAuto ? 1 : 0), new XAttribute("ta", TargetAuto ? 1 : 0)));
			e.Add(Style.ToXml());
			return e.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// Takes what a shape XML holds; parts it lacks keep their value. Blank text changes nothing.
		/// </summary>
		public void ReadXml(string xml)
		{
			if (string.IsNullOrWhiteSpace(xml))
				return;
			XElement e = XElement.Parse(xml);
			LabelVisible = ((int?)e.Attribute("V") ?? 1) != 0;
			Expanded = ((int?)e.Attribute("E") ?? 0) != 0;
			XElement r = e.Element("R");
			if (r != null && (int)r.Attribute("r") > (int)r.Attribute("l"))
				Bounds = Rectangle.FromLTRB((int)r.Attribute("l"), (int)r.Attribute("t"), (int)r.Attribute("r"), (int)r.Attribute("b"));
			XElement l = e.Element("L");
			if (l != null)
				LabelOffset = new Point((int)l.Attribute("x"), (int)l.Attribute("y"));
			XElement p = e.Element("P");
			if (p != null)
			{
				SourceSide = (int)p.Attribute("ss");
				SourcePort = (int)p.Attribute("sp");
				TargetSide = (int)p.Attribute("ts");
				TargetPort = (int)p.Attribute("tp");
				SourceAuto = (int)p.Attribute("sa") != 0;
				TargetAuto = (int)p.Attribute("ta") != 0;
			}
			if (IsLink && e.Attribute("F") != null)
				SubType = (int)e.Attribute("F");
			Style.Read(e.Element("Style"));
		}
	}
}
