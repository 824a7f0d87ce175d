using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DiagramEngine;

namespace LANRITEC.GUI.Controls
{
	/// <summary>
	/// The other half of DiagramControlBase: creates the engine's model, controller and window, hands
	/// them the control's mouse, keys and painting, turns the engine's messages into the control's
	/// events, and exposes the engine's shapes, view state, dialogs, printing and export.
	/// </summary>
	public partial class DiagramControlBase
	{
		#region engine

		protected unsafe DiagramModel Model
		{
			get { return m_pDiagramModel->Impl; }
		}

		protected unsafe DiagramController Controller
		{
			get { return m_pDiagramController->Impl; }
		}

		protected unsafe DiagramWindow Window
		{
			get { return m_pDiagramWindow->Impl; }
		}

		/// <summary>
		/// Creates the engine objects; the window pointer exists before any handle is created.
		/// </summary>
		protected unsafe DiagramControlBase()
		{
			m_pDiagramModel = CDiagramModel.New();
			m_pDiagramController = CDiagramController.New(m_pDiagramModel);
			m_pDiagramWindow = CDiagramWindow.New(m_pDiagramModel, m_pDiagramController);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			Controller.Notify += new DiagramNotifyHandler(Engine_Notify);
			Model.DirtyChanged += delegate { raise_CanvasIsDirtyChanged(this, EventArgs.Empty); };
		}

		protected override void CreateHandle()
		{
			CreateHandle(new CSize(Model.CanvasSize.Width, Model.CanvasSize.Height));
		}

		/// <summary>
		/// Binds the engine's window to the created handle with the canvas size.
		/// </summary>
		protected virtual void Initialize(CSize szCanvasSize)
		{
			if (szCanvasSize.cx > 0 && szCanvasSize.cy > 0)
				Model.CanvasSize = new Size(szCanvasSize.cx, szCanvasSize.cy);
			Window.Attach(this);
			Window.Refresh();
		}

		/// <summary>
		/// Frees the engine objects (once).
		/// </summary>
		protected virtual unsafe void Release()
		{
			if (m_pDiagramWindow == null)
				return;
			Controller.Notify -= new DiagramNotifyHandler(Engine_Notify);
			CDiagramWindow.Delete(m_pDiagramWindow);
			CDiagramController.Delete(m_pDiagramController);
			CDiagramModel.Delete(m_pDiagramModel);
			m_pDiagramWindow = null;
			m_pDiagramController = null;
			m_pDiagramModel = null;
		}

		/// <summary>
		/// Writes a canvas area (null or empty: the whole canvas) to an image file; imageRect receives
		/// the area written.
		/// </summary>
		public bool CreateCanvasImage(string fileName, ImageFileType type, Rectangle? area, ref Rectangle imageRect, CDiagramWindow.WindowsMetafileEnhancedColorFlags colorFlags)
		{
			imageRect = area.HasValue && !area.Value.IsEmpty ? area.Value : new Rectangle(Point.Empty, Model.CanvasSize);
			return Window.Export(fileName, (int)type, imageRect);
		}

