using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// A tree view with the behaviour the viewers need: double buffering and selection of the
	/// node under the right mouse button before a context menu opens.
	/// </summary>
	public class TreeViewEx : TreeView
	{
		public TreeViewEx()
		{
			HideSelection = false;
			DoubleBuffered = true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeNode node = GetNodeAt(e.X, e.Y);
				if (node != null)
					SelectedNode = node;
			}
			base.OnMouseDown(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// While a label is being edited, keys without Control are left to the edit box
			// rather than handled as commands, as in the list viewer.
			if (SelectedNode != null && SelectedNode.IsEditing && (keyData & Keys.Control) == 0) return false;
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}

	/// <summary>
	/// Shows a tree of elements from an <see cref="ITreeContentProvider"/> in a TreeView. Child
	/// nodes are made when a node is first expanded; a placeholder node marks nodes that have
	/// children not yet made.
	/// </summary>
	public class TreeViewer : StructuredViewer
	{
		/// <summary>
		/// The tree control.
		/// </summary>
		protected TreeView tree;
		private int autoExpandLevel = 0;
		private static readonly object Placeholder = new object();

		public TreeViewer() : this(new TreeViewEx())
		{
		}

		public TreeViewer(TreeView tree)
		{
			this.tree = tree;
			HookControl(tree);
		}

		public override Control Control
		{
			get { return tree; }
		}

		/// <summary>
		/// How many levels are expanded when the input is set: 0 none, -1 all.
		/// </summary>
		public virtual int AutoExpandLevel
		{
			get { return autoExpandLevel; }
			set { autoExpandLevel = value; }
		}

		/// <summary>
		/// Raised when the user double-clicks a node or presses Enter.
		/// </summary>
		public event OpenEventHandler Open;

		protected virtual void OnOpen(OpenEventArgs args)
		{
			if (Open != null)
				Open(this, args);
		}

		#region Control events

		protected override void HookControl(Control control)
		{
			base.HookControl(control);
			TreeView view = control as TreeView;
			if (view == null)
				return;
			view.HideSelection = false;
			view.BeforeExpand += new TreeViewCancelEventHandler(Tree_BeforeExpand);
			view.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
			view.DoubleClick += new EventHandler(Tree_DoubleClick);
			view.KeyDown += new KeyEventHandler(Tree_KeyDown);
			view.AfterLabelEdit += new NodeLabelEditEventHandler(Tree_AfterLabelEdit);
		}

		protected override void UnhookControl(Control control)
		{
			TreeView view = control as TreeView;
			if (view != null)
			{
				view.BeforeExpand -= new TreeViewCancelEventHandler(Tree_BeforeExpand);
				view.AfterSelect -= new TreeViewEventHandler(Tree_AfterSelect);
				view.DoubleClick -= new EventHandler(Tree_DoubleClick);
				view.KeyDown -= new KeyEventHandler(Tree_KeyDown);
				view.AfterLabelEdit -= new NodeLabelEditEventHandler(Tree_AfterLabelEdit);
			}
			base.UnhookControl(control);
		}

		private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			CreateChildren(e.Node);
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			OnSelectionChanged(Selection);
		}

		private void Tree_DoubleClick(object sender, EventArgs e)
		{
			if (tree.SelectedNode != null)
				OnOpen(new OpenEventArgs(Selection));
		}

		private void Tree_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && tree.SelectedNode != null)
				OnOpen(new OpenEventArgs(Selection));
		}

		private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			tree.LabelEdit = false;
			object element = e.Node.Tag;
			ITextEditProvider provider = GetTextEditProvider(element);
			// A null label means the edit was cancelled.
			if (provider == null || e.Label == null)
				return;
			TextCancelEventArgs tce = new TextCancelEventArgs(e.Label);
			provider.OnValidating(element, tce);
			// An error is shown with the provider's buttons; its cancelling answer refuses the edit.
			if (!tce.Cancel && tce.ErrorMessage != null && tce.ErrorMessage.Length > 0)
				tce.Cancel = MessageBox.Show(tree.FindForm(), tce.ErrorMessage, tree.FindForm() == null ? "" : tree.FindForm().Text, tce.ErrorButtons, MessageBoxIcon.Warning) == tce.ErrorResultCancel;
			if (tce.Cancel)
			{
				e.CancelEdit = true;
				return;
			}
			provider.OnValidated(element, new TextEventArgs(tce.Text));
			// The label is made again from the element.
			e.CancelEdit = true;
			DoUpdateItem(e.Node, element, true);
		}

		/// <summary>
		/// Who renames the element: the provider set on the viewer, else the active part, else the
		/// element's adapter.
		/// </summary>
		protected virtual ITextEditProvider GetTextEditProvider(object element)
		{
			if (textEditProvider != null)
				return textEditProvider;
			try
			{
				ITextEditProvider part = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.ActivePart as ITextEditProvider;
				if (part != null)
					return part;
			}
			catch (LANRITEC.Core.Runtime.CoreException)
			{
			}
			LANRITEC.Core.Runtime.IAdaptable adaptable = element as LANRITEC.Core.Runtime.IAdaptable;
			return adaptable == null ? null : adaptable.GetAdapter(typeof(ITextEditProvider)) as ITextEditProvider;
		}

		/// <summary>
		/// The provider that renames elements in place (null: see GetTextEditProvider).
		/// </summary>
		public ITextEditProvider EditProvider
		{
			get { return textEditProvider; }
			set { textEditProvider = value; }
		}
		private ITextEditProvider textEditProvider;

		#endregion

		/// <summary>
		/// A label provider with an image list gives the tree its images.
		/// </summary>
		public override IBaseLabelProvider LabelProvider
		{
			get { return base.LabelProvider; }
			set
			{
				IImageListLabelProvider images = value as IImageListLabelProvider;
				if (images != null && images.ImageList != null)
					tree.ImageList = images.ImageList;
				base.LabelProvider = value;
			}
		}

		#region Nodes

		protected override object DoFindItem(object element)
		{
			return null;
		}

		protected override void DoUpdateItem(object item, object element, bool fullMap)
		{
			TreeNode node = item as TreeNode;
			if (node == null)
				return;
			node.Tag = element;
			ILabelProvider provider = LabelProvider as ILabelProvider;
			node.Text = provider != null ? provider.GetText(element) : (element == null ? "" : element.ToString());
			IColorProvider colors = LabelProvider as IColorProvider;
			if (colors != null)
			{
				node.ForeColor = colors.GetForeColor(element);
				node.BackColor = colors.GetBackColor(element);
			}
			ImageDescriptor image = provider != null ? provider.GetImageDescriptor(element) : null;
			ImageListImageDescriptor listed = image as ImageListImageDescriptor;
			if (listed != null && listed.ImageList == tree.ImageList)
			{
				node.ImageIndex = listed.ImageIndex;
				node.SelectedImageIndex = listed.ImageIndex;
			}
			else if (image != null && image != ImageDescriptor.Empty)
			{
				// Images from elsewhere are copied into the tree's image list once.
				if (tree.ImageList == null)
				{
					tree.ImageList = new ImageList();
					tree.ImageList.ColorDepth = ColorDepth.Depth32Bit;
				}
				string key = image.GetHashCode().ToString();
				if (!tree.ImageList.Images.ContainsKey(key))
				{
					System.Drawing.Image img = image.CreateImage();
					if (img != null)
						tree.ImageList.Images.Add(key, img);
				}
				// Set by index: Mono draws a selected node with an earlier SelectedImageIndex
				// before a SelectedImageKey, so a node keeps its first image while selected.
				int index = tree.ImageList.Images.IndexOfKey(key);
				if (index >= 0)
				{
					node.ImageIndex = index;
					node.SelectedImageIndex = index;
				}
			}
		}

		private TreeNode CreateNode(object element)
		{
			TreeNode node = new TreeNode();
			DoUpdateItem(node, element, true);
			MapElement(element, node);
			if (IsExpandable(element))
				node.Nodes.Add(new TreeNode() { Tag = Placeholder });
			return node;
		}

		/// <summary>
		/// Replaces the placeholder of a node with its child nodes.
		/// </summary>
		private void CreateChildren(TreeNode node)
		{
			if (node.Nodes.Count != 1 || node.Nodes[0].Tag != Placeholder)
				return;
			node.Nodes.Clear();
			foreach (object child in GetSortedChildren(node.Tag))
				node.Nodes.Add(CreateNode(child));
		}

		private void UnmapNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag != Placeholder)
					UnmapElement(node.Tag);
				UnmapNodes(node.Nodes);
			}
		}

		/// <summary>
		/// Whether the element has (or may have) children.
		/// </summary>
		public virtual bool IsExpandable(object element)
		{
			ITreeContentProvider provider = ContentProvider as ITreeContentProvider;
			if (provider != null)
				return provider.HasChildren(element);
			return GetRawChildren(element).Length > 0;
		}

		/// <summary>
		/// Whether expanding the element needs work off the UI thread (e.g. loading a file).
		/// </summary>
		public virtual bool RequiresAsyncExpand(object element)
		{
			return false;
		}

		/// <summary>
		/// Finds the element's node, making the nodes of its parents when needed, and expands the
		/// parents when asked to. Returns the node or null.
		/// </summary>
		protected virtual TreeNode InternalExpand(object element, bool expand)
		{
			if (element == null)
				return null;
			TreeNode node = FindItem(element) as TreeNode;
			if (node != null)
			{
				if (expand && node.Parent != null)
					node.Parent.Expand();
				return node;
			}
			if (EqualElements(element, Root))
				return null;
			ITreeContentProvider provider = ContentProvider as ITreeContentProvider;
			if (provider == null)
				return null;
			object parent = provider.GetParent(element);
			if (parent == null || EqualElements(parent, Root))
				return FindItem(element) as TreeNode;
			TreeNode parentNode = InternalExpand(parent, expand);
			if (parentNode == null)
				return null;
			CreateChildren(parentNode);
			if (expand)
				parentNode.Expand();
			return FindItem(element) as TreeNode;
		}

		/// <summary>
		/// Shows a new child of the element: the parent's nodes are brought in line with its
		/// children.
		/// </summary>
		public virtual void Add(object parentElement, object childElement)
		{
			Refresh(parentElement);
		}

		public virtual bool GetExpandedElement(object element)
		{
			TreeNode node = FindItem(element) as TreeNode;
			return node != null && node.IsExpanded;
		}

		public virtual void SetExpandedElement(object element, bool expanded)
		{
			TreeNode node = InternalExpand(element, true);
			if (node == null)
				return;
			if (expanded)
			{
				CreateChildren(node);
				node.Expand();
			}
			else
				node.Collapse();
		}

		/// <summary>
		/// Starts editing the element's label in place.
		/// </summary>
		public virtual void BeginEdit(object element)
		{
			TreeNode node = InternalExpand(element, true);
			if (node == null)
				return;
			tree.SelectedNode = node;
			ITextEditProvider provider = GetTextEditProvider(element);
			if (provider != null)
			{
				TextCancelEventArgs tce = new TextCancelEventArgs(node.Text);
				provider.OnBeginEdit(element, tce);
				if (tce.Cancel)
					return;
				node.Text = tce.Text;
			}
			tree.LabelEdit = true;
			node.BeginEdit();
		}

		public override void EnsureVisible(object element)
		{
			TreeNode node = InternalExpand(element, true);
			if (node != null)
				node.EnsureVisible();
		}

		#endregion

		#region Refresh

		protected override void InputChanged(object oldInput, object newInput)
		{
			base.InputChanged(oldInput, newInput);
			tree.BeginUpdate();
			try
			{
				UnmapAllElements();
				tree.Nodes.Clear();
				if (newInput != null)
				{
					foreach (object element in GetSortedChildren(newInput))
						tree.Nodes.Add(CreateNode(element));
					ExpandLevels(tree.Nodes, autoExpandLevel);
				}
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		private void ExpandLevels(TreeNodeCollection nodes, int levels)
		{
			if (levels == 0)
				return;
			foreach (TreeNode node in nodes)
			{
				CreateChildren(node);
				node.Expand();
				ExpandLevels(node.Nodes, levels - 1);
			}
		}

		protected override void InternalRefresh(object element, bool updateLabels)
		{
			if (element == null || EqualElements(element, Root))
			{
				RefreshNodes(tree.Nodes, Root);
				return;
			}
			TreeNode node = FindItem(element) as TreeNode;
			if (node == null)
				return;
			DoUpdateItem(node, element, true);
			bool childrenMade = !(node.Nodes.Count == 1 && node.Nodes[0].Tag == Placeholder);
			if (childrenMade && node.Nodes.Count > 0)
				RefreshNodes(node.Nodes, element);
			else
			{
				UnmapNodes(node.Nodes);
				node.Nodes.Clear();
				if (IsExpandable(element))
					node.Nodes.Add(new TreeNode() { Tag = Placeholder });
				if (node.IsExpanded)
					CreateChildren(node);
			}
		}

		/// <summary>
		/// Brings the child nodes of a parent in line with its children, keeping the nodes (and
		/// their expansion) of children that remain.
		/// </summary>
		private void RefreshNodes(TreeNodeCollection nodes, object parent)
		{
			if (parent == null)
				return;
			object[] children = GetSortedChildren(parent);
			Hashtable existing = new Hashtable();
			foreach (TreeNode node in nodes)
			{
				if (node.Tag != null && node.Tag != Placeholder && !existing.ContainsKey(node.Tag))
					existing[node.Tag] = node;
			}
			tree.BeginUpdate();
			try
			{
				ArrayList kept = new ArrayList();
				foreach (object child in children)
				{
					TreeNode node = existing[child] as TreeNode;
					if (node != null)
					{
						existing.Remove(child);
						InternalRefresh(child, true);
					}
					else
						node = CreateNode(child);
					kept.Add(node);
				}
				foreach (TreeNode gone in existing.Values)
				{
					UnmapElement(gone.Tag);
					UnmapNodes(gone.Nodes);
				}
				for (int i = 0; i < kept.Count; i++)
				{
					TreeNode node = (TreeNode)kept[i];
					if (i < nodes.Count && nodes[i] == node)
						continue;
					if (node.TreeView != null)
						node.Remove();
					nodes.Insert(i, node);
				}
				while (nodes.Count > kept.Count)
					nodes.RemoveAt(nodes.Count - 1);
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		#endregion

		protected override object[] ControlSelection
		{
			get
			{
				TreeNode node = tree.SelectedNode;
				if (node == null || node.Tag == null || node.Tag == Placeholder)
					return new object[0];
				return new object[] { node.Tag };
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					tree.SelectedNode = null;
					return;
				}
				TreeNode node = InternalExpand(value[0], true);
				if (node != null)
					tree.SelectedNode = node;
			}
		}
	}
}
