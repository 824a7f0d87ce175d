/*
 * Provides the navigator tree viewer and a set of static helpers. The viewer saves expanded nodes
 * into an XML memento as nested elements keyed by URI or BPObject ID, and restores them by
 * matching those ids against sorted children. Nodes whose content is not open are expanded in two
 * steps: children are requested on a thread-pool thread, then the expansion is marshalled back to
 * the control thread. Workbench part events underline the node of the active editor's input. Drag
 * handlers draw a drag image and expand hovered nodes through a timer. ActionUtil closes a
 * structured file with its editors, finds loaded views, and replaces a gateway by rewiring its
 * connections in one macro.
 */
namespace LANRITEC.GUI.Views.Navigator
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Resources;
	using System.Xml;

	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Resources;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.StructuredFile;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.GUI.Editors;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Editors.BPMN;
	using LANRITEC.GUI.Editors.BPMN.Adapters;
	using LANRITEC.Core.Resources.ProcessModel;
	using LANRITEC.Core.Runtime.Command;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;


	public class ResourceNavigatorViewer : TreeViewer
	{
		/// <summary>
		/// Tag of each memento element that records one expanded node.
		/// </summary>
		public const string ExpandedTag = "expanded";
		/// <summary>
		/// Attribute holding the node's id, as produced by GetNodeId.
		/// </summary>
		public const string ExpandedId = "node-id";

		/// <summary>
		/// Editor whose tree node is currently underlined; swapped by the part-activation handlers.
		/// </summary>
		private IEditor activeEditor = null;

		/// <summary>
		/// Hover-expand timer for drag operations; its one-second interval and handler are set up
		/// in HookControl.
		/// </summary>
		private Timer expandTimer=new Timer();

		/// <summary>
		/// Node being dragged, set in Tree_ItemDrag; Tree_DragOver refuses drops onto its
		/// descendants.
		/// </summary>
		private TreeNode dragNode = null;
		/// <summary>
		/// Last node highlighted during drag-over, so scrolling and selection change only when the
		/// hovered node changes.
		/// </summary>
		private TreeNode tempDropNode = null;
		/// <summary>
		/// Holds the single bitmap rendered as the drag image; disposed in Dispose.
		/// </summary>
		private ImageList imageListDrag = new ImageList();
		/// <summary>
		/// Node the hover timer was last restarted for.
		/// </summary>
		private TreeNode expandNode = null;

		public ResourceNavigatorViewer()
		{
		}

		/// <summary>
		/// Only the root's children are visited, and the root itself is never written; each
		/// expanded top-level child appends its element directly under memento.
		/// </summary>
		internal void SaveState(XmlElement memento)
		{
			try
			{
				object root = this.Root;
				if (root != null)
				{
					object[] arr = GetSortedChildren(root);
					for (int i = 0, n = arr.Length; i < n; i++)
						AddExpandedChildren(arr[i], memento);
				}
			}
			catch (Exception e)
			{
				// Errors are logged rather than thrown, so the memento may be left partly filled.
				ViewsPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.GUI.Views", 0, "An error occured while saving the of Resource Navigator", e));
			}
		}
		/// <summary>
		/// BeginUpdate/EndUpdate suppress repainting during the walk, and the finally block
		/// re-enables drawing even when an exception is logged.
		/// </summary>
		internal void RestoreState(XmlElement memento)
		{
			tree.BeginUpdate();
			try
			{
				ExpandChildren(this.Root, memento);
			}
			catch (Exception e)
			{
				ViewsPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.GUI.Views", 0, "An error occured while loading the state of Resource Navigator", e));
			}
			finally 
			{
				tree.EndUpdate();
			}
		}

		/// <summary>
		/// Workspace nodes are keyed by URI and BPObjects by ID; any other element yields an empty
		/// id, which saving and restoring both skip.
		/// </summary>
		private string GetNodeId(object element)
		{
			if (element is IWorkspaceNode)
				return (element as IWorkspaceNode).URI;
			if (element is BPObject)
				return (element as BPObject).ID;

			return string.Empty;
		}

		/// <summary>
		/// Recursion nests each expanded descendant inside its parent's element, so the memento
		/// mirrors the tree. For example, expanded project P containing expanded folder F gives an
		/// element for P containing one for F. A collapsed node stops the descent, so nothing below
		/// it is stored.
		/// </summary>
		private void AddExpandedChildren(object parent, XmlElement memento)
		{
			if (parent == null || !GetExpandedElement(parent))
				return;

			string nodeId = GetNodeId(parent);
			if (nodeId.Length == 0 || !IsExpandable(parent))
				return;

			XmlElement element = memento.OwnerDocument.CreateElement(ExpandedTag);
			element.SetAttribute(ExpandedId, nodeId);
			memento.AppendChild(element);
			
	
			object[] arr = GetSortedChildren(parent);
			for (int i = 0, n = arr.Length; i < n; i++)
				AddExpandedChildren(arr[i], element);

		}

		/// <summary>
		/// True for a project that is not open, or for a file whose structured-file manager reports
		/// it is not open; files without a manager and every other element give false.
		/// </summary>
		public override bool RequiresAsyncExpand(object element)
		{
			bool ret = false;
			if (element is IProject)
				ret = !((IProject)element).IsOpen;
			else if (element is IFile)
			{
				IFile file = (IFile) element;
				IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
				if (manager != null)
					ret = !manager.IsOpen(file);
			}
			return ret;
		}
		
		/// <summary>
		/// Used both for the thread-pool BeginInvoke in ExpandChildren and for Control.BeginInvoke
		/// back onto the UI thread.
		/// </summary>
		private delegate void ExpandChildrenDelegate(object parent, XmlElement memento);

		/// <summary>
		/// Runs on a thread-pool thread. GetChildren is called only for its effect, and its result
		/// is discarded, before the expansion is handed to the control thread.
		/// </summary>
		private void AsyncExpandChildren(object parent, XmlElement memento)
		{

			if (ContentProvider is ITreeContentProvider)
				((ITreeContentProvider)ContentProvider).GetChildren(parent);

			AsyncExpandChildrenControlThread(parent, memento);
		}
		private void AsyncExpandChildrenControlThread(object parent, XmlElement memento)
		{
			// From the worker thread InvokeRequired is true, so the method reposts itself. The
			// second call runs on the control thread and takes the else branch.
			if (Control.InvokeRequired)
			{
				Control.BeginInvoke(new ExpandChildrenDelegate(AsyncExpandChildrenControlThread), new object[] {parent, memento});
			}
			else
			{
				// Needs its own BeginUpdate/EndUpdate pair because it runs after RestoreState has
				// already returned.
				tree.BeginUpdate();
				try
				{
					SetExpandedElement(parent, true);
					ExpandChildren(parent, memento);
				}
				finally 
				{
					tree.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Restores one level of the memento against parent's sorted children and recurses into
		/// each match with the matched element as the new memento.
		/// </summary>
		private void ExpandChildren(object parent, XmlElement memento)
		{
			if (parent == null || memento == null)
				return;

			if (!IsExpandable(parent))
				return;

			// GetElementsByTagName returns every descendant with this tag, not only direct
			// children. Deeper entries are therefore also compared with this level's children and
			// are skipped when no child has their id.
			XmlNodeList list = memento.GetElementsByTagName(ExpandedTag);
			int elemCount = list.Count;

			object[] arr = GetSortedChildren(parent);
			int index = 0, n = arr.Length;
			// Nothing to match when either the parent has no children or the memento has no
			// entries.
			if (n == 0 || elemCount == 0)
				return;

			for (int i = 0; i < elemCount; i++)
			{
				XmlElement element = list[i] as XmlElement;
				if (element == null)
					continue;
				string nodeId = element.GetAttribute(ExpandedId);				
				if (nodeId == null || nodeId.Length == 0)
					continue;

				// Linear search by id; leaving the loop with index equal to n means no child
				// matched.
				for (index = 0; index < n; index++)
				{
					if (GetNodeId(arr[index]) == nodeId)
						break;
				}

				if (index < n)
				{
					object node = arr[index];
					if (RequiresAsyncExpand(node))
						new ExpandChildrenDelegate(AsyncExpandChildren).BeginInvoke(node, element, null, null);
					else
					{
						SetExpandedElement(node, true);
						ExpandChildren(node, element);
					}
				}
			}

			// After expanding, the view is scrolled back to the first top-level node.
			if (tree.Nodes.Count > 0)
				tree.Nodes[0].EnsureVisible();
		}

		public override void Dispose()
		{
			imageListDrag.Dispose();
			base.Dispose ();
		}

		protected override void HookControl(Control control)
		{
#region init timer for expanding
			// During a drag, a node that stays under the pointer is expanded after about one
			// second.
			expandTimer.Interval = 1000;
			expandTimer.Tick+=new EventHandler(ExpandTimer_Tick);
			expandTimer.Enabled = false;
#endregion

			// Adds one pixel to every row's height.
			tree.ItemHeight++;

			// Subscribes to workbench-wide part events. UnhookControl removes them with new
			// delegate instances, which match because delegate equality compares target and
			// method.
			GUIPlugin.Workbench.WorkbenchLayout.PartActivated += new PartEventHandler(WorkbenchLayout_PartActivated);
			GUIPlugin.Workbench.WorkbenchLayout.PartDeactivated += new PartEventHandler(WorkbenchLayout_PartDeactivated);

			base.HookControl(control);
		}
		/// <summary>
		/// Maps an editor to its tree node through its input: a file input maps to its file, a
		/// BPObject input maps to its object. Other inputs, or items not present in the tree, give
		/// null.
		/// </summary>
		private TreeNode GetNode(IEditor editor)
		{
			if (editor == null)
				return null;

			FileEditorInput fileEd = editor.EditorInput as FileEditorInput;
			if (fileEd != null)
				return FindItem(fileEd.File) as TreeNode;

			BPObjectEditorInput bpoEd = editor.EditorInput as BPObjectEditorInput;
			if (bpoEd != null)
				return FindItem(bpoEd.BPObj) as TreeNode;
			
			return null;
		}
		/// <summary>
		/// Underlines the node of the newly active editor and scrolls it into view.
		/// </summary>
		private void ActivateEditor(IEditor editor)
		{
			TreeNode node = GetNode(editor);
			if (node == null)
				return;

			// Layout is suspended while the node is restyled and resumed afterwards.
			this.tree.SuspendLayout();
			node.NodeFont = new Font(tree.Font, FontStyle.Underline);
			node.EnsureVisible();
			tree.Update();
			this.tree.ResumeLayout();
		}
		private void DeactivateEditor(IEditor editor)
		{
			TreeNode node = GetNode(editor);
			if (node == null)
				return;

			// A null NodeFont makes the node use the tree's own font again.
			node.NodeFont = null;
		}
		/// <summary>
		/// Clears the underline only when no editor is active any more; switching from one editor
		/// to another is handled by PartActivated.
		/// </summary>
		private void WorkbenchLayout_PartDeactivated(object sender, PartEventArgs args)
		{
			IEditor currentEditor = GUIPlugin.Workbench.WorkbenchLayout.ActiveEditor;
			if (currentEditor == null)
			{
				DeactivateEditor(activeEditor);
				activeEditor = null;
			}
		}

		private void WorkbenchLayout_PartActivated(object sender, PartEventArgs args)
		{
			IEditor newEditor = GUIPlugin.Workbench.WorkbenchLayout.ActiveEditor;

			// Switching from editor A to editor B removes A's underline and underlines B's node;
			// reactivating the same editor changes nothing.
			if (activeEditor != newEditor)
			{
				DeactivateEditor(activeEditor);
				activeEditor = newEditor;
				ActivateEditor(activeEditor);
			}
		}

		protected override void UnhookControl(Control control)
		{
			expandTimer.Tick-=new EventHandler(ExpandTimer_Tick);

			GUIPlugin.Workbench.WorkbenchLayout.PartActivated -= new PartEventHandler(WorkbenchLayout_PartActivated);
			GUIPlugin.Workbench.WorkbenchLayout.PartDeactivated -= new PartEventHandler(WorkbenchLayout_PartDeactivated);

			base.UnhookControl(control);
		}

		/// <summary>
		/// Stops the hover timer and hides the drag image. Unless the drop lands on the dragged
		/// node itself, it expands the whole subtree of the target; no data is transferred.
		/// </summary>
		private void Tree_DragDrop(object sender, DragEventArgs e)
		{
			expandTimer.Enabled = false;
			expandNode = null;
			DragHelper.ImageList_DragLeave(tree.Handle);
			TreeNode targetNode = tree.GetNodeAt(tree.PointToClient(new Point(e.X, e.Y)));

			if (dragNode != targetNode)
			{
				targetNode.ExpandAll();
				dragNode = null;
			}
		}

		private void Tree_DragEnter(object sender, DragEventArgs e)
		{
			//Show drag dragging image
			DragHelper.ImageList_DragEnter(tree.Handle, e.X - tree.Left, e.Y - tree.Top);
			expandTimer.Enabled = false;
			expandNode = null;
		}

		private void Tree_DragLeave(object sender, EventArgs e)
		{
			//Hide drag image
			DragHelper.ImageList_DragLeave(tree.Handle);
			expandTimer.Enabled = false;
			expandNode = null;
		}

		private void Tree_DragOver(object sender, DragEventArgs e)
		{
			// Compute drag position and move image
			Point formP = tree.Parent.PointToClient(new Point(e.X, e.Y));
			DragHelper.ImageList_DragMove(formP.X - tree.Left, formP.Y - tree.Top);

			// Get the node underneath the mouse
			TreeNode targetNode = tree.GetNodeAt(tree.PointToClient(new Point(e.X, e.Y)));

			// Disabling and then enabling the timer restarts the one-second countdown each time
			// the pointer moves onto a different node.
			if (expandNode != targetNode)
			{
				expandNode = targetNode;
				if (expandNode != null)
				{
					expandTimer.Enabled = false;
					expandTimer.Enabled = true;
				}
			}

			// With no node under the pointer, no drop is offered.
			if (targetNode == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			e.Effect = DragDropEffects.All;

			// Highlight the node that the mouse is over.
			if(tempDropNode!=targetNode)
			{
				// Hide drag image
				DragHelper.ImageList_DragShowNolock(false);
				// yPos is the distance from the pointer to the tree's bottom edge, with formP
				// measured in the parent's coordinates. For a tree 400 high with formP.Y at 300,
				// yPos is 100, which is below 200, so the next node is scrolled into view. At
				// formP.Y 50, yPos is 350 and the previous node is shown instead.
				int yPos = tree.Height - formP.Y;
				if (yPos < tree.Height / 2 && yPos > 0)
				{
					if(targetNode.NextVisibleNode != null)
						targetNode.NextVisibleNode.EnsureVisible();
				}
				if (yPos > tree.Height / 2 && yPos < tree.Height)
				{
					if(targetNode.PrevVisibleNode != null)
						targetNode.PrevVisibleNode.EnsureVisible();
				}
				tree.SelectedNode = targetNode;
				// Show drag
				DragHelper.ImageList_DragShowNolock(true);
				tempDropNode = targetNode;
			}
			//Avoid that the drop node is a child of the drag node
			TreeNode parentNode = targetNode;
			while (parentNode.Parent != null)
			{
				if (parentNode.Parent == dragNode)
					e.Effect = DragDropEffects.None;
				parentNode = parentNode.Parent;
			}
		}

		/// <summary>
		/// While a drop is allowed, the default drag cursors are replaced by the normal arrow;
		/// otherwise the system drag cursors are used.
		/// </summary>
		private void Tree_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// Update the cursor if the drop is allowed or not
			if (e.Effect != DragDropEffects.None)
			{
				e.UseDefaultCursors = false;
				tree.Cursor = Cursors.Default;
			}
			else
				e.UseDefaultCursors = true;
		}

		private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Get drag node and select it
			dragNode = (TreeNode)e.Item;
			tree.SelectedNode = dragNode;

			// Reset image list used for drag image
			imageListDrag.Images.Clear();
			// The image is widened by tree.Indent so it can hold the icon drawn to the left of the
			// label bounds.
			imageListDrag.ImageSize = new Size(dragNode.Bounds.Size.Width + tree.Indent, dragNode.Bounds.Height);

			// Create new bitmap
			// This bitmap will contain the tree node image to be dragged
			Bitmap bmp = new Bitmap(dragNode.Bounds.Width + tree.Indent, dragNode.Bounds.Height);

			// Get graphics from bitmap
			Graphics gfx = Graphics.FromImage(bmp);

			try
			{
				// Draw node icon into the bitmap
				gfx.FillRectangle(SystemBrushes.InactiveBorder, new Rectangle(new Point(0, 0), bmp.Size));
				// Icon taken from the tree's ImageList at the node's ImageIndex; the label is then
				// drawn at x equal to the indent and y equal to 1.
				gfx.DrawImage(tree.ImageList.Images[dragNode.ImageIndex], 0, 0);

				// Draw node label into bitmap
				gfx.DrawString(dragNode.Text,
					tree.Font,
					new SolidBrush(tree.ForeColor),
					tree.Indent,  1);

			}
			finally 
			{
				if (gfx != null)
					gfx.Dispose ();
			}
			// Add bitmap to imagelist
			imageListDrag.Images.Add(bmp);

			// Get mouse position in client coordinates
			Point p = tree.PointToClient(Control.MousePosition);

			// Compute delta between mouse position and node bounds
			int dx = p.X + tree.Indent - dragNode.Bounds.Left;
			int dy = p.Y - dragNode.Bounds.Top;

			// Begin dragging image
			if (DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, dx, dy))
			{
				// Begin dragging
				tree.DoDragDrop(new Object(), DragDropEffects.All);

				// End dragging image
				DragHelper.ImageList_EndDrag();
			}
		}

		/// <summary>
		/// Expands whatever node is under the mouse when the timer fires, not necessarily
		/// expandNode; while enabled, the timer keeps firing.
		/// </summary>
		private void ExpandTimer_Tick(object sender, EventArgs e)
		{
			Point p = tree.PointToClient(Control.MousePosition);
			TreeNode n = tree.GetNodeAt(p);
			if (n == null)
				return ;
			n.Expand();
		}


	}

} // namespace LANRITEC.GUI.Views.Navigator




