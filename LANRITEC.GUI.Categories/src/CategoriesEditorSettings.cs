/*
 * Saves the column widths and sort orders of two XPTable tables as strings in a category set's
 * persistent properties, and applies them back later. Each column becomes three fields joined by
 * ':' and ended by '|', such as id:width:order|. Category table columns are keyed by their
 * CategoryAttribute id, so restore matches them by id. Design table columns are keyed by position.
 * Save writes only when the new string differs from the stored one, and restore silently skips
 * malformed records.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using LANRITEC.GUI.Viewers;

using LANRITEC.Core.Categories;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.Properties;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;

using XPTable.Models;
using XPTable.Editors;

namespace LANRITEC.GUI.Categories
{
	public sealed class CategoriesEditorSettings
	{
		// -- Constants -----------------------------------------------------
		// Seperators
		internal const string ColumnSeparator = "|";
		internal const string DataSeparator = ":";
		internal const string SectionSeparator = ".";
		// Sections
		internal const string CategoryTableSection = "CategoryTableSettings";
		internal const string DesignTableSection = "DesignTableSettigns";


		// -- Class methods -------------------------------------------------
		internal static void SaveCategoryTableSettings(Table categoryTable, CategorySet categorySet)
		{
			if(null == categoryTable || null == categorySet) return;

			ColumnCollection columns = categoryTable.ColumnModel.Columns;
			int count = columns.Count;

			if(0 == count) return;


			// -- Construct Data string (ignore the name column) ----------------
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for(int i=0; i<count; i++)
			{
				// The category column tag is category attribute
				CategoryAttribute categoryAttribute = columns[i].Tag as CategoryAttribute;
				// Only category columns carry a CategoryAttribute tag. A column with no tag or
				// another tag is skipped and never saved, so a table holding only such columns
				// saves an empty string.
				if(null == categoryAttribute)
				{
					// Name column, ignore it
					continue;
				}

				buffer.Append(categoryAttribute.Id);							// Id
				buffer.Append(DataSeparator);
				buffer.Append(columns[i].Width);								// Width
				buffer.Append(DataSeparator);
				buffer.Append((int)columns[i].SortOrder);						// Sort order
				// Every record ends with the separator. For one column with id A, width 80 and
				// order 1, the string is "A:80:1|". Splitting it therefore leaves an empty last
				// entry, which restore drops through its three-field check.
				buffer.Append(ColumnSeparator);
			}


			// -- Save setting --------------------------------------------------
			string section = CategoryTableSection;
			string oldSetting = categorySet.GetPersistentProperty(section, "");
			string newSetting = buffer.ToString();
			// Comparing with the stored value avoids rewriting an unchanged property.
			if(newSetting != oldSetting)
				categorySet.SetPersistentProperty(section, newSetting);
		}
		
		internal static void RestoreCategoryTableSettings(Table categoryTable, CategorySet categorySet)
		{
			if(null == categoryTable || null == categorySet) return;


			// -- Get settings --------------------------------------------------
			string section = CategoryTableSection;
			string dataStr = categorySet.GetPersistentProperty(section, "");
			// A missing property yields the empty default, and nothing is restored.
			if(0 == dataStr.Length) return;

			string[] columnsData = dataStr.Split(ColumnSeparator.ToCharArray());
			int colCount = categoryTable.ColumnModel.Columns.Count;
			if(0 == columnsData.Length || 0 == colCount) return;


			// -- Initialize ----------------------------------------------------
			int totalCount = columnsData.Length;
			Hashtable idToColumnData = new Hashtable();

			for(int i=0; i<totalCount; i++)
			{
				string[] columnData = columnsData[i].Split(DataSeparator.ToCharArray());
				// Records without exactly three fields are ignored, including the empty entry
				// after the final separator. A later record with the same id replaces an earlier
				// one.
				if(columnData.Length != 3)
					continue;

				
				// Id is column data[0], other data is column width, and sort order
				idToColumnData[columnData[0]] = columnData;
			}

			ColumnCollection columns = categoryTable.ColumnModel.Columns;

			// -- Restore settings for categories ------------------------------
			// Do NOT modify the name column, we ignored it during save
			for(int i=0; i<colCount; i++)
			{
				// The category column tag is category attribute
				CategoryAttribute categoryAttribute = columns[i].Tag as CategoryAttribute;
				if(null == categoryAttribute )
				{
					// Name column, ignore it
					continue;
				}

				string[] setting = idToColumnData[categoryAttribute.Id] as string[];
				// A column whose id has no saved record keeps its current width and sort.
				if(null == setting) continue;
				
				// Data starts from the second element
				try
				{
					// Both values are parsed before anything is assigned. A parse failure, or an
					// exception from Sort, is swallowed by the catch and leaves the rest of that
					// column unchanged. An order of zero or less applies the width without
					// sorting.
					int width = int.Parse(setting[1]);
					int sortOrder = int.Parse(setting[2]);

					columns[i].Width = width;
					if(sortOrder > 0)
						categoryTable.Sort(i, (SortOrder)sortOrder);
				}
				catch(Exception) {}
			}
		}

		internal static void SaveDesignTableSettings(Table designTable, CategorySet categorySet)
		{
			if(null == designTable || null == categorySet) return;

			ColumnCollection columns = designTable.ColumnModel.Columns;
			int count = columns.Count;

			if(0 == count) return;


			// -- Construct Data string -----------------------------------------
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for(int i=0; i<count; i++)
			{
				// Design columns have no id tag, so the column index is the key. Restore therefore
				// applies each record to whatever column now sits at that position.
				buffer.Append(i);							// Index
				buffer.Append(DataSeparator);
				buffer.Append(columns[i].Width);			// Width
				buffer.Append(DataSeparator);
				buffer.Append((int)columns[i].SortOrder);	// Sort order
				buffer.Append(ColumnSeparator);
			}


			// -- Save setting --------------------------------------------------
			string section = DesignTableSection;
			string oldSetting = categorySet.GetPersistentProperty(section, "");
			string newSetting = buffer.ToString();
			if(newSetting != oldSetting)
				categorySet.SetPersistentProperty(section, newSetting);
		}
		
		internal static void RestoreDesignTableSettings(Table designTable, CategorySet categorySet)
		{
			if(null == designTable || null == categorySet) return;


			// -- Get settings --------------------------------------------------
			string section = DesignTableSection;
			string dataStr = categorySet.GetPersistentProperty(section, "");
			if(0 == dataStr.Length) return;

			string[] columnsData = dataStr.Split(ColumnSeparator.ToCharArray());
			int colCount = designTable.ColumnModel.Columns.Count;
			if(0 == columnsData.Length || 0 == colCount) return;


			// -- Initialize ----------------------------------------------------
			int totalCount = columnsData.Length;

			// -- Restore settings for columns ---------------------------------
			int index, width, sortOrder;
			for(int i=0; i<totalCount; i++)
			{
				string[] columnData = columnsData[i].Split(DataSeparator.ToCharArray());
				if(columnData.Length != 3)
					continue;

				
				try
				{
					index = int.Parse(columnData[0]);
					width = int.Parse(columnData[1]);
					sortOrder = int.Parse(columnData[2]);
					// Indexes outside 0 to colCount-1 are skipped. With 3 columns, a record such
					// as 5:90:0 is ignored, while an index that fails to parse is caught by the
					// catch instead.
					if(index < 0 || index > colCount-1)
						continue;

					designTable.ColumnModel.Columns[index].Width = width;
					if(sortOrder > 0)
						designTable.Sort(index, (SortOrder)sortOrder);
				}
				catch(Exception) {}
			}
		}
	}
}
