// Stand-in for the native diagram engine's controller (CDiagramController): selection, the insert
// and link tools, and mouse tracking for select, move, resize, insert and link. Each step is sent
// to the window's owner as a notification (the engine's WM_USER messages) whose fields the owner
// may change; the controller reads them back before it applies anything.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DiagramEngine
{
	/// <summary>
	/// Messages the engine sends to the control (WM_USER + n).
	/// </summary>
	public enum DiagramMessage
	{
		Command = 1028,
		CancelOperation = 1029,
		ShapeSelected = 1030,
		MovingBegin = 1033, MovingContinue = 1034, MovingEnd = 1035,
		ScalingBegin = 1036, ScalingContinue = 1037, ScalingEnd = 1038,
		InsertingBegin = 1039, InsertingContinue = 1040, InsertingEnd = 1041,
		LinkingBegin = 1042, LinkingContinue = 1043, LinkingEnd = 1044,
		RelinkingBegin = 1045, RelinkingContinue = 1046, RelinkingEnd = 1047,
		ShapeText = 1048,
		ShapeRemoved = 1049,
		Rollover = 1050,
		Expander = 1051,
		StartTextEdit = 1052,
		DirtyChanged = 1053
	}

	/// <summary>
	/// The data of one message; the receiver may change Offset, Valid, Tracking, ScaleX/ScaleY and Text.
	/// </summary>
	public class DiagramNotification
	{
		public uint Flags;
		public Point Point;
		public Size Offset;
		public Size Size;
		public bool UseGrid;
		public bool Valid = true;
		public int[] Tracking;
		public int CommandId;
		public int CommandType;
		public double ScaleX = 1, ScaleY = 1;
		public int ControlPoint;
		public int ShapeType;
		public int ShapeId;
		/// <summary>Relinking: the link, and the end being dragged (0 source, 1 target).</summary>
		public int LinkId = -1, MovingHandle;
		public int SourceId = -1, SourceSide = -1, SourcePort = -1, TargetId = -1, TargetSide = -1, TargetPort = -1;
		public string Text;
		/// <summary>Kind of a cancelled operation: 0 insert shape, 1 insert link, 2 move, 3 scale, 4 relink.</summary>
		public int CancelType;
	}

	public delegate void DiagramNotifyHandler(DiagramMessage message, DiagramNotification n);

	/// <summary>
	/// Selection, tools and mouse tracking of one diagram.
	/// </summary>
	public class DiagramController
	{
		private enum Track { None, Pending, Move, Scale, Insert, Link, Relink, Select }

		public readonly DiagramModel Model;
		public readonly List<int> Selection = new List<int>();
		public bool SelectionLocked;
		/// <summary>Resource id of the shape the insert tool draws; 0 when off.</summary>
		public int InsertShape;
		/// <summary>Kind of link the link tool draws; -1 when off.</summary>
		public int InsertLink = -1;

		public event DiagramNotifyHandler Notify;

		private Track m_track;
		private Point m_start, m_current;
		private int[] m_tracking = new int[0];
		private Size m_offset;
		private bool m_valid = true;
		private double m_sx = 1, m_sy = 1;
		private int m_cp, m_source = -1, m_target = -1, m_hot, m_link, m_end;

		public DiagramController(DiagramModel model)
		{
			Model = model;
		}

		public DiagramNotification Send(DiagramMessage msg, DiagramNotification n)
		{
			if (Notify != null)
				Notify(msg, n);
			return n;
		}

		#region selection

		public void Select(IEnumerable<int> ids)
		{
			int[] now = ids.Where(i => { DiagramShape s = Model.Get(i); return s != null && !s.SelectionLocked; }).Distinct().ToArray();
			if (now.SequenceEqual(Selection))
				return;
			Selection.Clear();
			Selection.AddRange(now);
			Send(DiagramMessage.ShapeSelected, new DiagramNotification());
			Model.Repaint();
		}

		/// <summary>
		/// The topmost shape or link under a canvas point, or 0.
		/// </summary>
		public int HitTest(Point pt)
		{
			for (int i = Model.Shapes.Count - 1; i >= 0; i--)
			{
				DiagramShape s = Model.Shapes[i];
				if (!s.Visible)
					continue;
				if (s.IsLink ? NearLine(s.Points, pt) : s.Bounds.Contains(pt))
					return s.Id;
			}
			return 0;
		}

		private static bool NearLine(List<Point> pts, Point p)
		{
			for (int i = 1; i < pts.Count; i++)
			{
				Rectangle r = Rectangle.FromLTRB(Math.Min(pts[i - 1].X, pts[i].X), Math.Min(pts[i - 1].Y, pts[i].Y), Math.Max(pts[i - 1].X, pts[i].X), Math.Max(pts[i - 1].Y, pts[i].Y));
				r.Inflate(4, 4);
				if (r.Contains(p))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The eight resize handles of a rectangle: NW, N, NE, E, SE, S, SW, W.
		/// </summary>
		public static Point[] HandlePoints(Rectangle r)
		{
			int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
			return new Point[] { new Point(r.Left, r.Top), new Point(cx, r.Top), new Point(r.Right, r.Top), new Point(r.Right, cy),
				new Point(r.Right, r.Bottom), new Point(cx, r.Bottom), new Point(r.Left, r.Bottom), new Point(r.Left, cy) };
		}

		private static bool Near(Point a, Point b)
		{
			return Math.Abs(a.X - b.X) <= 4 && Math.Abs(a.Y - b.Y) <= 4;
		}

		/// <summary>
		/// A relinking message: the link's ends with the dragged end on the candidate shape.
		/// </summary>
		private DiagramNotification Relinking(uint flags, Point pt, int candidate, bool valid)
		{
			DiagramShape l = Model.Get(m_link);
			DiagramNotification n = new DiagramNotification { Flags = flags, Point = pt, LinkId = m_link, MovingHandle = m_end, Valid = valid,
				SourceId = l.Source, SourceSide = l.SourceSide, SourcePort = l.SourcePort, TargetId = l.Target, TargetSide = l.TargetSide, TargetPort = l.TargetPort };
			if (candidate >= 0)
			{
				DiagramShape c = Model.Get(candidate), other = Model.Get(m_end == 0 ? l.Target : l.Source);
				DiagramShape probe = new DiagramShape { Source = candidate, Target = other == null ? candidate : other.Id, Form = ShapeForm.Link };
				Model.Route(probe);
				if (m_end == 0)
				{
					n.SourceId = candidate;
					n.SourceSide = probe.SourceSide;
					n.SourcePort = 0;
				}
				else
				{
					n.TargetId = candidate;
					n.TargetSide = probe.SourceSide;
					n.TargetPort = 0;
				}
			}
			return n;
		}

		private int HandleAt(Point pt)
		{
			if (Selection.Count != 1)
				return -1;
			DiagramShape s = Model.Get(Selection[0]);
			if (s == null || s.IsLink)
				return -1;
			Point[] h = HandlePoints(s.Bounds);
			for (int i = 0; i < h.Length; i++)
				if (Near(h[i], pt))
					return i;
			return -1;
		}

		/// <summary>
		/// The box of a sub-process's expander marker (+ collapsed, - expanded).
		/// </summary>
		public static Rectangle ExpanderBox(DiagramShape s)
		{
			return new Rectangle(s.Bounds.Left + s.Bounds.Width / 2 - 6, s.Bounds.Bottom - 14, 12, 12);
		}

		#endregion

		#region what the window draws while tracking

		/// <summary>
		/// Outlines of the shapes as the current drag would leave them, and whether the drag is valid.
		/// </summary>
		public IEnumerable<Rectangle> Ghosts(out bool valid)
		{
			valid = m_valid;
			switch (m_track)
			{
				case Track.Move:
					Size off = m_offset;
					return m_tracking.Select(Model.Get).Where(s => s != null && !s.IsLink).Select(s => { Rectangle r = s.Bounds; r.Offset(off.Width, off.Height); return r; }).ToList();
				case Track.Scale:
					return Model.ScaledBounds(m_tracking, m_sx, m_sy, m_cp).Values;
				case Track.Insert:
				case Track.Select:
					return new Rectangle[] { Span(m_start, m_current) };
				default:
					return new Rectangle[0];
			}
		}

		/// <summary>
		/// The line a link drag draws, or null.
		/// </summary>
		public Point[] LinkLine
		{
			get { return m_track == Track.Link || m_track == Track.Relink ? new Point[] { m_start, m_current } : null; }
		}

		private static Rectangle Span(Point a, Point b)
		{
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		#endregion

		#region mouse

		public void MouseDown(uint flags, Point pt)
		{
			m_start = m_current = pt;
			m_valid = true;
			if (InsertShape != 0)
			{
				m_track = Track.Insert;
				Send(DiagramMessage.InsertingBegin, new DiagramNotification { Flags = flags, Point = pt, ShapeType = InsertShape });
				return;
			}
			if (InsertLink >= 0)
			{
				int[] under = Model.ShapesAt(pt);
				m_source = under.Length > 0 ? under[under.Length - 1] : -1;
				m_target = -1;
				DiagramNotification n = Send(DiagramMessage.LinkingBegin, new DiagramNotification { Flags = flags, Point = pt, ShapeType = InsertLink, SourceId = m_source, Valid = m_source > 0 });
				if (n.Valid)
					m_track = Track.Link;
				else
					Cancel(1);
				return;
			}
			if (SelectionLocked)
				return;
			DiagramShape link = Selection.Count == 1 ? Model.Get(Selection[0]) : null;
			if (link != null && link.IsLink && link.Points.Count > 1)
			{
				m_end = Near(link.Points[0], pt) ? 0 : Near(link.Points[link.Points.Count - 1], pt) ? 1 : -1;
				if (m_end >= 0)
				{
					m_link = link.Id;
					m_start = link.Points[m_end == 0 ? link.Points.Count - 1 : 0];
					m_target = -1;
					if (Send(DiagramMessage.RelinkingBegin, Relinking(flags, pt, -1, true)).Valid)
						m_track = Track.Relink;
					else
						Cancel(4);
					return;
				}
			}
			int handle = HandleAt(pt);
			if (handle >= 0)
			{
				m_cp = handle;
				m_sx = m_sy = 1;
				m_tracking = Selection.ToArray();
				DiagramNotification n = Send(DiagramMessage.ScalingBegin, new DiagramNotification { Flags = flags, ControlPoint = handle, Tracking = m_tracking });
				if (n.Tracking != null && n.Tracking.Length > 0)
					m_tracking = n.Tracking;
				m_track = Track.Scale;
				return;
			}
			int hit = HitTest(pt);
			DiagramShape shape = Model.Get(hit);
			if (shape != null && shape.Form == ShapeForm.SubProcess && ExpanderBox(shape).Contains(pt))
			{
				Send(DiagramMessage.Expander, new DiagramNotification { ShapeId = hit });
				return;
			}
			if (shape == null || shape.SelectionLocked)
			{
				if ((flags & 8) == 0)
					Select(new int[0]);
				m_track = Track.Select;
				return;
			}
			if ((flags & 8) != 0)
				Select(Selection.Contains(hit) ? Selection.Where(i => i != hit).ToList() : Selection.Concat(new int[] { hit }).ToList());
			else if (!Selection.Contains(hit))
				Select(new int[] { hit });
			m_track = Selection.Contains(hit) && !shape.IsLink ? Track.Pending : Track.None;
		}

		public void MouseMove(uint flags, Point pt)
		{
			m_current = pt;
			switch (m_track)
			{
				case Track.None:
					int hot = HitTest(pt);
					if (hot != m_hot)
					{
						m_hot = hot;
						Send(DiagramMessage.Rollover, new DiagramNotification { ShapeId = hot });
					}
					return;
				case Track.Pending:
					if (Math.Abs(pt.X - m_start.X) + Math.Abs(pt.Y - m_start.Y) < 4)
						return;
					m_tracking = Selection.Where(i => !Model.Get(i).IsLink).ToArray();
					m_offset = Size.Empty;
					if (m_tracking.Length == 0)
					{
						m_track = Track.None;
						return;
					}
					DiagramNotification b = Send(DiagramMessage.MovingBegin, new DiagramNotification { Flags = flags, UseGrid = Model.SnapToGrid, Tracking = m_tracking });
					if (b.Tracking != null && b.Tracking.Length > 0)
						m_tracking = b.Tracking;
					if (!b.Valid)
					{
						m_track = Track.None;
						Cancel(2);
						return;
					}
					m_track = Track.Move;
					goto case Track.Move;
				case Track.Move:
					Size raw = new Size(pt.X - m_start.X, pt.Y - m_start.Y);
					DiagramShape first = Model.Get(m_tracking[0]);
					if (Model.SnapToGrid && first != null)
						raw = (Size)Model.ToGrid(first.Bounds.Location + raw) - (Size)first.Bounds.Location;
					DiagramNotification d = Send(DiagramMessage.MovingContinue, new DiagramNotification { Flags = flags, Offset = raw, UseGrid = Model.SnapToGrid, Tracking = m_tracking });
					m_offset = d.Offset;
					m_valid = d.Valid;
					break;
				case Track.Scale:
					Rectangle u = m_tracking.Select(Model.Get).Where(s => s != null).Select(s => s.Bounds).Aggregate(Rectangle.Union);
					int dx = pt.X - m_start.X, dy = pt.Y - m_start.Y;
					double w = m_cp == 2 || m_cp == 3 || m_cp == 4 ? u.Width + dx : m_cp == 0 || m_cp == 6 || m_cp == 7 ? u.Width - dx : u.Width;
					double h = m_cp == 4 || m_cp == 5 || m_cp == 6 ? u.Height + dy : m_cp == 0 || m_cp == 1 || m_cp == 2 ? u.Height - dy : u.Height;
					DiagramNotification sn = Send(DiagramMessage.ScalingContinue, new DiagramNotification { Flags = flags, ControlPoint = m_cp, Tracking = m_tracking,
						ScaleX = Math.Max(w, 4) / Math.Max(u.Width, 1), ScaleY = Math.Max(h, 4) / Math.Max(u.Height, 1) });
					m_sx = sn.ScaleX;
					m_sy = sn.ScaleY;
					break;
				case Track.Insert:
					Rectangle r = Span(m_start, pt);
					Send(DiagramMessage.InsertingContinue, new DiagramNotification { Flags = flags, Point = r.Location, Size = r.Size, ShapeType = InsertShape });
					break;
				case Track.Relink:
					DiagramShape rl = Model.Get(m_link);
					int fixedEnd = m_end == 0 ? rl.Target : rl.Source;
					int[] hits = Model.ShapesAt(pt).Where(i => i != fixedEnd).ToArray();
					m_target = hits.Length > 0 ? hits[hits.Length - 1] : -1;
					m_valid = Send(DiagramMessage.RelinkingContinue, Relinking(flags, pt, m_target, m_target > 0)).Valid;
					break;
				case Track.Link:
					int[] under = Model.ShapesAt(pt).Where(i => i != m_source).ToArray();
					m_target = under.Length > 0 ? under[under.Length - 1] : -1;
					DiagramNotification ln = Send(DiagramMessage.LinkingContinue, new DiagramNotification { Flags = flags, Point = pt, ShapeType = InsertLink, SourceId = m_source, TargetId = m_target, Valid = m_target > 0 });
					m_valid = ln.Valid;
					break;
			}
			Model.Repaint();
		}

		public void MouseUp(uint flags, Point pt)
		{
			Track t = m_track;
			m_track = Track.None;
			switch (t)
			{
				case Track.Move:
					if (!m_valid || m_offset.IsEmpty)
					{
						Cancel(2);
						break;
					}
					Model.MoveShapes(m_tracking, m_offset);
					GuiCommand mc = new GuiCommand { Type = 0, Selection = m_tracking, Offset = m_offset };
					Finish(mc, Send(DiagramMessage.MovingEnd, new DiagramNotification { Flags = flags, Offset = m_offset, UseGrid = Model.SnapToGrid, Tracking = m_tracking, CommandId = Model.AddCommand(mc) }), 2);
					break;
				case Track.Scale:
					if (m_sx == 1 && m_sy == 1)
					{
						Cancel(3);
						break;
					}
					Model.ScaleShapes(m_tracking, m_sx, m_sy, m_cp);
					GuiCommand sc = new GuiCommand { Type = 1, Selection = m_tracking, ScaleX = m_sx, ScaleY = m_sy, ControlPoint = m_cp };
					DiagramNotification se = Send(DiagramMessage.ScalingEnd, new DiagramNotification { Flags = flags, ControlPoint = m_cp, Tracking = m_tracking, ScaleX = m_sx, ScaleY = m_sy, CommandId = Model.AddCommand(sc) });
					if (se.ScaleX != sc.ScaleX || se.ScaleY != sc.ScaleY)
					{
						Model.RunCommand(se.CommandId, false);
						sc.ScaleX = se.ScaleX;
						sc.ScaleY = se.ScaleY;
						Model.RunCommand(se.CommandId, true);
					}
					Finish(sc, se, 3);
					break;
				case Track.Insert:
					Rectangle r = Span(m_start, pt);
					int type = InsertShape;
					InsertShape = 0;
					bool click = r.Width < 5 && r.Height < 5;
					Send(DiagramMessage.InsertingEnd, new DiagramNotification { Flags = flags, Point = click ? pt : r.Location, Size = click ? DiagramShape.DefaultSize(type, 0) : r.Size, ShapeType = type });
					break;
				case Track.Link:
					int kind = InsertLink;
					InsertLink = -1;
					DiagramShape s = Model.Get(m_source), g = Model.Get(m_target);
					if (!m_valid || g == null)
					{
						Cancel(1);
						break;
					}
					DiagramShape probe = new DiagramShape { Source = m_source, Target = m_target, Form = ShapeForm.Link };
					Model.Route(probe);
					DiagramNotification le = Send(DiagramMessage.LinkingEnd, new DiagramNotification { Flags = flags, Point = pt, ShapeType = kind, SourceId = m_source, SourceSide = probe.SourceSide, SourcePort = 0,
						TargetId = m_target, TargetSide = probe.TargetSide, TargetPort = 0, Valid = true });
					if (!le.Valid)
						Cancel(1);
					break;
				case Track.Relink:
					if (!m_valid || m_target <= 0 || !Send(DiagramMessage.RelinkingEnd, Relinking(flags, pt, m_target, true)).Valid)
					{
						Cancel(4);
						break;
					}
					DiagramShape moved = Model.Get(m_link);
					if (m_end == 0)
					{
						moved.Source = m_target;
						moved.SourceAuto = true;
					}
					else
					{
						moved.Target = m_target;
						moved.TargetAuto = true;
					}
					Model.RouteAll();
					break;
				case Track.Select:
					Rectangle area = Span(m_start, pt);
					if (area.Width > 2 || area.Height > 2)
						Select(Model.Shapes.Where(x => x.Visible && area.Contains(x.Bounds)).Select(x => x.Id).ToList());
					break;
			}
			Model.Repaint();
		}

		/// <summary>
		/// After a move or scale: a handler that clears Valid undoes it; otherwise the command is announced.
		/// </summary>
		private void Finish(GuiCommand cmd, DiagramNotification end, int cancelType)
		{
			if (!end.Valid)
			{
				Model.RunCommand(end.CommandId, false);
				Cancel(cancelType);
				return;
			}
			Send(DiagramMessage.Command, new DiagramNotification { CommandType = cmd.Type, CommandId = end.CommandId, Tracking = cmd.Selection });
		}

		/// <summary>
		/// Ends the current operation or tool without a change (Escape, or a refused step).
		/// </summary>
		public void Cancel(int type)
		{
			m_track = Track.None;
			Send(DiagramMessage.CancelOperation, new DiagramNotification { CancelType = type });
			Model.Repaint();
		}

		/// <summary>
		/// Escape: drops the tool or drag in progress.
		/// </summary>
		public void Escape()
		{
			int type = InsertShape != 0 ? 0 : InsertLink >= 0 ? 1 : m_track == Track.Move ? 2 : m_track == Track.Scale ? 3 : m_track == Track.Relink ? 4 : -1;
			InsertShape = 0;
			InsertLink = -1;
			if (type >= 0)
				Cancel(type);
		}

		#endregion
	}
}
