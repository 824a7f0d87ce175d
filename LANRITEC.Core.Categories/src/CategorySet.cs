using System;
using System.Runtime.CompilerServices;
using LANRITEC.Core.Runtime.Properties;

namespace LANRITEC.Core.Categories
{
	/// <summary>
	/// A named set of categories sharing one definition of attributes. A change to the set, its
	/// definition or one of its categories raises <see cref="Modified"/>.
	/// </summary>
	public class CategorySet : PropertiesPlatformObject
	{
		public static readonly Category[] EmptyCategories = new Category[0];

		private string id;
		private string name;
		private CategorySetDefinition definition;
		private Category[] categories = EmptyCategories;
		private EventHandler modified;

		public CategorySet()
		{
		}

		/// <summary>
		/// A set with the default definition (id and name attributes).
		/// </summary>
		public CategorySet(string id, string name)
		{
			this.id = id;
			this.name = name;
			this.definition = CategorySetDefinition.CreateDefaultDefinition(this);
		}

		public string Id
		{
			get { return id; }
			set
			{
				if (id != value)
				{
					id = value;
					OnModified(null);
				}
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					OnModified(null);
				}
			}
		}

		public CategorySetDefinition Definition
		{
			get { return definition; }
			set
			{
				if (definition != value)
				{
					definition = value;
					OnModified(null);
				}
			}
		}

		public Category[] Categories
		{
			get { return categories; }
			set
			{
				categories = value != null ? value : EmptyCategories;
				OnModified(null);
			}
		}

		/// <summary>
		/// The category with the id, or null.
		/// </summary>
		public Category GetCategory(string id)
		{
			for (int i = 0; i < categories.Length; i++)
			{
				if (categories[i].Id == id)
					return categories[i];
			}
			return null;
		}

		/// <summary>
		/// Appends the category and returns its index.
		/// </summary>
		public int AddCategory(Category category)
		{
			InsertCategory(categories.Length, category);
			return categories.Length - 1;
		}

		/// <summary>
		/// The index is clamped to [0, Length]; the category joins this set.
		/// </summary>
		public void InsertCategory(int index, Category category)
		{
			categories = CategoryArrays.Insert(categories, index, category);
			category.CategorySet = this;
			OnModified(category);
		}

		public void RemoveCategory(Category category)
		{
			RemoveCategoryAt(Array.IndexOf(categories, category));
		}

		/// <summary>
		/// Out-of-range indexes are ignored.
		/// </summary>
		public void RemoveCategoryAt(int index)
		{
			if (index < 0 || index >= categories.Length)
				return;
			Category category = categories[index];
			categories = CategoryArrays.RemoveAt(categories, index, EmptyCategories);
			OnModified(category);
		}

		public event EventHandler Modified
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { modified += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { modified -= value; }
		}

		/// <summary>
		/// Called for a change of the set itself (null) or of one of its categories.
		/// </summary>
		internal void OnModified(Category category)
		{
			if (modified != null)
				modified(this, EventArgs.Empty);
		}

		public override void SetPersistentProperty(string propertyName, object value)
		{
			base.SetPersistentProperty(propertyName, value);
			OnModified(null);
		}

		public override void SetPersistentProperty(string propertyName, string value)
		{
			base.SetPersistentProperty(propertyName, value);
			OnModified(null);
		}

		public override void SetPersistentProperty(string propertyName, bool value)
		{
			base.SetPersistentProperty(propertyName, value);
			OnModified(null);
		}

		public override void SetPersistentProperty(string propertyName, double value)
		{
			base.SetPersistentProperty(propertyName, value);
			OnModified(null);
		}

		public override void SetPersistentProperty(string propertyName, byte[] value)
		{
			base.SetPersistentProperty(propertyName, value);
			OnModified(null);
		}
	}
}
