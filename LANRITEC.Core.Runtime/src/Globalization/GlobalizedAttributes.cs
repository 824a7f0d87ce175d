using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace LANRITEC.Core.Runtime.Globalization
{
	/// <summary>
	/// Names the resource key of a property's display name and description, and optionally the
	/// string table (default: the table of the component type, see
	/// <see cref="GlobalizedPropertyDescriptor"/>).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string name = "";
		private string description = "";
		private string table = "";

		public GlobalizedPropertyAttribute()
		{
		}

		public GlobalizedPropertyAttribute(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string Table
		{
			get { return table; }
			set { table = value; }
		}
	}

	/// <summary>
	/// Names the string table of all properties of a class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class GlobalizedObjectAttribute : Attribute
	{
		private string table = "";

		public GlobalizedObjectAttribute()
		{
		}

		public GlobalizedObjectAttribute(string table)
		{
			this.table = table;
		}

		public string Table
		{
			get { return table; }
			set { table = value; }
		}
	}

	/// <summary>
	/// A property category whose name is a key of a string table; the table is set by
	/// <see cref="GlobalizedPropertyDescriptor"/> to the component type's table.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class GlobalizedCategoryAttribute : CategoryAttribute
	{
		private string tableName = "";

		public GlobalizedCategoryAttribute(string category) : base(category)
		{
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>
		/// Looks the category key up in the table, in the assembly that embeds it; the key
		/// itself when not found.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			if (String.IsNullOrEmpty(tableName))
				return value;
			string resourceName = tableName + ".resources";
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				try
				{
					if (assembly.IsDynamic || Array.IndexOf(assembly.GetManifestResourceNames(), resourceName) < 0)
						continue;
					string text = new ResourceManager(tableName, assembly).GetString(value);
					return text ?? value;
				}
				catch (Exception)
				{
				}
			}
			return value;
		}
	}
}
