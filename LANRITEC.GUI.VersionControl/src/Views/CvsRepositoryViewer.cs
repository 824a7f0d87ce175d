using System;
using System.Xml;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.VersionControl;
using LANRITEC.GUI.VersionControl.Views;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.VersionControl.Views {
    /// <summary>
    /// Tree viewer for remote repository entries that can save its expanded folders as XML and
    /// expand them again later.
    /// </summary>
    internal class CvsRepositoryViewer : TreeViewer {                               

        public CvsRepositoryViewer() : base(){
        }

        #region Expansion state maintenance
        /// <summary>
        /// Memento shape: nested "expanded" elements, each with a "node-id" attribute holding the
        /// repository-relative path. The nesting follows the tree.
        /// </summary>
        public const string ExpandedTag = "expanded";
        public const string ExpandedId = "node-id";

        /// <summary>
        /// Save the current expanded state of tree items
        /// </summary>
        /// <param name="memento">The XML node root into which expanded state should be recorded</param>
        internal void SaveState(XmlElement memento) {
            try {
                // The root itself is never written; only expanded nodes below it are.
                var root = Root;
                if (root != null)
                    foreach (var element in GetSortedChildren(root))
                        AddExpandedChildren(element, memento);
            } catch (Exception e) {
                // Errors are logged and swallowed, so a failed save leaves the memento partly
                // filled.
                CvsGuiPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.GUI.VersionControl",
                    0, "An error occured while saving the state of the repository view", e));
            }
        }

        /// <summary>
        /// Expand the tree to specified state from a previous save state.
        /// </summary>
        /// <param name="memento">The XML node root from which expanded state should be restored</param>
        internal void RestoreState(XmlElement memento) {
            try {
                ExpandChildren(Root, memento);
            } catch (Exception e) {
                CvsGuiPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.GUI.VersionControl",
                    0, "An error occured while loading the state of the repository view", e));
            }
        }

        /// <summary>
        /// Get a simple, unique identifier for the element. 
        /// </summary>
        private string GetNodeId(object element) {
            // Entries that are not ICvsRemoteEntry get an empty id, which AddExpandedChildren
            // treats as "do not record".
            if (element is ICvsRemoteEntry)
                return ((ICvsRemoteEntry)element).RepositoryRelativePath;
            return String.Empty;
        }

        /// <summary>
        /// Add sibling to parent in the Xml DOM tree
        /// </summary>
        private void AddExpandedChildren(object parent, XmlElement memento) {
            // A collapsed node stops the recursion, so expanded folders below it are not saved.
            if (parent == null || !GetExpandedElement(parent)) return;
            string id = GetNodeId(parent);
            if (id.Length == 0 || !IsExpandable(parent)) return; // happens for detached projects
            XmlElement child = memento.OwnerDocument.CreateElement(ExpandedTag);
            child.SetAttribute(ExpandedId, id);
            memento.AppendChild(child);
            var elements = GetSortedChildren(parent);
            for (int i = 0, n = elements.Length; i < n; i++)
                AddExpandedChildren(elements[i], child);
        }
        /// <summary>
        /// Expand parent in the viewer as specified by memento DOM tree
        /// </summary>
        void ExpandChildren(object parent, XmlElement memento) {
            if (parent == null || memento == null) return;
            if (!IsExpandable(parent)) return;
            // GetElementsByTagName returns all descendants, not just direct children, so deeper
            // saved ids are also compared against this level's folders. They match only if a
            // folder here has the same repository path.
            var children = memento.GetElementsByTagName(ExpandedTag);
            var folders = GetSortedChildren(parent);
            int current = 0;
            int numFolders = folders.Length;
            int numChildren = children.Count;
            // Nothing is expanded when this level has no children or nothing was saved.
            if (numFolders == 0 || numChildren == 0) return;

            // need loop over two sorted lists of children to find matching ones
            for (int i = 0; i < numChildren; i++) {
                XmlElement childDoc = children[i] as XmlElement;
                if (childDoc == null) continue;
                string id = childDoc.GetAttribute(ExpandedId);
                if (id == null || id.Length == 0) continue;
                // Linear search for each saved id; the first folder with an equal id is used.
                for (current = 0; current < numFolders; current++)
                    if (GetNodeId(folders[current]) == id) break;
                if (current < numFolders) {
                    // The parent is expanded before its own saved element is searched, so its
                    // children are fetched from the expanded node.
                    SetExpandedElement(folders[current], true);
                    ExpandChildren(folders[current], childDoc);
                }
            }
        }
        #endregion

        protected override object[] GetRawChildren(object parent) {
            object[] children = base.GetRawChildren(parent);
            // Refresh the parent element in the viewer so the dirty and or not loaded brodcast
            // adornements properly.
            DoUpdateItem(FindItem(parent), parent, false);
            return children;
        }

        /// <summary>
        /// Only remote folders whose children are not cached yet expand asynchronously; all other
        /// elements expand synchronously.
        /// </summary>
        public override bool RequiresAsyncExpand(object element) {
            return (element is CvsRemoteFolder && !((CvsRemoteFolder)element).HasCachedChildren);
        }

        public override void Refresh(object element) {
            // Collapsed elements are not refreshed; the root is always refreshed.
            if (!GetExpandedElement(element) && !(element == Root))
                return;
            base.Refresh(element);
        }

    }
    
}
