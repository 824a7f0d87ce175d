using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.VersionControl.Dialogs.Diff;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	/// <summary>
	/// Shows the merge as a tree with one node per element id, coloured by status: salmon for the
	/// repository side of a change, light green for the own side, light grey for a missing side,
	/// white when unchanged.
	/// </summary>
	public class GenericTreeMerge : GenericMerge
	{
		private TreeView treeMerge = null;
		private TreeNode rootNode = null;

		public GenericTreeMerge()
		{
			InitializeComponent();
		}

		protected override void FillMergeResults()
		{
			if (!mergeOperation.IsValid)	// sanity check
				return;
			// get all the variables from mergeOperation splitted
			IMergeNode source = mergeOperation.Source;
			IMergeNode destination = mergeOperation.Destination;
			DiffResultSpanList result = mergeOperation.Result;
			if ((result == null) || (source == null) || (destination == null))
				return;

			// Image 0 is an empty transparent bitmap; UpdateNodes uses index 0 for the empty side
			// of added or deleted elements.
			imageList.Images.Add(new Bitmap(16, 16, PixelFormat.Format32bppArgb));

			IWorkbenchAdapter adapter = mergeOperation.TheWorkspaceNode.GetAdapter(typeof (IWorkbenchAdapter)) as IWorkbenchAdapter;
			// Image 1 is the workspace icon, used by the root node below.
			imageList.Images.Add(adapter.GetImageDescriptor(mergeOperation.TheWorkspaceNode).CreateImage());

			rootNode = new TreeNode(adapter.GetLabel(mergeOperation.TheWorkspaceNode), 1, 1);
			rootNode.Tag = null;

			// Maps element id to its tree node; the empty id is the root. A parent must be
			// registered before its children, so the ids from GetAllIds are expected parent-first,
			// or the parent lookup throws.
			Dictionary<string, TreeNode> parent = new Dictionary<string, TreeNode>();
			parent.Add(string.Empty, rootNode);

			string[] ids = mergeOperation.GetAllIds();
			for (int i = 0, imax = ids.Length; i < imax; i++)		// for each element in the string id array
			{
				string id = ids[i];
				DiffResultSpanStatus status = mergeOperation.GetIdStatus(id);		// get operation's status for a given element (deleted, modified or inserted)
				switch (status)
				{
					case DiffResultSpanStatus.DeleteSource:			// if operation's status for this element is deleted ..
						DeleteSource(status, id, parent);
						break;

					case DiffResultSpanStatus.Unchanged:			// if operation's status for this element is unmodified (unchanged)
						NoChange(status, id, parent);
						break;

					case DiffResultSpanStatus.AddDestination:		// if operation's status for this element is inserted
						AddDestination(status, id, parent);
						break;

					case DiffResultSpanStatus.Replace:				// if operation's status for this element is modified / replacement
						Replace(status, id, parent);
						break;
				}
			}

			// The root is added only after the whole tree is built, so the view is filled in one
			// step.
			treeMerge.Nodes.Add(rootNode);

			treeMerge.ExpandAll();

			// Sets the version panel for whatever is selected after filling, which may be nothing.
			UpdateCurrentTag();
		}

		/// <summary>
		/// Computes the node of a modified element, showing either
		///  the source or the destination version of the element
		/// </summary>
		private void Replace(DiffResultSpanStatus status, string id, Dictionary<string, TreeNode> parent)
		{
			IIdDiffItem srcItem = ((IIdDiffNode) mergeOperation.Source).GetById(id);
			IIdDiffItem destItem = ((IIdDiffNode) mergeOperation.Destination).GetById(id);

			if ((srcItem == null) || (destItem == null))
				return;

			int iSourceImageIndex = -1;
			int iDestImageIndex = -1;

			IWorkbenchAdapter adapter = srcItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			if (adapter != null)
			{
				imageList.Images.Add(adapter.GetImageDescriptor(srcItem).CreateImage());
				iSourceImageIndex = imageList.Images.Count - 1;
			}

			TreeNode sourceNode = new TreeNode(srcItem.Label, iSourceImageIndex, iSourceImageIndex);
			sourceNode.BackColor = Color.Salmon;

			adapter = destItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			if (adapter != null)
			{
				imageList.Images.Add(adapter.GetImageDescriptor(destItem).CreateImage());
				iDestImageIndex = imageList.Images.Count - 1;
			}

			TreeNode destinationNode = new TreeNode(destItem.Label, iDestImageIndex, iDestImageIndex);
			destinationNode.BackColor = Color.LightGreen;

			// Only one of the two nodes is placed in the tree, matching the version currently
			// kept; the other is dropped.
			TreeNode thisNode = mergeOperation.GetKeepDestination(id) ? destinationNode : sourceNode;
			// Registered under the element's id so later children attach to it.
			parent[destItem.Id] = thisNode;
			parent[destItem.ParentId].Nodes.Add(thisNode);

			thisNode.Tag = new MergeTagInformationById(status, id, iSourceImageIndex, iDestImageIndex);
		}

		/// <summary>
		/// Computes the node of an element that exists only in the
		///  destination (an empty text with grey background is shown
		///  when the source version is chosen)
		/// </summary>
		private void AddDestination(DiffResultSpanStatus status, string id, Dictionary<string, TreeNode> parent)
		{
			IIdDiffItem item = ((IIdDiffNode) mergeOperation.Destination).GetById(id);
			if (item == null)
				return;

			int iDestImageIndex = -1;

			// set the node's image index
			// when the element has got an workbench adapter, the
			// workbench adapter will provide an image index (ok!)
			IWorkbenchAdapter adapter = item.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			if (adapter != null)
			{
				imageList.Images.Add(adapter.GetImageDescriptor(item).CreateImage());
				iDestImageIndex = imageList.Images.Count - 1;
			}

			TreeNode destinationNode = new TreeNode(item.Label, iDestImageIndex, iDestImageIndex);
			destinationNode.BackColor = Color.LightGreen;

			TreeNode sourceNode = new TreeNode();
			sourceNode.BackColor = Color.LightGray;

			TreeNode thisNode = mergeOperation.GetKeepDestination(id) ? destinationNode : sourceNode;
			parent[item.Id] = thisNode;
			parent[item.ParentId].Nodes.Add(thisNode);

			// No repository image: the element exists only in the own version.
			thisNode.Tag = new MergeTagInformationById(status, id, -1, iDestImageIndex);
		}

		/// <summary>
		/// Computes the nodes with no changes
		/// </summary>
		private void NoChange(DiffResultSpanStatus status, string id, Dictionary<string, TreeNode> parent)
		{
			IIdDiffItem srcItem = ((IIdDiffNode) mergeOperation.Source).GetById(id);
			IIdDiffItem destItem = ((IIdDiffNode) mergeOperation.Destination).GetById(id);

			if ((srcItem == null) || (destItem == null))
				return;

			int iSourceImageIndex = -1;
			int iDestImageIndex = -1;

			// set the node's image index
			// when the element has got an workbench adapter, the
			// workbench adapter will provide an image index (ok!)

			IWorkbenchAdapter adapter = srcItem.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			if (adapter != null)
			{
				imageList.Images.Add(adapter.GetImageDescriptor(srcItem).CreateImage());
				iSourceImageIndex = imageList.Images.Count - 1;
			}

			// if there's no workbench adapter available
			// for the element, the common image is used
			// -> index -1
			TreeNode sourceNode = new TreeNode(srcItem.Label, iSourceImageIndex, iSourceImageIndex);
			sourceNode.BackColor = Color.White;

			// the unchanged destination uses the source image
			iDestImageIndex = iSourceImageIndex;

			TreeNode destinationNode = new TreeNode(destItem.Label, iDestImageIndex, iDestImageIndex);
			destinationNode.BackColor = Color.White;

			TreeNode thisNode = mergeOperation.GetKeepDestination(id) ? destinationNode : sourceNode;
			parent[srcItem.Id] = thisNode;
			parent[srcItem.ParentId].Nodes.Add(thisNode);

			thisNode.Tag = new MergeTagInformationById(status, id, iSourceImageIndex, iDestImageIndex);
		}

		/// <summary>
		/// Computes the nodes to be deleted
		/// </summary>
		private void DeleteSource(DiffResultSpanStatus status, string id, Dictionary<string, TreeNode> parent)
		{
			IIdDiffItem item = ((IIdDiffNode) mergeOperation.Source).GetById(id);
			if (item == null)
				return;

			int iSourceImageIndex = -1;

			// when the element has got an workbench adapter, the
			// workbench adapter will provide an image index (ok!)
			IWorkbenchAdapter adapter = item.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			if (adapter != null)
			{
				imageList.Images.Add(adapter.GetImageDescriptor(item).CreateImage());
				iSourceImageIndex = imageList.Images.Count - 1;
			}

			TreeNode sourceNode = new TreeNode(item.Label, iSourceImageIndex, iSourceImageIndex);
			sourceNode.BackColor = Color.Salmon;

			TreeNode destinationNode = new TreeNode();
			destinationNode.BackColor = Color.LightGray;

			TreeNode thisNode = mergeOperation.GetKeepDestination(id) ? destinationNode : sourceNode;
			parent[item.Id] = thisNode;
			parent[item.ParentId].Nodes.Add(thisNode);

			// No own image: the element exists only in the repository version.
			thisNode.Tag = new MergeTagInformationById(status, id, iSourceImageIndex, -1);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericTreeMerge));
			this.treeMerge = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeMerge
			// 
			resources.ApplyResources(this.treeMerge, "treeMerge");
			this.treeMerge.FullRowSelect = true;
			this.treeMerge.HideSelection = false;
			this.treeMerge.ImageList = this.imageList;
			this.treeMerge.Name = "treeMerge";
			this.treeMerge.ShowLines = false;
			this.treeMerge.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMerge_AfterSelect);
			this.panelControl.SuspendLayout();
			this.panelControl.Controls.Add(this.treeMerge);
			this.panelControl.ResumeLayout();

			// GenericTreeMerge
			this.Name = "GenericTreeMerge";
			this.ResumeLayout(false);

		}

		private void treeMerge_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateCurrentTag();
		}

		private void UpdateCurrentTag()
		{
			TreeNode selectedNode = treeMerge.SelectedNode;

			// Nodes without id data, such as the root, give null, which disables the choice
			// controls.
			MergeTagInformationById tag = (selectedNode != null) ? selectedNode.Tag as MergeTagInformationById : null;
			UpdateCurrentTag(tag);
		}

		protected override void UpdateNodes(bool useMyVersion)
		{
			TreeNode selectedNode = treeMerge.SelectedNode;

			MergeTagInformationById tag = (selectedNode != null) ? selectedNode.Tag as MergeTagInformationById : null;
			// Skips a choice that equals the current one; both radio buttons raise CheckedChanged
			// on one click, so this stops the second call from reapplying.
			if ((tag == null) || (useMyVersion == mergeOperation.GetKeepDestination(tag.Id)))
				return;

			UpdateNodes(selectedNode, useMyVersion, tag.Status, true);
		}

		/// <summary>
		/// Applies the choice to the node and, if recursive, its whole subtree, but only to nodes
		/// whose status equals the given one; others keep their choice while their children are
		/// still visited.
		/// </summary>
		protected void UpdateNodes(TreeNode node, bool useMyVersion, DiffResultSpanStatus status, bool recursive)
		{
			if (node == null)
				return;

			if (!mergeOperation.IsValid)
				return;

			IIdDiffNode src = mergeOperation.Source as IIdDiffNode;
			IIdDiffNode dest = mergeOperation.Destination as IIdDiffNode;
			DiffResultSpanList dlist = mergeOperation.Result;
			MergeTagInformationById tag = node.Tag as MergeTagInformationById;

			if (tag != null && tag.Status == status)
			{
				mergeOperation.SetKeepDestination(tag.Id, useMyVersion);
				switch (status)					// update node's text and color to reflect different element's status
				{
					case DiffResultSpanStatus.DeleteSource:
						node.Text = useMyVersion ? string.Empty : src.GetById(tag.Id).Label;
						// Image 0 is the blank bitmap added in FillMergeResults.
						node.ImageIndex = useMyVersion ? 0 : tag.SourceImage;
						node.BackColor = useMyVersion ? Color.LightGray : Color.Salmon;
						break;

					case DiffResultSpanStatus.Unchanged:
						node.Text = useMyVersion ? dest.GetById(tag.Id).Label : src.GetById(tag.Id).Label;
						node.ImageIndex = useMyVersion ? tag.DestImage : tag.SourceImage;
						node.BackColor = useMyVersion ? Color.White : Color.White;
						break;

					case DiffResultSpanStatus.AddDestination:
						node.Text = useMyVersion ? dest.GetById(tag.Id).Label : string.Empty;
						node.ImageIndex = useMyVersion ? tag.DestImage : 0;
						node.BackColor = useMyVersion ? Color.LightGreen : Color.LightGray;
						break;

					case DiffResultSpanStatus.Replace:
						node.Text = useMyVersion ? dest.GetById(tag.Id).Label : src.GetById(tag.Id).Label;
						node.ImageIndex = useMyVersion ? tag.DestImage : tag.SourceImage;
						node.BackColor = useMyVersion ? Color.LightGreen : Color.Salmon;
						break;
				}

				// Kept equal so the icon does not change when the node is selected.
				node.SelectedImageIndex = node.ImageIndex;
			}

			if (recursive)
				foreach (TreeNode n in node.Nodes)
					UpdateNodes(n, useMyVersion, status, recursive);
		}
	}
}