		/// <summary>
		/// Turns an engine message into the control's event and hands back what the handlers set.
		/// </summary>
		private void Engine_Notify(DiagramMessage message, DiagramNotification n)
		{
			Keys keys = GetKeysFromFlags(n.Flags);
			switch (message)
			{
				case DiagramMessage.MovingBegin:
				case DiagramMessage.MovingContinue:
				case DiagramMessage.MovingEnd:
					ShapesMovingEventArgs m = new ShapesMovingEventArgs(keys, n.Offset, n.UseGrid, n.Valid, n.Tracking, n.CommandId);
					if (message == DiagramMessage.MovingBegin)
						raise_ShapesBeforeMoving(this, m);
					else if (message == DiagramMessage.MovingContinue)
						raise_ShapesDuringMoving(this, m);
					else
						raise_ShapesAfterMoving(this, m);
					n.Offset = m.Offset;
					n.Valid = m.IsValidMove;
					n.Tracking = m.TrackingSelection;
					break;
				case DiagramMessage.ScalingBegin:
				case DiagramMessage.ScalingContinue:
				case DiagramMessage.ScalingEnd:
					ShapesScalingEventArgs s = new ShapesScalingEventArgs(keys, n.ScaleX, n.ScaleY, n.ControlPoint, n.Tracking, n.CommandId);
					if (message == DiagramMessage.ScalingBegin)
						raise_ShapesBeforeScaling(this, s);
					else if (message == DiagramMessage.ScalingContinue)
						raise_ShapesDuringScaling(this, s);
					else
						raise_ShapesAfterScaling(this, s);
					n.ScaleX = s.ScaleX;
					n.ScaleY = s.ScaleY;
					n.Tracking = s.TrackingSelection;
					break;
				case DiagramMessage.InsertingBegin:
				case DiagramMessage.InsertingContinue:
				case DiagramMessage.InsertingEnd:
					ShapesInsertingEventArgs i = new ShapesInsertingEventArgs(n.ShapeType, n.Point, n.Size, keys);
					if (message == DiagramMessage.InsertingBegin)
						raise_ShapesBeforeInserting(this, i);
					else if (message == DiagramMessage.InsertingContinue)
						raise_ShapesDuringInserting(this, i);
					else
						raise_ShapesAfterInserting(this, i);
					break;
				case DiagramMessage.LinkingBegin:
				case DiagramMessage.LinkingContinue:
				case DiagramMessage.LinkingEnd:
					ShapesLinkingEventArgs l = new ShapesLinkingEventArgs(n.ShapeType, n.Point, n.SourceId, n.SourceSide, n.SourcePort, n.TargetId, n.TargetSide, n.TargetPort, n.Valid, keys);
					if (message == DiagramMessage.LinkingBegin)
						raise_ShapesBeforeLinking(this, l);
					else if (message == DiagramMessage.LinkingContinue)
						raise_ShapesDuringLinking(this, l);
					else
						raise_ShapesAfterLinking(this, l);
					n.Valid = l.IsValid;
					break;
				case DiagramMessage.RelinkingBegin:
				case DiagramMessage.RelinkingContinue:
				case DiagramMessage.RelinkingEnd:
					ShapesReLinkingEventArgs r = new ShapesReLinkingEventArgs(n.Point, n.LinkId, n.MovingHandle, n.SourceId, n.SourceSide, n.SourcePort, n.TargetId, n.TargetSide, n.TargetPort, n.Valid, keys);
					if (message == DiagramMessage.RelinkingBegin)
						raise_ShapesBeforeReLinking(this, r);
					else if (message == DiagramMessage.RelinkingContinue)
						raise_ShapesDuringReLinking(this, r);
					else
						raise_ShapesAfterReLinking(this, r);
					n.Valid = r.IsValid;
					break;
				case DiagramMessage.CancelOperation:
					raise_OperationCanceled(this, (OperationCancelType)n.CancelType);
					break;
				case DiagramMessage.Command:
					raise_NewGuiCommand(this, new NewGuiCommandArgs((GuiCommandType)n.CommandType, n.CommandId, n.Tracking));
					break;
				case DiagramMessage.ShapeSelected:
					raise_CanvasSelectionChanged(this, EventArgs.Empty);
					break;
				case DiagramMessage.StartTextEdit:
					ChangeShapeLabelEventArgs st = new ChangeShapeLabelEventArgs(n.ShapeId, n.Text);
					raise_StartTextEdit(this, st);
					n.Text = st.ShapeText;
					break;
				case DiagramMessage.ShapeText:
					// The handler (the editor) renames the object and so the label; with none the text is taken as it is.
					ChangeShapeLabelEventArgs ct = new ChangeShapeLabelEventArgs(n.ShapeId, n.Text);
					raise_RequestChangeLabel(this, ct);
					if (RequestChangeLabel == null)
						ChangeLabel(n.ShapeId, ct.ShapeText);
					break;
				case DiagramMessage.Rollover:
					raise_RolloverChanged(this, new ShapeIDEventArgs(n.ShapeId));
					break;
				case DiagramMessage.Expander:
					raise_ExpanderClicked(this, new ShapeIDEventArgs(n.ShapeId));
					break;
			}
		}

