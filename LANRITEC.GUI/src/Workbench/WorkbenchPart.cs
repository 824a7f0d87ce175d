using System;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Common base of views and editors: title, tool tip and icon (changes raise
	/// PropertyChanged with the property's name), the site and adaptation to itself.
	/// </summary>
	public abstract class WorkbenchPart : IWorkbenchPart
	{
		private string title = string.Empty;
		private string toolTip = string.Empty;
		private ImageDescriptor icon;
		private IWorkbenchPartSite site;

		protected WorkbenchPart()
		{
		}

		/// <summary>
		/// The control that shows the part.
		/// </summary>
		public abstract Control Control { get; }

		public virtual string Title
		{
			get { return title; }
			set
			{
				string old = title;
				title = value;
				if (old != value)
					OnPropertyChanged(new PropertyChangedArgs("Title", old, value));
			}
		}

		public virtual string ToolTip
		{
			get { return toolTip; }
			set
			{
				string old = toolTip;
				toolTip = value;
				if (old != value)
					OnPropertyChanged(new PropertyChangedArgs("ToolTip", old, value));
			}
		}

		public virtual ImageDescriptor Icon
		{
			get { return icon; }
			set
			{
				ImageDescriptor old = icon;
				icon = value;
				if (old != value)
					OnPropertyChanged(new PropertyChangedArgs("Icon", old, value));
			}
		}

		public virtual IWorkbenchPartSite Site
		{
			get { return site; }
		}

		/// <summary>
		/// Sets the site; called by Init.
		/// </summary>
		protected void SetSite(IWorkbenchPartSite site)
		{
			this.site = site;
		}

		/// <summary>
		/// Gives the part the focus.
		/// </summary>
		public virtual void Activate()
		{
			Control control = Control;
			if (control != null && !control.IsDisposed && control.CanFocus && !control.ContainsFocus)
				control.Focus();
		}

		/// <summary>
		/// Creates the part's controls; called once, after Init.
		/// </summary>
		public virtual void InitializeUIComponents()
		{
		}

		public event PropertyChangedHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedArgs pca)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, pca);
		}

		public virtual object GetAdapter(Type adapter)
		{
			if (adapter.IsInstanceOfType(this))
				return this;
			return null;
		}

		/// <summary>
		/// The title, as a list of parts shows the part (e.g. the editors offered for saving).
		/// </summary>
		public override string ToString()
		{
			return Title;
		}

		public virtual void Dispose()
		{
			Control control = Control;
			if (control != null && !control.IsDisposed)
				control.Dispose();
		}
	}

	/// <summary>
	/// Base of editors: a part that edits an input and can save it.
	/// </summary>
	public abstract class Editor : WorkbenchPart, IEditor
	{
		private IEditorInput input;
		private bool dirty;

		protected Editor()
		{
		}

		public virtual IEditorSite EditorSite
		{
			get { return Site as IEditorSite; }
		}

		public virtual IEditorInput EditorInput
		{
			get { return input; }
		}

		/// <summary>
		/// Sets the site and the input; the title and icon start as the input's.
		/// </summary>
		public virtual void Init(IEditorSite editorSite, IEditorInput input)
		{
			SetSite(editorSite);
			this.input = input;
			if (input != null)
			{
				Title = input.Name;
				ToolTip = input.ToolTip;
				if (input.Icon != null)
					Icon = input.Icon;
			}
		}

		/// <summary>
		/// Sets the input later (e.g. after Save As).
		/// </summary>
		protected virtual void SetInput(IEditorInput input)
		{
			this.input = input;
		}

		public virtual bool IsDirty
		{
			get { return dirty; }
			set
			{
				if (dirty == value)
					return;
				dirty = value;
				OnPropertyChanged(new PropertyChangedArgs("IsDirty", !value, value));
			}
		}

		public virtual void DoSave(IProgressMonitor monitor)
		{
		}

		public virtual void DoSaveAs()
		{
		}

		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		public virtual bool IsSaveAsAllowed
		{
			get { return false; }
		}

		public virtual bool IsSaveOnCloseNeeded
		{
			get { return IsDirty; }
		}
	}
}

namespace LANRITEC.GUI
{
	// Views name their base class from namespaces that also import System.Windows.Forms (which
	// has an enum View), so the class stands in LANRITEC.GUI, found before any using.
	/// <summary>
	/// Base of views: a part shown in a docked pane, with state kept between sessions.
	/// </summary>
	public abstract class View : LANRITEC.GUI.Workbench.WorkbenchPart, IView
	{
		protected View()
		{
		}

		public virtual IViewSite ViewSite
		{
			get { return Site as IViewSite; }
		}

		public virtual void Init(IViewSite viewSite)
		{
			Init(viewSite, null);
		}

		/// <summary>
		/// Sets the site; the memento is the state saved by SaveState (or null). A view without a
		/// title of its own takes the name it is registered under.
		/// </summary>
		public virtual void Init(IViewSite viewSite, System.Xml.XmlElement memento)
		{
			SetSite(viewSite);
			if (string.IsNullOrEmpty(Title) && viewSite != null)
				Title = viewSite.RegisteredName;
		}

		/// <summary>
		/// Writes the view's state into the memento.
		/// </summary>
		public virtual void SaveState(System.Xml.XmlElement memento)
		{
		}
	}
}
