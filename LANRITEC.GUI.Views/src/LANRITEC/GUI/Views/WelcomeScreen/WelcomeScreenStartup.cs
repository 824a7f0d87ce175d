/*
 * Runs the welcome screen and the actions it offers. RunAtStartup shows the modeless welcome
 * dialog on the workbench's thread. Static methods then save the show-at-startup preference, open
 * the installed sample, create a new project, or bring up the navigator. Opening the sample and
 * creating a project follow the same path: find or register the project in the workspace and open
 * it, have the structured-file manager open the model file, read its BPMN tree, then find or
 * create the target diagram, select it in the navigator and open it in an editor. Any failure,
 * including any exception, shows a message box and makes the method return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using LANRITEC.GUI.Plugin;
using System.Windows.Forms;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel;

namespace LANRITEC.GUI.Views.WelcomeScreen
{
    public class WelcomeScreenStartup : IStartup
    {
        /// <summary>
        /// Has the same signature as RunTheWelcomeScreen, so that method can be marshalled through
        /// ISynchronizeInvoke.Invoke.
        /// </summary>
        private delegate void RunWelcomeDelegate();

        /// <summary>
        /// Also serves as the preference key under which SaveShowAtStartup stores the flag.
        /// </summary>
        public const string Identifier = "LANRITEC.GUI.Views.WelcomeScreen";
        #region IStartup Members

        /// <summary>
        /// May be called off the UI thread. When the workbench reports InvokeRequired, showing the
        /// dialog is marshalled synchronously to the workbench's thread, because WinForms controls
        /// must be created on the thread that owns their parent. If the workbench is null, the
        /// dialog is shown on the current thread.
        /// </summary>
        public void RunAtStartup()
        {
            ISynchronizeInvoke sync = GUIPlugin.Workbench;
            if ((sync != null) && sync.InvokeRequired)
            {
                sync.Invoke(new RunWelcomeDelegate(RunTheWelcomeScreen), new Object[] {});
                // Returning here keeps the dialog from being shown a second time after the
                // marshalled call.
                return;
            }
            RunTheWelcomeScreen();
        }

        #endregion

        public void RunTheWelcomeScreen()
        {
            WelcomeScreenDialog dlg = new WelcomeScreenDialog();
            // Show is modeless, so startup continues without waiting for the user. The workbench
            // is the dialog's owner.
            dlg.Show(GUIPlugin.Workbench);
        }

        /// <summary>
        /// store the preference as to whether the welcome screen show be show at start up or not
        /// </summary>
        /// <param name="bShow"></param>
        public static void SaveShowAtStartup(bool bShow)
        {
            GUIPlugin.Workbench.Preferences.SetValue("LANRITEC.GUI.Workbench.General.Preferences", Identifier, bShow);
        }

        /// <summary>
        /// find a model object by using the unique id
        /// </summary>
        /// <param name="path"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public static BPObject GetObject(IPath path, IProject project)
        {
            string fileName = path.LastSegment;
            int idxStart = fileName.IndexOf("?");
            string file = fileName.Remove(idxStart); // model file name, e.g. "Sample Model.model"
            // Substring(1) drops the "?" itself, which Substring(idxStart) still includes.
            string inputValue = fileName.Substring(idxStart).Substring(1); // input value, e.g. unique id of an element
            IFile modelFile = project.FindFile(path.RemoveLastSegments(1).Append(file));
            IStructuredFileManager fileManager = ResourcesPlugin.StructuredFileTypeManager.GetManager(modelFile);
            // The manager opens the model file before its tree is requested.
            if (!fileManager.IsOpen(modelFile))
                fileManager.Open(modelFile, ProgressMonitor.Associated(modelFile));
            BPMNTree theTree = ModelFileManager.GetTree(modelFile);
            // FindByID may return several matches. Only the first is used, and null is returned
            // when there is no match or the first match is not a BPObject.
            ArrayList objs = theTree.FindByID(inputValue);
            BPObject theObject = null;
            if (objs != null && objs.Count > 0)
            {
                theObject = objs[0] as BPObject;
            }
            return theObject;
        }

        /// <summary>
        /// open an existing sample which was installed with Obdevo
        /// </summary>
        /// <returns></returns>
        public static bool OpenTheSample()
        {
            // The project name, model file name and diagram id come from localized message
            // resources.
            string strProject = ViewsPlugin.Message.GetString("WelcomeScreen.ProjectName");
            string strProcModelFile = ViewsPlugin.Message.GetString("WelcomeScreen.ProcessModelName");
            string strTargetId = ViewsPlugin.Message.GetString("WelcomeScreen.DiagramId");

            try
            {
                // If expanding the path variable yields several paths, only the first is used. If
                // it yields none, the unexpanded path is kept.
                IPath projectPath = new Path("${documents}").Append(strProject);
                IPath[] fullpath = Platform.ExpandPathVariables(projectPath);
                if (fullpath.Length >= 1)
                    projectPath = fullpath[0];
                IProject thisProject = ResourcesPlugin.Workspace.FindProject(projectPath);
                // When the workspace does not know the project but its .amproject file exists on
                // disk, the project is registered through an AddWorkspaceNodeTransaction, and the
                // node that transaction produced is taken as the project.
                if (thisProject == null) // project does does not exist
                {
                    IPath projectLocation = projectPath.Append(".amproject");
                    if (System.IO.File.Exists(projectLocation.ToOSString()))
                    {
                        AddWorkspaceNodeTransaction transProject = null;
                        (transProject = new AddWorkspaceNodeTransaction("Add new project", projectLocation.ToOSString(), typeof(IProject).FullName, ResourcesPlugin.Workspace)).Do();
                        thisProject = (transProject.WorkspaceNode as IProject);
                    }
                }

                if (thisProject == null) // failed to create project
                    return OpenTheSampleError();

                // The project is opened before GetObject, which looks up the model file inside it.
                if (!thisProject.IsOpen)
                    thisProject.Open(ProgressMonitor.Associated(thisProject));

                // try to get the target diagram
                IPath targetDiagram = new Path(String.Format("{0}?{1}", strProcModelFile, strTargetId));
                BPObject targetObject = GetObject(targetDiagram, thisProject);
                if (targetObject == null) 
                    return OpenTheSampleError();

                // open the diagram in an editor
                OpenInEditor(targetObject);
            }
            catch 
            {
                // Any exception on the way, such as a missing model file, becomes the same error
                // message and a false result.
                return OpenTheSampleError();
            }

            return true;
        }

        /// <summary>
        /// create a default process model file with the project
        /// </summary>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public static bool CreateANewProject(string projectName)
        {
            try
            {
                // A null or empty name falls back to the default project name from the resources.
                if (String.IsNullOrEmpty(projectName))
                    projectName = ViewsPlugin.Message.GetString("WelcomeString.DefaultProjectName");
                
                // check for the project
                IPath path = Platform.DocumentsLocation;
                path = path.Append(projectName);
                IProject thisProject = ResourcesPlugin.Workspace.FindProject(path);
                // Unlike OpenTheSample, a missing project is created here, not only registered
                // when its file already exists.
                if (thisProject == null) // project does does not exist
                {
                    IPath projectLocation = path.Append(".amproject");
                    thisProject = ResourcesPlugin.Workspace.CreateProject(projectLocation.ToOSString());
                    new AddWorkspaceNodeTransaction("Create new project", thisProject, ResourcesPlugin.Workspace).Do();
                }

                if (thisProject == null) // failed to create project
                    return CreateNewProjectError();

                if (!thisProject.IsOpen)
                    thisProject.Open(ProgressMonitor.Associated(thisProject));

                // check for model file
                IPath docName = path.Append(projectName + ".model");
                // The model file is named after the project; for example, project "Demo" gives
                // "Demo.model" inside the project folder.
                IFile modelFile = thisProject.FindFile(docName);
                if (modelFile == null)
                {
                    modelFile = CreateModelFile(thisProject, docName);
                }

                if (modelFile == null) // failed to create model file
                    return CreateNewProjectError();

                // open BPR tree
                IStructuredFileManager fileManager = ResourcesPlugin.StructuredFileTypeManager.GetManager(modelFile);
                if (!fileManager.IsOpen(modelFile))
                    fileManager.Open(modelFile, ProgressMonitor.Associated(modelFile));
                BPMNTree theTree = ModelFileManager.GetTree(modelFile);
                if (theTree == null) // failed to get the tree
                    return CreateNewProjectError();


                // use standard name "as is" for the top level process and create a new diagram with the same name
                BPD_MeasurePoint mp = theTree.BPMN_MeasurePoints["1"];
                // The children of the measure point stored under key "1" are searched for the
                // first measure point whose name equals the localized default as-is name. If none
                // matches, the diagram is created under the key "1" measure point itself.
                ArrayList children = mp.VisualObjects;
                string strName = ProcessModelPlugin.Message.GetString("Default.AsIs.Name");
                foreach (Object obj in children)
                {
                    BPD_MeasurePoint nmp = obj as BPD_MeasurePoint;
                    if (nmp != null)
                    {
                        if (nmp.Name == strName)
                        {
                            mp = nmp;
                            break;
                        }
                    }
                }
                // CreateDiagram returns null when the transaction yields no target, and that value
                // is passed on to OpenInEditor unchanged.
                BPObject theNewDiagram = CreateDiagram(projectName, theTree, mp);

                // open the diagram in an editor
                OpenInEditor(theNewDiagram);
            }
            catch
            {
                return CreateNewProjectError();
            }

            return true;
        }

        /// <summary>
        /// Builds a new BPMN tree in memory, taking its backup generations and classic flag from
        /// the preferences. It saves the tree to the target path and closes it, then registers the
        /// saved file under the project's root folder through a transaction. The result is the node
        /// that transaction produced, cast to IFile.
        /// </summary>
        private static IFile CreateModelFile(IProject project, IPath processModelPath)
        {
            // default to 5 for max generations
            int nMaxFileGenerations = GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "MaximumFileGenerations", 5);
            BPMNTree modelTree = new BPMNTree();
            modelTree.ClassicBPRTree = GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "ClassicBPR", true);
            modelTree.BackupGenerations = nMaxFileGenerations;

            BPD_MeasurePoint mp = modelTree.BPMNRoot;

            modelTree.ProcessModel.SaveAs(processModelPath.ToOSString());
            // The in-memory tree is closed after saving, so CreateANewProject later loads the file
            // through the structured-file manager.
            modelTree.Close();


            AbstractWorkspaceNodeTransaction moFileCreationTrans =
                new AddWorkspaceNodeTransaction("Add process model file " + processModelPath.ToOSString(), processModelPath.ToOSString(), typeof(IFile).FullName, project.RootFolder);

            if (moFileCreationTrans != null)
                moFileCreationTrans.Do();

            return moFileCreationTrans.WorkspaceNode as IFile;
        }

        /// <summary>
        /// Runs a BPD_CreateDiagramTransaction with the localized new-diagram name, the project
        /// name, the current Windows user name, an empty string, the border preference, and the
        /// parent measure point passed twice. Returns the transaction's target object, or null if
        /// there is none.
        /// </summary>
        private static BPObject CreateDiagram(string projectName, BPMNTree tree, BPD_MeasurePoint parentMeasurePoint)
        {
            BPObject theNewDiagram = null;

            // The stored preference says whether the border is visible; when the preference is
            // missing the border is hidden.
            bool showMainPoolBorder = GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "BoundaryVisible", false);
            string strDiagramName = ViewsPlugin.Plugin.GetResourceString("Messages.NewDiagram");
            BPD_CreateDiagramTransaction transCreate = new BPD_CreateDiagramTransaction(strDiagramName, tree, parentMeasurePoint,
                projectName, SystemInformation.UserName, "", showMainPoolBorder, parentMeasurePoint);

            if (transCreate != null)
            {
                transCreate.Do();
                if (transCreate.TargetObject != null)
                    theNewDiagram = transCreate.TargetObject;
            }

            return theNewDiagram;
        }

        /// <summary>
        /// The object is expanded, selected and scrolled into view in the navigator before its
        /// editor opens, so the navigator and the editor show the same object.
        /// </summary>
        private static void OpenInEditor(BPObject theNewDiagram)
        {
            TreeViewer viewer = Views.Navigator.ResourceNavigator.Instance.Viewer;
            viewer.SetExpandedElement(theNewDiagram, true);
            viewer.Selection = new StructuredSelection(theNewDiagram);
            viewer.EnsureVisible(theNewDiagram);
            EditorHelper.OpenEditor(theNewDiagram);
        }

        /// <summary>
        /// Returns false so that callers can return this method's result directly.
        /// </summary>
        private static bool OpenTheSampleError()
        {
            string strError = ViewsPlugin.Message.GetString("WelcomeScreen.OpenTheSample.Error");
            MessageBox.Show(GUIPlugin.Workbench, strError, GUIPlugin.Workbench.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Like OpenTheSampleError: shows its localized message with the workbench as owner and
        /// returns false for the caller to pass on.
        /// </summary>
        private static bool CreateNewProjectError()
        {
            string strError = ViewsPlugin.Message.GetString("WelcomeScreen.CreateNewProject.Error");
            MessageBox.Show(GUIPlugin.Workbench, strError, GUIPlugin.Workbench.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Starts working: the navigator with the projects is shown.
        /// </summary>
        public static void StartObdevo()
        {
            // Only brings the resource navigator view forward; no project or file is opened.
            GUIPlugin.Workbench.WorkbenchLayout.ShowView(Views.Navigator.ResourceNavigator.ID);
        }
    }   
}