		#endregion

		#region mouse, keys, painting

		private static uint GetFlags(MouseButtons buttons)
		{
			uint flags = 0;
			if ((ModifierKeys & Keys.Control) != 0)
				flags |= (uint)CDiagramWindow.WindowsVirtualKeyFlags.Ctrl;
			if ((ModifierKeys & Keys.Shift) != 0)
				flags |= (uint)CDiagramWindow.WindowsVirtualKeyFlags.Shift;
			if ((buttons & MouseButtons.Left) != 0)
				flags |= (uint)CDiagramWindow.WindowsVirtualKeyFlags.LeftButton;
			if ((buttons & MouseButtons.Middle) != 0)
				flags |= (uint)CDiagramWindow.WindowsVirtualKeyFlags.MiddleButton;
			if ((buttons & MouseButtons.Right) != 0)
				flags |= (uint)CDiagramWindow.WindowsVirtualKeyFlags.RightButton;
			return flags;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button == MouseButtons.Left)
				Window.MouseDown(GetFlags(e.Button), e.Location);
			else if (e.Button == MouseButtons.Right && !Controller.SelectionLocked)
			{
				// A right-click selects the shape under the mouse (nothing on empty canvas) unless it
				// is selected, so the context menu is the one of what was clicked.
				int hit = Controller.HitTest(Window.ToCanvas(e.Location));
				if (!Controller.Selection.Contains(hit))
					Controller.Select(new int[] { hit });
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Window.MouseMove(GetFlags(e.Button), e.Location);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
				Window.MouseUp(GetFlags(e.Button), e.Location);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button == MouseButtons.Left)
				Window.DoubleClick(e.Location);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if ((ModifierKeys & Keys.Shift) != 0)
				Window.ScrollBy(-e.Delta / 2, 0);
			else
				Window.ScrollBy(0, -e.Delta / 2);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
		}

