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
		/// Appends the attribute and returns its index.
		/// </summary>
		public int AddAttribute(CategoryAttribute attribute)
		{
			InsertAttribute(attributes.Length, attribute);
			return attributes.Length - 1;
		}

		/// <summary>
		/// The index is clamped to [0, Length].
		/// </summary>
		public void InsertAttribute(int index, CategoryAttribute attribute)
		{
			index = Math.Max(0, Math.Min(index, attributes.Length));
			CategoryAttribute[] newAttributes = new CategoryAttribute[attributes.Length + 1];
			Array.Copy(attributes, 0, newAttributes, 0, index);
			newAttributes[index] = attribute;
			Array.Copy(attributes, index, newAttributes, index + 1, attributes.Length - index);
			attributes = newAttributes;
			OnModified();
		}

		/// <summary>
		/// Out-of-range indexes are ignored.
		/// </summary>
		public void RemoveAttributeAt(int index)
		{
			if (index < 0 || index >= attributes.Length)
				return;
			CategoryAttribute[] newAttributes = attributes.Length > 1 ? new CategoryAttribute[attributes.Length - 1] : EmptyAttributes;
			Array.Copy(attributes, 0, newAttributes, 0, index);
			Array.Copy(attributes, index + 1, newAttributes, index, attributes.Length - index - 1);
			attributes = newAttributes;
			OnModified();
		}

		private void OnModified()
		{
			if (categorySet != null)
				categorySet.OnModified(null);
		}
	}
}
