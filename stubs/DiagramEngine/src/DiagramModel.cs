// Stand-in for the native diagram engine's model (CDiagramModel): the shapes and links by int
// handle in z-order, the diagram settings, link routing, the engine's undoable commands and the
// model's XML persistence.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DiagramEngine
{
	/// <summary>
	/// A move or scale the engine made, kept by id so that it can be undone and redone.
	/// </summary>
	public class GuiCommand
	{
		/// <summary>0 move, 1 scale (the control's GuiCommandType values).</summary>
		public int Type;
		public int[] Selection;
		public Size Offset;
		public double ScaleX = 1, ScaleY = 1;
		public int ControlPoint;
	}

	/// <summary>
	/// Shapes and links by handle, back to front, with the diagram's settings.
	/// </summary>
	public class DiagramModel
	{
		public const int HeaderWidth = 30;

		public readonly List<DiagramShape> Shapes = new List<DiagramShape>();
		private readonly Dictionary<int, DiagramShape> m_byId = new Dictionary<int, DiagramShape>();
		private readonly Dictionary<int, GuiCommand> m_commands = new Dictionary<int, GuiCommand>();
		private int m_nNextId = 1;
		private int m_nNextCommand = 1;
		private bool m_bDirty;

		public Size CanvasSize = new Size(1100, 850);
		public int Zoom = 100;
		public int GridX = 10, GridY = 10;
		public bool SnapToGrid = true, GridVisible = true, PagesVisible, RulersVisible = true, RulerTracking, AngleSnap, Tategaki;
		public int Units;
		public Color DiagramColor = Color.White;
		public Color OutOfBoundsColor = Color.FromArgb(200, 200, 200);
		public Color GridColor = Color.FromArgb(225, 225, 225);
		public int LabelOrientation = 8, LabelPercent = 50, LabelDistance = 20, LabelFlags = 31;
		public ShapeStyle DefaultStyle = new ShapeStyle();

		/// <summary>Raised on every change that needs a repaint.</summary>
		public event EventHandler Changed;
		/// <summary>Raised when IsDirty flips and on every change that marks the model changed.</summary>
		public event EventHandler DirtyChanged;

		private static readonly Graphics s_measure = Graphics.FromImage(new Bitmap(1, 1));

		public bool IsDirty
		{
			get { return m_bDirty; }
			set
			{
				if (m_bDirty == value)
					return;
				m_bDirty = value;
				if (DirtyChanged != null)
					DirtyChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Marks the model changed and asks for a repaint.
		/// </summary>
		public void Touch()
		{
			m_bDirty = true;
			if (DirtyChanged != null)
				DirtyChanged(this, EventArgs.Empty);
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Asks for a repaint of what changed on screen only (tracking, selection, highlights).
		/// </summary>
		public void Repaint()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public DiagramShape Get(int id)
		{
			DiagramShape s;
			return m_byId.TryGetValue(id, out s) ? s : null;
		}

		#region create, delete, z-order

		public DiagramShape AddShape(int resId, string name, string label, int flags)
		{
			DiagramShape s = new DiagramShape();
			s.Kind = resId;
			s.Form = DiagramShape.FormOf(resId);
			s.Flags = flags;
			s.Expanded = (flags & 4) != 0;
			s.Bounds = new Rectangle(new Point(20, 20), DiagramShape.DefaultSize(resId, flags));
			return Add(s, name, label);
		}

		public DiagramShape AddLink(int kind, int subType, int source, int target, string label)
		{
			DiagramShape s = new DiagramShape();
			s.Kind = kind >= 165 ? kind - 165 : kind;
			s.Form = ShapeForm.Link;
			s.SubType = subType;
			s.Source = source;
			s.Target = target;
			Add(s, label, label);
			Route(s);
			return s;
		}

		private DiagramShape Add(DiagramShape s, string name, string label)
		{
			s.Id = m_nNextId++;
			s.Name = name ?? string.Empty;
			s.Label = label ?? string.Empty;
			s.Style = DiagramShape.DefaultStyle(s.Form, s.Kind, DefaultStyle);
			Shapes.Add(s);
			m_byId[s.Id] = s;
			Touch();
			return s;
		}

		public void Remove(int id)
		{
			DiagramShape s = Get(id);
			if (s == null)
				return;
			Shapes.Remove(s);
			m_byId.Remove(id);
			Touch();
		}

		/// <summary>
		/// Moves the shapes to the front (+1 forward one step, -1 back one step, 2 front, -2 back);
		/// back never below the shape that holds them.
		/// </summary>
		public void ChangeZOrder(int[] ids, int how)
		{
			List<DiagramShape> sel = Shapes.Where(s => ids.Contains(s.Id)).ToList();
			if (how == 2 || how == -2)
			{
				if (how < 0)
					sel.Reverse();
				foreach (DiagramShape s in sel)
				{
					int h = Holder(s);
					Shapes.Remove(s);
					Shapes.Insert(how > 0 ? Shapes.Count : h + 1, s);
				}
			}
			else
			{
				if (how > 0)
					sel.Reverse();
				foreach (DiagramShape s in sel)
				{
					int i = Shapes.IndexOf(s), j = i + how;
					if (j < 0 || j >= Shapes.Count || sel.Contains(Shapes[j]) || j == Holder(s))
						continue;
					Shapes[i] = Shapes[j];
					Shapes[j] = s;
				}
			}
			Touch();
		}

		/// <summary>
		/// The index of the shape that holds s (the nearest shape under it whose bounds contain it), or -1.
		/// </summary>
		private int Holder(DiagramShape s)
		{
			return Shapes.FindLastIndex(Shapes.IndexOf(s), h => h != s && !h.IsLink && h.Bounds.Contains(s.Bounds));
		}

		/// <summary>
		/// Makes child a child of parent and draws it above the parent.
		/// </summary>
		public void AdjustParentChild(int parent, int child)
		{
			DiagramShape p = Get(parent), c = Get(child);
			if (c == null)
				return;
			c.Parent = parent;
			if (p != null && Shapes.IndexOf(c) < Shapes.IndexOf(p))
			{
				Shapes.Remove(c);
				Shapes.Insert(Shapes.IndexOf(p) + 1, c);
			}
			Touch();
		}

		#endregion

		#region geometry

		/// <summary>
		/// Shapes (not links) under a canvas point, outermost first.
		/// </summary>
		public int[] ShapesAt(Point pt)
		{
			return Shapes.Where(s => !s.IsLink && s.Visible && s.Bounds.Contains(pt))
				.OrderByDescending(s => s.Bounds.Width * s.Bounds.Height)
				.Select(s => s.Id).ToArray();
		}

		/// <summary>
		/// The area inside a shape's frame: pools and lanes without their header.
		/// </summary>
		public Rectangle ClientRect(DiagramShape s)
		{
			Rectangle r = s.Bounds;
			if (s.Form == ShapeForm.Pool || s.Form == ShapeForm.Lane)
				r = Rectangle.FromLTRB(r.Left + HeaderWidth, r.Top, r.Right, r.Bottom);
			r.Inflate(-s.Style.LineWidth, -s.Style.LineWidth);
			return r;
		}

		/// <summary>
		/// True where a label stands outside its shape (events, gateways, data objects).
		/// </summary>
		public static bool LabelOutside(DiagramShape s)
		{
			return s.Form == ShapeForm.Event || s.Form == ShapeForm.Gateway || s.Form == ShapeForm.DataObject;
		}

		public bool LabelShown(DiagramShape s)
		{
			if (!s.Visible || !s.LabelVisible || s.Label.Length == 0)
				return false;
			switch (s.Form)
			{
				case ShapeForm.Link: return (LabelFlags & 1) != 0;
				case ShapeForm.Event: return (LabelFlags & 2) != 0;
				case ShapeForm.Task: case ShapeForm.SubProcess: return (LabelFlags & 4) != 0;
				case ShapeForm.Gateway: return (LabelFlags & 8) != 0;
				default: return true;
			}
		}

		public Font FontOf(ShapeStyle st)
		{
			FontStyle fs = (st.Bold ? FontStyle.Bold : 0) | (st.Italic ? FontStyle.Italic : 0) | (st.Underline ? FontStyle.Underline : 0);
			return new Font(st.FontName, st.FontSize, fs);
		}

		/// <summary>
		/// Whether a label is written top to bottom: pool and lane headers, and all labels in tategaki mode.
		/// </summary>
		public bool VerticalLabel(DiagramShape s)
		{
			return s.Form == ShapeForm.Pool || s.Form == ShapeForm.Lane || (Tategaki && !s.IsLink);
		}

		/// <summary>
		/// Where a shape's label stands, in canvas coordinates.
		/// </summary>
		public Rectangle LabelBounds(DiagramShape s)
		{
			Rectangle b = s.Bounds;
			int wrap = LabelOutside(s) || s.IsLink ? Math.Max(100, b.Width) : Math.Max(10, ClientRect(s).Width - 4);
			bool vertical = VerticalLabel(s);
			if (vertical && (s.Form == ShapeForm.Pool || s.Form == ShapeForm.Lane))
				wrap = Math.Max(10, b.Height - 4);
			SizeF m;
			using (Font f = FontOf(s.Style))
				m = s_measure.MeasureString(s.Label.Length == 0 ? " " : s.Label, f, wrap);
			Size sz = vertical ? new Size((int)Math.Ceiling(m.Height), (int)Math.Ceiling(m.Width)) : Size.Ceiling(m);
			if (s.LabelOffset.HasValue)
				return new Rectangle(b.Location + (Size)s.LabelOffset.Value, sz);
			Point c;
			switch (s.Form)
			{
				case ShapeForm.Pool:
				case ShapeForm.Lane:
					return new Rectangle(b.Left + (HeaderWidth - sz.Width) / 2, b.Top + (b.Height - sz.Height) / 2, sz.Width, sz.Height);
				case ShapeForm.Group:
					return new Rectangle(b.Left + 4, b.Top + 2, sz.Width, sz.Height);
				case ShapeForm.Link:
					c = PointAlong(s.Points, LabelPercent);
					return new Rectangle(c.X - sz.Width / 2, c.Y - LabelDistance / 2 - sz.Height, sz.Width, sz.Height);
				default:
					if (LabelOutside(s))
						return new Rectangle(b.Left + (b.Width - sz.Width) / 2, b.Bottom + 2, sz.Width, sz.Height);
					if (s.Form == ShapeForm.SubProcess && s.Expanded)
						return new Rectangle(b.Left + (b.Width - sz.Width) / 2, b.Top + 4, sz.Width, sz.Height);
					return new Rectangle(b.Left + (b.Width - sz.Width) / 2, b.Top + (b.Height - sz.Height) / 2, sz.Width, sz.Height);
			}
		}

		/// <summary>
		/// The shape with its label.
		/// </summary>
		public Rectangle FullBounds(DiagramShape s)
		{
			return LabelShown(s) ? Rectangle.Union(s.Bounds, LabelBounds(s)) : s.Bounds;
		}

		private static Point PointAlong(List<Point> pts, int percent)
		{
			if (pts.Count == 0)
				return Point.Empty;
			double total = 0;
			for (int i = 1; i < pts.Count; i++)
				total += Dist(pts[i - 1], pts[i]);
			double want = total * percent / 100.0;
			for (int i = 1; i < pts.Count; i++)
			{
				double d = Dist(pts[i - 1], pts[i]);
				if (want <= d && d > 0)
					return new Point(pts[i - 1].X + (int)((pts[i].X - pts[i - 1].X) * want / d), pts[i - 1].Y + (int)((pts[i].Y - pts[i - 1].Y) * want / d));
				want -= d;
			}
			return pts[pts.Count - 1];
		}

		private static double Dist(Point a, Point b)
		{
			return Math.Sqrt((double)(a.X - b.X) * (a.X - b.X) + (double)(a.Y - b.Y) * (a.Y - b.Y));
		}

		/// <summary>
		/// Nearest grid point.
		/// </summary>
		public Point ToGrid(Point pt)
		{
			return new Point((int)Math.Round(pt.X / (double)GridX) * GridX, (int)Math.Round(pt.Y / (double)GridY) * GridY);
		}

		/// <summary>
		/// Moves shapes by an offset and re-routes the links on them.
		/// </summary>
		public void MoveShapes(IEnumerable<int> ids, Size offset)
		{
			foreach (int id in ids.Distinct())
			{
				DiagramShape s = Get(id);
				if (s != null && !s.IsLink)
					s.Bounds.Offset(offset.Width, offset.Height);
			}
			RouteAll();
		}

		/// <summary>
		/// Scales shapes as one block about the side or corner opposite the dragged handle
		/// (0 NW, 1 N, 2 NE, 3 E, 4 SE, 5 S, 6 SW, 7 W).
		/// </summary>
		public Dictionary<int, Rectangle> ScaledBounds(IEnumerable<int> ids, double sx, double sy, int cp)
		{
			List<DiagramShape> list = ids.Select(Get).Where(s => s != null && !s.IsLink).ToList();
			Dictionary<int, Rectangle> result = new Dictionary<int, Rectangle>();
			if (list.Count == 0)
				return result;
			Rectangle u = list.Select(s => s.Bounds).Aggregate(Rectangle.Union);
			if (cp == 1 || cp == 5)
				sx = 1;
			if (cp == 3 || cp == 7)
				sy = 1;
			double fx = (cp == 0 || cp == 6 || cp == 7) ? u.Right : u.Left;
			double fy = (cp == 0 || cp == 1 || cp == 2) ? u.Bottom : u.Top;
			foreach (DiagramShape s in list)
			{
				Rectangle r = s.Bounds;
				int l = (int)Math.Round(fx + (r.Left - fx) * sx), t = (int)Math.Round(fy + (r.Top - fy) * sy);
				int rr = (int)Math.Round(fx + (r.Right - fx) * sx), b = (int)Math.Round(fy + (r.Bottom - fy) * sy);
				result[s.Id] = Rectangle.FromLTRB(Math.Min(l, rr), Math.Min(t, b), Math.Max(l, rr), Math.Max(t, b));
			}
			return result;
		}

		public void ScaleShapes(IEnumerable<int> ids, double sx, double sy, int cp)
		{
			foreach (KeyValuePair<int, Rectangle> kv in ScaledBounds(ids, sx, sy, cp))
				Get(kv.Key).Bounds = kv.Value;
			RouteAll();
		}

		#endregion

		#region links

		public void RouteAll()
		{
			foreach (DiagramShape l in Shapes.Where(x => x.IsLink))
				Route(l);
			Touch();
		}

		/// <summary>
		/// Side of a facing b: 0 top, 1 right, 2 bottom, 3 left.
		/// </summary>
		private static int FacingSide(Rectangle a, Rectangle b)
		{
			int dx = (b.Left + b.Width / 2) - (a.Left + a.Width / 2), dy = (b.Top + b.Height / 2) - (a.Top + a.Height / 2);
			if (Math.Abs(dx) >= Math.Abs(dy))
				return dx >= 0 ? 1 : 3;
			return dy >= 0 ? 2 : 0;
		}

		/// <summary>
		/// Port point on a side: port 1 and 2 at a quarter and three quarters, else the middle.
		/// </summary>
		private static Point PortPoint(Rectangle r, int side, int port)
		{
			double f = port == 1 ? 0.25 : port == 2 ? 0.75 : 0.5;
			switch (side)
			{
				case 0: return new Point(r.Left + (int)(r.Width * f), r.Top);
				case 1: return new Point(r.Right, r.Top + (int)(r.Height * f));
				case 2: return new Point(r.Left + (int)(r.Width * f), r.Bottom);
				default: return new Point(r.Left, r.Top + (int)(r.Height * f));
			}
		}

		/// <summary>
		/// Lays out a link orthogonally between the ports of its ends; an end with auto layout takes
		/// the side facing the other shape.
		/// </summary>
		public void Route(DiagramShape link)
		{
			DiagramShape s = Get(link.Source), t = Get(link.Target);
			if (s == null || t == null)
				return;
			if (link.SourceAuto || link.SourceSide < 0)
				link.SourceSide = FacingSide(s.Bounds, t.Bounds);
			if (link.TargetAuto || link.TargetSide < 0)
				link.TargetSide = FacingSide(t.Bounds, s.Bounds);
			Point p1 = PortPoint(s.Bounds, link.SourceSide, link.SourcePort), p2 = PortPoint(t.Bounds, link.TargetSide, link.TargetPort);
			bool h1 = link.SourceSide % 2 == 1, h2 = link.TargetSide % 2 == 1;
			// Two middle ports facing each other across an overlap meet in one straight line.
			if (h1 && h2 && link.SourcePort <= 0 && link.TargetPort <= 0 && Math.Max(s.Bounds.Top, t.Bounds.Top) < Math.Min(s.Bounds.Bottom, t.Bounds.Bottom) && p1.Y != p2.Y)
				p1.Y = p2.Y = (Math.Max(s.Bounds.Top, t.Bounds.Top) + Math.Min(s.Bounds.Bottom, t.Bounds.Bottom)) / 2;
			if (!h1 && !h2 && link.SourcePort <= 0 && link.TargetPort <= 0 && Math.Max(s.Bounds.Left, t.Bounds.Left) < Math.Min(s.Bounds.Right, t.Bounds.Right) && p1.X != p2.X)
				p1.X = p2.X = (Math.Max(s.Bounds.Left, t.Bounds.Left) + Math.Min(s.Bounds.Right, t.Bounds.Right)) / 2;
			List<Point> pts = new List<Point>();
			pts.Add(p1);
			if (h1 && h2 && p1.Y != p2.Y)
			{
				int mx = (p1.X + p2.X) / 2;
				pts.Add(new Point(mx, p1.Y));
				pts.Add(new Point(mx, p2.Y));
			}
			else if (!h1 && !h2 && p1.X != p2.X)
			{
				int my = (p1.Y + p2.Y) / 2;
				pts.Add(new Point(p1.X, my));
				pts.Add(new Point(p2.X, my));
			}
			else if (h1 != h2)
				pts.Add(h1 ? new Point(p2.X, p1.Y) : new Point(p1.X, p2.Y));
			pts.Add(p2);
			link.Points = pts;
			link.Bounds = Rectangle.FromLTRB(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Max(p => p.X) + 1, pts.Max(p => p.Y) + 1);
		}

		#endregion

		#region commands

		public int AddCommand(GuiCommand cmd)
		{
			int id = m_nNextCommand++;
			m_commands[id] = cmd;
			return id;
		}

		public GuiCommand GetCommand(int id)
		{
			GuiCommand c;
			return m_commands.TryGetValue(id, out c) ? c : null;
		}

		/// <summary>
		/// Does (forward) or undoes a command on its selection.
		/// </summary>
		public void RunCommand(int id, bool forward)
		{
			GuiCommand c = GetCommand(id);
			if (c == null || c.Selection == null)
				return;
			if (c.Type == 0)
				MoveShapes(c.Selection, forward ? c.Offset : new Size(-c.Offset.Width, -c.Offset.Height));
			else if (c.Type == 1)
				ScaleShapes(c.Selection, forward ? c.ScaleX : 1 / c.ScaleX, forward ? c.ScaleY : 1 / c.ScaleY, c.ControlPoint);
		}

		#endregion

		#region persistence

		/// <summary>
		/// The model's settings as XML; the first Model element holds the diagram's width (x) and height (y).
		/// </summary>
		public string GetPersistence()
		{
			XElement e = new XElement("BPMNModel", new XAttribute("V", 1),
				new XElement("Model", new XAttribute("x", CanvasSize.Width), new XAttribute("y", CanvasSize.Height)),
				new XElement("View", new XAttribute("zoom", Zoom), new XAttribute("gx", GridX), new XAttribute("gy", GridY),
					new XAttribute("snap", B(SnapToGrid)), new XAttribute("grid", B(GridVisible)), new XAttribute("pages", B(PagesVisible)),
					new XAttribute("rulers", B(RulersVisible)), new XAttribute("track", B(RulerTracking)), new XAttribute("angle", B(AngleSnap)),
					new XAttribute("tategaki", B(Tategaki)), new XAttribute("units", Units), new XAttribute("color", ShapeStyle.Hex(DiagramColor)),
					new XAttribute("out", ShapeStyle.Hex(OutOfBoundsColor)), new XAttribute("gridColor", ShapeStyle.Hex(GridColor))),
				new XElement("Labels", new XAttribute("o", LabelOrientation), new XAttribute("p", LabelPercent),
					new XAttribute("d", LabelDistance), new XAttribute("f", LabelFlags)),
				DefaultStyle.ToXml());
			return e.ToString(SaveOptions.DisableFormatting);
		}

		private static int B(bool b)
		{
			return b ? 1 : 0;
		}

		/// <summary>
		/// Takes the settings a model XML holds; blank or unreadable text leaves the settings as they are.
		/// </summary>
		public void SetPersistence(string xml)
		{
			if (string.IsNullOrWhiteSpace(xml))
				return;
			XElement root;
			try
			{
				root = XElement.Parse(xml);
			}
			catch (XmlException)
			{
				return;
			}
			XElement m = root.Element("Model"), v = root.Element("View"), l = root.Element("Labels");
			if (m != null)
				CanvasSize = new Size((int)m.Attribute("x"), (int)m.Attribute("y"));
			if (v != null)
			{
				Zoom = (int?)v.Attribute("zoom") ?? Zoom;
				GridX = (int?)v.Attribute("gx") ?? GridX;
				GridY = (int?)v.Attribute("gy") ?? GridY;
				SnapToGrid = ((int?)v.Attribute("snap") ?? B(SnapToGrid)) != 0;
				GridVisible = ((int?)v.Attribute("grid") ?? B(GridVisible)) != 0;
				PagesVisible = ((int?)v.Attribute("pages") ?? B(PagesVisible)) != 0;
				RulersVisible = ((int?)v.Attribute("rulers") ?? B(RulersVisible)) != 0;
				RulerTracking = ((int?)v.Attribute("track") ?? B(RulerTracking)) != 0;
				AngleSnap = ((int?)v.Attribute("angle") ?? B(AngleSnap)) != 0;
				Tategaki = ((int?)v.Attribute("tategaki") ?? B(Tategaki)) != 0;
				Units = (int?)v.Attribute("units") ?? Units;
				DiagramColor = ShapeStyle.ReadColor(v, "color", DiagramColor);
				OutOfBoundsColor = ShapeStyle.ReadColor(v, "out", OutOfBoundsColor);
				GridColor = ShapeStyle.ReadColor(v, "gridColor", GridColor);
			}
			if (l != null)
			{
				LabelOrientation = (int)l.Attribute("o");
				LabelPercent = (int)l.Attribute("p");
				LabelDistance = (int)l.Attribute("d");
				LabelFlags = (int)l.Attribute("f");
			}
			DefaultStyle.Read(root.Element("Style"));
			Touch();
		}

		#endregion
	}
}
