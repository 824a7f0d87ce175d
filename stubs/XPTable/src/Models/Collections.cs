// Stand-in for the XPTable grid library: the typed collections of rows, cells and columns.
using System;
using System.Collections;
using System.Collections.Generic;

namespace XPTable.Models
{
	/// <summary>
	/// Shared typed access of the row, cell and column collections.
	/// </summary>
	public abstract class ModelCollection<T> : CollectionBase where T : class
	{
		public int Add(T item)
		{
			return List.Add(item);
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
				Add(item);
		}

		public void Insert(int index, T item)
		{
			List.Insert(index, item);
		}

		public void Remove(T item)
		{
			List.Remove(item);
		}

		public int IndexOf(T item)
		{
			return InnerList.IndexOf(item);
		}

		public bool Contains(T item)
		{
			return InnerList.Contains(item);
		}

		protected override void OnValidate(object value)
		{
			if (!(value is T))
				throw new ArgumentException("Not a " + typeof(T).Name + ".");
		}
	}

	/// <summary>
	/// Rows of a TableModel, or sub rows of a Row.
	/// </summary>
	public class RowCollection : ModelCollection<Row>
	{
		internal readonly TableModel OwnerModel;
		internal readonly Row OwnerRow;

		internal RowCollection(TableModel owner)
		{
			OwnerModel = owner;
		}

		internal RowCollection(Row owner)
		{
			OwnerRow = owner;
		}

		public Row this[int index]
		{
			get { return (Row)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Puts the same rows in a new order (used by sorting; the selection stays).
		/// </summary>
		internal void SetOrder(IList<Row> rows)
		{
			InnerList.Clear();
			foreach (Row row in rows)
				InnerList.Add(row);
			Changed();
		}

		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (((Row)value).owner != null && ((Row)value).owner != this)
				throw new ArgumentException("The row already belongs to another collection.");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Row)value).owner = this;
			Changed();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Detach((Row)oldValue);
			((Row)newValue).owner = this;
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Detach((Row)value);
			Changed();
		}

		protected override void OnClear()
		{
			foreach (Row row in InnerList)
				Detach(row);
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		/// <summary>The model the rows are in (for sub rows, their row's), or null.</summary>
		internal TableModel Model
		{
			get { return OwnerModel ?? (OwnerRow != null ? OwnerRow.TableModel : null); }
		}

		private void Detach(Row row)
		{
			TableModel model = Model;
			if (model != null)
				model.Selections.Forget(row);
			row.owner = null;
		}

		private void Changed()
		{
			TableModel model = Model;
			if (model != null)
				model.OnChanged();
		}
	}

	/// <summary>
	/// Cells of a Row.
	/// </summary>
	public class CellCollection : ModelCollection<Cell>
	{
		private readonly Row owner;

		internal CellCollection(Row owner)
		{
			this.owner = owner;
		}

		public Cell this[int index]
		{
			get { return (Cell)List[index]; }
			set { List[index] = value; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Cell)value).row = owner;
			owner.Changed();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Detach((Cell)oldValue);
			((Cell)newValue).row = owner;
			owner.Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Detach((Cell)value);
			owner.Changed();
		}

		protected override void OnClear()
		{
			foreach (Cell cell in InnerList)
				Detach(cell);
		}

		protected override void OnClearComplete()
		{
			owner.Changed();
		}

		private void Detach(Cell cell)
		{
			TableModel model = owner.TableModel;
			if (model != null)
				model.Selections.Forget(cell);
			cell.row = null;
		}
	}

	/// <summary>
	/// Columns of a ColumnModel.
	/// </summary>
	public class ColumnCollection : ModelCollection<Column>
	{
		private readonly ColumnModel owner;

		internal ColumnCollection(ColumnModel owner)
		{
			this.owner = owner;
		}

		public Column this[int index]
		{
			get { return (Column)List[index]; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Column)value).columnModel = owner;
			owner.OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Column)value).columnModel = null;
			owner.OnChanged();
		}

		protected override void OnClear()
		{
			foreach (Column column in InnerList)
				column.columnModel = null;
		}

		protected override void OnClearComplete()
		{
			owner.OnChanged();
		}
	}
}
