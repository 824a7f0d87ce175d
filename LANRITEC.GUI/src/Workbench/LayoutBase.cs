using System;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Base of workbench layouts: owns the part events, the selection service and the view
	/// factory; the subclass arranges views and editors in the main window.
	/// </summary>
	public abstract class LayoutBase : IWorkbenchLayout
	{
		private IWorkbench workbench;
		private bool isDisposing = false;
		private ViewFactory viewFactory;
		private LayoutSelectionService selectionService;

		protected LayoutBase(IWorkbench workbench)
		{
			this.workbench = workbench;
			selectionService = new LayoutSelectionService(this);
		}

		#region Properties

		public IWorkbench Workbench
		{
			get { return workbench; }
		}

		/// <summary>
		/// The main window.
		/// </summary>
		public Form WorkbenchForm
		{
			get { return workbench as Form; }
		}

		/// <summary>
		/// Set while the layout is torn down; event handlers ignore the events raised then.
		/// </summary>
		public bool IsDisposing
		{
			get { return isDisposing; }
			set { isDisposing = value; }
		}

		#endregion

		/// <summary>
		/// The factory that makes and keeps the view instances.
		/// </summary>
		internal ViewFactory GetViewFactory()
		{
			if (viewFactory == null)
				viewFactory = new ViewFactory(workbench, GUIPlugin.Instance.GetViewRegistry());
			return viewFactory;
		}

		/// <summary>
		/// Writes a trace line for a changed layout property.
		/// </summary>
		protected void Trace(string property, object value)
		{
			System.Diagnostics.Debug.WriteLine("WorkbenchLayout." + property + " = " + (value == null ? "null" : value.ToString()));
		}

		#region Abstract layout members

		public abstract void Init();
		public abstract IActionBarConfigurer ActionBarConfigurer { get; }
		public abstract IWorkbenchPart ActivePart { get; }
		public abstract void Activate(IWorkbenchPart part);
		public abstract IView GetView(string viewId);
		public abstract IView[] Views { get; }
		public abstract void ShowView(string viewId);
		public abstract void HideView(IView view);
		public abstract IEditor ActiveEditor { get; }
		public abstract IEditor[] Editors { get; }
		public abstract IEditor[] DirtyEditors { get; }
		public abstract IEditor GetEditor(IEditorInput input);
		public abstract IEditor OpenEditor(IEditorInput input, string editorId);
		public abstract bool SaveEditor(IEditor editor, bool confirm);
		public abstract bool SaveAllEditors(bool confirm);
		public abstract bool CloseEditor(IEditor editor, bool save);
		public abstract bool CloseAllEditors(bool save);

		/// <summary>
		/// Whether the id names a tool bar the workbench itself made.
		/// </summary>
		internal abstract bool IsWorkbenchToolItemId(string toolItemId);

		#endregion

		#region State

		/// <summary>
		/// Writes the layout state into the memento.
		/// </summary>
		public virtual IStatus SaveState(IPreferences memento)
		{
			return new Status(StatusSeverities.Info, GUIPlugin.Identifier, 0, "", null);
		}

		/// <summary>
		/// Reads the layout state from the memento.
		/// </summary>
		public virtual IStatus RestoreState(IReadOnlyPreferences memento)
		{
			return new Status(StatusSeverities.Info, GUIPlugin.Identifier, 0, "", null);
		}

		#endregion

		#region Part events

		public event PartEventHandler PartActivated;
		public event PartEventHandler PartClosed;
		public event PartEventHandler PartDeactivated;
		public event PartEventHandler PartOpened;
		public event PartEventHandler PartHidden;
		public event PartEventHandler PartVisible;

		private void Raise(PartEventHandler handler, PartEventArgs e)
		{
			if (handler == null)
				return;
			IStatus status = EventInvocationHelper<PartEventHandler>.Invoke(handler, this, e);
			if (!status.IsOK)
				GUIPlugin.Log(status);
		}

		protected virtual void OnPartOpened(PartEventArgs e)
		{
			Raise(PartOpened, e);
		}

		protected virtual void OnPartClosed(PartEventArgs e)
		{
			Raise(PartClosed, e);
		}

		protected virtual void OnPartActivated(PartEventArgs e)
		{
			Raise(PartActivated, e);
		}

		protected virtual void OnPartDeactivated(PartEventArgs e)
		{
			Raise(PartDeactivated, e);
		}

		protected virtual void OnPartVisible(PartEventArgs e)
		{
			Raise(PartVisible, e);
		}

		protected virtual void OnPartHidden(PartEventArgs e)
		{
			Raise(PartHidden, e);
		}

		#endregion

		#region ISelectionService

		public ISelection GetCurrentSelection()
		{
			return selectionService.GetCurrentSelection();
		}

		public ISelection GetPartSelection(string partId)
		{
			return selectionService.GetPartSelection(partId);
		}

		public void AddPartSelectionChangedEventHandler(string partId, PartSelectionChangedEventHandler handler)
		{
			selectionService.AddPartSelectionChangedEventHandler(partId, handler);
		}

		public void RemovePartSelectionChangedEventHandler(string partId, PartSelectionChangedEventHandler handler)
		{
			selectionService.RemovePartSelectionChangedEventHandler(partId, handler);
		}

		public event PartSelectionChangedEventHandler SelectionChanged
		{
			add { selectionService.SelectionChanged += value; }
			remove { selectionService.SelectionChanged -= value; }
		}

		#endregion

		public virtual void Dispose()
		{
			selectionService.Reset(false);
		}
	}
}
