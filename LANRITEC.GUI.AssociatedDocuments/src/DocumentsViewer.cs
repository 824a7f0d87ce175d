using System;
using System.Drawing;
using System.Xml;
using XPTable.Models;
using XPTable.Sorting;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.AssociatedDocuments
{
	/// <summary>
	/// DocumentsViewer shows the attached documents to any tag which can
	/// hold associated documents.
	/// </summary>
	public class DocumentsViewer : TableViewer
	{
		private DocumentsView theView;
		
		/// <summary>
		/// Construct a DocumentsViewer from a control.
		/// </summary>
		/// <param name="view">DocumentsView containing the control.</param>
		public DocumentsViewer(DocumentsView view)
		{
			theView = view;

			// Insert an initial static column since the number of images will change.
			ImageColumn imgc;
			// Column 0 is the icon column; Init and SaveState refer to columns by position, so the
			// order here defines the saved indexes.
			this.Table.ColumnModel.Columns.Add(
				imgc = new ImageColumn("", 20));
			imgc.Editable = false;
			imgc.Sortable = false;

			// Insert the name column
			TextColumn textColumn;
			this.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.Column.Name"), 100));
			textColumn.Editable = false;

			// Insert the tag column
			this.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.Column.Tag"), 120));
			textColumn.Editable = false;

			// Insert the attached-to column
			this.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.Column.AttachedTo"), 100));
			textColumn.Editable = false;

			// Insert the path column
			this.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.Column.Path"), 200));
			textColumn.Editable = false;

			// Set the initial row height to make the icons fit in the row.
			Table.TableModel.RowHeight = 25;

			Table.NoItemsText = AssociatedDocumentsViewsPlugin.Message.Format(
				"Messages.Grid.NoItems");

			// Measure the height of the text and adjust the row height to be a little
			// higher so the text fits in the rows. This allows other fonts and dpi.
			try
			{
				// Measuring two lines of text gives a row height that fits the current font and
				// dpi, and it replaces the fixed 25 set above. On any failure the 25 stays.
				Graphics g = Control.CreateGraphics();
				float fHeight = g.MeasureString("My\nString", Table.Font).Height;
				g.Dispose();
				Table.TableModel.RowHeight = (int)Math.Ceiling(fHeight);
			}
			catch(Exception)
			{
			}
		}

		public DocumentsView View
		{
			get{ return theView; }
		}

		internal void Init(XmlElement memento)
		{
			if(memento == null)
				return;

			try
			{
				// Get the columns settings
				XmlElement columns = memento.GetElementsByTagName(
					"documents-table")[0] as XmlElement;

				// Without saved column data the default widths stay.
				if(columns == null) return;

				XmlNodeList nodes = columns.GetElementsByTagName("column");
				foreach(XmlElement column in nodes)
				{
					// A missing or non-numeric attribute or an out-of-range index throws; the
					// catch then ends the loop, so the columns after it keep their defaults.
					int index = int.Parse(column.GetAttribute("index"));
					int width = int.Parse(column.GetAttribute("width"));
					Table.ColumnModel.Columns[index].Width = width;
				}
			}
			catch(Exception)
			{
			}
		}

		public void SaveState(XmlElement memento)
		{
			if(memento == null)
				return;

			try
			{
				// save the table columns data
				XmlElement columns = memento.OwnerDocument.CreateElement("documents-table");
				int count = this.Table.ColumnModel.Columns.Count;
				for(int i = 0; i < count; ++i)
				{
					Column column = this.Table.ColumnModel.Columns[i];
					XmlElement columnElement =
						columns.OwnerDocument.CreateElement("column");
					columnElement.SetAttribute("index", i.ToString());
					columnElement.SetAttribute("width", column.Width.ToString());
					columns.AppendChild(columnElement);
				}
				// A new element is appended on every call, and Init reads only the first
				// "documents-table" it finds.
				memento.AppendChild(columns);
			}
			catch(System.Xml.XmlException)
			{
			}
		}
	}
}
