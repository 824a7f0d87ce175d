// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): DockContent, a form
// that lives as a tab inside a DockPanel pane instead of a window of its own.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// A form shown docked in a DockPanel: in a side pane, in the document area or in the float window.
	/// Only the content on the selected tab of its pane is Visible.
	/// </summary>
	public class DockContent : Form, IDockContent
	{
		private DockPanel dockPanel;
		private DockState dockState = DockState.Unknown;
		private DockState lastShownState = DockState.Unknown;
		private DockAreas dockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight |
			DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
		private DockState showHint = DockState.Unknown;
		private bool hideOnClose;
		private bool closeButton = true;
		private string toolTipText = string.Empty;
		private string tabText;
		private bool reportedVisible;

		public DockContent()
		{
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Fired when the content moves to another dock state (Hidden included).
		/// </summary>
		public event EventHandler DockStateChanged;

		/// <summary>
		/// The panel that holds the content, null before the first Show.
		/// </summary>
		[Browsable(false)]
		public DockPanel DockPanel
		{
			get { return dockPanel; }
		}

		/// <summary>
		/// Where the content sits. Setting it moves the content (Hidden hides it).
		/// </summary>
		[Browsable(false)]
		public DockState DockState
		{
			get { return dockState; }
			set
			{
				if (dockPanel == null)
					throw new InvalidOperationException("The content is not in a DockPanel.");
				if (value == DockState.Hidden)
					Hide();
				else
					dockPanel.Place(this, value, true);
			}
		}

		/// <summary>
		/// True when the content belongs to a panel but is not shown.
		/// </summary>
		[Browsable(false)]
		public bool IsHidden
		{
			get { return dockState == DockState.Hidden; }
		}

		/// <summary>
		/// Areas the content may go to; Show and DockState refuse the others.
		/// </summary>
		public DockAreas DockAreas
		{
			get { return dockAreas; }
			set
			{
				if (value == 0)
					throw new InvalidOperationException("At least one dock area is needed.");
				dockAreas = value;
			}
		}

		/// <summary>
		/// State used by Show(DockPanel) the first time; Unknown lets the panel choose.
		/// </summary>
		public DockState ShowHint
		{
			get { return showHint; }
			set { showHint = value; }
		}

		/// <summary>
		/// When true, closing the content hides it; otherwise closing removes and disposes it.
		/// </summary>
		public bool HideOnClose
		{
			get { return hideOnClose; }
			set { hideOnClose = value; }
		}

		/// <summary>
		/// Whether the pane offers a close button for this content.
		/// </summary>
		public bool CloseButton
		{
			get { return closeButton; }
			set { closeButton = value; RefreshPane(); }
		}

		/// <summary>
		/// Tool tip of the content's tab.
		/// </summary>
		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value ?? string.Empty; }
		}

		/// <summary>
		/// Text on the tab; the form's Text when not set.
		/// </summary>
		public string TabText
		{
			get { return string.IsNullOrEmpty(tabText) ? Text : tabText; }
			set { tabText = value; RefreshPane(); }
		}

		/// <summary>
		/// Shows the content in the panel: where it was last, else its ShowHint, else the first
		/// allowed of Document, DockLeft, DockRight, DockBottom, DockTop, Float.
		/// </summary>
		public void Show(DockPanel dockPanel)
		{
			if (dockPanel == null)
				throw new ArgumentNullException("dockPanel");
			DockState state = DockState.Unknown;
			if (this.dockPanel == dockPanel && dockState != DockState.Unknown && dockState != DockState.Hidden)
				state = dockState;
			else if (this.dockPanel == dockPanel && lastShownState != DockState.Unknown)
				state = lastShownState;
			else if (showHint != DockState.Unknown && showHint != DockState.Hidden && IsDockStateAllowed(showHint))
				state = showHint;
			else
			{
				foreach (DockState s in new DockState[] { DockState.Document, DockState.DockLeft, DockState.DockRight,
					DockState.DockBottom, DockState.DockTop, DockState.Float })
				{
					if (IsDockStateAllowed(s))
					{
						state = s;
						break;
					}
				}
			}
			Show(dockPanel, state);
		}

		/// <summary>
		/// Shows the content in the panel in the given state and activates it.
		/// </summary>
		public void Show(DockPanel dockPanel, DockState dockState)
		{
			if (dockPanel == null)
				throw new ArgumentNullException("dockPanel");
			if (this.dockPanel != null && this.dockPanel != dockPanel)
				this.dockPanel.RemoveContent(this, false);
			if (dockState == DockState.Hidden)
			{
				dockPanel.AddContent(this);
				Hide();
				return;
			}
			dockPanel.Place(this, dockState, true);
		}

		/// <summary>
		/// Takes the content off its pane; it stays in the panel and Show brings it back.
		/// </summary>
		public new void Hide()
		{
			if (dockPanel == null)
			{
				base.Hide();
				return;
			}
			dockPanel.HideContent(this);
		}

		/// <summary>
		/// Brings the content's tab to the front and makes it the panel's active content.
		/// </summary>
		public new void Activate()
		{
			if (dockPanel == null || IsHidden)
				return;
			dockPanel.Place(this, dockState, true);
		}

		/// <summary>
		/// Closes the content as the pane's close button does: FormClosing may cancel; then the
		/// content hides (HideOnClose) or leaves the panel and is disposed.
		/// </summary>
		public new void Close()
		{
			if (IsDisposed)
				return;
			FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
			OnClosing(e);
			OnFormClosing(e);
			if (e.Cancel)
				return;
			if (hideOnClose)
			{
				Hide();
				return;
			}
			if (dockPanel != null)
				dockPanel.RemoveContent(this, true);
			OnClosed(EventArgs.Empty);
			OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
			Dispose();
		}

		/// <summary>
		/// The string saved with the layout for this content; LoadFromXml hands it back to the
		/// DeserializeDockContent callback.
		/// </summary>
		protected virtual string GetPersistString()
		{
			return GetType().ToString();
		}

		internal string PersistString
		{
			get { return GetPersistString(); }
		}

		internal DockState LastShownState
		{
			get { return lastShownState; }
		}

		internal bool IsDockStateAllowed(DockState state)
		{
			switch (state)
			{
				case DockState.Float: return (dockAreas & DockAreas.Float) != 0;
				case DockState.Document: return (dockAreas & DockAreas.Document) != 0;
				case DockState.DockLeft: case DockState.DockLeftAutoHide: return (dockAreas & DockAreas.DockLeft) != 0;
				case DockState.DockRight: case DockState.DockRightAutoHide: return (dockAreas & DockAreas.DockRight) != 0;
				case DockState.DockTop: case DockState.DockTopAutoHide: return (dockAreas & DockAreas.DockTop) != 0;
				case DockState.DockBottom: case DockState.DockBottomAutoHide: return (dockAreas & DockAreas.DockBottom) != 0;
				case DockState.Hidden: return true;
			}
			return false;
		}

		/// <summary>
		/// Called by the panel when the content changes place.
		/// </summary>
		internal void SetDockState(DockPanel panel, DockState state)
		{
			dockPanel = panel;
			if (state != DockState.Hidden && state != DockState.Unknown)
				lastShownState = state;
			if (dockState == state)
				return;
			dockState = state;
			if (DockStateChanged != null)
				DockStateChanged(this, EventArgs.Empty);
		}

		internal void SetLastShownState(DockState state)
		{
			lastShownState = state;
		}

		/// <summary>
		/// Raises VisibleChanged once per real change: Mono's forms inside other controls raise it
		/// twice when the window appears and not at all when shown again after a move.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			bool visible = Visible;
			if (visible == reportedVisible)
				return;
			reportedVisible = visible;
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Raises VisibleChanged when Visible differs from what was last reported.
		/// </summary>
		internal void SyncVisible()
		{
			if (Visible != reportedVisible)
				OnVisibleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// A control inside the content that takes the focus (a click, the Tab key) makes the content
		/// the panel's active content. Mono raises Enter only inside the nearest form (the docked
		/// content), so the pane's Enter misses the focus moving from one content into another.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WatchFocus(e.Control);
		}

		private static void WatchFocus(Control control)
		{
			control.GotFocus -= Child_GotFocus;
			control.GotFocus += Child_GotFocus;
			control.ControlAdded -= Child_ControlAdded;
			control.ControlAdded += Child_ControlAdded;
			foreach (Control child in control.Controls)
				WatchFocus(child);
		}

		private static void Child_ControlAdded(object sender, ControlEventArgs e)
		{
			WatchFocus(e.Control);
		}

		private static void Child_GotFocus(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			while (control != null && !(control is DockContent))
				control = control.Parent;
			DockContent content = (DockContent)control;
			if (content != null && content.dockPanel != null && !content.dockPanel.ChangingActiveContent &&
				content.dockPanel.ActiveContent != content)
				content.Activate();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			RefreshPane();
		}

		private void RefreshPane()
		{
			if (Parent != null && Parent.Parent is DockPane)
				Parent.Parent.Invalidate(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && dockPanel != null)
				dockPanel.RemoveContent(this, true);
			base.Dispose(disposing);
		}
	}
}
