/*
 * Shows the input's elements in an XPTable Table: each element becomes a Row whose Tag holds the
 * element and whose cells come from the label provider. CreateRow fills the cells and then maps
 * the element to its row for FindItem. Add places new rows where the sorter wants them, and Remove
 * drops rows and their mapping while keeping the selection. A new input, or a refresh of the root,
 * rebuilds every row. Selection is read from and written to the table's rows, and the table's
 * selection, double-click and Enter events become SelectionChanged and Open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Gives the text and image of an element for each column of a table.
	/// </summary>
	public interface ITableLabelProvider : IBaseLabelProvider
	{
		string GetColumnText(object element, int columnIndex);
		ImageDescriptor GetColumnImage(object element, int columnIndex);
	}

	/// <summary>
	/// Shows the elements of the input as the rows of a table: one cell per column, filled by
	/// an <see cref="ITableLabelProvider"/> (or the text of an <see cref="ILabelProvider"/> in
	/// the first column).
	/// </summary>
	public class TableViewer : StructuredViewer
	{
		private Table table;

		public TableViewer() : this(new Table())
		{
		}

		public TableViewer(Table table)
		{
			this.table = table;
			// Both models are created if missing because later code reads ColumnModel.Columns and
			// TableModel.Rows without null checks.
			if (table.ColumnModel == null)
				table.ColumnModel = new ColumnModel();
			if (table.TableModel == null)
				table.TableModel = new TableModel();
			table.FullRowSelect = true;
			// The table field must be assigned before this call, because the HookControl override
			// subscribes through the field rather than the argument.
			HookControl(table);
		}

		/// <summary>
		/// The table control.
		/// </summary>
		public Table Table
		{
			get { return table; }
		}

		public override Control Control
		{
			get { return table; }
		}

		public bool InvokeRequired
		{
			get { return table.InvokeRequired; }
		}

		public object Invoke(Delegate method, object[] args)
		{
			return table.Invoke(method, args);
		}

		/// <summary>
		/// Raised when the user double-clicks a row or presses Enter.
		/// </summary>
		public event OpenEventHandler Open;

		protected override void HookControl(Control control)
		{
			base.HookControl(control);
			table.SelectionChanged += new XPTable.Events.SelectionEventHandler(Table_SelectionChanged);
			table.DoubleClick += new EventHandler(Table_DoubleClick);
			table.KeyDown += new KeyEventHandler(Table_KeyDown);
		}

		protected override void UnhookControl(Control control)
		{
			table.SelectionChanged -= new XPTable.Events.SelectionEventHandler(Table_SelectionChanged);
			table.DoubleClick -= new EventHandler(Table_DoubleClick);
			table.KeyDown -= new KeyEventHandler(Table_KeyDown);
			base.UnhookControl(control);
		}

		private void Table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			OnSelectionChanged(Selection);
		}

		private void Table_DoubleClick(object sender, EventArgs e)
		{
			// Does nothing without a handler or with an empty selection.
			if (Open != null && !Selection.IsEmpty)
				Open(this, new OpenEventArgs(Selection));
		}

		private void Table_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter reuses the double-click path, so the same conditions apply.
			if (e.KeyCode == Keys.Enter)
				Table_DoubleClick(sender, e);
		}

		#region Rows

		private Row CreateRow(object element)
		{
			Row row = new Row();
			// The cells and the Tag are set before mapping, and DoFindItem later matches on that
			// Tag.
			DoUpdateItem(row, element, true);
			MapElement(element, row);
			return row;
		}

		protected override object DoFindItem(object element)
		{
			// Linear scan comparing each row's Tag with EqualElements, so the cost grows with the
			// row count; the first match wins.
			foreach (Row row in table.TableModel.Rows)
			{
				if (EqualElements(row.Tag, element))
					return row;
			}
			return null;
		}

		protected override void DoUpdateItem(object item, object element, bool fullMap)
		{
			Row row = item as Row;
			if (row == null)
				return;
			row.Tag = element;
			// At least one cell is built even when the table has no columns, so every element
			// always gets a first cell.
			int columns = Math.Max(1, table.ColumnModel.Columns.Count);
			ITableLabelProvider tableLabels = LabelProvider as ITableLabelProvider;
			ILabelProvider labels = LabelProvider as ILabelProvider;
			// Cells are cleared and rebuilt on every update, so values from an earlier update
			// never linger.
			row.Cells.Clear();
			for (int i = 0; i < columns; i++)
			{
				string text;
				ImageDescriptor image;
				if (tableLabels != null)
				{
					text = tableLabels.GetColumnText(element, i);
					image = tableLabels.GetColumnImage(element, i);
				}
				else
				{
					// Without an ITableLabelProvider only column 0 gets text, either the label
					// provider's text or element.ToString(); every other column gets an empty
					// string.
					text = i == 0 && labels != null ? labels.GetText(element) : (i == 0 ? element.ToString() : string.Empty);
					image = i == 0 && labels != null ? labels.GetImageDescriptor(element) : null;
				}
				Cell cell = new Cell(text);
				// An Empty descriptor means no image; a fresh CreateImage is requested for each
				// cell on every update.
				if (image != null && image != ImageDescriptor.Empty)
					cell.Image = image.CreateImage();
				row.Cells.Add(cell);
			}
		}

		/// <summary>
		/// Adds the elements that pass the filters as rows, sorted in when there is a sorter.
		/// </summary>
		public virtual void Add(object[] elements)
		{
			AssertArrayNotNull(elements);
			// Elements rejected by the filters are skipped silently. Each row is inserted before
			// the next element is placed, so later elements are sorted against the earlier ones.
			foreach (object element in Filter(elements))
			{
				Row row = CreateRow(element);
				int index = IndexForElement(element);
				// An index equal to the row count means append rather than insert.
				if (index >= table.TableModel.Rows.Count)
					table.TableModel.Rows.Add(row);
				else
					table.TableModel.Rows.Insert(index, row);
			}
		}

		public virtual void Add(object element)
		{
			Add(new object[] { element });
		}

		public virtual void Remove(object[] elements)
		{
			AssertArrayNotNull(elements);
			PreservingSelection(delegate
			{
				foreach (object element in elements)
				{
					Row row = FindItem(element) as Row;
					if (row != null)
						table.TableModel.Rows.Remove(row);
					// The mapping is dropped even when no row was found for the element.
					UnmapElement(element);
				}
			});
		}

		public virtual void Remove(object element)
		{
			Remove(new object[] { element });
		}

		private int IndexForElement(object element)
		{
			IViewerSorter sorter = Sorter;
			RowCollection rows = table.TableModel.Rows;
			// Without a sorter, new rows always go at the end.
			if (sorter == null)
				return rows.Count;
			int index = 0;
			// Walks past every row whose element sorts at or before the new one, so equal elements
			// land after the existing ones. For example, with rows 1, 3 and 5 and a new element 3,
			// the comparisons against 1 and 3 are at most 0 and the one against 5 is greater, so
			// the index is 2 and the new row goes between 3 and 5.
			while (index < rows.Count && sorter.Compare(this, rows[index].Tag, element) <= 0)
				index++;
			return index;
		}

		#endregion

		#region Refresh and selection

		protected override void InputChanged(object oldInput, object newInput)
		{
			base.InputChanged(oldInput, newInput);
			RebuildRows();
		}

		private void RebuildRows()
		{
			// The finally block guarantees EndUpdate runs even if a label provider throws partway
			// through the rebuild.
			table.BeginUpdate();
			try
			{
				// Mappings are cleared together with the rows, so FindItem cannot return a row
				// that has just been removed.
				UnmapAllElements();
				table.TableModel.Rows.Clear();
				// A null Root leaves the table empty.
				if (Root != null)
				{
					foreach (object element in GetSortedChildren(Root))
						table.TableModel.Rows.Add(CreateRow(element));
				}
			}
			finally
			{
				table.EndUpdate();
			}
		}

		protected override void InternalRefresh(object element, bool updateLabels)
		{
			// A null element or the root rebuilds the whole table; any other element only updates
			// its own row, whatever updateLabels is.
			if (element == null || EqualElements(element, Root))
				RebuildRows();
			else
				Update(element);
		}

		public override void EnsureVisible(object element)
		{
			Row row = FindItem(element) as Row;
			// Scrolls to the row's index in column 0; an element without a row is ignored.
			if (row != null)
				table.EnsureVisible(row.Index, 0);
		}

		protected override object[] ControlSelection
		{
			get
			{
				ArrayList result = new ArrayList();
				foreach (Row row in table.SelectedItems)
				{
					// Rows with no Tag are skipped, so the selection holds only elements.
					if (row.Tag != null)
						result.Add(row.Tag);
				}
				return result.ToArray();
			}
			set
			{
				// The old selection is always cleared first, so a null value leaves nothing
				// selected.
				table.TableModel.Selections.Clear();
				if (value == null)
					return;
				// The last column index, or 0 when there are no columns; each found row is
				// selected across every column. With 4 columns, for example, cells 0 through 3 of
				// the row are selected.
				int last = Math.Max(0, table.ColumnModel.Columns.Count - 1);
				foreach (object element in value)
				{
					Row row = FindItem(element) as Row;
					if (row != null)
						table.TableModel.Selections.AddCells(row.Index, 0, row.Index, last);
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Lets the user rename an element in place: begins the edit with the element's text,
	/// checks the new text and applies it.
	/// </summary>
	public interface ITextEditProvider
	{
		void OnBeginEdit(object source, TextCancelEventArgs tce);
		void OnValidating(object source, TextCancelEventArgs tce);
		void OnValidated(object source, TextEventArgs te);
	}
}
