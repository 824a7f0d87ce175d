/*
 * Shows the first element of the workbench selection in a property grid and turns each grid edit
 * into an undoable command. Setting CurrentSelection unhooks change events from the old element,
 * hooks them on the new one and loads it into the grid. Those events refresh the grid when the
 * element changes elsewhere. Property values are recorded before each edit so the command gets the
 * true old value. Many StructuredViewer members do nothing or return empty results, because the
 * grid shows only the object set through CurrentSelection.
 */
using System.Windows.Forms;
using System.Drawing;

using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;

namespace LANRITEC.GUI.Views.Properties
{
	public class PropertiesViewer : StructuredViewer
	{
		class PropertyGridViewerControl : PropertyGrid {

			public PropertyGridViewerControl() {
				this.Anchor = AnchorStyles.Right;
				CommandsForeColor = System.Drawing.Color.RoyalBlue;
				CommandsVisibleIfAvailable = true;
				LargeButtons = false;
				LineColor = System.Drawing.SystemColors.ScrollBar;
				this.Name = "PropertyGrid1";
				PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
				this.Size = new System.Drawing.Size(352, 616);
				this.Text = "PropertyGrid1";
				ViewBackColor = System.Drawing.SystemColors.Window;
				ViewForeColor = System.Drawing.SystemColors.WindowText;
			}

			protected override void OnSizeChanged(System.EventArgs e) {
				base.OnSizeChanged (e);
				Size clientSize = this.ClientSize;
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
				// Only key combinations that include Control reach the grid's command-key
				// handling; all other keys return false and are left to normal key processing.
				if (((int) keyData & (int) Keys.Control) > 0)
					return base.ProcessCmdKey(ref msg, keyData);
				return false;
			}
		}

		private PropertyGrid grid = null;
		private ISelection currentSelection = null;

		// ------------------------------------------------------ constructors

		public PropertiesViewer() : this(new PropertyGridViewerControl())
		{
			// The chained constructor has already stored grid, so it is non-null here. Edits build
			// commands, and changes to the shown object or to the focused item record fresh
			// pre-edit values.
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyGrid_PropertyValueChanged);
			grid.SelectedObjectsChanged += new System.EventHandler(Grid_SelectionChanged);
			grid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(Grid_SelectedGridItemChanged);
		}

		// Values of the shown object's properties before an edit. Mono's PropertyGrid passes the
		// new value as PropertyValueChangedEventArgs.OldValue, so undo would restore the new value;
		// the value kept here is used instead when OldValue equals the new value.
		private System.Collections.Hashtable valuesBeforeEdit = new System.Collections.Hashtable();

		private void Grid_SelectionChanged(object sender, System.EventArgs e) {
			KeepValues();
		}

