// Stand-in for the native diagram engine's window (CDiagramWindow): draws the model plainly
// (task: rounded box; event: circle; gateway: diamond; pool and lane: box with a header; flows:
// lines with arrow heads; labels), keeps zoom and scroll, draws grid, pages and rulers, edits labels
// in place, prints and exports images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DiagramEngine
{
	/// <summary>
	/// Painting, view state, label editing, printing and export of one diagram.
	/// </summary>
	public class DiagramWindow
	{
		public const int RulerSize = 20;
		public static readonly Size PageSize = new Size(816, 1056);

		public readonly DiagramModel Model;
		public readonly DiagramController Controller;
		public Point Scroll;
		public bool ScrollBarsVisible = true;
		public bool DiagramFocus;
		public readonly PrintDocument Document = new PrintDocument();

		private Control m_host;
		private int m_nFreeze;
		private Point m_mouse;
		private TextBox m_edit;
		private int m_nEditId;
		private int m_nPage;
		private int m_nZoom = 100;

		public DiagramWindow(DiagramModel model, DiagramController controller)
		{
			Model = model;
			Controller = controller;
			Model.Changed += delegate { Refresh(); };
			Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
			Document.BeginPrint += delegate { m_nPage = 0; };
		}

		/// <summary>
		/// Binds the window to the control it paints.
		/// </summary>
		public void Attach(Control host)
		{
			m_host = host;
		}

		public void Refresh()
		{
			if (m_host != null && m_nFreeze == 0)
				m_host.Invalidate();
		}

		public bool Frozen
		{
			get { return m_nFreeze > 0; }
		}

		public void Freeze(bool freeze, bool update)
		{
			m_nFreeze = Math.Max(0, m_nFreeze + (freeze ? 1 : -1));
			if (!freeze && update)
				Refresh();
		}

		#region coordinates

		private float Scale
		{
			get { return Model.Zoom / 100f; }
		}

		private Point Origin
		{
			get { return Model.RulersVisible ? new Point(RulerSize, RulerSize) : Point.Empty; }
		}

		public Point ToCanvas(Point client)
		{
			return new Point((int)Math.Round((client.X - Origin.X + Scroll.X) / Scale), (int)Math.Round((client.Y - Origin.Y + Scroll.Y) / Scale));
		}

		public Rectangle ToClient(Rectangle canvas)
		{
			return new Rectangle((int)(canvas.X * Scale) + Origin.X - Scroll.X, (int)(canvas.Y * Scale) + Origin.Y - Scroll.Y, (int)(canvas.Width * Scale), (int)(canvas.Height * Scale));
		}

		/// <summary>
		/// Zooms (25 % to 1600 %) so that a canvas rectangle fills the client area, and scrolls to it.
		/// </summary>
		public void ZoomToRectangle(Rectangle r, Size client)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			int w = client.Width - Origin.X, h = client.Height - Origin.Y;
			Model.Zoom = Math.Max(25, Math.Min(1600, (int)(100.0 * Math.Min(w / (double)r.Width, h / (double)r.Height))));
			Scroll = new Point((int)(r.X * Scale), (int)(r.Y * Scale));
			m_nZoom = Model.Zoom;
			Model.Touch();
		}

		public void ScrollBy(int dx, int dy)
		{
			Scroll = new Point(Math.Max(0, Scroll.X + dx), Math.Max(0, Scroll.Y + dy));
			Refresh();
		}

		#endregion

		#region mouse

		public void MouseDown(uint flags, Point client)
		{
			EndLabelEdit(true);
			Controller.MouseDown(flags, ToCanvas(client));
		}

		public void MouseMove(uint flags, Point client)
		{
			m_mouse = client;
			Controller.MouseMove(flags, ToCanvas(client));
			if (Model.RulerTracking)
				Refresh();
		}

		public void MouseUp(uint flags, Point client)
		{
			Controller.MouseUp(flags, ToCanvas(client));
		}

		public void DoubleClick(Point client)
		{
			int id = Controller.HitTest(ToCanvas(client));
			if (id > 0)
				StartLabelEdit(id);
		}

		#endregion

		#region label editing

		/// <summary>
		/// Opens a text box over a shape's label; Enter or leaving it sends the text (ShapeText), Escape drops it; Enter and Escape give the keyboard back to the canvas.
		/// </summary>
		public void StartLabelEdit(int id)
		{
			DiagramShape s = Model.Get(id);
			if (s == null || m_host == null)
				return;
			DiagramNotification n = Controller.Send(DiagramMessage.StartTextEdit, new DiagramNotification { ShapeId = id, Text = s.Label });
			EndLabelEdit(false);
			Rectangle r = ToClient(Rectangle.Union(Model.LabelBounds(s), new Rectangle(Model.LabelBounds(s).Location, new Size(80, 20))));
			m_nEditId = id;
			LabelBox box = new LabelBox { Bounds = r, Text = n.Text ?? s.Label, Multiline = r.Height > 30 };
			m_edit = box;
			m_edit.KeyDown += delegate(object o, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Enter && !e.Shift))
				{
					EndLabelEdit(e.KeyCode == Keys.Enter);
					m_host.Focus();
				}
			};
			m_edit.LostFocus += delegate
			{
				EndLabelEdit(true);
				if (box.FocusTarget != null)
					box.FocusTarget.Focus();
			};
			m_host.Controls.Add(m_edit);
			m_edit.Focus();
			m_edit.SelectAll();
		}

		/// <summary>
		/// The in-place label box: keys without Control stay with it rather than being handled as commands.
		/// </summary>
		private class LabelBox : TextBox
		{
			/// <summary>The control the focus went to when it left the box; taking the box away gives the focus to the canvas, so it is given back.</summary>
			public Control FocusTarget;

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == 0x0008)	// WM_KILLFOCUS: WParam is the window taking the focus
					FocusTarget = FromChildHandle(m.WParam);
				base.WndProc(ref m);
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				return (keyData & Keys.Control) != 0 && base.ProcessCmdKey(ref msg, keyData);
			}
		}

		public void EndLabelEdit(bool commit)
		{
			TextBox edit = m_edit;
			if (edit == null)
				return;
			m_edit = null;
			edit.Parent.Controls.Remove(edit);
			edit.Dispose();
			if (commit)
				Controller.Send(DiagramMessage.ShapeText, new DiagramNotification { ShapeId = m_nEditId, Text = edit.Text });
		}

		#endregion

		#region painting

		/// <summary>
		/// Paints the visible part of the canvas with grid, pages, selection, drag outlines and rulers.
		/// After a zoom change the scroll offset follows the new scale, within the canvas.
		/// </summary>
		public void Paint(Graphics g, Size client)
		{
			if (Model.Zoom != m_nZoom)
				Scroll = new Point(Math.Max(0, Math.Min(Scroll.X * Model.Zoom / m_nZoom, (int)(Model.CanvasSize.Width * Scale) + Origin.X - client.Width)), Math.Max(0, Math.Min(Scroll.Y * Model.Zoom / m_nZoom, (int)(Model.CanvasSize.Height * Scale) + Origin.Y - client.Height)));
			m_nZoom = Model.Zoom;
			g.Clear(Model.OutOfBoundsColor);
			GraphicsState state = g.Save();
			g.TranslateTransform(Origin.X - Scroll.X, Origin.Y - Scroll.Y);
			g.ScaleTransform(Scale, Scale);
			Draw(g, true);
			g.Restore(state);
			if (Model.RulersVisible)
				DrawRulers(g, client);
		}

		/// <summary>
		/// Draws the diagram in canvas coordinates; on screen also grid, pages, selection and tracking.
		/// </summary>
		public void Draw(Graphics g, bool screen)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle canvas = new Rectangle(Point.Empty, Model.CanvasSize);
			using (SolidBrush b = new SolidBrush(Model.DiagramColor))
				g.FillRectangle(b, canvas);
			if (screen && Model.GridVisible)
				using (Pen p = new Pen(Model.GridColor))
				{
					for (int x = 0; x <= canvas.Width; x += Math.Max(2, Model.GridX))
						g.DrawLine(p, x, 0, x, canvas.Height);
					for (int y = 0; y <= canvas.Height; y += Math.Max(2, Model.GridY))
						g.DrawLine(p, 0, y, canvas.Width, y);
				}
			if (screen && Model.PagesVisible)
				using (Pen p = new Pen(Color.SteelBlue) { DashStyle = DashStyle.Dash })
				{
					for (int x = PageSize.Width; x < canvas.Width; x += PageSize.Width)
						g.DrawLine(p, x, 0, x, canvas.Height);
					for (int y = PageSize.Height; y < canvas.Height; y += PageSize.Height)
						g.DrawLine(p, 0, y, canvas.Width, y);
				}
			foreach (DiagramShape s in Model.Shapes.Where(x => x.Visible))
			{
				if (s.IsLink)
					DrawLink(g, s);
				else
					DrawShape(g, s);
				if (Model.LabelShown(s))
					DrawLabel(g, s);
				if (screen && s.TemporaryColor != Color.Empty)
					using (Pen p = new Pen(s.TemporaryColor, 2))
						g.DrawRectangle(p, s.Bounds);
				if (screen && s.ShowFocusRect)
					DrawFocus(g, s.Bounds);
			}
			if (!screen)
				return;
			if (DiagramFocus)
				DrawFocus(g, canvas);
			foreach (DiagramShape s in Controller.Selection.Select(Model.Get).Where(x => x != null))
			{
				Point[] handles = s.IsLink ? new Point[] { s.Points.FirstOrDefault(), s.Points.LastOrDefault() } : DiagramController.HandlePoints(s.Bounds);
				foreach (Point h in handles)
				{
					g.FillRectangle(Brushes.White, h.X - 3, h.Y - 3, 6, 6);
					g.DrawRectangle(Pens.Blue, h.X - 3, h.Y - 3, 6, 6);
				}
			}
			bool valid;
			using (Pen p = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
			{
				foreach (Rectangle r in Controller.Ghosts(out valid))
				{
					p.Color = valid ? Color.Gray : Color.Red;
					g.DrawRectangle(p, r);
				}
				if (Controller.LinkLine != null)
				{
					p.Color = valid ? Color.Gray : Color.Red;
					g.DrawLine(p, Controller.LinkLine[0], Controller.LinkLine[1]);
				}
			}
		}

		private static void DrawFocus(Graphics g, Rectangle r)
		{
			r.Inflate(3, 3);
			using (Pen p = new Pen(Color.RoyalBlue, 2) { DashStyle = DashStyle.Dot })
				g.DrawRectangle(p, r);
		}

		private static Pen LinePen(ShapeStyle st)
		{
			Pen p = new Pen(st.LineColor, st.LineWidth);
			p.DashStyle = st.LineStyle == 1 ? DashStyle.Dash : st.LineStyle == 2 ? DashStyle.Dot : st.LineStyle == 3 ? DashStyle.DashDot : st.LineStyle == 4 ? DashStyle.DashDotDot : DashStyle.Solid;
			return p;
		}

		private static Brush FillBrush(ShapeStyle st, Rectangle r)
		{
			switch (st.FillStyle)
			{
				case 1: return new SolidBrush(Color.Transparent);
				case 2: return new LinearGradientBrush(new Rectangle(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height)), st.FillFore, st.FillBack, LinearGradientMode.Vertical);
				case 3: return new LinearGradientBrush(new Rectangle(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height)), st.FillFore, st.FillBack, LinearGradientMode.Horizontal);
				case 4: return new HatchBrush(HatchStyle.BackwardDiagonal, st.FillFore, st.FillBack);
				default: return new SolidBrush(st.FillFore);
			}
		}

		private static GraphicsPath RoundRect(Rectangle r, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			int d = Math.Max(1, Math.Min(radius * 2, Math.Min(r.Width, r.Height)));
			path.AddArc(r.Left, r.Top, d, d, 180, 90);
			path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
			path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
			path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		private void DrawShape(Graphics g, DiagramShape s)
		{
			Rectangle r = s.Bounds;
			int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
			using (Pen pen = LinePen(s.Style))
			using (Brush fill = FillBrush(s.Style, r))
			using (GraphicsPath path = new GraphicsPath())
			{
				switch (s.Form)
				{
					case ShapeForm.Event:
						path.AddEllipse(r);
						if (s.Kind == 118)
							path.AddEllipse(Rectangle.Inflate(r, -3, -3));
						break;
					case ShapeForm.Gateway:
						path.AddPolygon(new Point[] { new Point(cx, r.Top), new Point(r.Right, cy), new Point(cx, r.Bottom), new Point(r.Left, cy) });
						break;
					case ShapeForm.DataObject:
						path.AddPolygon(new Point[] { r.Location, new Point(r.Right - 10, r.Top), new Point(r.Right, r.Top + 10), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom) });
						break;
					case ShapeForm.Pool:
					case ShapeForm.Lane:
					case ShapeForm.Annotation:
						path.AddRectangle(r);
						break;
					default:
						path.AddPath(RoundRect(r, s.Form == ShapeForm.Group ? 6 : 10), false);
						break;
				}
				g.FillPath(fill, path);
				if (s.Form == ShapeForm.Pool || s.Form == ShapeForm.Lane)
				{
					Rectangle header = new Rectangle(r.Left, r.Top, DiagramModel.HeaderWidth, r.Height);
					using (SolidBrush hb = new SolidBrush(s.Style.FillBack))
						g.FillRectangle(hb, header);
					g.DrawRectangle(pen, header);
				}
				if (s.Form == ShapeForm.Annotation)
					g.DrawLines(pen, new Point[] { new Point(r.Left + 10, r.Top), r.Location, new Point(r.Left, r.Bottom), new Point(r.Left + 10, r.Bottom) });
				else
					g.DrawPath(pen, path);
				if (s.Form == ShapeForm.Gateway)
					DrawGatewayMarker(g, s.Kind, new Rectangle(cx - r.Width / 5, cy - r.Height / 5, r.Width * 2 / 5, r.Height * 2 / 5));
				if (s.Form == ShapeForm.SubProcess)
				{
					Rectangle box = DiagramController.ExpanderBox(s);
					g.DrawRectangle(Pens.Black, box);
					g.DrawLine(Pens.Black, box.Left + 3, box.Top + 6, box.Right - 3, box.Top + 6);
					if (!s.Expanded)
						g.DrawLine(Pens.Black, box.Left + 6, box.Top + 3, box.Left + 6, box.Bottom - 3);
				}
			}
		}

		private static void DrawGatewayMarker(Graphics g, int kind, Rectangle m)
		{
			using (Pen p = new Pen(Color.Black, 2))
			{
				if (kind == 111 || kind == 112)
				{
					g.DrawLine(p, m.Left + m.Width / 2, m.Top, m.Left + m.Width / 2, m.Bottom);
					g.DrawLine(p, m.Left, m.Top + m.Height / 2, m.Right, m.Top + m.Height / 2);
				}
				if (kind == 116 || kind == 112)
				{
					g.DrawLine(p, m.Left, m.Top, m.Right, m.Bottom);
					g.DrawLine(p, m.Left, m.Bottom, m.Right, m.Top);
				}
				if (kind == 113)
					g.DrawEllipse(p, m);
			}
		}

		private void DrawLink(Graphics g, DiagramShape s)
		{
			if (s.Points.Count < 2)
				return;
			Point[] pts = s.Points.ToArray();
			using (Pen pen = LinePen(s.Style))
			{
				g.DrawLines(pen, pts);
				pen.DashStyle = DashStyle.Solid;
				Point end = pts[pts.Length - 1], before = pts[pts.Length - 2], start = pts[0], after = pts[1];
				bool filledEnd = s.Kind == 0 || s.Kind == 4;
				bool openEnd = s.Kind == 1 || s.Kind == 3 || s.Kind == 5 || (s.Kind == 2 && (s.SubType & 1) != 0);
				if (filledEnd || openEnd)
					DrawArrow(g, pen, before, end, filledEnd);
				if (s.Kind == 2 && (s.SubType & 2) != 0)
					DrawArrow(g, pen, after, start, false);
				if (s.Kind == 1)
				{
					g.FillEllipse(Brushes.White, start.X - 4, start.Y - 4, 8, 8);
					g.DrawEllipse(pen, start.X - 4, start.Y - 4, 8, 8);
				}
			}
		}

		private static void DrawArrow(Graphics g, Pen pen, Point from, Point to, bool filled)
		{
			double a = Math.Atan2(to.Y - from.Y, to.X - from.X);
			PointF p1 = new PointF((float)(to.X - 10 * Math.Cos(a - 0.4)), (float)(to.Y - 10 * Math.Sin(a - 0.4)));
			PointF p2 = new PointF((float)(to.X - 10 * Math.Cos(a + 0.4)), (float)(to.Y - 10 * Math.Sin(a + 0.4)));
			PointF[] head = new PointF[] { p1, to, p2 };
			if (filled)
			{
				using (SolidBrush b = new SolidBrush(pen.Color))
					g.FillPolygon(b, head);
			}
			else
			{
				g.FillPolygon(Brushes.White, head);
				g.DrawPolygon(pen, head);
			}
		}

		private void DrawLabel(Graphics g, DiagramShape s)
		{
			Rectangle r = Model.LabelBounds(s);
			using (Font f = Model.FontOf(s.Style))
			using (SolidBrush b = new SolidBrush(s.Style.FontColor))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				if (s.Form == ShapeForm.Pool || s.Form == ShapeForm.Lane)
				{
					GraphicsState st = g.Save();
					g.TranslateTransform(r.Left + r.Width / 2f, r.Top + r.Height / 2f);
					g.RotateTransform(-90);
					g.DrawString(s.Label, f, b, new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width), sf);
					g.Restore(st);
					return;
				}
				if (Model.VerticalLabel(s))
					sf.FormatFlags = StringFormatFlags.DirectionVertical;
				g.DrawString(s.Label, f, b, new RectangleF(r.X - 1, r.Y, r.Width + 2, r.Height), sf);
			}
		}

		private void DrawRulers(Graphics g, Size client)
		{
			g.FillRectangle(Brushes.WhiteSmoke, 0, 0, client.Width, RulerSize);
			g.FillRectangle(Brushes.WhiteSmoke, 0, 0, RulerSize, client.Height);
			using (Font f = new Font("Arial", 6))
			{
				int step = Scale >= 1 ? 10 : Scale >= 0.5 ? 20 : 50;
				for (int c = 0; c <= Math.Max(Model.CanvasSize.Width, Model.CanvasSize.Height); c += step)
				{
					int x = (int)(c * Scale) + RulerSize - Scroll.X, y = (int)(c * Scale) + RulerSize - Scroll.Y;
					int len = c % (step * 10) == 0 ? 10 : 4;
					g.DrawLine(Pens.Gray, x, RulerSize - len, x, RulerSize);
					g.DrawLine(Pens.Gray, RulerSize - len, y, RulerSize, y);
					if (len == 10)
					{
						g.DrawString(c.ToString(CultureInfo.InvariantCulture), f, Brushes.Black, x + 1, 0);
						g.DrawString(c.ToString(CultureInfo.InvariantCulture), f, Brushes.Black, 0, y + 1);
					}
				}
			}
			if (Model.RulerTracking)
			{
				g.DrawLine(Pens.Red, m_mouse.X, 0, m_mouse.X, RulerSize);
				g.DrawLine(Pens.Red, 0, m_mouse.Y, RulerSize, m_mouse.Y);
			}
			g.FillRectangle(Brushes.Gainsboro, 0, 0, RulerSize, RulerSize);
		}

		#endregion

		#region export and print

		/// <summary>
		/// The drawing of a canvas area (without grid and selection) as a bitmap.
		/// </summary>
		public Bitmap Render(Rectangle area)
		{
			Bitmap bmp = new Bitmap(Math.Max(1, area.Width), Math.Max(1, area.Height));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.TranslateTransform(-area.X, -area.Y);
				Draw(g, false);
			}
			return bmp;
		}

		/// <summary>
		/// Writes a canvas area to a file: 1 BMP, 2 JPEG, 3 EMF (a metafile recorded through GDI+); false when nothing was written.
		/// </summary>
		public bool Export(string file, int type, Rectangle area)
		{
			if (type == 3)
			{
				using (Bitmap refBmp = new Bitmap(1, 1))
				using (Graphics refG = Graphics.FromImage(refBmp))
				{
					IntPtr hdc = refG.GetHdc();
					Metafile mf;
					try
					{
						mf = new Metafile(file, hdc, new Rectangle(0, 0, area.Width, area.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
					}
					finally
					{
						refG.ReleaseHdc(hdc);
					}
					using (mf)
					using (Graphics g = Graphics.FromImage(mf))
					{
						g.TranslateTransform(-area.X, -area.Y);
						Draw(g, false);
					}
				}
				// GDI+ implementations that cannot record metafiles leave the file empty.
				return new System.IO.FileInfo(file).Length > 0;
			}
			using (Bitmap bmp = Render(area))
				bmp.Save(file, type == 2 ? ImageFormat.Jpeg : ImageFormat.Bmp);
			return true;
		}

		/// <summary>
		/// Takes the printer's device mode and names (Win32 handles) and margins in the engine's units
		/// (hundredths of a millimetre where the region is metric, else thousandths of an inch; x, y,
		/// width, height as left, top, right - left, bottom - top).
		/// </summary>
		public void SetPrinter(IntPtr hDevMode, IntPtr hDevNames, Rectangle margins)
		{
			Document.PrinterSettings.SetHdevnames(hDevNames);
			Document.PrinterSettings.SetHdevmode(hDevMode);
			Document.DefaultPageSettings.SetHdevmode(hDevMode);
			Rectangle m = PrinterUnitConvert.Convert(margins, RegionInfo.CurrentRegion.IsMetric ? PrinterUnit.HundredthsOfAMillimeter : PrinterUnit.ThousandthsOfAnInch, PrinterUnit.Display);
			Document.DefaultPageSettings.Margins = new Margins(m.Left, m.Left + m.Width, m.Top, m.Top + m.Height);
		}

		/// <summary>
		/// Prints the canvas at 100 % on as many pages as it needs, row by row.
		/// </summary>
		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle mb = e.MarginBounds;
			int tileW = Math.Max(1, mb.Width * 96 / 100), tileH = Math.Max(1, mb.Height * 96 / 100);
			int across = Math.Max(1, (Model.CanvasSize.Width + tileW - 1) / tileW), down = Math.Max(1, (Model.CanvasSize.Height + tileH - 1) / tileH);
			int col = m_nPage % across, row = m_nPage / across;
			e.Graphics.SetClip(mb);
			e.Graphics.TranslateTransform(mb.Left, mb.Top);
			e.Graphics.ScaleTransform(100f / 96f, 100f / 96f);
			e.Graphics.TranslateTransform(-col * tileW, -row * tileH);
			Draw(e.Graphics, false);
			m_nPage++;
			e.HasMorePages = m_nPage < across * down;
		}

		#endregion
	}
}
