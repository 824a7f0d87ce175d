using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Runs a command on behalf of an editor: the editor is brought to the front before the
	/// command runs or is undone.
	/// </summary>
	public class EditorCommandWrapper : WorkbenchPartCommandWrapper
	{
		public EditorCommandWrapper(IEditor editor, CommandBase command) : base(editor, command)
		{
		}

		/// <summary>
		/// The editor the command runs for.
		/// </summary>
		public IEditor WrappedEditor
		{
			get { return OwnerPart as IEditor; }
		}
	}

	/// <summary>
	/// Editor input for any object: the object is the storage, its ToString() the name; two
	/// inputs are equal when their objects are.
	/// </summary>
	public class ObjectEditorInput : PlatformObject, IEditorInput
	{
		private object target;

		public ObjectEditorInput(object target)
		{
			this.target = target;
		}

		/// <summary>
		/// The edited object.
		/// </summary>
		public virtual object TargetObject
		{
			get { return target; }
		}

		public virtual object Storage
		{
			get { return target; }
		}

		public virtual string Name
		{
			get { return target == null ? string.Empty : target.ToString(); }
		}

		public virtual string ToolTip
		{
			get { return Name; }
		}

		public virtual ImageDescriptor Icon
		{
			get { return null; }
		}

		public virtual IPersistableObject Persistable
		{
			get { return null; }
		}

		public virtual bool Exists
		{
			get { return target != null; }
		}

		public override bool Equals(object obj)
		{
			ObjectEditorInput other = obj as ObjectEditorInput;
			return other != null && other.GetType() == GetType() && Equals(other.target, target);
		}

		public override int GetHashCode()
		{
			return target == null ? 0 : target.GetHashCode();
		}
	}

	/// <summary>
	/// Base of editor action bar contributors: on Init the subclass contributes to the menu,
	/// the tool bar and the status bar of the editor's action bars.
	/// </summary>
	public class EditorActionBarContributor : IEditorActionBarContributor
	{
		private IActionBars actionBars;

		public EditorActionBarContributor()
		{
		}

		public IActionBars ActionBars
		{
			get { return actionBars; }
		}

		public virtual void Init(IActionBars bars)
		{
			actionBars = bars;
			if (bars.MenuManager != null)
				ContributeToMenu(bars.MenuManager);
			if (bars.ToolBarManager != null)
				ContributeToToolBar(bars.ToolBarManager);
			if (bars.StatusBarManager != null)
				ContributeToStatusBar(bars.StatusBarManager);
		}

		public virtual void ContributeToMenu(IMenuManager menuManager)
		{
		}

		public virtual void ContributeToToolBar(IToolBarManager toolBarManager)
		{
		}

		public virtual void ContributeToStatusBar(IStatusBarManager statusBarManager)
		{
		}

		public virtual IEditor ActiveEditor
		{
			set { }
		}

		public virtual void Dispose()
		{
			actionBars = null;
		}
	}

	/// <summary>
	/// An editor made of several editors on tabs; the one on the selected tab is the active one.
	/// </summary>
	public abstract class MultiPageEditor : Editor
	{
		private TabControl tabs = new TabControl();
		private ArrayList editors = new ArrayList();

		protected MultiPageEditor()
		{
			tabs.Dock = DockStyle.Fill;
			tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);
		}

		public override Control Control
		{
			get { return tabs; }
		}

		/// <summary>
		/// Adds a page showing the editor, which is set up with its own site.
		/// </summary>
		public virtual int AddPage(IEditor editor, IEditorInput input, string text)
		{
			editor.Init(new MultiPageEditorSite(this, editor), input);
			editor.InitializeUIComponents();
			TabPage page = new TabPage(text);
			Control control = editor.Control;
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			tabs.TabPages.Add(page);
			editors.Add(editor);
			return editors.Count - 1;
		}

		/// <summary>
		/// The editor on the selected page.
		/// </summary>
		public virtual IEditor ActiveEditor
		{
			get
			{
				int index = tabs.SelectedIndex;
				return index >= 0 && index < editors.Count ? (IEditor)editors[index] : null;
			}
		}

		public IEditor[] Editors
		{
			get { return (IEditor[])editors.ToArray(typeof(IEditor)); }
		}

		protected virtual void PageChanged(int newPageIndex)
		{
			IEditor editor = ActiveEditor;
			MultiPageSelectionProvider provider = Site == null ? null : Site.SelectionProvider as MultiPageSelectionProvider;
			if (editor != null && provider != null && editor.Site.SelectionProvider != null)
				provider.FireSelectionChanged(new LANRITEC.GUI.Viewers.SelectionChangedEventArgs(editor.Site.SelectionProvider.Selection));
		}

		private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			PageChanged(tabs.SelectedIndex);
		}

		public override bool IsDirty
		{
			get
			{
				foreach (IEditor editor in editors)
				{
					if (editor.IsDirty)
						return true;
				}
				return base.IsDirty;
			}
			set { base.IsDirty = value; }
		}

		public override void DoSave(IProgressMonitor monitor)
		{
			foreach (IEditor editor in editors)
			{
				if (editor.IsDirty)
					editor.DoSave(monitor);
			}
			IsDirty = false;
		}

		public override void Dispose()
		{
			foreach (IEditor editor in editors)
			{
				if (editor.Site is IDisposable)
					((IDisposable)editor.Site).Dispose();
				editor.Dispose();
			}
			editors.Clear();
			base.Dispose();
		}
	}
}

namespace LANRITEC.GUI
{
	/// <summary>
	/// Adds the actions of an editor type to the workbench menus and tool bars; told which
	/// editor of its type is active.
	/// </summary>
	public interface IEditorActionBarContributor : IDisposable
	{
		void Init(LANRITEC.GUI.Actions.IActionBars bars);
		IEditor ActiveEditor { set; }
	}
}
