using System;

namespace LANRITEC.Core.Categories
{
	/// <summary>
	/// The attributes that the categories of a set carry. Every change is reported to the set.
	/// </summary>
	public class CategorySetDefinition
	{
		public static readonly CategoryAttribute[] EmptyAttributes = new CategoryAttribute[0];

		private CategorySet categorySet;
		private CategoryAttribute[] attributes = EmptyAttributes;

		public CategorySetDefinition(CategorySet categorySet)
		{
			this.categorySet = categorySet;
		}

		/// <summary>
		/// A definition with the id and name attributes every category needs.
		/// </summary>
		public static CategorySetDefinition CreateDefaultDefinition(CategorySet categorySet)
		{
			CategorySetDefinition definition = new CategorySetDefinition(categorySet);
			definition.attributes = new CategoryAttribute[] {
				new CategoryAttribute(CategoryAttribute.DefaultIdAttributeId, CategoriesManager.IdAttributeLabel, CategoryAttributeType.String),
				new CategoryAttribute(CategoryAttribute.DefaultNameAttributeId, CategoriesManager.NameAttributeLabel, CategoryAttributeType.String) };
			return definition;
		}

		public CategorySet CategorySet
		{
			get { return categorySet; }
		}

		public CategoryAttribute[] Attributes
		{
			get { return attributes; }
			set
			{
				attributes = value != null ? value : EmptyAttributes;
				OnModified();
			}
		}

		/// <summary>
		/// The attribute with the id, or null.
		/// </summary>
		public CategoryAttribute GetAttribute(string id)
		{
			for (int i = 0; i < attributes.Length; i++)
			{
				if (attributes[i].Id == id)
					return attributes[i];
			}
			return null;
		}

		/// <summary>
		/// Appends the attribute and returns its index. The set's categories get the value a new
		/// category gets for it (Category.FillAttributeDefaults): an attribute without default is
		/// required of every category of the file.
		/// </summary>
		public int AddAttribute(CategoryAttribute attribute)
		{
			InsertAttribute(attributes.Length, attribute);
			if (categorySet != null && attribute.DefaultValue == null)
				foreach (Category category in categorySet.Categories)
					category.SetAttributeValueInternal(attribute.Id, CategoryAttribute.DefaultValues[(int)attribute.Type]);
			return attributes.Length - 1;
		}

		/// <summary>
		/// The index is clamped to [0, Length].
		/// </summary>
		public void InsertAttribute(int index, CategoryAttribute attribute)
		{
			attributes = CategoryArrays.Insert(attributes, index, attribute);
			OnModified();
		}

		/// <summary>
		/// Out-of-range indexes are ignored.
		/// </summary>
		public void RemoveAttributeAt(int index)
		{
			if (index < 0 || index >= attributes.Length)
				return;
			attributes = CategoryArrays.RemoveAt(attributes, index, EmptyAttributes);
			OnModified();
		}

		private void OnModified()
		{
			if (categorySet != null)
				categorySet.OnModified(null);
		}
	}

	/// <summary>
	/// Copy-on-write changes of the arrays that sets and definitions hand out, so an array read
	/// earlier stays as it was.
	/// </summary>
	internal static class CategoryArrays
	{
		/// <summary>
		/// A copy with the item at the index, clamped to [0, Length].
		/// </summary>
		public static T[] Insert<T>(T[] items, int index, T item)
		{
			index = Math.Max(0, Math.Min(index, items.Length));
			T[] result = new T[items.Length + 1];
			Array.Copy(items, 0, result, 0, index);
			result[index] = item;
			Array.Copy(items, index, result, index + 1, items.Length - index);
			return result;
		}

		/// <summary>
		/// A copy without the item at the index (which must be in range); the empty array when none
		/// is left.
		/// </summary>
		public static T[] RemoveAt<T>(T[] items, int index, T[] empty)
		{
			T[] result = items.Length > 1 ? new T[items.Length - 1] : empty;
			Array.Copy(items, 0, result, 0, index);
			Array.Copy(items, index + 1, result, index, items.Length - index - 1);
			return result;
		}
	}
}
