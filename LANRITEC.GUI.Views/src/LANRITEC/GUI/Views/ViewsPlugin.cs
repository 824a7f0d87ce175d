using System;
using System.Collections.Generic;
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;
using LANRITEC.Core.Resources;
using LANRITEC.Util;
using System.IO;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;

namespace LANRITEC.GUI.Views {

    /// <summary>
    /// Plugin implementation for LANRITEC.GUI.Views.
    /// </summary>
    public sealed class ViewsPlugin : LANRITEC.Core.Runtime.Plugin
    {

        /// <summary>
        /// plugin identifier
        /// </summary>
        public const string Identifier = "LANRITEC.GUI.Views";

        /// <summary>
        /// Workbench part type
        /// </summary>
        public const string PI_VIEWS = Identifier;

        public const string MessageBaseName = Identifier + ".Messages";

        /// <summary>
        /// create the global action to display RegisterHelp dialog
        /// </summary>
        IWorkbenchAction registerAction;

        /// <summary>
        /// create the global action to display browser to purchase page 
        /// </summary>
        IWorkbenchAction purchaseAction;

        /// <summary>
        /// create the global action to display browser to apply for for ActiveModeler Home version
        /// </summary>
        IWorkbenchAction applyforHomeAction;


        /// <summary>
        /// factory method for BPObject-IWorkbenchAdapter
        /// </summary>
        public AdapterFactory BPObjectWorkbenchAdapterFactory = new AdapterFactory(
            new LANRITEC.GUI.Views.Navigator.BPMN.BPObjectWorkbenchAdapter(
                (IDelayedTreeAdapter)LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.TreeAdapterFactory.Adapter),
                new Type[] { typeof(ITreeAdapter), typeof(IWorkbenchAdapter) },
                typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject));

        /// <summary>
        /// factory method for IWorkspaceNode-IWorkbenchAdapter
        /// </summary>
        public AdapterFactory ResourceWorkbenchAdapterFactory = new AdapterFactory(
            new LANRITEC.GUI.Views.Navigator.ResourceWorkbenchAdapter(
                (IDelayedTreeAdapter)LANRITEC.Core.Resources.ResourcesPlugin.TreeAdapterFactory.Adapter),
                new Type[] { typeof(ITreeAdapter), typeof(IWorkbenchAdapter), typeof(IPropertyState) },
                typeof(LANRITEC.Core.Resources.Workspace.IWorkspaceNode));

        /// <summary>
        /// Only one instance may exist, because the static Plugin and Instance properties hand out
        /// this single object; a second construction fails the assertion.
        /// </summary>
        public ViewsPlugin()
        {
            Assert.IsValid(instance == null, "Cannot create multiple instances of the ViewPlugin class.");
            instance = this;
        }

        /// <summary>
        /// Returns the same object as Instance, typed as the base plugin, so callers that need only
        /// logging or messages avoid the concrete type.
        /// </summary>
        public static LANRITEC.Core.Runtime.Plugin Plugin
        {
            get
            {
                Assert.IsNotNull(instance, "The ViewsPlugin class is not initialized.");
                return instance;
            }
        }

        public static ViewsPlugin Instance
        {
            get
            {
                Assert.IsNotNull(instance, "The ViewsPlugin class is not initialized.");
                return instance;
            }
        }

        /// <summary>
        /// Set once by the constructor and never cleared, so Plugin and Instance assert until the
        /// plugin has been constructed.
        /// </summary>
        private static ViewsPlugin instance = null;

