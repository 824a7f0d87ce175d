// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): DockPanel, the control
// holding four side panes around a tabbed document area, plus a float window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// Docks contents left, right, top and bottom of a tabbed document area. Left and right panes
	/// run the full height; top and bottom panes sit between them. Each side pane is resized with
	/// a splitter and is shown only while it holds a visible content.
	/// </summary>
	public partial class DockPanel : Panel
	{
		private readonly List<DockContent> contents = new List<DockContent>();
		private readonly Dictionary<DockState, DockPane> panes = new Dictionary<DockState, DockPane>();
		private readonly Dictionary<DockState, Splitter> splitters = new Dictionary<DockState, Splitter>();
		private FloatWindow floatWindow;
		private DockContent activeContent;
		private DockContent lastActiveDocument;
		private bool changingActiveContent;
		private DocumentStyle documentStyle = DocumentStyle.DockingMdi;
		private bool showDocumentIcon;

		public DockPanel()
		{
			// Fill first, then the sides: later controls dock further out.
			DockPane document = new DockPane(this, DockState.Document);
			document.Dock = DockStyle.Fill;
			panes[DockState.Document] = document;
			Controls.Add(document);
			AddSide(DockState.DockTop, DockStyle.Top, 150);
			AddSide(DockState.DockBottom, DockStyle.Bottom, 150);
			AddSide(DockState.DockLeft, DockStyle.Left, 220);
			AddSide(DockState.DockRight, DockStyle.Right, 220);
			foreach (DockPane pane in panes.Values)
				pane.Enter += Pane_Enter;
		}

		private void AddSide(DockState state, DockStyle dock, int size)
		{
			Splitter splitter = new Splitter();
			splitter.Dock = dock;
			splitter.Visible = false;
			Controls.Add(splitter);
			splitters[state] = splitter;

			DockPane pane = new DockPane(this, state);
			pane.Dock = dock;
			if (dock == DockStyle.Left || dock == DockStyle.Right)
				pane.Width = size;
			else
				pane.Height = size;
			pane.Visible = false;
			Controls.Add(pane);
			panes[state] = pane;
		}

		#region Events

		/// <summary>Fired when ActiveContent changes.</summary>
		public event EventHandler ActiveContentChanged;

		/// <summary>Fired when ActiveDocument changes.</summary>
		public event EventHandler ActiveDocumentChanged;

		/// <summary>Fired when a content joins the panel (before it is shown).</summary>
		public event EventHandler<DockContentEventArgs> ContentAdded;

		/// <summary>Fired when a content leaves the panel (closed or disposed, not hidden).</summary>
		public event EventHandler<DockContentEventArgs> ContentRemoved;

		#endregion

		#region Properties

		/// <summary>
		/// The content last activated (by Show, Activate, a tab click or focus), or null.
		/// </summary>
		[Browsable(false)]
		public IDockContent ActiveContent
		{
			get { return activeContent; }
		}

		/// <summary>
		/// The selected tab of the document area, or null when it is empty.
		/// </summary>
		[Browsable(false)]
		public IDockContent ActiveDocument
		{
			get { return panes[DockState.Document].Selected; }
		}

		/// <summary>
		/// No content is ever auto-hidden here (auto-hide states are shown docked), so this reads
		/// null; setting a content activates it.
		/// </summary>
		[Browsable(false)]
		public IDockContent ActiveAutoHideContent
		{
			get { return null; }
			set
			{
				DockContent content = value as DockContent;
				if (content != null && content.DockPanel == this)
					content.Activate();
			}
		}

		/// <summary>
		/// All contents of the panel, hidden ones included.
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<IDockContent> Contents
		{
			get { return new List<IDockContent>(contents.ToArray()).AsReadOnly(); }
		}

		/// <summary>
		/// The contents of the document area, in tab order.
		/// </summary>
		[Browsable(false)]
		public IEnumerable<IDockContent> Documents
		{
			get
			{
				foreach (DockContent content in panes[DockState.Document].Contents)
					yield return content;
			}
		}

		[Browsable(false)]
		public int DocumentsCount
		{
			get { return panes[DockState.Document].Contents.Count; }
		}

		/// <summary>
		/// Kept for callers; every style shows documents as tabs in the middle.
		/// </summary>
		public DocumentStyle DocumentStyle
		{
			get { return documentStyle; }
			set { documentStyle = value; }
		}

		/// <summary>
		/// Whether document tabs show the content's icon.
		/// </summary>
		public bool ShowDocumentIcon
		{
			get { return showDocumentIcon; }
			set
			{
				showDocumentIcon = value;
				panes[DockState.Document].UpdateStrips();
			}
		}

		#endregion

		/// <summary>
		/// Suspends layout of the panel (the argument is kept for callers).
		/// </summary>
		public void SuspendLayout(bool allWindows)
		{
			SuspendLayout();
		}

		/// <summary>
		/// Resumes layout of the panel (the second argument is kept for callers).
		/// </summary>
		public void ResumeLayout(bool performLayout, bool allWindows)
		{
			ResumeLayout(performLayout);
		}

		#region Placing contents

		/// <summary>
		/// Adds a content to the panel's list and raises ContentAdded (no-op when already there).
		/// </summary>
		internal void AddContent(DockContent content)
		{
			if (contents.Contains(content))
				return;
			contents.Add(content);
			content.SetDockState(this, DockState.Unknown);
			if (ContentAdded != null)
				ContentAdded(this, new DockContentEventArgs(content));
		}

		/// <summary>
		/// Puts a content into the pane of the given state, selects its tab and, when asked,
		/// makes it the active content.
		/// </summary>
		internal void Place(DockContent content, DockState state, bool activate)
		{
			state = Docked(state);
			if (!content.IsDockStateAllowed(state) || state == DockState.Hidden || state == DockState.Unknown)
				throw new InvalidOperationException("The content may not be shown as " + state + ".");
			AddContent(content);
			DockPane target = PaneOf(state);
			DockPane current = content.DockState == DockState.Unknown || content.DockState == DockState.Hidden
				? null : PaneOf(content.DockState);
			if (current != target)
			{
				if (current != null)
					current.Remove(content);
				target.Add(content);
				content.SetDockState(this, state);
				UpdatePaneVisibility();
			}
			if (activate)
			{
				target.Select(content);
				SetActiveContent(content);
			}
			else
				CheckActiveDocument();
		}

		/// <summary>
		/// Takes a content off its pane, keeping it in the panel as Hidden.
		/// </summary>
		internal void HideContent(DockContent content)
		{
			if (!contents.Contains(content) || content.DockState == DockState.Hidden)
				return;
			if (content.DockState != DockState.Unknown)
				PaneOf(content.DockState).Remove(content);
			content.SetDockState(this, DockState.Hidden);
			AfterRemoval(content);
		}

		/// <summary>
		/// Takes a content out of the panel and raises ContentRemoved (no-op when not there).
		/// </summary>
		internal void RemoveContent(DockContent content, bool raise)
		{
			if (!contents.Contains(content))
				return;
			if (content.DockState != DockState.Unknown && content.DockState != DockState.Hidden)
				PaneOf(content.DockState).Remove(content);
			contents.Remove(content);
			content.SetDockState(null, DockState.Unknown);
			AfterRemoval(content);
			if (raise && ContentRemoved != null)
				ContentRemoved(this, new DockContentEventArgs(content));
		}

		private void AfterRemoval(DockContent content)
		{
			// The panel keeps the focus of a content leaving with it: under Mono a click gives a
			// control the focus only while its form holds it.
			if (content.ContainsFocus)
				Focus();
			UpdatePaneVisibility();
			if (activeContent == content)
			{
				DockContent next = null;
				if (content.LastShownState != DockState.Unknown)
					next = PaneOf(content.LastShownState).Selected;
				SetActiveContent(next ?? (DockContent)ActiveDocument);
			}
			else
				CheckActiveDocument();
		}

		private static DockState Docked(DockState state)
		{
			switch (state)
			{
				case DockState.DockLeftAutoHide: return DockState.DockLeft;
				case DockState.DockRightAutoHide: return DockState.DockRight;
				case DockState.DockTopAutoHide: return DockState.DockTop;
				case DockState.DockBottomAutoHide: return DockState.DockBottom;
			}
			return state;
		}

		private DockPane PaneOf(DockState state)
		{
			state = Docked(state);
			if (state == DockState.Float)
			{
				if (floatWindow == null)
					floatWindow = new FloatWindow(this);
				return floatWindow.Pane;
			}
			return panes[state];
		}

		/// <summary>
		/// Shows a side pane and its splitter only while the pane holds contents.
		/// </summary>
		private void UpdatePaneVisibility()
		{
			foreach (KeyValuePair<DockState, Splitter> side in splitters)
			{
				bool used = panes[side.Key].Contents.Count > 0;
				panes[side.Key].Visible = used;
				side.Value.Visible = used;
			}
			if (floatWindow != null)
				floatWindow.UpdateVisibility();
		}

		internal void SetActiveContent(DockContent content)
		{
			if (content != null && content.IsHidden)
				content = null;
			if (activeContent != content)
			{
				activeContent = content;
				RefreshStrips();
				bool outer = changingActiveContent;
				changingActiveContent = true;
				try
				{
					if (ActiveContentChanged != null)
						ActiveContentChanged(this, EventArgs.Empty);
				}
				finally
				{
					changingActiveContent = outer;
				}
			}
			CheckActiveDocument();
		}

		/// <summary>
		/// True while ActiveContentChanged runs: the focus that its handlers move activates nothing.
		/// </summary>
		internal bool ChangingActiveContent
		{
			get { return changingActiveContent; }
		}

		private void CheckActiveDocument()
		{
			DockContent document = (DockContent)ActiveDocument;
			if (document == lastActiveDocument)
				return;
			lastActiveDocument = document;
			RefreshStrips();
			if (ActiveDocumentChanged != null)
				ActiveDocumentChanged(this, EventArgs.Empty);
		}

		private void RefreshStrips()
		{
			foreach (DockPane pane in panes.Values)
				pane.UpdateStrips();
			if (floatWindow != null)
				floatWindow.Pane.UpdateStrips();
		}

		internal void Pane_Enter(object sender, EventArgs e)
		{
			DockPane pane = (DockPane)sender;
			if (pane.Selected != null)
				SetActiveContent(pane.Selected);
		}

		#endregion

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (floatWindow != null)
				floatWindow.UpdateVisibility();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && floatWindow != null)
			{
				floatWindow.Dispose();
				floatWindow = null;
			}
			base.Dispose(disposing);
		}
	}
}
