/*
 * Presents the workspace as a tree in a dockable view, opens the selected item in an editor, and
 * handles inline renaming of diagram objects and workspace files. The constructor builds the
 * viewer and registers the first instance as the shared singleton. Init then sets the workspace as
 * the tree input and subscribes to its add, remove and modify events, and InitializeUIComponents
 * attaches the context menu and the global clipboard, rename, refresh, find and replace handlers.
 * Workspace and file events can arrive on any thread, so each handler first re-invokes itself on
 * the control's thread. Dispose undoes these subscriptions and clears the singleton.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using LANRITEC.GUI.Actions;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Editors;

using LANRITEC.Util;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Command;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.StructuredFile;

using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Views.Registration;

namespace LANRITEC.GUI.Views.Navigator
{
    /// <summary>
    /// Summary description for ResourceNavigator.
    /// </summary>
    public class ResourceNavigator : View, ITextEditProvider
    {
        /// <summary>
        /// The view's id in the workbench.
        /// </summary>
        public const string ID = "LANRITEC.GUI.Views.Navigator";

        /// <summary>
        /// Computed once and used by OnValidating to strip characters that cannot appear in a file
        /// name.
        /// </summary>
        static readonly public char[] InvalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
        /// <summary>
        /// Holds the first navigator constructed; Dispose clears it only when that same navigator
        /// is disposed.
        /// </summary>
        static private ResourceNavigator instance = null; // singleton
        static public ResourceNavigator Instance
        {
            get
            {
                // With no navigator open, the workbench shows it (its constructor registers
                // itself); only without a workbench layout is a navigator built here.
                if (instance == null)
                    GUIPlugin.Workbench.WorkbenchLayout.ShowView(ID);
                // Fallback for when ShowView did not construct a navigator, so the getter never
                // returns null.
                if (instance == null)
                    instance = new ResourceNavigator();
                return instance;
            }
        }

        /// <summary>
        /// Holds every global action handler added by AddRetargetHandlers, so
        /// RefreshRetargetedActions can update all of them together.
        /// </summary>
        private ArrayList			navigatorActions = new ArrayList(4);
        
        /// <summary>
        /// Stays null until Init creates it and loads the editors.
        /// </summary>
        private ProjectEditorManager projectEditorManager = null;
        private ResourceNavigatorViewer viewer = null;

        /// <summary>
        /// Only builds and wires the viewer; the tree gets its input and the workspace
        /// subscriptions later, in Init.
        /// </summary>
        public ResourceNavigator()
        {
            // A second navigator does not replace the registered singleton.
            if (instance == null)
            {
                instance = this;
            }
            viewer = new ResourceNavigatorViewer();
            viewer.ContentProvider = new BaseWorkbenchContentProvider();
            viewer.LabelProvider = new DecoratingLabelProvider(new WorkbenchImageListLabelProvider(),
                                                               GUIPlugin.Workbench.DecoratorManager as ILabelDecorator);
            // Routes the viewer's inline label editing to OnBeginEdit, OnValidating and
            // OnValidated below.
            viewer.EditProvider = this;
            viewer.Open += new OpenEventHandler(Viewer_Open);

            viewer.Sorter = new BPMN.NavigatorSorter();
            // Lets StructuredFileTypeManager_AfterOpen open or update an editor each time a
            // structured file is opened.
            ResourcesPlugin.StructuredFileTypeManager.AfterOpen += new StructuredFileEventHandler(StructuredFileTypeManager_AfterOpen);

            LoadProcessModelPreferences();

        }

        /// <summary>
        /// Reads each value only for its side effect, and swallows any exception so a preference
        /// failure cannot stop the view from being constructed.
        /// </summary>
        private void LoadProcessModelPreferences()
        {
            try
            {
                // Load preferences...
                IReadOnlyPreferences readOnlyPrefs = GUIPlugin.Workbench.Preferences;

                // Get the Process Model Preferences.
                string prefNode = "ProcessModel.Preferences";

                // Load, and ignore, some of the preferences to make sure
                // that default settings are created on the first startup.
                bool useOrgStructure = readOnlyPrefs.GetValue(prefNode, "OrganizationStructure", false);
                // 5 is the value used when the key is absent.
                int maxGenerations = readOnlyPrefs.GetValue(prefNode, "MaximumFileGenerations", 5);

                bool classicBPR = readOnlyPrefs.GetValue(prefNode, "ClassicBPR", true);
                // The value read for ClassicBPR is overwritten here, so only BoundaryVisible ends
                // up in the local; both reads still run.
                classicBPR = readOnlyPrefs.GetValue(prefNode, "BoundaryVisible", true);
            }
            catch (Exception)
            {
            }
        }

        public ProjectEditorManager ProjectEditorManager
        {
            get { return projectEditorManager; }
        }
        
        public TreeViewer Viewer
        {
            get { return viewer; }
        }

        public void Refresh()
        {
            viewer.Refresh();
        }

        public override Control Control
        {
            // Returns null after Dispose, because Dispose sets viewer to null.
            get { return viewer == null ? null : viewer.Control; }
        }

        /// <summary>
        /// Whether a call has to be sent to the thread that owns the navigator's control.
        /// </summary>
        public bool InvokeRequired
        {
            get { return viewer.Control.InvokeRequired; }
        }

        /// <summary>
        /// Runs the method on the thread that owns the navigator's control.
        /// </summary>
        public object Invoke(Delegate method, object[] args)
        {
            return viewer.Control.Invoke(method, args);
        }

        /// <summary>
        /// The order matters: the input is set before the subscriptions and before RestoreState, so
        /// the saved tree state is applied to the workspace root.
        /// </summary>
        public override void Init(IViewSite viewSite, XmlElement memento)
        {
            base.Init(viewSite, memento);

            // Makes the tree's selection visible to the rest of the workbench.
            viewSite.SelectionProvider = viewer;

            viewer.Input = ResourcesPlugin.Workspace; // root
            ResourcesPlugin.Workspace.AddEvent += new WorkspaceEventHandler(Workspace_AddEvent);
            ResourcesPlugin.Workspace.RemoveEvent += new WorkspaceEventHandler(Workspace_RemoveEvent);
            ResourcesPlugin.Workspace.ModifyEvent += new WorkspaceEventHandler(Workspace_ModifyEvent);

            projectEditorManager = new ProjectEditorManager();
            projectEditorManager.Init(); // load editors from config
            
            // The save-on-close hook is only attached when the workbench is a Windows Forms
            // window.
            if (GUIPlugin.Workbench is Form)
            {
                (GUIPlugin.Workbench as Form).Closed += new EventHandler(Workbench_Closed);
            }
            if (memento != null) viewer.RestoreState(memento); 
        }

        public override void SaveState(XmlElement memento)
        {
            // A null memento saves nothing, and base.SaveState is skipped as well.
            if (memento == null) return;
            viewer.SaveState(memento);
            base.SaveState(memento);
        }

        /// <summary>
        /// Runs after Init, because it needs ViewSite and the viewer's control. Command-line
        /// arguments are applied last, once the action handlers exist.
        /// </summary>
        public override void InitializeUIComponents()
        {
            // Set up context menu
            MenuManager contextMenu = new MenuManager();
            Control.ContextMenuStrip = contextMenu.CreateContextMenu();
            contextMenu.AboutToShow += new MenuAboutToShowHandler(ContextMenu_AboutToShow);
            ViewSite.RegisterContextMenu(contextMenu, viewer);

            AddRetargetHandlers();
            ViewsPlugin.Instance.ApplyCommandLineArguments(Platform.CommandLineArgs);
        }

        /// <summary>
        /// Runs every time the menu is about to show. It reads the global handlers for the five
        /// keys set in AddRetargetHandlers and groups them as Open, Clipboard (cut, copy, paste,
        /// delete in that order) and Rename. The Additions group is left empty here.
        /// </summary>
        private void ContextMenu_AboutToShow(object sender, IMenuManager menu)
        {
            IAction copyAction = (ViewSite.ActionBars as ActionBars).GetGlobalActionHandler("copy");
            IAction pasteAction = (ViewSite.ActionBars as ActionBars).GetGlobalActionHandler("paste");
            IAction cutAction = (ViewSite.ActionBars as ActionBars).GetGlobalActionHandler("cut");
            IAction deleteAction = (ViewSite.ActionBars as ActionBars).GetGlobalActionHandler("delete");
            IAction renameAction = (ViewSite.ActionBars as ActionBars).GetGlobalActionHandler("rename");

            // Built on each menu open from the current selection, so the Open item always applies
            // to what is selected now.
            OpenDiagramAction openDiagramAction = new OpenDiagramAction(viewer.Selection);
            menu.Add(new GroupMarkerItem("Open", true));
            menu.AppendToGroup("Open", new ActionItem(openDiagramAction));

            menu.Add(new GroupMarkerItem("Clipboard", true));
            menu.Add(new GroupMarkerItem("Rename", true));
            menu.Add(new GroupMarkerItem("Additions", true));
            menu.AppendToGroup("Clipboard", new ActionItem(cutAction));
            menu.AppendToGroup("Clipboard", new ActionItem(copyAction));
            menu.AppendToGroup("Clipboard", new ActionItem(pasteAction));
            menu.AppendToGroup("Clipboard", new ActionItem(deleteAction));
            menu.AppendToGroup("Rename", new ActionItem(renameAction));
        }

        /// <summary>
        /// Removes the selection handler that AddRetargetHandlers registered under the same view
        /// id, then drops the singleton so the next Instance call shows a fresh navigator.
        /// </summary>
        public override void Dispose()
        {
            Site.WorkbenchLayout.RemovePartSelectionChangedEventHandler("LANRITEC.GUI.Views.Navigator",
                                                       new PartSelectionChangedEventHandler(OnResourceNavigatorTreeSelectionChanged));
            // The workspace and file handlers use the viewer, so they leave with it.
            ResourcesPlugin.StructuredFileTypeManager.AfterOpen -= new StructuredFileEventHandler(StructuredFileTypeManager_AfterOpen);
            ResourcesPlugin.Workspace.AddEvent -= new WorkspaceEventHandler(Workspace_AddEvent);
            ResourcesPlugin.Workspace.RemoveEvent -= new WorkspaceEventHandler(Workspace_RemoveEvent);
            ResourcesPlugin.Workspace.ModifyEvent -= new WorkspaceEventHandler(Workspace_ModifyEvent);
            viewer.Dispose();
            viewer = null;
            if (instance == this)
                instance = null;
            base.Dispose();
        }

        /// <summary>
        /// Only an XmlWorkspace is saved, to its own URI; any other workspace type is left
        /// untouched.
        /// </summary>
        public void SaveWorkspaceAndProjects()
        {
            XmlWorkspace workspace = ResourcesPlugin.Workspace as XmlWorkspace;
            if (workspace != null)
                workspace.Save(workspace.URI, null);
        }

        /// <summary>
        /// Only the first selected element is opened, even when several are selected. Files go to
        /// an internal editor and otherwise to the shell, BPObjects go to their diagram editor, and
        /// anything else goes to the default editor registered for its type.
        /// </summary>
        private void Viewer_Open(object source, OpenEventArgs args)
        {
            IStructuredSelection selection = args.Selection as IStructuredSelection;
            if ((selection != null) && !selection.IsEmpty)
            {
                object obj = selection.FirstElement;
                if (obj != null)
                {
                    // Disposed in the finally block, so it ends even when opening an editor
                    // throws.
                    WaitOperation wOp = new WaitOperation();
                    try
                    {

                        IEditor editor = null;

                        if (obj is IFile)
                        {
                            IFile file = obj as IFile;
                            // A null result means no internal editor takes the file, which
                            // triggers the external launch below.
                            editor = EditorHelper.OpenEditor(file);
                            if (editor == null)
                            {
                                try
                                {
                                    // trying to open with external editor
                                    Process process = new Process();
                                    // UseShellExecute hands the file path to the operating system,
                                    // which starts whatever program is associated with the file.
                                    // The working directory is set to the file's folder.
                                    process.StartInfo.FileName = file.URI;
                                    process.StartInfo.WorkingDirectory = file.ParentFolder.URI;
                                    process.StartInfo.UseShellExecute = true;
                                    process.Start();
                                }
                                catch (Exception ex)
                                {
                                    // A launch failure is only written to the log; the user sees
                                    // no dialog.
                                    string message = string.Format("Error while trying to open {0} with external editor.", file.Name);
                                    ViewsPlugin.Log(new Status(StatusSeverities.Error,
                                                               "LANRITEC.GUI.Views", 0,
                                                               message, ex)
                                                   );
                                }
                            }
                        }
                        else if (obj is BPObject)
                        {
                            //Check configuration and trial status
                            if (TrialMonitor.Configuration() == TrialMonitor.RTCfg.C ||
                                TrialMonitor.Configuration() == TrialMonitor.RTCfg.H)
                            {
                                //Trial is expired?
                                if (TrialMonitor.IsExpired())
                                {
                                    // Under the two configurations checked above, an expired
                                    // status shows this message and no editor opens.
                                    MessageBox.Show(ViewsPlugin.Message.GetString("Eval.Expired.Msg"),
                                        ViewsPlugin.Message.GetString("Eval.Expired.Caption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    EditorHelper.OpenEditor(obj as BPObject);
                                }
                            }
                            else
                            {
                                EditorHelper.OpenEditor(obj as BPObject);
                            }
                        }
                        else
                        {
                            IEditorRegistry editorRegistry = GUIPlugin.Workbench.EditorRegistry;
                            // It gets the default editor registered for this extension
                            IEditorDescriptor e_desc = editorRegistry.GetDefaultEditor(obj.GetType().FullName);
                            // With no registered descriptor, nothing opens and the user gets no
                            // message.
                            if (e_desc != null)
                                GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new ObjectEditorInput(obj), e_desc.Identifier);
                        }
                    }
                    finally
                    {
                        if (wOp != null) ((IDisposable)wOp).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Saves the workspace when the main window closes, then unhooks itself so the save runs
        /// only once.
        /// </summary>
        private void Workbench_Closed(object sender, EventArgs e)
        {
            SaveWorkspaceAndProjects();
            Form workbenchForm = GUIPlugin.Workbench as Form;
            if (workbenchForm != null)
                workbenchForm.Closed -= new EventHandler(Workbench_Closed);
        }
        /// <summary>
        /// Registered for the navigator's part only, so action states follow this tree's selection.
        /// </summary>
        private void OnResourceNavigatorTreeSelectionChanged(object sender, PartSelectionChangedEventArgs args)
        {
            IStructuredSelection selection = args.Selection as IStructuredSelection;
            if (selection != null)
            {
                RefreshRetargetedActions();
            }

        }

        #region navigator edit support 

        /// <summary>
        /// ITextEditProvider.OnBeginEdit implementation.
        /// </summary>
        public void OnBeginEdit(object source, TextCancelEventArgs tce)
        {
            // Prefills the edit box with the current name. Sources that are neither named nodes
            // nor adaptable to an edit provider have their edit cancelled, so they cannot be
            // renamed inline.
            bool handled = false;
            if (source is BPObject)
            {
                handled = true;
                tce.Text = (source as BPObject).Name;
            }
            else if (source is IWorkspaceNode)
            {
                handled = true;
                tce.Text = (source as IWorkspaceNode).Name;
            }
            else if (source is IAdaptable)
            {
                ITextEditProvider adapter = (source as IAdaptable).GetAdapter(typeof(ITextEditProvider)) as ITextEditProvider;
                if (adapter != null)
                {
                    handled = true;
                    adapter.OnBeginEdit(source, tce);
                }
            }
            if (!handled)
                tce.Cancel = true;
        }

        /// <summary>
        /// ITextEditProvider.OnValidating implementation.
        /// </summary>
        public void OnValidating(object source, TextCancelEventArgs tce)
        {
            // Each check sets ErrorMessage, ErrorButtons and ErrorResultCancel and returns on its
            // first problem. If no check fails, no error is set.
            if (source is BPObject)
            {
                // BPObject names are not validated here
            }
            else if (source is WorkspaceNode)
            {
                WorkspaceNode node = (WorkspaceNode)source;
                // fix invalid characters in the name
                string s = tce.Text;
                // After a removal the next character moves into slot i, so the search restarts at
                // i. For example, "a/b/c" becomes "ab/c" and then "abc".
                for (int i = s.IndexOfAny(InvalidFileNameChars); i != -1; i = s.IndexOfAny(InvalidFileNameChars, i))
                    s = s.Remove(i, 1);
                if (tce.Text != s)
                {
                    // The user sees the stripped name with OK and Cancel, and Cancel is the answer
                    // that cancels the edit.
                    tce.Text = s; // make fix displayed too
                    tce.ErrorMessage = ViewsPlugin.Message.Format("Navigator.Rename.InvalidCharsError", s);
                    tce.ErrorButtons = MessageBoxButtons.OKCancel;
                    tce.ErrorResultCancel = DialogResult.Cancel;
                    return;
                }

                IPath oldPath = new LANRITEC.Core.Runtime.Path(node.URI);
                // Keeps the folder and the old extension and swaps only the base name. For
                // example, a node proj/a.xml renamed to "b" gets the path proj/b with extension
                // xml added back.
                IPath newPath = oldPath.RemoveLastSegments(1).Append(s);
                if (oldPath.FileExtension != null)
                    newPath = newPath.AddFileExtension(oldPath.FileExtension);

                // The in-project clash check only runs for project nodes; other workspace nodes go
                // straight to the disk check.
                IProject project = (source is IProjectNode) ? ((IProjectNode)source).Project : null;
                // file exists within the project
                if ((project != null) && (project.FindResource(newPath) != null))
                {
                    IWorkspaceNode otherNode = project.FindResource(newPath);
                    // Finding the node itself is not a clash, so renaming to the unchanged name
                    // passes.
                    if ((otherNode != null) && (otherNode != node))
                    {
                        tce.ErrorMessage = ViewsPlugin.Message.Format("Navigator.Rename.FileExistsInProjectError", tce.Text);
                        tce.ErrorButtons = MessageBoxButtons.OK;
                        // OK is both the only button and the ErrorResultCancel value, so the user
                        // has no answer except the cancelling one.
                        tce.ErrorResultCancel = DialogResult.OK;
                        return;
                    }
                }
                //  file exists on disk
                string osPath = newPath.ToOSString();
                // A file at the node's own path does not count, but an existing directory at the
                // new path always does.
                if (((osPath != node.URI) && File.Exists(osPath)) || Directory.Exists(osPath))
                {
                    tce.ErrorMessage = ViewsPlugin.Message.Format("Navigator.Rename.FileExistsOnDiskError", osPath);
                    // No cancels the edit. Yes continues into OnValidated, which deletes whatever
                    // is at the target path before renaming.
                    tce.ErrorButtons = MessageBoxButtons.YesNo;
                    tce.ErrorResultCancel = DialogResult.No;
                    return;
                }
            }
            else if (source is IAdaptable)
            {
                ITextEditProvider adapter = (source as IAdaptable).GetAdapter(typeof(ITextEditProvider)) as ITextEditProvider;
                if (adapter != null)
                {
                    adapter.OnValidating(source, tce);
                }
            }
        }

        /// <summary>
        /// ITextEditProvider.OnValidated implementation.
        /// </summary>
        public void OnValidated(object source, TextEventArgs te)
        {
            try
            {
                // Diagram objects are renamed through a property command. Workspace nodes have
                // their target path cleared and are then renamed, and other sources are passed to
                // their adapter.
                if (source is BPObject)
                {
                    string prop = "Name";
                    BPObject obj = (BPObject)source;
                    // Annotation artifacts show their annotation text as the label, so editing the
                    // label changes Annotation instead of Name.
                    if (obj is BPD_Artifact && (obj as BPD_Artifact).ArtifactType == BPD_Artifact.ArtifactKind.Annotation)
                        prop = "Annotation";

                    // This enables undo/redo.
                    BPObjectPropertyCommand cmd = new BPObjectPropertyCommand(obj, prop, te.Text);
                    if (cmd != null)
                    {
                        // When the object's diagram is open, the command runs through the editor's
                        // command wrapper. Otherwise it is executed directly.
                        IEditor editor = EditorHelper.GetEditor(obj);
                        if (editor != null)
                            new DiagramEditorCommandWrapper(editor, cmd).Do();
                        else
                            cmd.Do();
                    }
                }
                else if (source is WorkspaceNode)
                {
                    WorkspaceNode node = (WorkspaceNode)source;
                    IPath oldPath = new LANRITEC.Core.Runtime.Path(node.URI);
                    // Rebuilds the target path the same way OnValidating does, but from the
                    // accepted text.
                    IPath newPath = oldPath.RemoveLastSegments(1).Append(te.Text);
                    if (oldPath.FileExtension != null)
                        newPath = newPath.AddFileExtension(oldPath.FileExtension);

                    // An unchanged path skips the deletions, so a node never deletes its own file
                    // or folder.
                    if(!oldPath.Equals(newPath))                        
                    {// we need to remove everything at the target location to allow copy without issue
                        // Everything already at the target (new) path is removed recursively
                        // before the rename moves the node in.
                        string osNewPath = newPath.ToOSString();
                        if( Directory.Exists(osNewPath) )
                        {// remove existing directory
                            try
                            {
                                // Deletes recursively; any failure is ignored and the rename below
                                // still runs.
                                Directory.Delete(osNewPath, true);
                            }
                            catch{}
                        }
                        if( File.Exists(osNewPath) )
                        {// remove existing file
                            try
                            {
                                File.Delete(osNewPath);
                            }
                            catch{}
                        }
                    }

                    // then we move old files to the new location
                    new WorkspacePropertyCommand(node, "Name", te.Text, false).Do();
                }
                else if (source is IAdaptable)
                {
                    ITextEditProvider adapter = (source as IAdaptable).GetAdapter(typeof(ITextEditProvider)) as ITextEditProvider;
                    if (adapter != null)
                    {
                        adapter.OnValidated(source, te);
                    }
                }
            }
            catch{}
        }

        /// <summary>
        /// Can be called from any thread; a call from another thread is re-sent through Invoke and
        /// then returns.
        /// </summary>
        public void RefreshRetargetedActions()
        {
            if (InvokeRequired)
            {
                Invoke(new NoParamDelegate(RefreshRetargetedActions), new object[0]);
                return;
            }

            int cnt = navigatorActions.Count;
            for (int i = 0; i < cnt; i++)
            {
                NavigatorAction fAction = navigatorActions[i] as NavigatorAction;
                fAction.UpdateState();
            }
        }

        /// <summary>
        /// Registers eight handlers (paste, copy, cut, delete, rename, refresh, find, replace),
        /// each disabled until RefreshRetargetedActions lets it update its own state. Each handler
        /// is also kept in navigatorActions.
        /// </summary>
        private void AddRetargetHandlers()
        {
            PasteActionHandler pasteHandler = new PasteActionHandler();
            pasteHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("paste", pasteHandler);
            navigatorActions.Add(pasteHandler);

            CopyActionHandler copyHandler = new CopyActionHandler();
            copyHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("copy", copyHandler);
            navigatorActions.Add(copyHandler);

            CutActionHandler cutHandler = new CutActionHandler();
            cutHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("cut", cutHandler);
            navigatorActions.Add(cutHandler);

            DeleteActionHandler deleteHandler = new DeleteActionHandler();
            deleteHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("delete", deleteHandler);
            navigatorActions.Add(deleteHandler);

            RenameActionHandler renameHandler = new RenameActionHandler();
            renameHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("rename", renameHandler);
            navigatorActions.Add(renameHandler);

            RefreshActionHandler refreshActionHandler = new RefreshActionHandler();
            refreshActionHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("refresh", refreshActionHandler);
            navigatorActions.Add(refreshActionHandler);

            FindActionHandler findActionHandler = new FindActionHandler();
            findActionHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("find", findActionHandler);
            navigatorActions.Add(findActionHandler);

            ReplaceActionHandler replaceActionHandler = new ReplaceActionHandler();
            replaceActionHandler.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("replace", replaceActionHandler);
            navigatorActions.Add(replaceActionHandler);

            // Uses the same view id that Dispose uses to remove this handler.
            ViewSite.WorkbenchLayout.AddPartSelectionChangedEventHandler("LANRITEC.GUI.Views.Navigator",
                                                      new PartSelectionChangedEventHandler(OnResourceNavigatorTreeSelectionChanged));
        }
        #endregion
        
        #region workspace event handling

        /// <summary>
        /// Lets RefreshRetargetedActions pass itself to Invoke.
        /// </summary>
        private delegate void NoParamDelegate();

        /// <summary>
        /// Inserted a new workspace node (added event)
        /// </summary>
        private void Workspace_AddEvent(IWorkspace sender, WorkspaceEventArgs args)
        {
            // Re-invokes itself on the control's thread with the same arguments, then returns, so
            // the tree is only touched from the thread that owns it.
            if (viewer.Control.InvokeRequired)
            {
                viewer.Control.Invoke(
                    new WorkspaceEventHandler(Workspace_AddEvent),
                    new object[] { sender, args });
                return;
            }

            // A new project changes the top level of the tree, so the whole tree is rebuilt
            // instead of inserting one node.
            if (args.TargetNode is IProject)
            {
                viewer.Refresh();
                return;
            }

            // both cases. project children and folder children
            // since the project and folder are same in GUI level
            // we reverse it here.
            IWorkspaceNode targetNode = args.TargetNode.Parent;
            IProjectNode pnode = args.TargetNode as IProjectNode;
            // For example, a file whose Parent is its project's RootFolder is added under the
            // project node, because the tree shows no separate root folder.
            if ((pnode != null) && (pnode.Project != null) && (pnode.Project.RootFolder == targetNode))
                targetNode = pnode.Project;
            viewer.Add(targetNode, args.TargetNode);
        }

        /// <summary>
        /// Workspace node was removed (removed event)
        /// </summary>
        private void Workspace_RemoveEvent(IWorkspace sender, WorkspaceEventArgs args)
        {
            if (viewer.Control.InvokeRequired)
            {
                viewer.Control.Invoke(
                    new WorkspaceEventHandler(Workspace_RemoveEvent),
                    new object[] { sender, args });
                return;
            }

            // Removing a project rebuilds the whole tree.
            if (args.TargetNode is IProject)
            {
                viewer.Refresh();
                return;
            }

            // both cases. project children and folder children
            // since the project and folder are same in GUI level
            // we reverse it here.
            IWorkspaceNode targetNode = args.TargetNode.Parent;
            IProjectNode pnode = args.TargetNode as IProjectNode;
            if ((pnode != null) && (pnode.Project != null) && (pnode.Project.RootFolder == targetNode))
                targetNode = pnode.Project;
            // Refreshes the parent, mapped the same way as in Workspace_AddEvent, so the removed
            // child disappears from under it.
            viewer.Refresh(targetNode);
        }

        /// <summary>
        /// Workspace node was modified (modify event)
        /// </summary>
        private void Workspace_ModifyEvent(IWorkspace sender, WorkspaceEventArgs args)
        {
            if (viewer.Control.InvokeRequired)
            {
                viewer.Control.Invoke(
                    new WorkspaceEventHandler(Workspace_ModifyEvent),
                    new object[] { sender, args });
                return;
            }

            // Unlike add and remove, only the modified node itself is refreshed.
            viewer.Refresh(args.TargetNode, true);
        }
        #endregion

        #region workspace structured file event handling
        private void StructuredFileTypeManager_AfterOpen(object source, StructuredFileEventArgs args)
        {
            if (viewer.Control.InvokeRequired)
            {
                viewer.Control.Invoke(new StructuredFileEventHandler(StructuredFileTypeManager_AfterOpen),
                    new object[] { source, args });
                return;
            }

            // Finds the editor registered under the file's structured-type manager id; when there
            // is none, this handler does nothing.
            IFile file = args.File;
            string managerID = ResourcesPlugin.StructuredFileTypeManager.GetManagerId(file);
            IEditorDescriptor desc = GUIPlugin.Workbench.EditorRegistry.FindEditor(managerID);
            if (desc == null) return;

            IEditor editor = null;
            foreach (IEditor ed in GUIPlugin.Workbench.WorkbenchLayout.Editors)
            {
                // Matches both the editor id and the file, so two files of the same type each get
                // their own editor.
                if (ed.EditorSite.Identifier == managerID)
                {
                    FileEditorInput edInput = ed.EditorInput as FileEditorInput;
                    if ((edInput != null) && (edInput.File == file))
                    {
                        editor = ed;
                        break;
                    }
                }
            }
            // Reuses the editor already showing this file, and opens a new one only when none is
            // found.
            if (editor == null)
                editor = GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new FileEditorInput(file), managerID);

            IContentProvider provider = editor as IContentProvider;
            // An editor that is also a content provider is told the viewer's current input,
            // passing null as the old input.
            if (provider != null)
                provider.InputChanged(viewer, null, viewer.Input);
        }
        #endregion
    }
}