namespace LANRITEC.GUI.Views.Navigator
{
	using System;

	using LANRITEC.Core.Resources;
	using LANRITEC.Core.Resources.ProcessModel;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.StructuredFile;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Command;
	using LANRITEC.GUI.Editors;
	using LANRITEC.GUI.Editors.BPMN;
	using LANRITEC.GUI.Editors.BPMN.Adapters;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Views.Navigator;
	using LANRITEC.GUI.Viewers;

	/// <summary>
	/// Static helpers shared by navigator actions.
	/// </summary>
	public class ActionUtil
	{
		/// <summary>
		/// Closes the file's editors first without saving, then closes the file in its manager, then
		/// refreshes the viewer so the node shows as closed.
		/// </summary>
		public static void CloseStructuredFile(IFile file, StructuredViewer viewer)
		{
			if (file == null)
				return;
			// A file with no manager id is left entirely alone: its editors stay open and nothing
			// is refreshed.
			string typeId = ResourcesPlugin.StructuredFileTypeManager.GetManagerId(file);
			if (typeId == null)
				return;

			IEditor[] arr = GUIPlugin.Workbench.WorkbenchLayout.Editors;
			
			for (int i = 0, n = arr.Length; i < n; i++)
			{
				// Every editor whose input is this same file instance is closed, whatever its site:
				// a .model's manager id names no editor (the diagram editor opens it under its own).
				FileEditorInput input = arr[i].EditorInput as FileEditorInput;
				if (input != null && input.File == file)
					GUIPlugin.Workbench.WorkbenchLayout.CloseEditor(arr[i], false);
			}
			// So are the editors of the objects under the file: a model's diagrams opened from the
			// tree have the diagram as input.
			foreach (IEditor editor in EditorUtil.GetOpenedEditors(file))
				GUIPlugin.Workbench.WorkbenchLayout.CloseEditor(editor, false);
			
			// The manager is closed only when it reports the file as open; any earlier editor
			// changes are discarded because editors are closed without saving.
			IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(typeId);
			if (manager != null && manager.IsOpen(file))
				manager.Close(file, null);
			
			if (viewer != null)
				viewer.Refresh(file);
		}

