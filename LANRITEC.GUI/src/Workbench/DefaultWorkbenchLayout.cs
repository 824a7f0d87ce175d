using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using WeifenLuo.WinFormsUI.Docking;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.Util;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Progress;

using Registry        = LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// This class implements the Visual arangement of Editors and Views
	/// for the default IDE shell. Views are arranged in a docking arrangement,
	/// and editors are in tabbed notepad-style views in the center of the workbench.
	/// 
	/// In this layout, editors will always be located in the center, and will be
	/// the topmost layer.
	/// </summary>
	class DefaultWorkbenchLayout : LayoutBase
	{
		/// <summary>
		/// Action sets flagged as initially visible are collected here, but nothing is activated
		/// until Init calls UpdateActionSets, so the menu and tool managers must exist first.
		/// </summary>
		public DefaultWorkbenchLayout(IWorkbench workbench) : base(workbench)
		{
			this.actionBarConfigurer = new LayoutActionBarConfigurer(this);
			this.menuBar = new LayoutMenuManager();
			this.toolManager = new LANRITEC.GUI.Internal.ToolManager();
			this.statusBar = new StatusBarManager();
			this.actionSwitcher = new LayoutActionSwitcher(this);
			this.layoutActionBuilder = new LayoutActionBuilder(this);

			// iterate through all potential action sets and see
			// if we need to enable the action set by asking the
			// action set registry
			IActionSetDescriptor[] actionSets = GUIPlugin.Instance.GetActionSetRegistry().ActionSets;
			foreach (IActionSetDescriptor actionSet in actionSets)
			{
				if (actionSet.IsInitiallyVisible)
					visibleActionSets.Add(actionSet);
			}				
		}

		protected const string xmlWorkbenchLayoutFile = "workbench-layout.xml";
		protected const string xmlViewStateFile       = "view-state.xml";
		private IWorkbenchPart activePart;
		/// <summary>
		/// While an editor closes, the docking events its close raises activate nothing: the next
		/// part is activated once the editor is closed, after its PartClosed.
		/// </summary>
		private bool closingEditor;

		// UI Controls
		protected DockPanel             dockingManager;
		protected ToolStripPanel        commandBarManager;

		// we save UI representation for each view
		protected Hashtable viewHash = new Hashtable();

		// contains empty content for init visible views
		// this is used for persistence
		protected Hashtable emptyContents = new Hashtable();

		// the editor manager handles all open editors
		public EditorManager editorManager;

		private WorkbenchActionBuilder workbenchActionBuilder;
		private LayoutActionBuilder layoutActionBuilder;
		private LayoutActionBarConfigurer actionBarConfigurer;
		private ToolManager toolManager;
		private LayoutMenuManager menuBar;
		private StatusBarManager statusBar;
		private LayoutActionSwitcher actionSwitcher;
		private ArrayList visibleActionSets = new ArrayList();

		/// <summary>
		/// Inits the Workbench layout and performs additional GUI init. 
		/// </summary>
		public override void Init() 
		{
			// Setup and initialize GUI
			InitializeComponents(this.WorkbenchForm);

			// The editor manager needs the docking panel, so it can only be created after
			// InitializeComponents has built it.
			editorManager = new EditorManager(this, dockingManager);
			editorManager.ActiveEditorChanged += new EventHandler(EditorManager_ActiveEditorChanged);

			// distribute control of the command bar manager
			this.toolManager.Control = this.commandBarManager;

			// Layout stays suspended while menus and action bars are filled, so the form lays out
			// once at ResumeLayout instead of after every added item.
			this.WorkbenchForm.SuspendLayout();

			// Fill actionbars. The workbench may 
			// add groups to the configurer
			FillActionBars(this.actionBarConfigurer);

			// Setup menu
			MenuStrip menuControl = this.menuBar.Control;
			// The menu strip is added after the tool strip panel, and Windows Forms docks later
			// controls further out, so the menu ends up above the toolbars.
			menuControl.Dock = DockStyle.Top;
			this.WorkbenchForm.Controls.Add(menuControl);

			// Update action set
			UpdateActionSets();

			this.WorkbenchForm.ResumeLayout(true);
		}

		/// <summary>
		/// Creates and initializes all GUI components.
		/// </summary>
		private void InitializeComponents(Form form)
		{
			// Setup and initialize GUI
			form.SuspendLayout();
			// Clears whatever the form already holds, so calling this again replaces the controls
			// rather than adding a second set.
			form.Controls.Clear();

			// Init docking manager and integrate into form.
			this.dockingManager = new DockPanel();
			this.dockingManager.ActiveAutoHideContent = null;
			this.dockingManager.Dock = DockStyle.Fill;
			this.dockingManager.DocumentStyle            = DocumentStyle.DockingWindow;
			this.dockingManager.ActiveContentChanged += new EventHandler(this.DockingManager_ActiveContentChanged);
			this.dockingManager.ContentAdded         += new EventHandler<DockContentEventArgs>(this.DockingManager_ContentAdded);
			this.dockingManager.ContentRemoved       += new EventHandler<DockContentEventArgs>(this.DockingManager_ContentRemoved);
		
			// Controls are docked in reverse order of addition, so the fill panel is added first
			// and ends up inside the toolbar panel and status bar added after it.
			form.Controls.Add(this.dockingManager);

			// This sets the underlaying windows style to
			// a rendering that best fits the operation system.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
				Environment.OSVersion.Version.Major == 5 &&
				Environment.OSVersion.Version.Minor == 0)
				// windows 2000: use professional rendering
				ToolStripManager.RenderMode = ToolStripManagerRenderMode.Professional;
			else
				// otherwise use system default
				ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;
		
			// Setup commandbar panel
			this.commandBarManager = new ToolStripPanel();
			this.commandBarManager.Dock = DockStyle.Top;
			form.Controls.Add(this.commandBarManager);

			this.dockingManager.ShowDocumentIcon = true;
			this.dockingManager.BackColor = SystemColors.ControlLight;

			this.statusBar.Control.Dock = DockStyle.Bottom;
			form.Controls.Add(this.statusBar.Control);

			form.ResumeLayout(true);
		}
	
		#region ILayout Members

		public override IActionBarConfigurer ActionBarConfigurer 
		{ get { return actionBarConfigurer; } }

		/// <summary>
		/// Returns the active part.
		/// </summary>
		public override IWorkbenchPart ActivePart
		{ get { return this.activePart; } }

		/// <summary>
		/// Activates a view or an editor.
		/// </summary>
		/// <param name="part">IView or IEditor object</param>
		public override void Activate(IWorkbenchPart part)
		{
			if (part == null)
				return;
  
			// A part that is both an IView and an IEditor is handled by both branches, view first.
			if (part != null && part is IView)
				ActivateView(part as IView);
				
			if (part != null && part is IEditor)
				ActivateEditor(part as IEditor);
		}

		/// <summary>
		/// Gets a view by its ID.
		/// </summary>
		/// <param name="viewId">View ID</param>
		/// <returns>IView object</returns>
		public override IView GetView(string viewId)
		{ return GetViewFactory().GetView(viewId); }

		/// <summary>
		/// Gets all open views.
		/// </summary>
		public override IView[] Views
		{ get { return GetViewFactory().GetViews(); } }
	
		/// <summary>
		/// Opens a view by its ID and sets focus on it.
		/// </summary>
		/// <param name="viewId">View ID</param>
		public override void ShowView(string viewId)
		{
			IView view = CreateView(viewId);
		
			ActivateView(view);
		}

		/// <summary>
		/// Hides a view.
		/// </summary>
		/// <param name="view">View object</param>
		public override void HideView(IView view)
		{
			if (view == null)
				return;

			// Only views that already have a wrapper in viewHash can be hidden; a view that was
			// never shown is ignored.
			DockContent content = this.viewHash[view] as DockContent;
			if (content != null)
				content.Hide();
		}
		
		/// <summary>
		/// Tries to create a view by finding it in the registry and then
		/// initializing it.
		/// </summary>
		protected IView CreateView(string viewId)
		{
			IView view = null;
			
			// An existing view instance is reused; a new one is created only when the factory does
			// not know the id yet.
			if (GetViewFactory().IsView(viewId))
				view = GetViewFactory().GetView(viewId);
			else
			{
				try
				{
					view = GetViewFactory().CreateView(viewId);
				}
				catch(LANRITEC.Core.Runtime.CoreException ce)
				{
					GUIPlugin.Log("Could not activate view", ce.Status);
					// A creation failure is logged and yields null, so callers such as ShowView
					// and CreateViewForContent must accept a null view.
					return null;
				}
			}

			return view;
		}
	
		/// <summary>
		/// Creates a content for a view and binds them together.
		/// </summary>
		ViewContentWrapper CreateContent(IView view)
		{
			if (view == null)
				return null;

			// do we already have wrapper?
			if (viewHash[view] != null)
				return viewHash[view] as ViewContentWrapper;

			// Every view is expected to carry a ViewSite; the casts throw if it carries some other
			// site type.
			IViewDescriptor descriptor = ((ViewSite)view.ViewSite).ViewDescriptor;
			ViewContentWrapper content = CreateEmptyContent(descriptor);

			// The wrapper comes from emptyContents and has not yet been bound to a view, because a
			// bound wrapper would already be in viewHash.
			Assert.IsValid(!content.IsInitialized);
		
			// bind content to view
			content.SetViewInstance(view);
			viewHash[view] = content;
			// Once bound, the wrapper leaves the empty-contents table, so each descriptor sits in
			// at most one of the two tables.
			emptyContents.Remove(descriptor);

			// init view
			(view.ViewSite as ViewSite).ActionBars = 
				new ViewActionBars(this.ActionBars, content);

			view.InitializeUIComponents();
			content.InitializeUI();

			return content;
		}
	
		/// <summary>
		/// Creates an empty content for a view -> Used for persistence
		/// </summary>
		private ViewContentWrapper CreateEmptyContent(IViewDescriptor viewDescriptor)
		{
			if (viewDescriptor == null)
				return null;
			else if (emptyContents.Contains(viewDescriptor))
				return emptyContents[viewDescriptor] as ViewContentWrapper;
			else 
			{
				ViewContentWrapper content = new ViewContentWrapper(viewDescriptor);
				emptyContents[viewDescriptor] = content;
				return content;
			}
		}

		/// <summary>
		/// Creates a view for a restored placeholder wrapper only when that wrapper becomes
		/// visible; hidden placeholders stay empty.
		/// </summary>
		private IView CreateViewForContent(ViewContentWrapper viewContent)
		{
			IView view = viewContent.WrappedView;
			if (view != null || !viewContent.Visible)
				return view;

			// try to create view
			view = CreateView(viewContent.Descriptor.Identifier);
			
			if (view != null)
			{
				CreateContent(view);
				PartEventArgs e = new PartEventArgs(view);
				OnPartOpened(e);
				// A restored placeholder became the active content before it had a view.
				if (dockingManager.ActiveContent == viewContent)
					SetActivePart(view);
			}
			else
			{
				// creation failed => remove from empty contents
				emptyContents.Remove(viewContent.Descriptor);
			}

			return view;
		}

		/// <summary>
		/// Activates a view.
		/// </summary>
		/// <param name="view">View object</param>
		protected void ActivateView(IView view)
		{
			if (view == null)
				return;

			ViewContentWrapper content = CreateContent(view);
			Assert.IsNotNull(content);

			// Show on a wrapper that is not yet docked adds it to the panel, which raises
			// ContentAdded and ActiveContentChanged.
			content.Show(dockingManager);
		}

		/// <summary>
		/// Returns the active editor.
		/// </summary>
		public override IEditor ActiveEditor
		{ get { return this.activeEditor; } }
		private IEditor activeEditor = null;

		/// <summary>
		/// Sets the Active Editor at the velry last moment 
		/// before the active part is set. This ensures that
		/// action handlers have been updated.
		/// </summary>
		private void SetActiveEditor(IEditor editor)
		{
			this.activeEditor = editor;
			Trace("ActiveEditor", this.activeEditor);
		}

		/// <summary>
		/// Returns all opened editors.
		/// </summary>
		public override IEditor[] Editors
		{
			get { return this.editorManager.Editors; }
		}
		
		/// <summary>
		/// Returns all dirty editors.
		/// </summary>
		public override IEditor[] DirtyEditors
		{
			get { return this.editorManager.DirtyEditors; }
		}

		/// <summary>
		/// Returns the matching IEditor object of an IEditorInput.
		/// </summary>
		/// <param name="input">IEditorInput</param>
		/// <returns>IEditor</returns>
		public override IEditor GetEditor(IEditorInput input)
		{
			return this.editorManager.GetEditor(input);
		}

		/// <summary>
		/// Opens an editor.
		/// </summary>
		/// <param name="input">IEditorInput</param>
		/// <param name="editorId">Editor ID</param>
		/// <returns>IEditor object</returns>
		public override IEditor OpenEditor(IEditorInput input, string editorId)
		{
			Assert.IsNotNull(input);
			Assert.IsNotNull(editorId);

			IEditor editor = this.editorManager.OpenEditor(editorId, input);

			if (editor != null)
			{
				OnPartOpened(new PartEventArgs(editor));

				// Hidden editors are opened and reported, but they are never activated or brought
				// to the front.
				if (!((editor.Site as EditorSite).EditorDescriptor.Hidden))
				{
					Activate(editor);
				}
			}

			return editor;
		}

		/// <summary>
		/// Saves an editor.
		/// </summary>
		/// <param name="editor">IEditor object</param>
		/// <param name="confirm">If true, the user gets a save prompt on dirty editors</param>
		/// <returns>true, if the editor was saved, otherwise false</returns>
		public override bool SaveEditor(
			IEditor editor, bool confirm)
		{
			return this.editorManager.SaveEditor(editor, confirm);
		}

		/// <summary>
		/// Saves all editors.
		/// </summary>
		/// <param name="confirm">If true, the user gets a save prompt on dirty editors</param>
		/// <returns>true, if all editors were saved, otherwise false</returns>
		public override bool SaveAllEditors(bool confirm)
		{
			return this.editorManager.SaveAll(confirm);
		}

		/// <summary>
		/// Closes an editor.
		/// </summary>
		/// <param name="editor">IEditor object</param>
		/// <param name="save">true, if the editor should be saved before closing</param>
		/// <returns>true, if the editor was closed, otherwise false</returns>
		public override bool CloseEditor(IEditor editor,	bool save)
		{
			if (save)
			{
				// A failed or cancelled save stops the close and leaves the editor open.
				if (!this.editorManager.SaveEditor(editor, true))
					return false;
			}

			bool wasHidden = (editor.Site as EditorSite).EditorDescriptor.Hidden;
			// The part that was active stays so when another editor closes (a view whose action
			// closed it), unless the layout is being disposed; after the active editor the visible
			// editor becomes active.
			IWorkbenchPart oldActivePart = (ActivePart == editor) ? null : ActivePart;
			
			// The active part is cleared before closing, so the deactivate event fires while the
			// editor is still open; hidden editors were never active, so they skip this.
			if (!wasHidden)
				SetActivePart(null);
			
			closingEditor = true;
			editorManager.CloseEditor(editor);
			closingEditor = false;
			// Whichever part stays active, the editor in front (or none) is the active and top editor
			// now, not the closed one, as the listeners of PartClosed see.
			SetActiveEditor(editorManager.VisibleEditor);
			actionSwitcher.UpdateTopEditor(ActiveEditor);

			OnPartClosed(new PartEventArgs(editor));
			// The editor is disposed only after listeners have seen PartClosed.
			editor.Dispose();
			if (!wasHidden)
				SetActivePart(oldActivePart != null && !IsDisposing ? oldActivePart : editorManager.VisibleEditor);
			
			return true;
		}

		/// <summary>
		/// Closes all editors.
		/// </summary>
		/// <param name="save">If true, all editors are saved before closing.</param>
		/// <returns>true, if all editors were closed, otherwise false</returns>
		public override bool CloseAllEditors(bool save)
		{
			if (save)
			{
				if (!this.editorManager.SaveAll(true))
					return false;
			}

			this.dockingManager.SuspendLayout(true);

			// The array is copied first because CloseEditor changes the manager's editor list
			// while the loop runs.
			IEditor[] editors = this.editorManager.Editors;
			foreach (IEditor editor in editors)
			{
				CloseEditor(editor, false);
			}

			this.dockingManager.ResumeLayout(true, true);

			return true;
		}
		
		protected void ActivateEditor(IEditor editor)
		{
			this.editorManager.VisibleEditor = editor;
		}

		#endregion

		/// <summary>
		/// Disposes the layout and all its parts.
		/// </summary>
		public override void Dispose()
		{
			// Guards against a second Dispose; the event handlers also check IsDisposing, so they
			// ignore the docking events raised while tearing down.
			if (this.IsDisposing)
				return;
			this.IsDisposing = true;

			// Every wrapper in viewHash is bound to a view, so WrappedView and its action bars are
			// expected to be present here.
			foreach (ViewContentWrapper content in this.viewHash.Values)
			{
				ViewActionBars viewBars = 
					content.WrappedView.ViewSite.ActionBars as ViewActionBars;
				viewBars.Dispose();
			}

			viewHash.Clear();
			
			// close all editors first
			this.CloseAllEditors(false);

			if (this.layoutActionBuilder!= null)
				this.layoutActionBuilder.ClearActionSet();
			this.layoutActionBuilder = null;

			if (this.menuBar != null)
				this.menuBar.Dispose();
			this.menuBar = null;

			if (this.toolManager != null)
				this.toolManager.Dispose();
			this.toolManager = null;

			if (this.statusBar != null)
				this.statusBar.Dispose();
			this.statusBar = null;

			if (this.editorManager != null)
				this.editorManager.Dispose();
			this.editorManager = null;

			this.dockingManager = null;
			GetViewFactory().Dispose();

			base.Dispose ();
		}

		/// <summary>
		/// Saves the state of the layout.
		/// </summary>
		/// <param name="memento">Preferences object</param>
		/// <returns>IStatus object</returns>
		public override IStatus SaveState(IPreferences memento)	
		{
			// Tell tool manager to save its state.
			this.toolManager.SaveState();

			// Write out the workbench look
			string layoutFile = 
				Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlWorkbenchLayoutFile).ToOSString();
			// The dock layout file and the view state file are written separately; restoring uses
			// both.
			dockingManager.SaveAsXml(layoutFile, Encoding.UTF8);
			
			string viewFile = 
				Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlViewStateFile).ToOSString();
			try
			{
				XmlDocument doc = new XmlDocument();
				// Each view's state is written under a single states root element.
				doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><states></states>");
				// The status returned here is not used; any failure while saving view state is
				// swallowed by the catches below.
				IStatus status = GetViewFactory().SaveState(doc.DocumentElement);
				doc.Save(viewFile);
			}
			catch(XmlException) {}
			catch(IOException) {}
			catch(Exception) {}

			return base.SaveState(memento);
		}
	   
		/// <summary>
		/// Restores layout state from a Preferences.
		/// </summary>
		/// <param name="memento">Preferences to restore from</param>
		/// <returns>IStatus object</returns>
		public override IStatus RestoreState(IReadOnlyPreferences memento)
		{
			// Restore view states
			string viewFile =
				Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlViewStateFile).ToOSString();
			try
			{
				XmlDocument doc = new XmlDocument();
				// Clearing the resolver stops the loader from fetching external entities or DTDs
				// named in the state file.
				doc.XmlResolver = null;
				doc.Load(viewFile);
				// View states are restored before the dock layout, so views created during layout
				// loading can find their saved state.
				GetViewFactory().RestoreState(doc.DocumentElement);
			}
			catch(XmlException) {}
			catch(IOException) {}
			catch(Exception) {}

			// Restore workbench look
			string layoutFile =
				Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlWorkbenchLayoutFile).ToOSString();

			if (System.IO.File.Exists(layoutFile))
			{
				try
				{
					// Each persisted content string is mapped back to a placeholder wrapper; real
					// views are created only when a wrapper becomes visible.
					dockingManager.LoadFromXml(layoutFile,
						new DeserializeDockContent(GetContentFromPersistString));
				}
				catch(Exception e)
				{
					// exceptions are thrown at certain stages of 
					// deserialized string-content-restoration
					GUIPlugin.Log(new Status(StatusSeverities.WARNING,
						"LANRITEC.GUI",
						0, "Cannot load layout file",
						e));
				}
			}

			return base.RestoreState(memento);	
		}

		#region Global Markers

		/// <summary>
		/// Tries to find a view descriptor by its persistence string, which is
		/// a view ID, and returns an empty content for it.
		/// </summary>
		/// <param name="persistString">Persistence String</param>
		/// <returns>returns a new dock content if given persistString is view persist string</returns>
		private IDockContent GetContentFromPersistString(string persistString)
		{
			// Strings set to 'None' represent an known, but uninitialized view,
			// so no IDockContent shall be created.

			if ("None".Equals(persistString))
				return null;

			// Try to find view
			Registry.IViewRegistry viewReg = 
				GUIPlugin.Instance.GetViewRegistry();
			// Persist strings are view ids; ids no longer in the registry yield null and are
			// dropped from the layout.
			Registry.IViewDescriptor viewDesc = 
				viewReg.Find(persistString);

			if (viewDesc != null)
				return CreateEmptyContent(viewDesc);

			return null;
		}

		private void DockingManager_ActiveContentChanged(object sender, EventArgs e)
		{
			if (IsDisposing || closingEditor)
				return;

			// Contents that are neither view nor editor wrappers leave the active part unchanged.
			DockContent content = dockingManager.ActiveContent as
				DockContent;

			if (content != null)
			{
				if(content is ViewContentWrapper)
					SetActivePart((content as ViewContentWrapper).WrappedView);
				if(content is EditorContentWrapper)
					SetActivePart((content as EditorContentWrapper).WrappedEditor);
			}
		}
		
		private void DockingManager_ContentAdded(object sender, DockContentEventArgs e)
		{
			if (IsDisposing)
				return;

			DockContent content = e.Content as DockContent;
			Assert.IsNotNull(content);
			
			// Every added content is watched for visibility, which is what turns restored
			// placeholders into real views.
			content.VisibleChanged += new EventHandler(Content_VisibleChanged);

			// only fire events if initialized
			ViewContentWrapper viewContent = content as ViewContentWrapper;
			// Placeholder wrappers have no view yet, so their open event is raised later by
			// CreateViewForContent.
			if (viewContent != null && viewContent.IsInitialized)
			{
				PartEventArgs pe = new PartEventArgs(viewContent.WrappedView);
				OnPartOpened(pe);
			}
		}
		
		private void DockingManager_ContentRemoved(object sender, DockContentEventArgs e)
		{
			if (IsDisposing)
				return;

			DockContent content = e.Content as DockContent;
			// Removing a handler needs an equal delegate, and a new delegate for the same method
			// and instance counts as equal.
			content.VisibleChanged -= new EventHandler(Content_VisibleChanged);

			// only fire events if initialized
			ViewContentWrapper viewContent = content as ViewContentWrapper;
			if (viewContent != null && viewContent.IsInitialized)
			{
				PartEventArgs pe = new PartEventArgs(viewContent.WrappedView);
				OnPartClosed(pe);
			}			
			
			// Give focus to active document (otherwise the focus would be
			// NULL and thus could not handle global actions)
			if (dockingManager != null)
			{
				// Without focus on a document, global actions would have no focused target after a
				// tool window closes.
				content = dockingManager.ActiveDocument as DockContent;
				if (content != null && !content.IsDisposed)
					content.Focus();
			}
		}

		private void Content_VisibleChanged(object sender, EventArgs e)
		{
			if (IsDisposing)
				return;

			// check sender
			DockContent content = sender as DockContent;
			if (content == null) 
				return;
			
			// expand empty content if necessary
			IWorkbenchPart part = null;
			if (content is ViewContentWrapper)
				part = CreateViewForContent(content as ViewContentWrapper);
			if (content is EditorContentWrapper)
				part = (content as EditorContentWrapper).WrappedEditor;
	
			if (part == null)
				return;

			// fire event
			PartEventArgs pe = new PartEventArgs(part);
			if (content.Visible)
				OnPartVisible(pe);
			else OnPartHidden(pe);
		}
		
		private void EditorManager_ActiveEditorChanged(object sender, EventArgs e)
		{
			// check if hiding is needed.
			if (this.IsDisposing || closingEditor)
				return;

			// manage top enabled editor
			SetActivePart(editorManager.VisibleEditor);

			// Manage window activity
			SetActiveEditor(editorManager.VisibleEditor);

			// Switch
			actionSwitcher.UpdateTopEditor(ActiveEditor);
		}

		#endregion

		#region Action Bars Ccode Migrated From WorkbenchWindow
		// migrated from CachedWorkbenchWindow

		internal IMenuManager MenuManager
		{ get { return this.menuBar; } }

		internal IStatusBarManager StatusBarManager
		{	get { return this.statusBar; } }

		/// <summary>
		/// This always returns null.
		/// </summary>
		internal IToolBarManager ToolBarManager
		{ get { return null; /* not needed */ } }

		/// <summary>
		/// Updates all generic action bars.
		/// </summary>
		internal void UpdateActionBars()
		{
			this.ToolManager.Update(false);
			// The menus whose items changed are made again now, not only when they drop down, so
			// their shortcut keys (F2 of Edit > Rename) work from the start.
			this.MenuManager.UpdateAll(false);
		}

		#endregion

		#region Action Sets - Migrated from CachedWorkbenchWindow

		/// <summary>
		/// Updates action sets.
		/// </summary>
		internal void UpdateActionSets()
		{
			// Activate the visible action sets ...
			this.layoutActionBuilder.ActivateActionSets(visibleActionSets);

			// Update window ...
			UpdateActionBars();
		}

		internal void ShowActionSet(IActionSetDescriptor actionSetDescriptor)
		{
			// The list is kept free of duplicates; the change takes effect only at the next
			// UpdateActionSets.
			if (!visibleActionSets.Contains(actionSetDescriptor))
				visibleActionSets.Add(actionSetDescriptor);
		}

		internal void HideActionSet(IActionSetDescriptor actionSetDescriptor)
		{
			visibleActionSets.Remove(actionSetDescriptor);
		}

 		#endregion

		# region GUI Elements Migrated From CachedWorkbenchWindow

		/// <summary>
		/// Returns the tool manager for this workbench window.
		/// </summary>
		internal ToolManager ToolManager
		{ get { return this.toolManager; } }

		// Migrated from CachedWorkbenchWindow:

		/// <summary>
		/// Register an action as a global action. A global action can be active
		/// even when a part has an action bar contribution.
		/// </summary>
		internal void RegisterGlobalAction(IAction action)
		{ /* nothing to do yet */ }

		#endregion

		internal override bool IsWorkbenchToolItemId(string toolItemId)
		{
			return this.actionBarConfigurer.ContainsToolItem(toolItemId);
		}

		internal void FillActionBars(IActionBarConfigurer configurer)
		{
			// Create and contribute the workbench actions to the action bars
			if (this.workbenchActionBuilder == null)
				this.workbenchActionBuilder = 
					new WorkbenchActionBuilder(this.Workbench);
			this.workbenchActionBuilder.CreateAndPopulateAction(configurer);
		}

		/// <summary>
		/// Returns the action bars for this window.
		/// </summary>
		internal IActionBars ActionBars
		{ 
			get {
				
				if (this.actionBars == null)
					this.actionBars = new LayoutActionBars(this);
				
				return actionBars; 
			}
		}
		private IActionBars actionBars = null;

		/// <summary>
		/// Sets the active part. Used by both ActivateView and 
		/// ActivateEditor. Also fires events.
		/// </summary>
		private void SetActivePart(IWorkbenchPart part)
		{
			// Setting the same part again is a no-op, so no duplicate deactivate or activate
			// events are fired.
			if (activePart == part)
				return;

			if (activePart != null)
				OnPartDeactivated(new PartEventArgs(activePart));
			activePart = part;

			if (activePart is IEditor)
				this.SetActiveEditor(activePart as IEditor);

			if (activePart != null)
				OnPartActivated(new PartEventArgs(activePart));

			// Do not update if we're shutting down!
			if (IsDisposing)
				return;

			// Action handlers are switched before the part takes focus.
			actionSwitcher.UpdateActivePart(activePart);
			
			// now: give focus to new part
			if (activePart != null)
				activePart.Activate();
		}
	}
}
