/*
 * Repoints the first selected document entry to another location. AssociatedDocumentDialog opens
 * prefilled with the document's FullName, and a confirmed, non-empty result becomes the new Name
 * before the base adapter is saved. Nothing changes on cancel or on an empty result.
 */
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Summary description for EditDocumentPath.
	/// </summary>
	internal class EditDocumentPath : ADActionBase
	{
		public EditDocumentPath(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.EditDocument.Path";
			Text =
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.EditDocument.Path");
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Link-edit");
		}
		
		public override void Run()
		{
			IAssociatedDocumentsAdapter adapter = viewer.View.BaseAdapter;
			IStructuredSelection selection = viewer.Selection as IStructuredSelection;
			DocumentEntry entry = (selection != null && !selection.IsEmpty) ? selection.FirstElement as DocumentEntry : null;
			
			if (entry != null && adapter != null) 
			{
				IAssociatedDocument document = entry.Document;
				AssociatedDocumentDialog dlg = new AssociatedDocumentDialog(document.FullName, adapter.Target);
				System.Windows.Forms.DialogResult result = dlg.ShowDialog(GUIPlugin.Workbench as System.Windows.Forms.Form);
				if (result == System.Windows.Forms.DialogResult.OK) 
				{
					string filter = dlg.AssociatedDocument;
					if (!string.IsNullOrEmpty(filter)) 
					{
						// Alias is cleared before Name is set, so any alias set by
						// EditDocumentName does not survive a path change.
						document.Alias = string.Empty;
						document.Name = filter;
						adapter.Save();
					}
				}
			}
		}
	}
}
