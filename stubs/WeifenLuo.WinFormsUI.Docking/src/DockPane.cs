// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): DockPane, one docking
// area of a DockPanel (a side, the document area or the float window) holding its contents as tabs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// One area of a DockPanel. Tool panes show a caption with the selected content's title and,
	/// with more than one content, tabs at the bottom; the document pane shows tabs at the top.
	/// Only the selected content is visible.
	/// </summary>
	internal class DockPane : Panel
	{
		private readonly DockPanel dockPanel;
		private readonly DockState area;
		private readonly List<DockContent> contents = new List<DockContent>();
		private readonly Panel host;
		private readonly PaneStrip caption;
		private readonly PaneStrip tabs;
		private DockContent selected;

		public DockPane(DockPanel dockPanel, DockState area)
		{
			this.dockPanel = dockPanel;
			this.area = area;

			host = new Panel();
			host.Dock = DockStyle.Fill;
			Controls.Add(host);

			if (area == DockState.Document)
			{
				tabs = new PaneStrip(this, true);
				tabs.Dock = DockStyle.Top;
				Controls.Add(tabs);
			}
			else
			{
				host.BackColor = SystemColors.Control;
				tabs = new PaneStrip(this, true);
				tabs.Dock = DockStyle.Bottom;
				tabs.Visible = false;
				Controls.Add(tabs);
				// The caption draws only the title and a close cross; the real library's caption
				// also has an auto-hide pin and an options button.
				caption = new PaneStrip(this, false);
				caption.Dock = DockStyle.Top;
				Controls.Add(caption);
			}
		}

		public DockPanel DockPanel
		{
			get { return dockPanel; }
		}

		public DockState Area
		{
			get { return area; }
		}

		public IList<DockContent> Contents
		{
			get { return contents.AsReadOnly(); }
		}

		public DockContent Selected
		{
			get { return selected; }
		}

		public bool IsActive
		{
			get { return selected != null && dockPanel.ActiveContent == selected; }
		}

		/// <summary>
		/// Adds a content as the last tab (no-op when already here).
		/// </summary>
		public void Add(DockContent content)
		{
			if (contents.Contains(content))
				return;
			contents.Add(content);
			content.Visible = false;
			host.Controls.Add(content);
			content.SyncVisible();
			if (selected == null)
				Select(content);
			UpdateStrips();
		}

		/// <summary>
		/// Takes a content off this pane; the neighbouring tab becomes the selected one.
		/// </summary>
		public void Remove(DockContent content)
		{
			int index = contents.IndexOf(content);
			if (index < 0)
				return;
			content.Visible = false;
			content.SyncVisible();
			contents.RemoveAt(index);
			host.Controls.Remove(content);
			if (selected == content)
			{
				selected = null;
				if (contents.Count > 0)
					Select(contents[Math.Min(index, contents.Count - 1)]);
			}
			UpdateStrips();
		}

		/// <summary>
		/// Brings a content's tab to the front: it becomes visible, the others are hidden.
		/// </summary>
		public void Select(DockContent content)
		{
			if (!contents.Contains(content))
				return;
			DockContent old = selected;
			selected = content;
			if (old != null && old != content)
			{
				old.Visible = false;
				old.SyncVisible();
			}
			content.Visible = true;
			content.BringToFront();
			content.SyncVisible();
			UpdateStrips();
		}

		public void UpdateStrips()
		{
			if (area != DockState.Document)
				tabs.Visible = contents.Count > 1;
			tabs.Invalidate();
			if (caption != null)
				caption.Invalidate();
		}

		/// <summary>
		/// Offers the dock places the content allows, and Close.
		/// </summary>
		internal void ShowContentMenu(DockContent content, Control control, Point location)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			AddMoveItem(menu, content, "Dock Left", DockState.DockLeft);
			AddMoveItem(menu, content, "Dock Right", DockState.DockRight);
			AddMoveItem(menu, content, "Dock Top", DockState.DockTop);
			AddMoveItem(menu, content, "Dock Bottom", DockState.DockBottom);
			AddMoveItem(menu, content, "Float", DockState.Float);
			AddMoveItem(menu, content, "Document", DockState.Document);
			if (content.CloseButton)
			{
				if (menu.Items.Count > 0)
					menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add("Close", null, delegate { content.Close(); });
			}
			menu.Closed += delegate { BeginInvoke((MethodInvoker)menu.Dispose); };
			menu.Show(control, location);
		}

		private void AddMoveItem(ContextMenuStrip menu, DockContent content, string text, DockState state)
		{
			if (!content.IsDockStateAllowed(state))
				return;
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Checked = content.DockState == state;
			item.Click += delegate { content.DockState = state; };
			menu.Items.Add(item);
		}

		/// <summary>
		/// The caption bar (tool panes) or the tab strip, drawn plainly.
		/// </summary>
		private class PaneStrip : Control
		{
			private const int ButtonSize = 14;
			private readonly DockPane pane;
			private readonly bool isTabs;
			private readonly List<KeyValuePair<Rectangle, DockContent>> tabRects = new List<KeyValuePair<Rectangle, DockContent>>();
			private readonly ToolTip toolTip = new ToolTip();
			private DockContent toolTipContent;
			private Rectangle closeRect;

			public PaneStrip(DockPane pane, bool isTabs)
			{
				this.pane = pane;
				this.isTabs = isTabs;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
				Height = Font.Height + 8;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				tabRects.Clear();
				closeRect = Rectangle.Empty;
				if (isTabs)
					PaintTabs(g);
				else
					PaintCaption(g);
			}

			private void PaintCaption(Graphics g)
			{
				bool active = pane.IsActive;
				Color back = active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
				Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
				using (Brush b = new SolidBrush(back))
					g.FillRectangle(b, ClientRectangle);
				DockContent content = pane.Selected;
				if (content == null)
					return;
				int right = Width;
				if (content.CloseButton)
				{
					closeRect = new Rectangle(Width - ButtonSize - 4, (Height - ButtonSize) / 2, ButtonSize, ButtonSize);
					DrawCross(g, closeRect, fore);
					right = closeRect.Left;
				}
				Rectangle text = new Rectangle(4, 0, Math.Max(0, right - 6), Height);
				TextRenderer.DrawText(g, content.Text, Font, text, fore,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}

			private void PaintTabs(Graphics g)
			{
				bool document = pane.Area == DockState.Document;
				g.Clear(document ? pane.DockPanel.BackColor : SystemColors.Control);
				int x = 2;
				int right = Width - 2;
				if (document && pane.Selected != null && pane.Selected.CloseButton)
				{
					closeRect = new Rectangle(Width - ButtonSize - 4, (Height - ButtonSize) / 2, ButtonSize, ButtonSize);
					DrawCross(g, closeRect, SystemColors.ControlText);
					right = closeRect.Left - 2;
				}
				foreach (DockContent content in pane.Contents)
				{
					bool showIcon = content.Icon != null && (!document || pane.DockPanel.ShowDocumentIcon);
					int width = TextRenderer.MeasureText(content.TabText, Font).Width + 12 + (showIcon ? 20 : 0);
					width = Math.Min(width, 200);
					Rectangle r = new Rectangle(x, document ? 2 : 0, width, Height - 2);
					// A tab that starts past the right edge, and every tab after it, is not drawn
					// and cannot be clicked; the real document strip offers a button that lists
					// the tabs that don't fit.
					if (r.Left >= right)
						break;
					if (r.Right > right)
						r.Width = right - r.Left;
					bool isSelected = content == pane.Selected;
					Color back = isSelected ? (pane.IsActive && document ? SystemColors.Window : SystemColors.ControlLightLight) : SystemColors.Control;
					using (Brush b = new SolidBrush(back))
						g.FillRectangle(b, r);
					g.DrawRectangle(isSelected ? SystemPens.ControlDarkDark : SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					int textLeft = r.Left + 6;
					if (showIcon)
					{
						g.DrawIcon(content.Icon, new Rectangle(r.Left + 4, r.Top + (r.Height - 16) / 2, 16, 16));
						textLeft += 20;
					}
					Rectangle text = new Rectangle(textLeft, r.Top, Math.Max(0, r.Right - textLeft - 4), r.Height);
					using (Font f = isSelected ? new Font(Font, FontStyle.Bold) : null)
						TextRenderer.DrawText(g, content.TabText, f ?? Font, text, SystemColors.ControlText,
							TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
					tabRects.Add(new KeyValuePair<Rectangle, DockContent>(r, content));
					x = r.Right + 1;
				}
			}

			private static void DrawCross(Graphics g, Rectangle r, Color color)
			{
				using (Pen p = new Pen(color, 2))
				{
					g.DrawLine(p, r.Left + 3, r.Top + 3, r.Right - 3, r.Bottom - 3);
					g.DrawLine(p, r.Right - 3, r.Top + 3, r.Left + 3, r.Bottom - 3);
				}
			}

			private DockContent ContentAt(Point p)
			{
				foreach (KeyValuePair<Rectangle, DockContent> tab in tabRects)
					if (tab.Key.Contains(p))
						return tab.Value;
				return isTabs ? null : pane.Selected;
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				if (closeRect.Contains(e.Location))
					return;
				DockContent content = ContentAt(e.Location);
				if (content == null)
					return;
				// There is no dragging here: in the real library, dragging a tab or caption moves
				// the content to another dock place, while a press in this stub only activates it.
				if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
				{
					content.Activate();
					if (!content.ContainsFocus)
						content.Focus();
				}
				if (e.Button == MouseButtons.Right)
					pane.ShowContentMenu(content, this, e.Location);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				if (e.Button == MouseButtons.Left && closeRect.Contains(e.Location) && pane.Selected != null)
					pane.Selected.Close();
				else if (e.Button == MouseButtons.Middle && isTabs && pane.Area == DockState.Document)
				{
					DockContent content = ContentAt(e.Location);
					if (content != null && content.CloseButton)
						content.Close();
				}
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				DockContent content = ContentAt(e.Location);
				if (content == toolTipContent)
					return;
				toolTipContent = content;
				toolTip.SetToolTip(this, content != null ? content.ToolTipText : string.Empty);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					toolTip.Dispose();
				base.Dispose(disposing);
			}
		}
	}
}