		private void Grid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e) {
			KeepValues();
		}

		/// <summary>
		/// Rebuilds the record from scratch each time, reading every property through
		/// TypeDescriptor. With nothing shown the record stays empty, so ValueBeforeEdit falls back
		/// to the grid's OldValue.
		/// </summary>
		private void KeepValues() {
			valuesBeforeEdit.Clear();
			object shown = grid.SelectedObject;
			if (shown == null) return;
			foreach (System.ComponentModel.PropertyDescriptor desc in System.ComponentModel.TypeDescriptor.GetProperties(shown)) {
				try {
					valuesBeforeEdit[desc.Name] = desc.GetValue(shown);
				}
				catch (System.Exception) {
					// A property that cannot be read is not kept; its edits use the grid's OldValue.
				}
			}
		}

		/// <summary>
		/// The value the changed property had before the edit.
		/// </summary>
		private object ValueBeforeEdit(PropertyValueChangedEventArgs e) {
			object old = e.OldValue;
			System.ComponentModel.PropertyDescriptor desc = e.ChangedItem.PropertyDescriptor;
			// Only top-level properties of the shown object are kept (a nested item's parent is
			// another property).
			bool topLevel = e.ChangedItem.Parent == null || e.ChangedItem.Parent.GridItemType != GridItemType.Property;
			// The recorded value replaces OldValue only when OldValue equals the item's current
			// value. For example, editing Name from "A" to "B" with OldValue "B" returns the
			// recorded "A", while OldValue "A" is returned as is. Items without a descriptor,
			// nested items and unrecorded properties keep OldValue.
			if (desc != null && topLevel && valuesBeforeEdit.ContainsKey(desc.Name) && object.Equals(old, e.ChangedItem.Value))
				old = valuesBeforeEdit[desc.Name];
			return old;
		}

		/// <summary>
		/// Only the parameterless constructor subscribes to the grid's events; a grid passed in
		/// here gets no commands and no recorded values.
		/// </summary>
		public PropertiesViewer(PropertyGrid grid)
		{
			this.grid = grid;
			HookControl(grid);
		}


		//
		// manage input elements
		//

		public virtual void Add(object[] elements) {
		}

		public virtual void Add(object element) {
			Add(new object[] { element });
		}

		protected override object DoFindItem(object element) {
			return null;
		}

		protected override void DoUpdateItem(object item, object element, bool fullMap) {
		}

		public override Control Control {
			get {
				return grid;
			}
		}

		public object GetElementAt(int index) {
			return null;
		}

		public override IBaseLabelProvider LabelProvider {
			set {
				base.LabelProvider = value;
			}
			get {
				return base.LabelProvider;
			}
		}

		protected override object[] ControlSelection {
			get {
				return new object[] {};
			}
			set {
				// this method intentionally does nothing
			}
		}

		protected int IndexForElement(object element) {
			return 0;
		}

		protected static object GetObjectFromSelection(object selection) {
			// Anything that is not an IStructuredSelection gives null, so the grid is cleared and
			// nothing is hooked.
			return (selection is IStructuredSelection) ? ((IStructuredSelection)selection).FirstElement : null;
		}

		protected void Hook(object target) {
			if (target is IWorkspaceNode) ((IWorkspaceNode)target).PropertyChanged += new PropertyChangedHandler(WorkspaceNode_PropertyChanged);
			// The handler listens on the object's whole Tree, which is why BPTree_ModifyEvent
			// filters events down to the shown object.
			if (target is BPObject) ((BPObject)target).Tree.ModifyEvent += new BPModifyEventHandler(BPTree_ModifyEvent);
		}

		protected void Unhook(object target) {
			if (target is IWorkspaceNode) ((IWorkspaceNode)target).PropertyChanged -= new PropertyChangedHandler(WorkspaceNode_PropertyChanged);
			if (target is BPObject) ((BPObject)target).Tree.ModifyEvent -= new BPModifyEventHandler(BPTree_ModifyEvent);
		}

		public ISelection CurrentSelection {
			set {
				// Unhooking before the field is replaced keeps handlers from piling up on old
				// objects. A null value unhooks but leaves the grid showing the previous object.
				if (currentSelection != null) {
					Unhook(GetObjectFromSelection(currentSelection));
				}
				currentSelection = value;
				if (currentSelection != null) {
					object newObject = GetObjectFromSelection(currentSelection);
					Hook(newObject);
					if (grid != null) {
						grid.SelectedObject = newObject;
						grid.Refresh();
					}
				}
			}
		}

		protected override void InputChanged(object oldInput, object newInput) {
		}

		protected override void InternalRefresh(object element, bool updateLabels) {
		}

		private void InternalRemove(object[] elements) {
		}

		public void Remove(object[] elements) {
		}

		public void Remove(object element) {
			Remove(new object[] { element });
		}

		public override void EnsureVisible(object element) {
		}

		protected override void HookControl(System.Windows.Forms.Control control) {
			base.HookControl (control);
		}
		protected void TargetChanged(object sender, System.EventArgs args) {
			if (grid != null) grid.Refresh();
		}

		void WorkspaceNode_PropertyChanged(object sender, PropertyChangedArgs pca) {
			TargetChanged(this, System.EventArgs.Empty);
		}

		void BPTree_ModifyEvent(BPEventArgs e) {
			if (grid != null && e.BPObj == grid.SelectedObject) TargetChanged(this, System.EventArgs.Empty);
		}

		protected virtual void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			// The old value must be read before KeepValues, which overwrites the record with
			// post-edit values for the next edit.
			object oldValue = ValueBeforeEdit(e);
			KeepValues();
			BPObject bpo = grid.SelectedObject as BPObject;
			CommandBase command = null;
			// add a command to undo the property changed
			if (bpo != null) {
				// BPObject edits get a command wrapped for their editor when EditorHelper finds
				// one; workspace nodes and other objects get their own command types.
				command = new BPObjectPropertyCommand(bpo, e.ChangedItem.PropertyDescriptor, oldValue);
				IEditor editor = EditorHelper.GetEditor(bpo);
				if (editor != null) command = new EditorCommandWrapper(editor, command);
			}
			else {
				if (grid.SelectedObject is IWorkspaceNode)
					command = new WorkspacePropertyCommand((IWorkspaceNode) grid.SelectedObject,
						e.ChangedItem.PropertyDescriptor, oldValue);
				else if (grid.SelectedObject != null) {
					command = new ObjectPropertyCommand(grid.SelectedObject,
						e.ChangedItem.PropertyDescriptor, oldValue);
				}
			}
			// With no shown object, no command is built and nothing runs.
			if (command != null) command.Do();
		}

		/// <summary>
		/// Pairs a viewer with elements for InternalRemove. Dispose clears both references, so
		/// Remove must be called before disposal.
		/// </summary>
		private class RemoveHelper : System.IDisposable {
			private PropertiesViewer viewer = null;
			private object[] elements = null;
    
			public RemoveHelper(PropertiesViewer viewer, object[] elements) {
				this.viewer = viewer;
				this.elements = elements;
			}

			public void Remove() {
				viewer.InternalRemove(elements);
			}

			public void Dispose() {
				viewer = null;
				elements = null;
			}
		}
	}
}
