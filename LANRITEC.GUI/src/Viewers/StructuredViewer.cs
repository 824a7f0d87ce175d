using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Util;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// A content viewer of structured elements: keeps the element-to-item map, the filters and
	/// the sorter, and turns the control's selection into an <see cref="IStructuredSelection"/>.
	/// Subclasses make and update the items of their control.
	/// </summary>
	public abstract class StructuredViewer : ContentViewer
	{
		private Hashtable elementMap = new Hashtable();
		private ArrayList filters;
		private IViewerSorter sorter;

		protected StructuredViewer()
		{
		}

		#region Control

		/// <summary>
		/// Starts listening to the control; it is unhooked again when disposed.
		/// </summary>
		protected virtual void HookControl(Control control)
		{
			control.Disposed += new EventHandler(Control_Disposed);
		}

		/// <summary>
		/// Stops listening to the control.
		/// </summary>
		protected virtual void UnhookControl(Control control)
		{
			control.Disposed -= new EventHandler(Control_Disposed);
		}

		private void Control_Disposed(object sender, EventArgs e)
		{
			UnhookControl(sender as Control);
		}

		#endregion

		#region Input and children

		/// <summary>
		/// The element whose children are the top level of the viewer: the input.
		/// </summary>
		public virtual object Root
		{
			get { return Input; }
		}

		protected override void InputChanged(object oldInput, object newInput)
		{
			base.InputChanged(oldInput, newInput);
		}

		/// <summary>
		/// The children of an element as the content provider gives them.
		/// </summary>
		protected virtual object[] GetRawChildren(object parent)
		{
			object[] result = null;
			if (parent != null)
			{
				ITreeContentProvider tree = ContentProvider as ITreeContentProvider;
				if (tree != null && !EqualElements(parent, Input))
					result = tree.GetChildren(parent);
				else if (ContentProvider is IStructuredContentProvider)
					result = ((IStructuredContentProvider)ContentProvider).GetElements(parent);
			}
			return result != null ? result : new object[0];
		}

		/// <summary>
		/// The children of an element that pass all filters.
		/// </summary>
		protected virtual object[] GetFilteredChildren(object parent)
		{
			object[] result = GetRawChildren(parent);
			if (filters != null)
			{
				foreach (IViewerFilter filter in filters)
					result = filter.Filter(this, parent, result);
			}
			return result;
		}

		/// <summary>
		/// The filtered children of an element, ordered by the sorter.
		/// </summary>
		public virtual object[] GetSortedChildren(object parent)
		{
			object[] result = GetFilteredChildren(parent);
			if (sorter != null)
			{
				result = (object[])result.Clone();
				IViewerSorter s = sorter;
				Array.Sort(result, new SorterComparer(this, s));
			}
			return result;
		}

		/// <summary>
		/// The elements that pass all filters (with the root as their parent).
		/// </summary>
		protected virtual object[] Filter(object[] elements)
		{
			if (filters != null)
			{
				foreach (IViewerFilter filter in filters)
					elements = filter.Filter(this, Root, elements);
			}
			return elements;
		}

		public virtual void AddFilter(IViewerFilter filter)
		{
			if (filters == null)
				filters = new ArrayList();
			filters.Add(filter);
			Refresh();
		}

		public virtual void RemoveFilter(IViewerFilter filter)
		{
			if (filters == null)
				return;
			filters.Remove(filter);
			Refresh();
		}

		public virtual IViewerFilter[] Filters
		{
			get { return filters == null ? new IViewerFilter[0] : (IViewerFilter[])filters.ToArray(typeof(IViewerFilter)); }
		}

		public virtual IViewerSorter Sorter
		{
			get { return sorter; }
			set
			{
				sorter = value;
				if (Input != null)
					Refresh();
			}
		}

		private class SorterComparer : IComparer
		{
			private Viewer viewer;
			private IViewerSorter sorter;

			public SorterComparer(Viewer viewer, IViewerSorter sorter)
			{
				this.viewer = viewer;
				this.sorter = sorter;
			}

			public int Compare(object x, object y)
			{
				return sorter.Compare(viewer, x, y);
			}
		}

		#endregion

		#region Element map

		/// <summary>
		/// The control item that shows the element, or null.
		/// </summary>
		public virtual object FindItem(object element)
		{
			if (element == null)
				return null;
			object item = elementMap[element];
			return item != null ? item : DoFindItem(element);
		}

		protected abstract object DoFindItem(object element);

		protected virtual void MapElement(object element, object item)
		{
			if (element != null)
				elementMap[element] = item;
		}

		protected virtual void UnmapElement(object element)
		{
			if (element != null)
				elementMap.Remove(element);
		}

		protected virtual void UnmapAllElements()
		{
			elementMap.Clear();
		}

		protected virtual bool EqualElements(object a, object b)
		{
			if (a == null)
				return b == null;
			return a.Equals(b);
		}

		protected static void AssertArrayNotNull(object[] elements)
		{
			Assert.IsNotNull(elements);
			foreach (object element in elements)
				Assert.IsNotNull(element);
		}

		#endregion

		#region Items

		/// <summary>
		/// Updates the label of the item that shows the element.
		/// </summary>
		protected abstract void DoUpdateItem(object item, object element, bool fullMap);

		/// <summary>
		/// Updates the label of one element.
		/// </summary>
		public virtual void Update(object element)
		{
			object item = FindItem(element);
			if (item != null)
				DoUpdateItem(item, element, true);
		}

		/// <summary>
		/// Makes the element's item visible in the control.
		/// </summary>
		public abstract void EnsureVisible(object element);

		#endregion

		#region Refresh

		public override void Refresh()
		{
			Refresh(Root);
		}

		/// <summary>
		/// Rebuilds the part of the control that shows the element (all of it for the root).
		/// </summary>
		public virtual void Refresh(object element)
		{
			Refresh(element, true);
		}

		/// <summary>
		/// Rebuilds the part of the control that shows the element; updateLabels: the labels of
		/// the elements that stay are made again too.
		/// </summary>
		public virtual void Refresh(object element, bool updateLabels)
		{
			PreservingSelection(delegate { InternalRefresh(element, updateLabels); });
		}

		protected abstract void InternalRefresh(object element, bool updateLabels);

		protected override void HandleLabelProviderChanged(LabelProviderChangedArgs args)
		{
			if (args.Elements == null)
			{
				Refresh();
				return;
			}
			foreach (object element in args.Elements)
				Update(element);
		}

		/// <summary>
		/// Runs the work and then selects again what was selected before; raises SelectionChanged
		/// when the selection changed.
		/// </summary>
		protected virtual void PreservingSelection(PreservingSelectionDelegate updateCode)
		{
			ISelection oldSelection = Selection;
			try
			{
				updateCode();
			}
			finally
			{
				ControlSelection = ((IStructuredSelection)oldSelection).ToArray();
				ISelection newSelection = Selection;
				if (!newSelection.Equals(oldSelection))
					OnSelectionChanged(newSelection);
			}
		}

		#endregion

		#region Selection

		/// <summary>
		/// The elements selected in the control.
		/// </summary>
		protected abstract object[] ControlSelection { get; set; }

		public override ISelection Selection
		{
			get
			{
				Control control = Control;
				if (control == null || control.IsDisposed)
					return StructuredSelection.Empty;
				object[] elements = ControlSelection;
				return elements.Length == 0 ? StructuredSelection.Empty : new StructuredSelection(elements);
			}
			set
			{
				// Setting the selection tells the listeners once: the control raises its event when
				// its selection changes, the viewer when it stays (e.g. empty after a new input).
				ISelection old = Selection;
				IStructuredSelection selection = value as IStructuredSelection;
				ControlSelection = selection == null ? new object[0] : selection.ToArray();
				if (selection != null && !selection.IsEmpty)
					EnsureVisible(selection.FirstElement);
				if (Selection.Equals(old))
					OnSelectionChanged(old);
			}
		}

		#endregion
	}
}