		/// <summary>
		/// Escape drops the tool or drag in progress; arrow keys are passed on as nudges.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape)
				Controller.Escape();
			else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				raise_Nudge(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!Window.Frozen)
				Window.Paint(e.Graphics, ClientSize);
		}

		#endregion

		#region view state

		public bool PagesVisible
		{
			get { return Model.PagesVisible; }
			set { Model.PagesVisible = value; Model.Touch(); }
		}

		public bool SnapToGrid
		{
			get { return Model.SnapToGrid; }
			set { Model.SnapToGrid = value; Model.Touch(); }
		}

		public bool AngleSnap
		{
			get { return Model.AngleSnap; }
			set { Model.AngleSnap = value; Model.Touch(); }
		}

		public bool GridVisible
		{
			get { return Model.GridVisible; }
			set { Model.GridVisible = value; Model.Touch(); }
		}

		public bool RulersVisible
		{
			get { return Model.RulersVisible; }
			set { Model.RulersVisible = value; Model.Touch(); }
		}

		public bool RulerTracking
		{
			get { return Model.RulerTracking; }
			set { Model.RulerTracking = value; Model.Touch(); }
		}

		/// <summary>
		/// Zoom in percent, 25 to 1600.
		/// </summary>
		public int ZoomPercent
		{
			get { return Model.Zoom; }
			set { Model.Zoom = Math.Max(25, Math.Min(1600, value)); Model.Touch(); }
		}

		public Size CanvasSize
		{
			get { return Model.CanvasSize; }
			set { Model.CanvasSize = value; Model.Touch(); }
		}

		public bool CanvasFreeze
		{
			get { return Window.Frozen; }
		}

		/// <summary>
		/// Colour of the area beyond the canvas.
		/// </summary>
		public Color DiagramOutOfBoundsColor
		{
			get { return Model.OutOfBoundsColor; }
			set { Model.OutOfBoundsColor = value; Model.Touch(); }
		}

		public int[] CanvasSelection
		{
			get { return Controller.Selection.ToArray(); }
			set { Controller.Select(value ?? new int[0]); }
		}

		/// <summary>
		/// Stops repainting until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			m_nUpdateRefCount++;
			Window.Freeze(true, false);
		}

		public void EndUpdate(bool performUpdate)
		{
			m_nUpdateRefCount = Math.Max(0, m_nUpdateRefCount - 1);
			Window.Freeze(false, performUpdate);
		}

		public void ShowScrollBars(bool show)
		{
			Window.ScrollBarsVisible = show;
		}

		/// <summary>
		/// Locked, nothing on the canvas can be selected or dragged (previews).
		/// </summary>
		public void LockSelection(bool lockSelection)
		{
			Controller.SelectionLocked = lockSelection;
			if (lockSelection)
				Controller.Select(new int[0]);
		}

		public void LockSelectionOnShape(int shapeId, bool lockSelection)
		{
			Do(shapeId, s => s.SelectionLocked = lockSelection, false);
		}

		#endregion

		#region dialogs and commands

		public void DoMeasurementsAndSize()
		{
			using (DiagramDialog d = new DiagramDialog("Measurements and Size"))
			{
				ComboBox units = d.Choice("Units", new string[] { "Pixels", "Inches", "Centimetres", "Millimetres" }, Math.Max(0, Math.Min(3, Model.Units)));
				NumericUpDown w = d.Number("Width (pixels)", Model.CanvasSize.Width, 100, 20000);
				NumericUpDown h = d.Number("Height (pixels)", Model.CanvasSize.Height, 100, 20000);
				if (!d.Run(this))
					return;
				Model.Units = units.SelectedIndex;
				CanvasSize = new Size((int)w.Value, (int)h.Value);
			}
		}

		/// <summary>
		/// Font and line every new shape starts with.
		/// </summary>
		public void DoDefaultProperties()
		{
			if (DiagramDialog.EditStyle(this, "Default Properties", Model.DefaultStyle))
				Model.Touch();
		}

		/// <summary>
		/// Edits the style of the first selected shape and gives it to all selected shapes.
		/// </summary>
		public void DoShapeProperties()
		{
			DiagramShape first = Model.Get(Controller.Selection.FirstOrDefault());
			if (first == null)
				return;
			ShapeStyle st = first.Style.Clone();
			if (!DiagramDialog.EditStyle(this, "Shape Properties", st))
				return;
			foreach (int id in Controller.Selection)
				Do(id, s => s.Style = st.Clone());
		}

		public void SetDiagramColor()
		{
			using (ColorDialog d = new ColorDialog { Color = Model.DiagramColor })
				if (d.ShowDialog(this) == DialogResult.OK)
				{
					Model.DiagramColor = d.Color;
					Model.Touch();
				}
		}

		public void DoGridProperties()
		{
			using (DiagramDialog d = new DiagramDialog("Grid Properties"))
			{
				NumericUpDown x = d.Number("Horizontal spacing", Model.GridX, 2, 200);
				NumericUpDown y = d.Number("Vertical spacing", Model.GridY, 2, 200);
				CheckBox snap = d.Check("Snap to grid", Model.SnapToGrid);
				CheckBox visible = d.Check("Show grid", Model.GridVisible);
				Button color = d.ColorButton("Grid colour", Model.GridColor);
				if (!d.Run(this))
					return;
				Model.GridX = (int)x.Value;
				Model.GridY = (int)y.Value;
				Model.SnapToGrid = snap.Checked;
				Model.GridVisible = visible.Checked;
				Model.GridColor = color.BackColor;
				Model.Touch();
			}
		}

		public void DoZoomToFit()
		{
			DoZoomToRectangle(new Rectangle(Point.Empty, Model.CanvasSize));
		}

		public void DoZoomToSelection()
		{
			Rectangle[] r = Controller.Selection.Select(Model.Get).Where(s => s != null).Select(s => Model.FullBounds(s)).ToArray();
			if (r.Length > 0)
				DoZoomToRectangle(Rectangle.Inflate(r.Aggregate(Rectangle.Union), 10, 10));
		}

		public void DoCustomZoom()
		{
			using (DiagramDialog d = new DiagramDialog("Zoom"))
			{
				NumericUpDown z = d.Number("Zoom (%)", Model.Zoom, 25, 1600);
				if (d.Run(this))
					ZoomPercent = (int)z.Value;
			}
		}

		public void DoZoomToRectangle(Rectangle rect)
		{
			Window.ZoomToRectangle(rect, ClientSize);
		}

		public void DoSelectAll()
		{
			Controller.Select(Model.Shapes.Where(s => s.Visible && !s.SelectionLocked).Select(s => s.Id).ToList());
		}

		/// <summary>
		/// The editor has put the selection on the clipboard; the canvas repaints.
		/// </summary>
		public void DoCopySelection()
		{
			Window.Refresh();
		}

		public void DoBringToFront()
		{
			Model.ChangeZOrder(Controller.Selection.ToArray(), 2);
		}

		public void DoBringForward()
		{
			Model.ChangeZOrder(Controller.Selection.ToArray(), 1);
		}

		public void DoSendToBack()
		{
			Model.ChangeZOrder(Controller.Selection.ToArray(), -2);
		}

		public void DoSendBackward()
		{
			Model.ChangeZOrder(Controller.Selection.ToArray(), -1);
		}

		public void Print()
		{
			Window.Document.Print();
		}

		public void PrintPreview(string title)
		{
			raise_PrintPreviewStart(this, EventArgs.Empty);
			using (PrintPreviewDialog d = new PrintPreviewDialog { Document = Window.Document, Text = title })
				d.ShowDialog(this);
			raise_PrintPreviewEnd(this, EventArgs.Empty);
		}

		public void SetPrinterHandles(IntPtr hDevMode, IntPtr hDevNames, Rectangle margins)
		{
			Window.SetPrinter(hDevMode, hDevNames, margins);
		}

		#endregion

		#region shapes: geometry and labels

		/// <summary>
		/// Runs an action on a shape by handle and repaints; unknown handles are passed over. Only a
		/// model change marks the diagram dirty.
		/// </summary>
		protected void Do(int shapeId, Action<DiagramShape> action, bool modelChange = true)
		{
			DiagramShape s = Model.Get(shapeId);
			if (s == null)
				return;
			action(s);
			if (modelChange)
				Model.Touch();
			else
				Model.Repaint();
		}

		protected T Read<T>(int shapeId, Func<DiagramShape, T> read, T def)
		{
			DiagramShape s = Model.Get(shapeId);
			return s == null ? def : read(s);
		}

		/// <summary>
		/// The shape with its label.
		/// </summary>
		public Rectangle GetShapeBounds(int shapeId)
		{
			return Read(shapeId, s => Model.FullBounds(s), Rectangle.Empty);
		}

		/// <summary>
		/// Places the shape so that the shape with its label takes the rectangle.
		/// </summary>
		public void SetShapeBounds(int shapeId, Rectangle rect)
		{
			Do(shapeId, s =>
			{
				Rectangle full = Model.FullBounds(s), b = s.Bounds;
				s.Bounds = new Rectangle(rect.X + b.X - full.X, rect.Y + b.Y - full.Y, Math.Max(1, rect.Width - (full.Width - b.Width)), Math.Max(1, rect.Height - (full.Height - b.Height)));
				Model.RouteAll();
			});
		}

		public Rectangle GetShapeOnlyBounds(int shapeId)
		{
			return Read(shapeId, s => s.Bounds, Rectangle.Empty);
		}

		public void SetShapeOnlyBounds(int shapeId, Rectangle rect)
		{
			Do(shapeId, s =>
			{
				s.Bounds = rect;
				Model.RouteAll();
			});
		}

		/// <summary>
		/// The inside of a shape (pools and lanes without their header).
		/// </summary>
		public Rectangle GetClientRect(int shapeId)
		{
			return Read(shapeId, s => Model.ClientRect(s), Rectangle.Empty);
		}

		public Rectangle GetLabelBounds(int shapeId)
		{
			return Read(shapeId, s => Model.LabelBounds(s), Rectangle.Empty);
		}

		public void SetLabelLocation(int shapeId, Point location)
		{
			Do(shapeId, s => s.LabelOffset = new Point(location.X - s.Bounds.X, location.Y - s.Bounds.Y));
		}

		/// <summary>
		/// The grid point nearest to a canvas point.
		/// </summary>
		public Point CanvasPointToGridPoint(Point pt)
		{
			return Model.ToGrid(pt);
		}

		/// <summary>
		/// The grid point stepX/stepY grid steps away from the one nearest to pt.
		/// </summary>
		public Point GetNextGridPoint(Point pt, int stepX, int stepY)
		{
			Point g = Model.ToGrid(pt);
			return new Point(g.X + stepX * Model.GridX, g.Y + stepY * Model.GridY);
		}

		public void AdjustParentChildZOrder(int parentId, int childId)
		{
			Model.AdjustParentChild(parentId, childId);
		}

		public void InvalidateShape(int shapeId)
		{
			DiagramShape s = Model.Get(shapeId);
			if (s != null)
				Invalidate(Window.ToClient(Rectangle.Inflate(Model.FullBounds(s), 8, 8)));
		}

		public void DeleteShape(int shapeId)
		{
			Controller.Selection.Remove(shapeId);
			Model.Remove(shapeId);
		}

		public void SetVisible(int shapeId, bool visible)
		{
			Do(shapeId, s => s.Visible = visible);
		}

		public string GetShapeLabel(int shapeId)
		{
			return Read(shapeId, s => s.Label, string.Empty);
		}

		public void ChangeLabel(int shapeId, string text)
		{
			Do(shapeId, s => s.Label = text ?? string.Empty);
		}

		/// <summary>
		/// Opens the in-place editor on a shape's label.
		/// </summary>
		public void StartLabelEdit(int shapeId)
		{
			Window.StartLabelEdit(shapeId);
		}

		public bool GetLabelVisible(int shapeId)
		{
			return Read(shapeId, s => s.LabelVisible, false);
		}

		public void SetLabelVisible(int shapeId, bool visible)
		{
			Do(shapeId, s => s.LabelVisible = visible);
		}

		/// <summary>
		/// Vertical (top to bottom) labels.
		/// </summary>
		public bool GetTategaki()
		{
			return Model.Tategaki;
		}

		public void SetTategaki(bool tategaki)
		{
			Model.Tategaki = tategaki;
			Model.Touch();
		}

		#endregion

		#region shapes: style

		public string GetFontName(int shapeId)
		{
			return Read(shapeId, s => s.Style.FontName, string.Empty);
		}

		public void SetFontName(int shapeId, string fontName)
		{
			Do(shapeId, s => s.Style.FontName = fontName);
		}

		public int GetFontSize(int shapeId)
		{
			return Read(shapeId, s => s.Style.FontSize, 0);
		}

		public void SetFontSize(int shapeId, int size)
		{
			Do(shapeId, s => s.Style.FontSize = size);
		}

		public bool GetFontBold(int shapeId)
		{
			return Read(shapeId, s => s.Style.Bold, false);
		}

		public void SetFontBold(int shapeId, bool bold)
		{
			Do(shapeId, s => s.Style.Bold = bold);
		}

		public bool GetFontItalic(int shapeId)
		{
			return Read(shapeId, s => s.Style.Italic, false);
		}

		public void SetFontItalic(int shapeId, bool italic)
		{
			Do(shapeId, s => s.Style.Italic = italic);
		}

		public bool GetFontUnderline(int shapeId)
		{
			return Read(shapeId, s => s.Style.Underline, false);
		}

		public void SetFontUnderline(int shapeId, bool underline)
		{
			Do(shapeId, s => s.Style.Underline = underline);
		}

		/// <summary>
		/// A colour with its transparency (withAlpha) or opaque; setting without alpha keeps the current transparency.
		/// </summary>
		private static Color GetColor(Color c, bool withAlpha)
		{
			return withAlpha ? c : Color.FromArgb(255, c);
		}

		private static Color SetColor(Color old, Color c, bool withAlpha)
		{
			return withAlpha ? c : Color.FromArgb(old.A, c);
		}

		public Color GetFontColor(int shapeId, bool withAlpha)
		{
			return Read(shapeId, s => GetColor(s.Style.FontColor, withAlpha), Color.Empty);
		}

		public void SetFontColor(int shapeId, Color color, bool withAlpha)
		{
			Do(shapeId, s => s.Style.FontColor = SetColor(s.Style.FontColor, color, withAlpha));
		}

		public Color GetFillForeColor(int shapeId, bool withAlpha)
		{
			return Read(shapeId, s => GetColor(s.Style.FillFore, withAlpha), Color.Empty);
		}

		public void SetFillForeColor(int shapeId, Color color, bool withAlpha)
		{
			Do(shapeId, s => s.Style.FillFore = SetColor(s.Style.FillFore, color, withAlpha));
		}

		public Color GetFillBackColor(int shapeId, bool withAlpha)
		{
			return Read(shapeId, s => GetColor(s.Style.FillBack, withAlpha), Color.Empty);
		}

		public void SetFillBackColor(int shapeId, Color color, bool withAlpha)
		{
			Do(shapeId, s => s.Style.FillBack = SetColor(s.Style.FillBack, color, withAlpha));
		}

		public Color GetLineColor(int shapeId, bool withAlpha)
		{
			return Read(shapeId, s => GetColor(s.Style.LineColor, withAlpha), Color.Empty);
		}

		public void SetLineColor(int shapeId, Color color, bool withAlpha)
		{
			Do(shapeId, s => s.Style.LineColor = SetColor(s.Style.LineColor, color, withAlpha));
		}

		/// <summary>
		/// 0 solid, 1 none, 2 vertical gradient, 3 horizontal gradient, 4 hatch.
		/// </summary>
		public int GetFillStyle(int shapeId)
		{
			return Read(shapeId, s => s.Style.FillStyle, 0);
		}

		public void SetFillStyle(int shapeId, int fillStyle)
		{
			Do(shapeId, s => s.Style.FillStyle = fillStyle);
		}

		/// <summary>
		/// 0 solid, 1 dash, 2 dot, 3 dash-dot, 4 dash-dot-dot.
		/// </summary>
		public int GetLineStyle(int shapeId)
		{
			return Read(shapeId, s => s.Style.LineStyle, 0);
		}

		public void SetLineStyle(int shapeId, int lineStyle)
		{
			Do(shapeId, s => s.Style.LineStyle = lineStyle);
		}

		public int GetLineWidth(int shapeId)
		{
			return Read(shapeId, s => s.Style.LineWidth, 0);
		}

		public void SetLineWidth(int shapeId, int lineWidth)
		{
			Do(shapeId, s => s.Style.LineWidth = lineWidth);
		}

		/// <summary>
		/// The highlight frame of a shape; handle 0 is the diagram itself.
		/// </summary>
		public bool GetShowFocusRect(int shapeId)
		{
			return shapeId == 0 ? Window.DiagramFocus : Read(shapeId, s => s.ShowFocusRect, false);
		}

		public void SetShowFocusRect(int shapeId, bool show)
		{
			if (shapeId == 0)
			{
				Window.DiagramFocus = show;
				Window.Refresh();
			}
			else
				Do(shapeId, s => s.ShowFocusRect = show, false);
		}

		public void SetTemporaryShapeColor(int shapeId, Color color)
		{
			Do(shapeId, s => s.TemporaryColor = color, false);
		}

		public void ClearTemporaryShapeColor(int shapeId)
		{
			Do(shapeId, s => s.TemporaryColor = Color.Empty, false);
		}

		#endregion

		#region links

		public void UpdateLink(int linkId, int sourceId, int targetId)
		{
			ForceLinkUpdate(linkId, sourceId, targetId);
		}

		/// <summary>
		/// Sets the kind of a link (0 sequence, 1 message, 2 association) and its sub type (condition or direction).
		/// </summary>
		public void ChangeLinkType(int linkId, int type, int subType)
		{
			Do(linkId, s =>
			{
				s.Kind = type;
				s.SubType = subType;
				s.Style.LineStyle = DiagramShape.DefaultStyle(ShapeForm.Link, type, Model.DefaultStyle).LineStyle;
			});
		}

		/// <summary>
		/// Side (0 top, 1 right, 2 bottom, 3 left) and port of the end of a link on a shape.
		/// </summary>
		public void GetPortInformation(int linkId, int shapeId, ref int side, ref int port)
		{
			DiagramShape s = Model.Get(linkId);
			if (s == null)
				return;
			if (s.Source == shapeId)
			{
				side = s.SourceSide;
				port = s.SourcePort;
			}
			else if (s.Target == shapeId)
			{
				side = s.TargetSide;
				port = s.TargetPort;
			}
		}

		/// <summary>
		/// Pins the end of a link on a shape to a side and port; side -1 lets the engine choose.
		/// </summary>
		public void MovePort(int linkId, int shapeId, int side, int port)
		{
			Do(linkId, s =>
			{
				if (s.Source == shapeId)
				{
					s.SourceSide = side;
					s.SourcePort = port;
					s.SourceAuto = side < 0;
				}
				else if (s.Target == shapeId)
				{
					s.TargetSide = side;
					s.TargetPort = port;
					s.TargetAuto = side < 0;
				}
			});
		}

		public void ForceLinkUpdate(int linkId, int sourceId, int targetId)
		{
			Do(linkId, s =>
			{
				s.Source = sourceId;
				s.Target = targetId;
				Model.Route(s);
			});
		}

		public bool GetLinkSourceAutoLayout(int linkId)
		{
			return Read(linkId, s => s.SourceAuto, true);
		}

		public void SetLinkSourceAutoLayout(int linkId, bool auto)
		{
			Do(linkId, s =>
			{
				s.SourceAuto = auto;
				Model.Route(s);
			});
		}

		public bool GetLinkTargetAutoLayout(int linkId)
		{
			return Read(linkId, s => s.TargetAuto, true);
		}

		public void SetLinkTargetAutoLayout(int linkId, bool auto)
		{
			Do(linkId, s =>
			{
				s.TargetAuto = auto;
				Model.Route(s);
			});
		}

		#endregion

		#region persistence and engine commands

		/// <summary>
		/// The diagram's settings as XML; the first Model element holds width (x) and height (y).
		/// </summary>
		public string GetModelPersistence()
		{
			return Model.GetPersistence();
		}

		public void SetModelSettings(string modelSettings)
		{
			Model.SetPersistence(modelSettings);
		}

		/// <summary>
		/// One shape's XML: V label visible, E expanded, R bounds (l t r b), style.
		/// </summary>
		public string GetShapePersistence(int shapeId)
		{
			return Read(shapeId, s => s.ToXml(), string.Empty);
		}

		/// <summary>
		/// Label placement: orientation, percent along a link, distance from it, and which kinds show
		/// labels (1 connections, 2 events, 4 activities, 8 gateways, 16 boundary events).
		/// </summary>
		public void SetPreferenceSettings(int orientation, int percent, int distance, int flags)
		{
			Model.LabelOrientation = orientation;
			Model.LabelPercent = percent;
			Model.LabelDistance = distance;
			Model.LabelFlags = flags;
			Model.Touch();
		}

		public int[] GetGuiCommandSelection(int commandId)
		{
			GuiCommand c = Model.GetCommand(commandId);
			return c == null || c.Selection == null ? new int[0] : (int[])c.Selection.Clone();
		}

		/// <summary>
		/// Re-targets an engine command at the shapes that stand for its shapes now.
		/// </summary>
		public void SetGuiCommandSelection(int commandId, int[] selection)
		{
			GuiCommand c = Model.GetCommand(commandId);
			if (c != null)
				c.Selection = selection;
		}

		public void ExecuteGuiCommand(int commandId)
		{
			Model.RunCommand(commandId, true);
		}

		public void UnexecuteGuiCommand(int commandId)
		{
			Model.RunCommand(commandId, false);
		}

		/// <summary>
		/// The scale factors and handle of a scaling command, or null.
		/// </summary>
		public ShapesScalingEventArgs GetShapeScalingArgs(int commandId)
		{
			GuiCommand c = Model.GetCommand(commandId);
			if (c == null || c.Type != (int)GuiCommandType.cmdScale)
				return null;
			return new ShapesScalingEventArgs(Keys.None, c.ScaleX, c.ScaleY, c.ControlPoint, c.Selection, commandId);
		}

		#endregion
	}
}