		/// <summary>
		/// Returns the first loaded view whose site identifier equals viewId, or null if none
		/// matches or no views are loaded.
		/// </summary>
		public static IView GetLoadedView(string viewId)
		{
			IView[] arr = GUIPlugin.Workbench.WorkbenchLayout.Views;
			if (arr == null || arr.Length == 0)
				return null;
			for (int i = 0, n = arr.Length; i < n; i++)
			{
				if (arr[i].Site.Identifier == viewId)
					return arr[i];
			}
			return null;
		}
		
		public static IView OpenView(string viewId)
		{
			return null;
		}
		
		public static void SelectInNavigator(object element)
		{
		}

		/// <summary>
		/// Replaces old_gateway with the gateway created by add_new. The creation runs through the
		/// diagram editor's command wrapper when the old gateway has an editor, and directly
		/// otherwise. The new gateway's bounds are then copied from the old one. Finally, one macro
		/// moves incoming and outgoing connections onto the new gateway and deletes the old one.
		/// </summary>
		public static void ChangeGateway(BPTreeTransactionBase add_new, BPD_Gateway old_gateway)
		{

			if (add_new != null)
			{
				IDeDa old_gateway_da = null;
				IDeDa new_gateway_da = null;

				IEditor editor = EditorHelper.GetEditor(old_gateway);
				if (editor != null)
				{
					new DiagramEditorCommandWrapper(editor, add_new).Do();

					DiagramEditor ed = editor as DiagramEditor;

					if ((ed != null) && (add_new.TargetObject != null))
					{
						old_gateway_da = ed.GetDrawingAdapter(old_gateway) as IDeDa;
						new_gateway_da = ed.GetDrawingAdapter(add_new.TargetObject) as IDeDa;

						// The replacement gets the old gateway's bounds, so it appears in the same
						// place on the diagram.
						if (old_gateway_da != null && new_gateway_da != null)
							new_gateway_da.Bounds = old_gateway_da.Bounds;



					}

				}
				else
				{
					add_new.Do();
				}
			}


			BPD_Gateway new_gateway = null;
			if (add_new != null && add_new.TargetObject != null)
			{
				new_gateway = add_new.TargetObject as BPD_Gateway;
			}

			// The rewiring is skipped when add_new is null, or when its target is not a
			// BPD_Gateway attached to a tree.
			if ((new_gateway != null)&&(new_gateway.Tree!=null))
			{
				
				BPTree tree = new_gateway.Tree;

				CommandMacro macro = new CommandMacro("Change gateway type to AND");

				// Incoming connections are found by scanning every connection in the tree for a
				// target whose ID equals the old gateway's, and this scan runs only when
				// SupplierCount is positive.
				if (old_gateway.SupplierCount > 0)
				{
					BPD_ChangeConnectionTargetTransaction ctt = null;
					foreach (System.Collections.DictionaryEntry entry in (tree as BPMNTree).BPMN_Connections)
					{
						BPD_Connection con = entry.Value as BPD_Connection;
						if ((con.Target!=null)&&
							(con.Target.ID == old_gateway.ID))
						{
							ctt = new BPD_ChangeConnectionTargetTransaction(con, new_gateway, tree, old_gateway.ParentDiagram);
							macro.AddCommand(ctt);
						}
					}
				} 
				
				
				// Each outgoing connection in the old gateway's target list gets the new gateway
				// as its source.
				System.Collections.ArrayList targetlist = old_gateway.GetTargetList();
				foreach (BPD_Connection con in targetlist)
				{
					BPD_ChangeConnectionSourceTransaction cst = 
						new BPD_ChangeConnectionSourceTransaction(con, new_gateway, tree, old_gateway.ParentDiagram);
					macro.AddCommand(cst);
				}

				// Deletion is added last, after every connection has been moved off the old
				// gateway.
				BPD_DeleteGatewayTransaction gwt =  
					new BPD_DeleteGatewayTransaction("delete gateway", tree as BPMNTree, old_gateway, old_gateway.ParentDiagram);

				macro.AddCommand(gwt);


				
				// The editor is looked up again; as with the creation step, the macro goes through
				// the editor's wrapper when there is one and runs directly otherwise.
				IEditor ed = EditorHelper.GetEditor(old_gateway);
				if (ed != null)
				{
					new DiagramEditorCommandWrapper(ed, macro).Do();
				}
				else
				{
					macro.Do();
				}

			}
		}
	}
}
