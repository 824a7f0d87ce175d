using System;

namespace LANRITEC.Core.Categories
{
	/// <summary>
	/// A category set added to, changed in or removed from a manager, with its position there.
	/// </summary>
	public class CategorySetEventArgs : EventArgs
	{
		private CategorySet categorySet;
		private int index;

		public CategorySetEventArgs(CategorySet categorySet, int index)
		{
			this.categorySet = categorySet;
			this.index = index;
		}

		public CategorySet CategorySet
		{
			get { return categorySet; }
		}

		public int Index
		{
			get { return index; }
		}
	}
}
