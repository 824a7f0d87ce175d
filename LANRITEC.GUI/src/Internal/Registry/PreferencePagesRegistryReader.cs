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
        protected const string attId = "id";
        protected const string attClass = "class";
        protected const string attName = "name";
        protected const string attCategory = "category";
        protected const string categorySeparator = @"\";
        //
        // Fields
        //
        protected ArrayList nodes;
        //
        // Constructor
        //
        public PreferencePagesRegistryReader() {
            // Nodes are read first and then rebuilt into a tree, so GetTreeNodes only returns
            // top-level nodes.
            this.LoadNodesFromRegistry(Platform.PluginRegistry);
            this.SortNodes();
        }
        public WorkbenchPreferenceNode[] GetTreeNodes() {
            WorkbenchPreferenceNode[] a = new WorkbenchPreferenceNode[this.nodes.Count];
            this.nodes.CopyTo(a);
            return a;
        }
        protected void LoadNodesFromRegistry(IPluginRegistry registry) {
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
            ArrayList b = new ArrayList();
            Hashtable h = new Hashtable();
            ArrayList a = new ArrayList();
            String resStr = GUIPlugin.Plugin.GetResourceString("LANRITEC.GUI.Internal.Registry.WorkbenchPreferenceNode.General");
            bool flag;
            do {
                flag = false;
                a.Clear();
                IEnumerator c = this.nodes.GetEnumerator();
                while (c.MoveNext()) {
                    WorkbenchPreferenceNode node = c.Current as WorkbenchPreferenceNode;
                    String category = node.Category;
                    WorkbenchPreferenceNode node2 = h[category] as WorkbenchPreferenceNode;
                    // A top-level node becomes a group holding its own title, and the page itself
                    // is retitled with the shared "General" resource text. The group is keyed by
                    // the page's id, so children whose category is that id attach to it.
                    if ((node2 == null) && (category == String.Empty)) {
                        node2 = new WorkbenchPreferenceNode(node.ID, "", node.Text);
                        node.Text = resStr;
                        h[node.ID] = node2;
                        b.Add(node2);
                    }
                    if (node2 == null) {
                        String str2 = "";
                        // Splits the category at its last backslash. For "a\b\c", str2 is "a\b"
                        // and str3 is "c"; with no backslash, index is -1 and str3 is the whole
                        // category while str2 stays empty.
                        Int32 index = category.LastIndexOf(@"\");
                        if (index > 0) {
                            str2 = category.Substring(0, index);
                        }
                        String str3 = category.Substring(index + 1);
                        WorkbenchPreferenceNode parent = h[str2] as WorkbenchPreferenceNode;
                        WorkbenchPreferenceNode node3 = null;
                        if (parent != null) {
                            node3 = this.FindNode(parent, str3);
                        }
                        // When a sibling page is the parent of this category, it is turned into a
                        // group the same way: the page moves under a new group node carrying its
                        // title, and the page is renamed to "General".
                        if (node3 != null) {
                            parent.Nodes.Remove(node3);
                            node2 = new WorkbenchPreferenceNode(category, "", node3.Text);
                            parent.Nodes.Add(node2);
                            node2.Nodes.Add(node3);
                            node3.Text = resStr;
                            h[category] = node2;
                        }
                    }
                    if (node2 != null) {
                        node2.Nodes.Add(node);
                        a.Add(node);
                    }
                }
                c = a.GetEnumerator();
                while (c.MoveNext()) {
                    // Placed nodes are removed after the scan, since removing while enumerating
                    // this.nodes would break the enumerator.
                    this.nodes.Remove(c.Current);
                }
                flag = (a.Count > 0) && (this.nodes.Count > 0);
            }
            while (flag);
            //
            // Make sorted list the nodes collection and dump the rest
            //
            this.nodes = b;
        }
        private WorkbenchPreferenceNode FindNode(WorkbenchPreferenceNode parent, String id) {
            IEnumerator a = parent.Nodes.GetEnumerator();
            while (a.MoveNext()) {
                WorkbenchPreferenceNode node = a.Current as WorkbenchPreferenceNode;
                if ((node != null) && (node.ID == id)) {
                    return node;
                }
            }
            return null;
        }
        protected override bool ReadElement(IConfigurationElement element) {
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