        public override void Startup()
        {
            base.Startup();

            //======================= < > ======================
            //
            //  Set the base-name of the file that contains
            //  externalized message strings for this plugin.
            //
            SetMessageBaseName(MessageBaseName);

            //========================================================================
            //
            //  Factory adapter for core.ProcessModel.BPObject and its subclasses.
            //  This is done here because it needs to reference some GUI plugin
            //  implementations (i.e. action, LilNode), and the core.ResourcesPlugin
            //  resolves relative path that begins with "ireg:" based on the result
            //  of the activator for each ResourceType.
            //
            LANRITEC.Core.Resources.ResourcesPlugin.TreeAdapterFactory.Unregister();
            // The core tree adapter factory is unregistered first so that this factory, which also
            // answers ITreeAdapter, is the one used for workspace nodes. It wraps the core
            // adapter, so the core factory must already exist.
            ResourceWorkbenchAdapterFactory.Register();
            // Same swap as above, for BPObject and its subclasses, with the process-model tree
            // adapter wrapped inside.
            LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.TreeAdapterFactory.Unregister();
            BPObjectWorkbenchAdapterFactory.Register();

            //------------------------------------------
            // args file exists?
            //------------------------------------------
           
            FileSystemWatcher fsw = new FileSystemWatcher(System.IO.Path.GetTempPath(), "ActiveModeler Obdevo.args");
            // Only last-write changes are watched, so a rename or attribute change of the args
            // file opens nothing. One write often raises several Changed events; Args_Changed
            // drops the repeats by timestamp.
            fsw.NotifyFilter = NotifyFilters.LastWrite;
            fsw.Changed += new FileSystemEventHandler(Args_Changed);
            // The watcher is held only in this local variable, so nothing here disposes it or
            // stops its events.
            fsw.EnableRaisingEvents = true;

            // get the intended menu
            LANRITEC.GUI.Actions.IMenuManager helpMenu = GUIPlugin.Workbench.WorkbenchLayout.ActionBarConfigurer.MenuManager.FindMenuUsingPath("Help");

            //Instantiate an action for registration
            registerAction = new LANRITEC.GUI.Views.Registration.RegisterAction(GUIPlugin.Workbench);
            // Global actions are registered before the Help menu items are built from them below.
            GUIPlugin.Workbench.WorkbenchLayout.ActionBarConfigurer.RegisterGlobalAction(registerAction);

            //Instantiate an action for purchase
            purchaseAction = ActionFactory.CreatePurchaseAction(GUIPlugin.Workbench);
            GUIPlugin.Workbench.WorkbenchLayout.ActionBarConfigurer.RegisterGlobalAction(purchaseAction);

            //Instantiate an action for applying ActiveModeler Home version
            applyforHomeAction = ActionFactory.CreateApplyForHomeAction(GUIPlugin.Workbench);
            GUIPlugin.Workbench.WorkbenchLayout.ActionBarConfigurer.RegisterGlobalAction(applyforHomeAction);

            //------------------------------------------
            // check the registration
            //------------------------------------------
            bool bEval = (Registration.TrialMonitor.Configuration() != Registration.TrialMonitor.RTCfg.C) &&
                         (Registration.TrialMonitor.Configuration() != Registration.TrialMonitor.RTCfg.H);
            // The C and H configurations get the purchase item and every other configuration gets
            // the register item, so exactly one of the two is always added.
            if (!bEval)             helpMenu.AppendToGroup("Additions", new LANRITEC.GUI.Actions.ActionItem(purchaseAction));
            else                    helpMenu.AppendToGroup("Additions", new LANRITEC.GUI.Actions.ActionItem(registerAction));

            // Only configuration C also gets the apply-for-Home item, so C shows purchase and
            // apply-for-Home together.
            bEval = (Registration.TrialMonitor.Configuration() == Registration.TrialMonitor.RTCfg.C);
            if (bEval) helpMenu.AppendToGroup("Additions", new LANRITEC.GUI.Actions.ActionItem(applyforHomeAction));
            Registration.RegistrationChecker.Check();
        }

        /// <summary>
        /// Holds the write time of the last args file that was processed. It starts at plugin load,
        /// so the first real change is not skipped.
        /// </summary>
        DateTime prevDate = DateTime.Now;

        /// <summary>
        /// Runs on a watcher thread, not the UI thread; ApplyCommandLineArguments marshals itself
        /// onto the navigator's thread.
        /// </summary>
        void Args_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                DateTime modified = File.GetLastWriteTime(e.FullPath);
                // A write that raises several Changed events leaves one timestamp, so the file is
                // processed once. prevDate is updated only after success, so a read that fails,
                // for example while the file is still locked, is retried on the next event.
                if (modified ==prevDate)
                    return;

                using (StreamReader reader = new StreamReader(e.FullPath))
                {
                    List<string> args = new List<string>();
                    string line;
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        // An empty line ends the argument list, while a line of only whitespace is
                        // skipped. Lines are kept untrimmed, so surrounding spaces stay in the
                        // path.
                        if (string.IsNullOrEmpty(line))
                            break;
                        if (string.IsNullOrEmpty(line.Trim()))
                            continue;
                        args.Add(line);
                    }

