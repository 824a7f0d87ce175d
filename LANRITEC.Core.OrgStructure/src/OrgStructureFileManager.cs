/*
 * Manages organization structure files by loading each one into a BPMNTree and linking file and
 * tree through session properties held on each side, so either can be found from the other. Open
 * builds the tree, links the two and subscribes to its events. Close undoes these steps in reverse
 * before closing the model. Add, delete, modify and project events on a linked tree are turned
 * into dirty-change notices for its file. Objects are addressed by an XPath-like string built from
 * their ID, which GetObjectFromXPath parses back, opening the file first if needed.
 */
using System.Text.RegularExpressions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.OrgStructure
{
    public sealed class OrgStructureFileManager : StructuredFileManager
    {
        #region Constants
        /// <summary>
        /// Key on the file under which its loaded tree is stored; IsOpen, IsDirty and most other
        /// members find the tree through it.
        /// </summary>
        public const string FileSessionProperty = "OrgStructureFileManager.Tree";
        /// <summary>
        /// Key on the tree's ProcessModelRoot under which the owning file is stored; event handlers
        /// use it to go from a changed object back to its file.
        /// </summary>
        public const string TreeSessionProperty = "OrgStructureFileManager.File";
        /// <summary>
        /// Session key stored on the file; each save gives it a new object, so a command undone
        /// later can tell whether the file was saved since it ran.
        /// </summary>
        public const string SaveSessionProperty = "OrgStructureFileManager.Save";
        public const string FileExtension = ".orgstructure";
        public const string XPathFromObjectFormat = "//[@ID='{0}']";
        public static readonly Regex ObjectFromXPathRegex = new Regex("^//\\[@ID='(?<id>.*?)']$");
        #endregion


        private static OrgStructureFileManager instance = null;
        public static OrgStructureFileManager Instance
        {
            get
            {
                // A constructor call made before the first Instance read also fills this field, so
                // Instance then returns that object.
                if (instance == null)
                    instance = new OrgStructureFileManager();
                return instance;
            }
        }

        public OrgStructureFileManager()
        {
            if (instance == null)
                instance = this;
        }

        //attachment and fetch helpers
        public static IFile GetFile(BPMNTree tree)
        {
            return tree.ProcessModelRoot.GetSessionProperty(TreeSessionProperty) as IFile;
        }
        public static void SetFile(BPMNTree tree, IFile file)
        {
            tree.ProcessModelRoot.SetSessionProperty(TreeSessionProperty, file);
        }

        public static BPMNTree GetTree(IFile file)
        {
            return file.GetSessionProperty(FileSessionProperty) as BPMNTree;
        }
        public static void SetTree(IFile file, BPMNTree tree)
        {
            file.SetSessionProperty(FileSessionProperty, tree);
        }

        public override bool IsOpen(IFile file)
        {
            return (GetTree(file) != null);
        }
        /// <summary>
        /// If the file is already open, it is closed first and a new tree is loaded from file.URI,
        /// so in-memory changes that were not saved are not carried over.
        /// </summary>
        public override void Open(IFile file, IProgressMonitor monitor)
        {
            monitor = ProgressMonitor.MonitorFor(monitor);
            monitor.BeginTask("Opening organization structure file", 100);

            try
            {
                int remaining = 100;
                if (IsOpen(file))
                {
                    Close(file, ProgressMonitor.SubMonitorFor(monitor, 20));
                    remaining -= 20;
                }

                OnBeforeOpen(file);

                //create new tree
                BPMNTree tree = new BPMNTree();
                tree.URI = file.URI;
                tree.Open();
                // Its departments and roles are what the file shows (a BPMN tree hides them).
                tree.VisibilityMask |= BPTree.SHOW_ORGANIZATION_TREE;

                // Both links must be set before subscribing, because the event handlers find the
                // file through the tree's link.
                SetFile(tree, file);
                SetTree(file, tree);

                TreeSubscribe(tree);

                OnAfterOpen(file);
            }
            finally
            {
                monitor.IsDone = true;
            }
        }

        public override bool IsDirty(IFile file)
        {
            BPMNTree tree = GetTree(file);
            // A file that is not open is never reported dirty.
            return (tree != null ? tree.Dirty : false);
        }

        public override void SetDirty(IFile file, bool dirty)
        {
            BPMNTree tree = GetTree(file);
            // The notice is raised only when the flag actually changes, so repeated calls with the
            // same value stay silent.
            if (tree != null && dirty != tree.Dirty)
            {
                tree.Dirty = dirty;
                OnDirtyChanged(file);
            }
        }

        public override void Save(IFile file, IProgressMonitor monitor)
        {
            monitor = ProgressMonitor.MonitorFor(monitor);
            monitor.BeginTask("Saving organization structure file", 100);

            try
            {
                BPMNTree tree = GetTree(file);
                // Saving a file that is not open does nothing, but the monitor is still marked
                // done.
                if (tree != null)
                {
                    OnBeforeSave(file);

                    tree.ProcessModel.SaveAs(file.URI);
                    file.SetSessionProperty(SaveSessionProperty, new object());

                    OnAfterSave(file);
                    // Sent after the save so listeners can read IsDirty again once the model has
                    // been written.
                    OnDirtyChanged(file);
                }
            }
            finally
            {
                monitor.IsDone = true;
            }
        }

        public override void Close(IFile file, IProgressMonitor monitor)
        {
            monitor = ProgressMonitor.MonitorFor(monitor);
            monitor.BeginTask("Closing organization structure file", 100);

            try
            {
                BPMNTree tree = GetTree(file);
                if (tree != null)
                {
                    OnBeforeClose(file);

                    // Unsubscribing and clearing both links before the model is closed means
                    // events raised while it closes neither reach these handlers nor find a file.
                    TreeUnsubscribe(tree);
                    SetFile(tree, null);
                    SetTree(file, null);
                    tree.ProcessModel.Close();

                    OnAfterClose(file);
                }
            }
            finally
            {
                monitor.IsDone = true;
            }
        }

        public override object[] GetElements(IFile file)
        {
            BPMNTree tree = GetTree(file);
            BP_Department orgTree = (tree != null ? tree.OrganizationRoot : null);
            // Gives EmptyElements when the file is not open or the tree has no organization root.
            return (orgTree != null ? orgTree.VisualObjects.ToArray() : EmptyElements);
        }
        public override object GetAliasRoot(IFile file)
        {
            BPMNTree tree = GetTree(file);
            return (tree != null ? tree.OrganizationRoot : null);
        }

        /// <summary>
        /// Returns an xpath that could be used for the given target in the given model.
        /// Returns null if target isn't contained in model.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="target"></param>
        /// <returns>xpath</returns>
        public override string GetXPathFromObject(IFile file, object target)
        {
            BPMNTree tree = GetTree(file);
            BPObject o = target as BPObject;
            // An object from a different tree yields null even when its ID would also exist in
            // this file's tree.
            if (tree == null || o == null || tree != o.Tree)
                return null;

            return string.Format(XPathFromObjectFormat, o.ID);
        }

        public override object GetObjectFromXPath(IFile file, string xpath)
        {
            //normalise the xpath, extracting an id
            Match match = ObjectFromXPathRegex.Match(xpath);
            Group group = (match.Success ? match.Groups["id"] : null);
            // Any string that does not match the whole pattern, such as one missing the leading
            // //, yields null before the file is touched.
            string id = (group != null && group.Success ? group.Value : null);

            if (id == null)
                return null;

            // A lookup can open the file as a side effect, loading its tree and subscribing to its
            // events.
            if (!IsOpen(file))
                Open(file, ProgressMonitor.Associated(file));

            //find the object in tree
            BPMNTree tree = GetTree(file);
            return (tree != null ? tree.FindOneByID(id) : null);
        }

        private void TreeSubscribe(BPTree tree)
        {
            tree.AddEvent += new BPAddEventHandler(BPTree_AddEvent);
            tree.DeleteEvent += new BPDeletionEventHandler(BPTree_DeleteEvent);
            tree.ModifyEvent += new BPModifyEventHandler(BPTree_ModifyEvent);
            tree.ProjectEvent += new BPProjectEventHandler(BPTree_ProjectEvent);
        }
        /// <summary>
        /// Removing a new delegate instance works because C# delegates with the same target and
        /// method compare equal, so the handlers added in TreeSubscribe are detached.
        /// </summary>
        private void TreeUnsubscribe(BPMNTree tree)
        {
            tree.AddEvent -= new BPAddEventHandler(BPTree_AddEvent);
            tree.DeleteEvent -= new BPDeletionEventHandler(BPTree_DeleteEvent);
            tree.ModifyEvent -= new BPModifyEventHandler(BPTree_ModifyEvent);
            tree.ProjectEvent -= new BPProjectEventHandler(BPTree_ProjectEvent);
        }

        private void BPTree_AddEvent(BPEventArgs e)
        {
            UpdateParentFile(e.BPObj);
        }

        private void BPTree_DeleteEvent(BPDeletionEventArgs e)
        {
            UpdateParentFile(e.BPObj);
        }
        private void BPTree_ModifyEvent(BPEventArgs e)
        {
            UpdateParentFile(e.BPObj);
        }
        private void BPTree_ProjectEvent(BPProjectEventArgs e)
        {
            // Project events carry the model rather than an object, so the file is found from
            // e.Model instead of going through UpdateParentFile.
            BPMNTree tree = e.Model as BPMNTree;
            IFile file = (tree != null ? GetFile(tree) : null);
            if (file != null)
                OnDirtyChanged(file);
        }

        /// <summary>
        /// Shared by the add, delete and modify handlers. Objects outside a BPMNTree, or in a tree
        /// that has no linked file, are ignored.
        /// </summary>
        private void UpdateParentFile(BPObject obj)
        {
            BPMNTree tree = (obj != null ? obj.Tree as BPMNTree : null);
            IFile file = (tree != null ? GetFile(tree) : null);
            if (file != null)
                OnDirtyChanged(file);
        }
    }
}
