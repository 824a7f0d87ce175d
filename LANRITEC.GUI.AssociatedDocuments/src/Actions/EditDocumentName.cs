/*
 * Renames the first selected document entry by editing its Alias through an InputBox prefilled
 * with the document's ShortName, then saves the base adapter. Only the first selected element is
 * used, and it must be a DocumentEntry.
 */
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Summary description for EditDocumentName.
	/// </summary>
	internal class EditDocumentName : ADActionBase
	{
		public EditDocumentName(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.EditDocument.Name";
			Text =
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.EditDocument.Name");
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Pencil");
		}
		
		public override void Run()
		{
			IAssociatedDocumentsAdapter adapter = viewer.View.BaseAdapter;
			IStructuredSelection selection = viewer.Selection as IStructuredSelection;
			// Elements after the first are ignored. A first element that is not a DocumentEntry
			// yields null, and the action then does nothing.
			DocumentEntry entry = (selection != null && !selection.IsEmpty) ? selection.FirstElement as DocumentEntry : null;
			
			if (entry != null && adapter != null)
			{
				IAssociatedDocument document = entry.Document;
				
				string filter = InputBox.Show(
					AssociatedDocumentsViewsPlugin.Message.Format("Messages.EditDocument.Name.Title"),
					"", 
					AssociatedDocumentsViewsPlugin.Message.Format("Messages.Column.Name"),
					document.ShortName);
				// Only null counts as no change; an empty string is still written to Alias.
				if (filter != null) 
				{
					// The stored Name is left as it is; only Alias is replaced.
					document.Alias = filter;
					adapter.Save();
				}
			}
		}
	}
}
