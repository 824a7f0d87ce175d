/*
 * Adds a checkbox to every row of the list viewer and reports check changes as CheckStateChanged
 * events that carry the row's element rather than its index. Rows map to elements through the base
 * viewer's index-aligned element list, so lookups by element and by index both go through it.
 */
namespace LANRITEC.GUI.Viewers
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class CheckboxListViewer : ListViewer, ICheckable
	{
		public CheckboxListViewer()
		{
		}

		public virtual object[] CheckedElements
		{
			get
			{
				ListView list = Control as ListView;
				ListView.CheckedIndexCollection checkedIndices = list.CheckedIndices;
				int nchecked = checkedIndices.Count;
				object[] items = new object[nchecked];
				for(int i = 0; i < nchecked; i++) items[i] = GetElementAt(checkedIndices[i]);
				return items;
			}
			set
			{
				ListView list = Control as ListView;
				int nitems = list.Items.Count;
				for(int i = 0; i < nitems; i++)
				{
					// A row ends up checked exactly when its element is found in the given array
					// by Equals, and every row not listed is unchecked.
					list.Items[i].Checked = Array.IndexOf(value, GetElementAt(i)) >= 0;
				}
			}
		}

		public virtual bool AllChecked
		{
			get
			{
				bool allChecked = true;
				// An empty list counts as all checked, and the loop stops at the first unchecked
				// row.
				for(int i = 0, n = (Control as ListView).Items.Count; i < n && allChecked; i++) allChecked = allChecked && (Control as ListView).Items[i].Checked;
				return allChecked;
			}
			set
			{
				foreach(ListViewItem item in (Control as ListView).Items)
				{
					item.Checked = value;
				}
			}
		}

		protected override void HookControl(Control control)
		{
			base.HookControl(control);

            ListView list = control as ListView;
            
            // HookControl runs from the base constructor, so these settings are in place before
            // any item is added.
            list.CheckBoxes = true;
            list.MultiSelect = true;
			list.ItemCheck += new ItemCheckEventHandler(ListView_ItemCheck);
		}

		private CheckStateEventHandler checkStateChangedHandler;

		public event CheckStateEventHandler CheckStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				checkStateChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				checkStateChangedHandler -= value;
			}
		}

		public bool GetChecked(object element)
		{
			ListViewItem item = FindItem(element) as ListViewItem;
			return (item != null) ? item.Checked : false;
		}

		public bool SetChecked(object element, bool state)
		{
			ListViewItem item = FindItem(element) as ListViewItem;
			// The return value tells whether the element has a row, and an unknown element changes
			// nothing.
			if(item != null) item.Checked = state;
			return item != null;
		}

		protected virtual void OnCheckStateChanged(CheckStateChangedEvent e)
		{
			if(checkStateChangedHandler != null) checkStateChangedHandler(this, e);
		}

		private void ListView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the row's Checked value changes, so the new state is taken
			// from e.NewValue rather than from the item.
			object element = GetElementAt(e.Index);
			OnCheckStateChanged(new CheckStateChangedEvent(this, element, e.NewValue == CheckState.Checked));
		}
	}
}
