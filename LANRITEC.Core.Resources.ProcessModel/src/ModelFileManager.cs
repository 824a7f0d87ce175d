using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.StructuredFile;
using System.Text.RegularExpressions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// A manager for BPMN model files
    /// </summary>
    public sealed class ModelFileManager
        : LANRITEC.Core.Resources.StructuredFile.StructuredFileManager
    {
        #region File/Tree Session Properties

        /// <summary>
        /// Session property that identifies a file object as being a BPMN model file
        /// </summary>
        public const string FileSessionProperty = "ModelFileManager.Tree";

        /// <summary>
        /// Session property that identifies a BPMN model file object as being the file representation of a BPMN model
        /// </summary>
        public const string TreeSessionProperty = "ModelFileManager.File";

        /// <summary>
        /// Retrieves the BPMN model represented by the specified file object, unless it is not a BPMN model file
        /// </summary>
        /// <param name="file">The file representation of a BPMN model</param>
        /// <returns>The BPMN model if the specified file is a model file, or null otherwise</returns>
        public static BPMNTree GetTree(IFile file)
        {
            // Null when the file is not open or is not a model file.
            return file.GetSessionProperty(FileSessionProperty) as BPMNTree;
        }

        /// <summary>
        /// Registers a file object as being the file representation of a BPMN model
        /// </summary>
        /// <param name="file">The file object</param>
        /// <param name="tree">The BPMN model</param>
        public static void SetTree(IFile file, BPMNTree tree)
        {
            // The tree is stored on the file and the file on the tree's root; both links are set
            // on open and cleared on close.
            file.SetSessionProperty(FileSessionProperty, tree);
        }

        /// <summary>
        /// Retrieves the file that represents the specified BPMN model, if it is represented by a file
        /// </summary>
        /// <param name="tree">The BPMN model</param>
        /// <returns>The file representation of the BPMN model, or null if the BPMN model has no file representation</returns>
        public static IFile GetFile(BPMNTree tree)
        {
            // Null when the tree has no file link, for example after Close.
            return tree.ProcessModelRoot.GetSessionProperty(TreeSessionProperty) as IFile;
        }

        /// <summary>
        /// Registers a BPMN Model object as being represented by a specific file
        /// </summary>
        /// <param name="tree">The BPMN model</param>
        /// <param name="file">The file that represents the BPMN model</param>
        public static void SetFile(BPMNTree tree, IFile file)
        {
            tree.ProcessModelRoot.SetSessionProperty(TreeSessionProperty, file);
        }

        #endregion

        #region Overridden Functionality

        /// <see cref="IFileManager.GetElements"/>
        public override object[] GetElements(IFile file)
        {
            BPMNTree tree = GetTree(file);
            // A file that is not open yields EmptyElements instead of null.
            return null == tree ? (object[])EmptyElements : tree.ProcessModelRoot.VisualObjects.ToArray();
        }

        /// <see cref="IFileManager.GetAliasRoot"/>
        public override object GetAliasRoot(IFile file)
        {
            return GetTree(file);
        }

        /// <summary>
        /// Provides a convention for objects to reference each other
        /// </summary>
        public const string XPathFromObjectFormat = "//[@ID='{0}']";

        /// <summary>
        /// Provides a mechanism to get an XPath string representing the specified object in talking to the specified file
        /// </summary>
        /// <param name="file">The file object</param>
        /// <param name="target">The target of the subscription</param>
        /// <returns>The XPath</returns>
        public override string GetXPathFromObject(IFile file, object target)
        {
            BPMNTree tree = GetTree(file);
            BPObject obj = target as BPObject;
            // Objects from a different tree get no XPath, so a reference never crosses files.
            if (null != tree && null != obj && tree == obj.Tree)
            {
                return string.Format(XPathFromObjectFormat, obj.ID);
            }
            return null;
        }

        /// <summary>
        /// Provides a mechanism to retrieve an object from an XPath string received from a file's subscriber
        /// </summary>
        /// <param name="file">The file object</param>
        /// <param name="xpath">The XPath</param>
        /// <returns>The target referenced by the XPath</returns>
        public override object GetObjectFromXPath(IFile file, string xpath)
        {
            // The regex is anchored at both ends. "//[@ID='A1']" yields "A1"; any other shape,
            // such as a deeper path, yields null.
            Match match = ObjectFromXPathRegex.Match(xpath);
            Group idGroup = match.Success ? match.Groups["id"] : null;
            string id = null != idGroup && idGroup.Success ? idGroup.Value : null;
            if (null == id) return null; // our format does not support deeper referencing

            // Resolving a reference opens the file as a side effect when it is not already open.
            if (!IsOpen(file))
                Open(file, ProgressMonitor.Associated(file));
            BPMNTree tree = GetTree(file);
            return null == tree ? null : tree.FindOneByID(id);
        }
        #endregion

        #region SessionPropertiesHolder Functionality
        
        public override bool IsOpen(IFile file)
        {
            return null != GetTree(file);
        }

        public override void Open(IFile file, IProgressMonitor monitor)
        {
            using (DisposableTask task = ProgressMonitor.Task(monitor, "Loading model file", 100))
            {
                // Out of 100 work units, reopening spends 25 on closing the old tree and 75 on
                // loading. A first open spends all 100 on loading.
                int remainingWork = 100;
                if (IsOpen(file))
                {
                    Close(file, ProgressMonitor.SubMonitorFor(monitor, 25)); // close previously opened tree
                    remainingWork -= 25;
                }

                OnBeforeOpen(file);
                BPMNTree tree = new BPMNTree();
                tree.URI = file.URI;
                tree.Open(ProgressMonitor.SubMonitorFor(monitor, remainingWork));
                // Both links are set and events are subscribed only after loading. So events
                // raised during the load do not reach UpdateParentFile, which cannot find the file
                // before SetFile.
                SetFile(tree, file);
                SetTree(file, tree);
                TreeSubscribe(tree);
                OnAfterOpen(file);
            }
        }

        public override bool IsDirty(IFile file)
        {
            BPMNTree tree = GetTree(file);
            // A file that is not open is never dirty.
            return null == tree ? false : tree.Dirty;
        }

        public override void SetDirty(IFile file, bool dirty)
        {
            BPMNTree tree = GetTree(file);
            // Observers are notified only when the flag actually changes.
            if (null != tree && dirty != tree.Dirty)
            {
                tree.Dirty = dirty;
                OnDirtyChanged(file); // notify our observers
            }
        }

        public override void Save(IFile file, IProgressMonitor monitor)
        {
            using (DisposableTask task = ProgressMonitor.Task(monitor, "Saving model file", 100))
            {
                BPMNTree tree = GetTree(file);
                // Saving a file that is not open does nothing and sends no notification.
                if (null != tree)
                {
                    OnBeforeSave(file);
                    // Saved to its own file, the model rotates its backups first (Save); to a
                    // file of another path it is written as it is (SaveAs).
                    if (file.URI == tree.URI)
                        tree.ProcessModel.Save();
                    else
                        tree.ProcessModel.SaveAs(file.URI);
                    OnAfterSave(file);
                    // Observers are notified after the write so they can read the dirty state
                    // again.
                    OnDirtyChanged(file); // notify our observers
                }
            }
        }

        public override void Close(IFile file, IProgressMonitor monitor)
        {
            using (DisposableTask task = ProgressMonitor.Task(monitor, "Closing model file", 100))
            {
                BPMNTree tree = GetTree(file);
                if (null != tree)
                {
                    OnBeforeClose(file);
                    // Unsubscribing first keeps events raised while the model closes from reaching
                    // this manager. Clearing both links makes IsOpen false.
                    TreeUnsubscribe(tree);
                    SetFile(tree, null);
                    SetTree(file, null);
                    tree.ProcessModel.Close();
                    OnAfterClose(file);
                }
            }
        }

        private void TreeSubscribe(BPTree tree)
        {
            tree.AddEvent += new BPAddEventHandler(BPTree_AddEvent);
            tree.DeleteEvent += new BPDeletionEventHandler(BPTree_DeleteEvent);
            tree.ModifyEvent += new BPModifyEventHandler(BPTree_ModifyEvent);
            tree.ProjectEvent += new BPProjectEventHandler(BPTree_ProjectEvent);
        }

        private void TreeUnsubscribe(BPMNTree tree)
        {
            // Removing handlers through new delegate instances works because delegates compare
            // equal on target and method.
            tree.AddEvent -= new BPAddEventHandler(BPTree_AddEvent);
            tree.DeleteEvent -= new BPDeletionEventHandler(BPTree_DeleteEvent);
            tree.ModifyEvent -= new BPModifyEventHandler(BPTree_ModifyEvent);
            tree.ProjectEvent -= new BPProjectEventHandler(BPTree_ProjectEvent);
        }

        private void BPTree_AddEvent(LANRITEC.Core.Resources.ProcessModel.BPObjects.Events.BPEventArgs e)
        {
            // Any add, delete or modify notifies the observers of the object's file. Objects with
            // no tree or no file are ignored.
            UpdateParentFile(e.BPObj);
        }

        private void BPTree_DeleteEvent(LANRITEC.Core.Resources.ProcessModel.BPObjects.Events.BPDeletionEventArgs e)
        {
            UpdateParentFile(e.BPObj);
        }

        private void BPTree_ModifyEvent(LANRITEC.Core.Resources.ProcessModel.BPObjects.Events.BPEventArgs e)
        {
            UpdateParentFile(e.BPObj);
        }

        private void BPTree_ProjectEvent(LANRITEC.Core.Resources.ProcessModel.BPObjects.Events.BPProjectEventArgs e)
        {
            BPMNTree tree = e.Model as BPMNTree;
            // A project event on a tree with no file link is ignored.
            IFile file = null == tree ? null : GetFile(tree as BPMNTree);
            if (null != file)
            {
                OnDirtyChanged(file); // notify our observers
            }
        }

        private void UpdateParentFile(BPObject obj)
        {
            BPMNTree tree = null == obj ? null : obj.Tree as BPMNTree;
            IFile file = null == tree ? null : GetFile(tree);
            if (null != file)
            {
                OnDirtyChanged(file); // notify our observers
            }
        }

        #endregion

        #region Statics

        /// <summary>
        /// File type extension
        /// </summary>
        public const string FileExtension = ".model";

        /// <summary>
        /// Determines if the file is a model file
        /// </summary>
        public static bool IsManagedFile(IFile file)
        {
            // Matching ignores case, so ".MODEL" counts. A null file or an empty extension gives
            // false.
            return null != file && !string.IsNullOrEmpty(file.FileExtension)
                && FileExtension == file.FileExtension.ToLower();
        }

        public static readonly Regex ObjectFromXPathRegex = new Regex(@"^//\[@ID='(?<id>.*?)']$");

        private static ModelFileManager instance = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new ModelFileManager
        /// </summary>
        public ModelFileManager()
        {
            // Only the first instance is recorded; later ones do not replace it.
            if (null == instance) instance = this;
        }

        #endregion
    }
}
