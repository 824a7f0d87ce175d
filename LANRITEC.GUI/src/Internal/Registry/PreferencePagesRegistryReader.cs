/*
 * Reads "page" elements of the GUI plugin's "Preferences" extension point into flat preference
 * nodes, then arranges them into a tree by their backslash-separated category paths. The
 * constructor runs loading and then sorting, in that order, and GetTreeNodes hands out a copy of
 * the resulting root list. Each top-level page becomes a group holding itself, and a page named by
 * a later category segment is promoted into a group for the pages below it.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry {
    /// <summary>
    /// Reader for the extension registry that provides the set of preference nodes.
    /// </summary>
    internal class PreferencePagesRegistryReader : RegistryReader {
        //
        // Constants
        //
        protected const string tagPage = "page";
        /// <summary>
        /// Attribute names read from each page element in ReadElement.
        /// </summary>
        protected const string attId = "id";
        protected const string attClass = "class";
        protected const string attName = "name";
        protected const string attCategory = "category";
        /// <summary>
        /// SortNodes splits on a literal backslash rather than on this constant.
        /// </summary>
        protected const string categorySeparator = @"\";
        //
        // Fields
        //
        protected ArrayList nodes;
        //
        // Constructor
        //
        public PreferencePagesRegistryReader() {
            // Sorting must follow loading, because it consumes the flat list and replaces it with
            // the root groups.
            this.LoadNodesFromRegistry(Platform.PluginRegistry);
            this.SortNodes();
        }
        public WorkbenchPreferenceNode[] GetTreeNodes() {
            // A fresh array is returned, so callers cannot change the reader's list.
            WorkbenchPreferenceNode[] result = new WorkbenchPreferenceNode[this.nodes.Count];
            this.nodes.CopyTo(result);
            return result;
        }
        protected void LoadNodesFromRegistry(IPluginRegistry registry) {
            // The list is recreated on each load; ReadElement appends to it for every page element
            // the registry read yields.
            this.nodes = new ArrayList();
            this.ReadRegistry(registry, "LANRITEC.GUI", "Preferences");
        }
        /// <summary>
        /// Sorts the preference nodes to preserve the tree order.
        /// </summary>
        protected void SortNodes() {
            //
            // List to hold the sorted elements.
            //
            ArrayList sortedNodes = new ArrayList();
            // groups maps a category path to its group node; placedNodes collects the nodes a pass
            // has placed, so they can be removed after the pass.
            Hashtable groups = new Hashtable();
            ArrayList placedNodes = new ArrayList();
            // Label given to a page once it sits inside its own group, in place of its original
            // text.
            String resStr = GUIPlugin.Plugin.GetResourceString("LANRITEC.GUI.Internal.Registry.WorkbenchPreferenceNode.General");
            bool repeat;
            // Passes repeat until a pass places nothing or no nodes remain. For a page B with
            // category "A" listed before top-level page A: pass one places A, making group "A",
            // but not B; pass two places B under group "A".
            do {
                repeat = false;
                placedNodes.Clear();
                IEnumerator enumerator = this.nodes.GetEnumerator();
                while (enumerator.MoveNext()) {
                    WorkbenchPreferenceNode node = enumerator.Current as WorkbenchPreferenceNode;
                    String category = node.Category;
                    WorkbenchPreferenceNode group = groups[category] as WorkbenchPreferenceNode;
                    // A top-level page gets its own root group keyed by its id, showing the page's
                    // original text, and is relabelled before being added into that group below.
                    if ((group == null) && (category == String.Empty)) {
                        group = new WorkbenchPreferenceNode(node.ID, "", node.Text);
                        node.Text = resStr;
                        groups[node.ID] = group;
                        sortedNodes.Add(group);
                    }
                    if (group == null) {
                        String parentCategory = "";
                        // Splits the category at its last backslash. For "a\b\c", parentCategory
                        // is "a\b" and lastSegment is "c"; with no backslash, index is -1 and
                        // lastSegment is the whole category while parentCategory stays empty.
                        Int32 index = category.LastIndexOf(@"\");
                        if (index > 0) {
                            parentCategory = category.Substring(0, index);
                        }
                        String lastSegment = category.Substring(index + 1);
                        WorkbenchPreferenceNode parent = groups[parentCategory] as WorkbenchPreferenceNode;
                        WorkbenchPreferenceNode siblingPage = null;
                        if (parent != null) {
                            siblingPage = this.FindNode(parent, lastSegment);
                        }
                        // For "A\B", if group "A" holds a page with id "B", that page is moved
                        // into a new "A\B" group, which takes its text, and is relabelled; the
                        // current node then joins the same group.
                        if (siblingPage != null) {
                            parent.Nodes.Remove(siblingPage);
                            group = new WorkbenchPreferenceNode(category, "", siblingPage.Text);
                            parent.Nodes.Add(group);
                            group.Nodes.Add(siblingPage);
                            siblingPage.Text = resStr;
                            groups[category] = group;
                        }
                    }
                    if (group != null) {
                        group.Nodes.Add(node);
                        placedNodes.Add(node);
                    }
                }
                // Placed nodes are removed only after enumeration, because changing an ArrayList
                // while enumerating it throws.
                enumerator = placedNodes.GetEnumerator();
                while (enumerator.MoveNext()) {
                    this.nodes.Remove(enumerator.Current);
                }
                // Stopping when a pass places nothing prevents an endless loop over nodes whose
                // category never resolves.
                repeat = (placedNodes.Count > 0) && (this.nodes.Count > 0);
            }
            while (repeat);
            //
            // Make sorted list the nodes collection and dump the rest
            //
            this.nodes = sortedNodes;
        }
        /// <summary>
        /// Only the direct children of parent are searched, matching by ID; the first match wins.
        /// </summary>
        private WorkbenchPreferenceNode FindNode(WorkbenchPreferenceNode parent, String id) {
            IEnumerator enumerator = parent.Nodes.GetEnumerator();
            while (enumerator.MoveNext()) {
                WorkbenchPreferenceNode node = enumerator.Current as WorkbenchPreferenceNode;
                if ((node != null) && (node.ID == id)) {
                    return node;
                }
            }
            return null;
        }
        protected override bool ReadElement(IConfigurationElement element) {
            // Any other element is returned as unhandled.
            if (element.Name != tagPage)
                return false; 

            String id = element.GetAttribute(attId);
            // Missing attributes are only logged; the node is still created with the null or empty
            // value.
            if ((id == null) || (id == String.Empty))
                LogMissingAttribute(element, attId);
            String name = element.GetAttribute(attName);
            if ((name == null) || (name == String.Empty))
                LogMissingAttribute(element, attName);
            String type = element.GetAttribute(attClass);
            if ((type == null) || (type == String.Empty))
                LogMissingAttribute(element, attClass);
            String category = element.GetAttribute(attCategory);
            // A missing category becomes empty, which SortNodes treats as a top-level page.
            if (category == null)
                category = String.Empty;
            
            //
            // Get plugin identifier that contributed this element
            //
            String pluginIdentifier = element.Extension.PluginDescriptor.Identifier;
            //
            // Create node describing the contribution
            //
            WorkbenchPreferenceNode node = new WorkbenchPreferenceNode(category, id, name, type, pluginIdentifier);
            //
            // Add to the nodes
            //
            this.nodes.Add(node);
            return true;
        }
    }
}
