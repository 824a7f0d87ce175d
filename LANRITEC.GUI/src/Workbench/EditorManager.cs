using System;
using System.Collections;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.Util;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Opens, saves and closes the editors of the layout. Each editor is shown as a document of
	/// the dock panel (unless its descriptor is hidden); editors of one type share one set of
	/// action bars with the type's action bar contributor.
	/// </summary>
	internal class EditorManager : IDisposable
	{
		private DefaultWorkbenchLayout layout;
		private DockPanel dockPanel;
		private ArrayList editors = new ArrayList();
		private Hashtable wrappers = new Hashtable();
		private Hashtable actionBarsByType = new Hashtable();
		private IEditor visibleEditor;

		public EditorManager(DefaultWorkbenchLayout layout, DockPanel dockPanel)
		{
			this.layout = layout;
			this.dockPanel = dockPanel;
			dockPanel.ActiveDocumentChanged += new EventHandler(DockPanel_ActiveDocumentChanged);
		}

		/// <summary>
		/// Raised when another editor comes to the front.
		/// </summary>
		public event EventHandler ActiveEditorChanged;

		public IEditor[] Editors
		{
			get { return (IEditor[])editors.ToArray(typeof(IEditor)); }
		}

		public IEditor[] DirtyEditors
		{
			get
			{
				ArrayList dirty = new ArrayList();
				foreach (IEditor editor in editors)
				{
					if (editor.IsDirty)
						dirty.Add(editor);
				}
				return (IEditor[])dirty.ToArray(typeof(IEditor));
			}
		}

		/// <summary>
		/// The open editor of the input, or null.
		/// </summary>
		public IEditor GetEditor(IEditorInput input)
		{
			foreach (IEditor editor in editors)
			{
				if (input != null && input.Equals(editor.EditorInput))
					return editor;
			}
			return null;
		}

		/// <summary>
		/// The editor shown in front; setting it brings that editor's document to the front.
		/// </summary>
		public IEditor VisibleEditor
		{
			get { return visibleEditor; }
			set
			{
				EditorContentWrapper wrapper = value == null ? null : wrappers[value] as EditorContentWrapper;
				if (wrapper != null && !wrapper.IsDisposed)
					wrapper.Show(dockPanel);
				SetVisibleEditor(value);
			}
		}

		private void SetVisibleEditor(IEditor editor)
		{
			if (visibleEditor == editor)
				return;
			visibleEditor = editor;
			if (ActiveEditorChanged != null)
				ActiveEditorChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Opens the input with the editor of the given id, or returns the editor that already
		/// shows the input.
		/// </summary>
		public IEditor OpenEditor(string editorId, IEditorInput input)
		{
			IEditor editor = GetEditor(input);
			if (editor != null)
				return editor;

			EditorDescriptor desc = GUIPlugin.Instance.GetEditorRegistry().FindEditor(editorId) as EditorDescriptor;
			if (desc == null)
				throw new CoreException(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0, "No editor registered with id: " + editorId, null));

			editor = GUIPlugin.CreateObject(desc.ConfigurationElement, "class") as IEditor;
			if (editor == null)
				throw new CoreException(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0, "Could not create the editor: " + editorId, null));

			EditorSite site = new EditorSite(editor, layout, desc);
			site.ActionBars = GetActionBars(desc);
			editor.Init(site, input);
			editor.InitializeUIComponents();
			editors.Add(editor);

			if (!desc.Hidden)
			{
				EditorContentWrapper wrapper = new EditorContentWrapper(editor);
				wrapper.InitializeComponent();
				wrapper.Initialize();
				wrapper.FormClosing += new FormClosingEventHandler(Wrapper_FormClosing);
				wrappers[editor] = wrapper;
				wrapper.Show(dockPanel);
			}
			return editor;
		}

		/// <summary>
		/// The shared action bars of the editor's type, made (with the type's contributor) when the
		/// first editor of the type opens.
		/// </summary>
		private EditorActionBars GetActionBars(EditorDescriptor desc)
		{
			EditorActionBars bars = actionBarsByType[desc.Identifier] as EditorActionBars;
			if (bars == null)
			{
				bars = new EditorActionBars(layout.ActionBars, layout, desc.Identifier);
				IEditorActionBarContributor contributor = desc.CreateActionBarContributor();
				if (contributor != null)
				{
					bars.EditorContributor = contributor;
					contributor.Init(bars);
				}
				// Menus and actions other plug-ins contribute to this editor type (EditorActions).
				new EditorActionBuilder().ReadActionExtensions(desc.Identifier, bars);
				ToolItemMultiToolManager tools = bars.ToolBarManager as ToolItemMultiToolManager;
				if (tools != null)
					tools.CreateToolContributionItems();
				actionBarsByType[desc.Identifier] = bars;
			}
			bars.AddRef();
			return bars;
		}

		private void ReleaseActionBars(IEditor editor)
		{
			EditorActionBars bars = editor.EditorSite == null ? null : editor.EditorSite.ActionBars as EditorActionBars;
			if (bars == null)
				return;
			bars.RemoveRef();
			if (bars.Ref <= 0)
			{
				actionBarsByType.Remove(bars.EditorType);
				bars.Deactivate(true);
				bars.Dispose();
				// The tool bars of the editor type leave the tool bar panel with its last editor: its
				// manager registered more than one item of the type's id.
				while (layout.ToolManager.Remove(bars.EditorType) != null)
				{
				}
				layout.ToolManager.Update(true);
			}
		}

		#region Saving

		/// <summary>
		/// Saves the editor if it is dirty; with confirm the user is asked first. False when the
		/// user cancelled or saving failed.
		/// </summary>
		public bool SaveEditor(IEditor editor, bool confirm)
		{
			if (!editor.IsDirty)
				return true;
			if (confirm)
			{
				DialogResult answer = MessageBox.Show(layout.WorkbenchForm,
					"'" + editor.Title + "' has been modified. Save changes?", layout.WorkbenchForm.Text,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (answer == DialogResult.Cancel)
					return false;
				if (answer == DialogResult.No)
					return true;
			}
			return DoSave(editor);
		}

		/// <summary>
		/// Saves all dirty editors; with confirm the user picks which ones. An editor that an earlier
		/// save left clean is not saved again (a model file's save writes the shapes of all its
		/// diagram editors, so the file is written and its backups turned over once).
		/// </summary>
		public bool SaveAll(bool confirm)
		{
			IEditor[] dirty = DirtyEditors;
			if (dirty.Length == 0)
				return true;
			if (!confirm)
			{
				foreach (IEditor editor in dirty)
				{
					if (!SaveEditor(editor, false))
						return false;
				}
				return true;
			}
			if (dirty.Length == 1)
				return SaveEditor(dirty[0], true);
			SaveMultipleFilesDialog dialog = new SaveMultipleFilesDialog();
			string[] names = new string[dirty.Length];
			int[] all = new int[dirty.Length];
			for (int i = 0; i < dirty.Length; i++)
			{
				names[i] = dirty[i].Title;
				all[i] = i;
			}
			dialog.Files = names;
			// Every modified editor starts selected, so Save unchanged saves them all.
			dialog.SelectedIndices = all;
			DialogResult result = dialog.ShowDialog(layout.WorkbenchForm);
			if (result == DialogResult.Cancel)
				return false;
			if (result == DialogResult.No)
				return true;
			foreach (int index in dialog.SelectedIndices)
			{
				if (!SaveEditor(dirty[index], false))
					return false;
			}
			return true;
		}

		private bool DoSave(IEditor editor)
		{
			try
			{
				editor.DoSave(new NullProgressMonitor());
				return !editor.IsDirty;
			}
			catch (Exception e)
			{
				GUIPlugin.Log(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0, "Could not save " + editor.Title, e));
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Removes the editor and its document; the caller disposes the editor.
		/// </summary>
		public void CloseEditor(IEditor editor)
		{
			editors.Remove(editor);
			EditorContentWrapper wrapper = wrappers[editor] as EditorContentWrapper;
			wrappers.Remove(editor);
			if (wrapper != null && !wrapper.IsDisposed)
			{
				wrapper.IsClosing = true;
				wrapper.Close();
			}
			ReleaseActionBars(editor);
			if (editor.Site is IDisposable)
				((IDisposable)editor.Site).Dispose();
			if (visibleEditor == editor)
				SetVisibleEditor(ActiveDocumentEditor);
		}

		private IEditor ActiveDocumentEditor
		{
			get
			{
				EditorContentWrapper wrapper = dockPanel == null ? null : dockPanel.ActiveDocument as EditorContentWrapper;
				return wrapper == null || wrapper.IsDisposed ? null : wrapper.WrappedEditor;
			}
		}

		private void Wrapper_FormClosing(object sender, FormClosingEventArgs e)
		{
			EditorContentWrapper wrapper = (EditorContentWrapper)sender;
			if (wrapper.IsClosing)
				return;
			// Closing the document from its tab goes through the layout, which asks to save.
			e.Cancel = true;
			layout.CloseEditor(wrapper.WrappedEditor, true);
		}

		private void DockPanel_ActiveDocumentChanged(object sender, EventArgs e)
		{
			if (layout.IsDisposing)
				return;
			IEditor editor = ActiveDocumentEditor;
			if (editor != null)
				SetVisibleEditor(editor);
		}

		public void Dispose()
		{
			if (dockPanel != null)
				dockPanel.ActiveDocumentChanged -= new EventHandler(DockPanel_ActiveDocumentChanged);
			foreach (EditorActionBars bars in actionBarsByType.Values)
				bars.Dispose();
			actionBarsByType.Clear();
			dockPanel = null;
		}
	}
}
