/*
 * Shows a flat list of elements in a ListView. listMap is kept index-aligned with the control's
 * rows, so row i displays listMap[i]. Elements are inserted at positions found by a binary search
 * against the sorter and removed from both lists at the same index. The list is rebuilt from the
 * root's sorted children when the input or root changes. Each row's Tag holds its element, which
 * the selection properties read, and labels and image indexes come from a label provider whose
 * image list is shared with the control.
 */
namespace LANRITEC.GUI.Viewers
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using LANRITEC.GUI.Resources;
	using LANRITEC.Util;

	public class ListViewer : StructuredViewer
	{
		public ListViewer() : this(new ListViewerList())
		{
		}

		private ListView list = null;
		private ArrayList listMap = new ArrayList();

		public ListViewer(ListView list) 
		{
			// The field must be set before HookControl, which reads it.
			this.list = list;
			HookControl(list);
		}

		public virtual void Add(object[] elements)
		{
			Assert.IsNotNull(elements);
			AssertArrayNotNull(elements);
			// Elements rejected by the viewer's filters are not added.
			object[] toAdd = Filter(elements);
			IBaseLabelProvider baseLabelProvider = LabelProvider;
			ILabelProvider labelProvider = baseLabelProvider as ILabelProvider;
			foreach(object element in toAdd)
			{
				// The index decides where the element goes in listMap, and the row itself is
				// inserted at the same index in the ListView.
				int idx = IndexForElement(element);
				ListViewItem item = new ListViewItem();
				DoUpdateItem(item, element, true);
				listMap.Insert(idx, element);
				list.Items.Insert(idx, item);
				MapElement(element, item);
			}
		}

		public virtual void Add(object element)
		{
			Add(new object[] { element });
		}

		protected override object DoFindItem(object element)
		{
			int idx = listMap.IndexOf(element);
			// ArrayList.IndexOf matches by Equals, so an equal but distinct object finds the same
			// row.
			if(idx >= 0 && idx < list.Items.Count) return list.Items[idx];
			return null;
		}

		protected override void DoUpdateItem(object item, object element, bool fullMap)
		{
			ListViewItem i = item as ListViewItem;
			if(i != null && element != null)
			{
				i.Tag = element;
				ILabelProvider labelProvider = LabelProvider as ILabelProvider;
				if(labelProvider != null)
				{
					i.Text = labelProvider.GetText(element);
					// Only image-list descriptors set an index, and other descriptors leave the
					// row's image unchanged.
					ImageListImageDescriptor d = labelProvider.GetImageDescriptor(element) as ImageListImageDescriptor;
					if(d != null)
					{
						i.ImageIndex = d.ImageIndex;
					}
				}
			}
		}

		public override Control Control
		{
			get
			{
				return list;
			}
		}

		private class ListViewerList : ListView
		{
			private const int WM_KEYDOWN = 0x100;
			private bool bEditing = false;

			public ListViewerList()
			{
				Columns.Add("", -2, HorizontalAlignment.Left);
				HeaderStyle = ColumnHeaderStyle.None;
				LabelEdit = false;
				FullRowSelect = true;
				View = View.Details;
				BorderStyle = BorderStyle.None;
				HideSelection = false;
			}

			public void UpdateSize()
			{
				this.OnSizeChanged(new EventArgs());
			}

			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged(e);
				System.Drawing.Size s = this.ClientSize;
				// Width -1 fits the longest item. If that is narrower than the client width less
				// 5, the column is stretched so full-row selection spans the view, so a 300-pixel
				// client with 120-pixel items gives a 295-pixel column.
				Columns[0].Width = -1;
				if(Columns[0].Width < s.Width - 5) Columns[0].Width = s.Width - 5;
			}

			protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
			{
				bEditing = true;
				base.OnBeforeLabelEdit (e);
			}

			protected override void OnAfterLabelEdit(LabelEditEventArgs e)
			{
				bEditing = false;
				base.OnAfterLabelEdit (e);
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				// During in-place label editing, command keys without Ctrl return false so they
				// are not handled as shortcuts.
				if(bEditing && (keyData & Keys.Control) == 0) return false;
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		public override IBaseLabelProvider LabelProvider
		{
			get
			{
				return base.LabelProvider;
			}
			set
			{
				Assert.IsNotNull(value as ILabelProvider);
				Assert.IsValid(value is IImageListLabelProvider, "The label provider for a ListViewer should be an IImageListLabelProvider.");
				IImageListLabelProvider provider = value as IImageListLabelProvider;
				if(provider != null)
				{
					// The image list is shared with the control so ImageIndex values from
					// image-list descriptors index into it.
					list.SmallImageList = provider.ImageList;
				}
				base.LabelProvider = value;
			}
		}

		public object GetElementAt(int index)
		{
			if(index >= 0 && index < listMap.Count) return listMap[index];
			return null;
		}

		protected override object[] ControlSelection
		{
			get
			{
				ArrayList selection = new ArrayList();
				foreach(ListViewItem item in list.SelectedItems) if(item.Tag != null) selection.Add(item.Tag);
				object[] array = new object[selection.Count];
				selection.CopyTo(array);
				return array;
			}
			set
			{
				AssertArrayNotNull(value);
				ArrayList selectionList = new ArrayList(list.SelectedItems.Count);
				// Selected rows are copied first because setting Selected alters SelectedItems
				// while it would be enumerated.
				selectionList.AddRange(list.SelectedItems);
				foreach(object item in selectionList)
				{
					ListViewItem listItem = item as ListViewItem;
					object element = listItem.Tag;
					listItem.Selected = element != null && Array.IndexOf(value, element) >= 0;
				}
				// The second pass selects the row of each requested element, and elements without
				// a row are skipped.
				foreach(object item in value)
				{
					object element = item;
					ListViewItem listItem = FindItem(element) as ListViewItem;
					if(listItem != null) listItem.Selected = true;
				}
			}
		}

		protected int IndexForElement(object element)
		{
			IViewerSorter sorter = Sorter;
			// Without a sorter, new elements are appended at the end.
			if(sorter == null) return list.Items.Count;
			int size = list.Items.Count;
			int left = 0;
			int right = size - 1;
			while(left <= right)
			{
				int middle = (left + right) / 2;
				object item = listMap[middle];
				int result = sorter.Compare(this, item, element);
				// On a match the search walks right past every equal element, so a new element
				// lands after its equals. With listMap [1, 3, 3, 5] and element 3, index 1
				// matches, index 2 matches, and index 3 holds 5, so 3 is returned.
				if(result == 0)
				{
					while(result == 0)
					{
						middle++;
						if(middle >= size)
						{
							break;
						}
						item = listMap[middle];
						result = sorter.Compare(this, item, element);
					}
					return middle;
				}
				if(result < 0) left = middle + 1;
				else right = middle - 1;
			}
			// With no match, left is the first position whose element compares greater, or the
			// end.
			return(left);
		}

		protected override void InputChanged(object oldInput, object newInput)
		{
			listMap.Clear();
			object[] children = GetSortedChildren(Root);
			int count = children.Length;
			list.Items.Clear();
			ListViewItem[] items = new ListViewItem[count];
			for(int i = 0; i < count; i++)
			{
				object element = children[i];
				ListViewItem item = new ListViewItem();
				DoUpdateItem(item, element, true);
				items[i] = item;
				listMap.Add(element);
				MapElement(element, item);
			}
			// Rows are added in one batch after listMap is filled in the same order, keeping both
			// aligned.
			list.Items.AddRange(items);
			if(list is ListViewerList) (list as ListViewerList).UpdateSize();
		}

		protected override void InternalRefresh(object element, bool updateLabels)
		{
			if(element == null || EqualElements(element, Root))
			{
				UnmapAllElements();
				// The selection is read before the rebuild and reapplied afterwards, matched by
				// element.
				object[] selection = ControlSelection;
				InputChanged(null, null);
				ControlSelection = selection;
			}
			else
			{
				// Any other element only has its row's text and image refreshed.
				DoUpdateItem(FindItem(element), element, true);
			}
		}

		/// <summary>
		/// Binds the elements to a parameterless callback for PreservingSelection, and Dispose
		/// drops the references once the removal is done.
		/// </summary>
		private class RemoveHelper : IDisposable
		{
			private ListViewer viewer = null;
			private object[] elements = null;

			public RemoveHelper(ListViewer viewer, object[] elements)
			{
				this.viewer = viewer;
				this.elements = elements;
			}

			public void Remove()
			{
				viewer.InternalRemove(elements);
			}

			public void Dispose()
			{
				viewer = null;
				elements = null;
			}
		}

		private void InternalRemove(object[] elements)
		{
			object input = Input;
			foreach(object element in elements)
			{
				// Removing the input itself clears Input and returns, so elements after it in the
				// array are not processed.
				if(EqualElements(element, input))
				{
                    Input = null;
					return;
				}
				int idx = listMap.IndexOf(element);
				if(idx >= 0)
				{
					// The row and the listMap entry are removed at the same index to keep them
					// aligned.
					list.Items.RemoveAt(idx);
					listMap.RemoveAt(idx);
					UnmapElement(element);
				}
			}
		}

		public void Remove(object[] elements)
		{
			AssertArrayNotNull(elements);
			using(RemoveHelper helper = new RemoveHelper(this, elements))
			{
				PreservingSelection(new PreservingSelectionDelegate(helper.Remove));
			}
		}

		public void Remove(object element)
		{
			Remove(new object[]{ element });
		}

		public override void EnsureVisible(object element)
		{
			Assert.IsNotNull(element);
			int idx = listMap.IndexOf(element);
			// Elements without a row are ignored.
			if(idx < 0) return;
			list.EnsureVisible(idx);
		}

		protected override void HookControl(Control control) 
		{
			base.HookControl(control);
			list.HideSelection = false;
			list.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(Selection);
		}
	}
}