                    ApplyCommandLineArguments(args.ToArray());
                }
                prevDate = modified;
            }
            catch (Exception )
            {
            }
        }
 
        // Provide message manager property for classes within
        // this plugin implementation.
        public static MessageResourceManager Message
        {
            get { return Plugin.MessageManager; }
        }

        public static void Log(string message)
        {
            Plugin.Log(new Status(StatusSeverities.Info, ViewsPlugin.Identifier, 0, message, null));
        }

        public static void Log(IStatus status)
        {
            Plugin.Log(status);
        }

        public delegate void ApplyCommandLineArgumentsDelegate(string[] args);

        public void ApplyCommandLineArguments(String[] args)
        {
            // The navigator's control thread owns the tree viewer, so calls from the watcher
            // thread are re-sent there. Invoke blocks until the UI thread has run them.
            if (LANRITEC.GUI.Views.Navigator.ResourceNavigator.Instance.InvokeRequired == true)
            {
                Navigator.ResourceNavigator.Instance.Invoke(new ApplyCommandLineArgumentsDelegate(ApplyCommandLineArguments), new object[] { args});
                return;
            }

            try
            {
                int counter=0;
                int end = args.Length;
                for (counter = 0; counter < end; counter++)
                {
                    // A null entry becomes empty, and File.Exists returns false for it, so null,
                    // empty and missing paths are skipped without an exception.
                    string fullPath = string.IsNullOrEmpty(args[counter]) ? string.Empty : args[counter];
                    if (File.Exists(fullPath))
                    {
                        //-----------------------------------------------------------------
                        // Try to open the file when the application is on!
                        //-----------------------------------------------------------------
                        OpenTheFile(fullPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failing file stops the remaining arguments. The error is logged but not
                // shown to the user.
                Log(new Status(StatusSeverities.Error, ViewsPlugin.Identifier, 0, "Error while processing command line arguments", ex));
            }
        }

        #region open the file by ActiveModeler main application
        /// <summary>
        /// Only Open the file
        /// </summary>
        /// <param name="fullPath">the full path of the file</param>
        /// <returns>true for opening the file successfully</returns>
        public bool OpenTheFile(string fullPath)
        {
            LANRITEC.Core.Runtime.Path aFilePath = new LANRITEC.Core.Runtime.Path(fullPath);

            //-------------------------------------------------
            // Find the parent project
            //-------------------------------------------------
            LANRITEC.Core.Resources.Workspace.IProject aProject = LANRITEC.Core.Resources.ResourcesPlugin.Workspace.FindProject(aFilePath);
            // The project is opened first, because FindResource below may not find files inside a
            // closed project.
            if (aProject!=null && !aProject.IsOpen)
                aProject.Open(LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor(null));

            //-------------------------------------------------
            // Find the file under the workspace
            //-------------------------------------------------
            LANRITEC.Core.Resources.Workspace.IWorkspaceNode aWSFile = LANRITEC.Core.Resources.ResourcesPlugin.Workspace.FindResource(aFilePath);
            if (aWSFile!=null)
                return SelectAndExpand(aWSFile);

            //-------------------------------------------------
            // Is out of the workspace, find its project
            //-------------------------------------------------
            string fileName = aFilePath.LastSegment;
            // Handles the case where the path itself names the project file. The match ignores
            // case, since both sides are compared in upper case.
            if (".amproject".ToUpper().Equals(fileName.ToUpper()))
            {
                aProject = AddAndOpen(aFilePath);
                return SelectAndExpand(aProject);
            }

            // Walks up from the file's folder to the nearest folder that holds a ".amproject"
            // file.
            string ancestor = SearchForFile(".amproject", aFilePath.RemoveLastSegments(1).ToOSString());
            if (ancestor == null)
                return false;

            //-------------------------------------------------
            // The target project has been opened
            //-------------------------------------------------
            if (LANRITEC.Core.Resources.ResourcesPlugin.Workspace.FindResource(ancestor) != null)
                return false;

            bool isAMProject = false;
            try
            {
                //-------------------------------------------------
                // try to verify the file
                //-------------------------------------------------
                aProject = new LANRITEC.Core.Resources.Impl.Workspace.XmlProject(LANRITEC.Core.Resources.ResourcesPlugin.Workspace);
                (aProject as LANRITEC.Core.Resources.Impl.Workspace.XmlProject).Load(ancestor, LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor(null));
                // The project is loaded into a scratch object only to check whether it lists this
                // file. The path is taken relative to the folder that holds the project file. Any
                // load error leaves isAMProject false.
                isAMProject = aProject.FindFile(aFilePath.RelativeTo(new LANRITEC.Core.Runtime.Path(ancestor).RemoveLastSegments(1))) != null;
                aProject.Close(LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor(null), false);
            }
            catch (Exception )
            {
            }

            if (isAMProject)
            {
                aProject = AddAndOpen(new LANRITEC.Core.Runtime.Path(ancestor));
                // The relative path is computed the same way as in the check above, so the file
                // that was just verified is the one selected.
                return SelectAndExpand(aProject.FindFile(aFilePath.RelativeTo(new LANRITEC.Core.Runtime.Path(ancestor).RemoveLastSegments(1))));
            }

            return false;
        }

        /// <summary>
        /// Find the file under the folder and all parent folder 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private string SearchForFile(string fileName, string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(fileName))
                return null;

            //--- find the file which is under the folder
            string[] files= Directory.GetFiles(folderPath, fileName, SearchOption.TopDirectoryOnly);
            // If the pattern matches more than one file, the first one returned is used.
            if (files.Length > 0)
                return files[0];

            //--- find the file in the parent folder
            try
            {
                // GetParent returns null at a drive root, which ends the upward search. An
                // exception, such as access denied, also ends it with null.
                DirectoryInfo parent= Directory.GetParent(folderPath);
                if (parent != null)
                    return SearchForFile(fileName, parent.FullName);
            }
            catch (Exception )
            {
            }

            return null;
        }

        /// <summary>
        /// Show the object and expand it if it  is not a file
        /// </summary>
        /// <param name="resourceObject">the object to be selected</param>
        /// <returns>true for selecting the object successfully</returns>
        public bool SelectAndExpand(object resourceObject)
        {
            if (resourceObject == null)
                return false;

            LANRITEC.GUI.Viewers.TreeViewer viewer = LANRITEC.GUI.Views.Navigator.ResourceNavigator.Instance.Viewer;
            LANRITEC.GUI.Viewers.IStructuredSelection selection = new LANRITEC.GUI.Viewers.StructuredSelection(resourceObject);
            viewer.Selection = selection;

            // Expanding and scrolling run for every kind of object. Only IFile objects are opened
            // in an editor, since the cast gives null for projects and folders.
            viewer.SetExpandedElement(resourceObject, true);
            viewer.EnsureVisible(resourceObject);

            OpenInEditor(resourceObject as LANRITEC.Core.Resources.Workspace.IFile);
            return true;
        }


        /// <summary>
        /// Open the file (BPMN and AMTABLE) in the tab-based editor and make it active
        /// </summary>
        /// <param name="file">the file to be opened in the editor</param>
        public void OpenInEditor(LANRITEC.Core.Resources.Workspace.IFile file)
        {
            try
            {
                // OpenEditor errors are swallowed, so SelectAndExpand still returns true even when
                // no editor opens.
                if (file == null)
                    return;

                LANRITEC.GUI.Editors.EditorHelper.OpenEditor(file);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Create a project object for given path and inserted it to the workspace 
        /// </summary>
        /// <param name="projectPath">the absolute path of the project</param>
        /// <returns> return the project object </returns>
        public LANRITEC.Core.Resources.Workspace.IProject AddAndOpen(LANRITEC.Core.Runtime.Path projectPath)
        {
            LANRITEC.Core.Resources.Workspace.IProject project = null;
            try
            {
                AddWorkspaceNodeTransaction txn = new AddWorkspaceNodeTransaction("Add project from command line", projectPath.ToOSString(), typeof(LANRITEC.Core.Resources.Workspace.IProject).FullName, LANRITEC.Core.Resources.ResourcesPlugin.Workspace);
                txn.Do();
                project = txn.WorkspaceNode as LANRITEC.Core.Resources.Workspace.IProject;
                // If Do throws, project stays null. If WorkspaceNode is not an IProject, the null
                // dereference here is swallowed. Either way callers get null, and SelectAndExpand
                // turns null into false.
                if (!project.IsOpen)
                    project.Open(LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor(null));
            }
            catch (Exception )
            { }

            return project;
        }

        #endregion
    }
}
