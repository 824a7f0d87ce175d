/*
 * Adds a new associated document to the viewed manager's base adapter. The user picks a document
 * in AssociatedDocumentDialog, and a confirmed, non-empty choice is created on the adapter and
 * saved at once. UpdateState enables the action only when both the manager input and the base
 * adapter exist, and Run checks both again itself.
 */
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Summary description for AddNewDocument.
	/// </summary>
	internal class AddNewDocument : ADActionBase
	{
		public AddNewDocument(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.AddNewDocument";
			Text =
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.AddNewDocument");
			Icon = OverlayImageDescriptor.AddOverlay(
				GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Page-attach"),
				OverlayLocation.BottomRight, GUIPlugin.Instance.GetImageRegistry("SilkOverlays7").GetImageDescriptor("Add"));
		}
		
		public override void UpdateState()
		{
			IAssociatedDocumentManager manager = viewer.Input as IAssociatedDocumentManager;
			IAssociatedDocumentsAdapter adapter = viewer.View.BaseAdapter;
			Enabled = manager != null && adapter != null;
		}
		
		public override void Run()
		{
			IAssociatedDocumentManager manager = viewer.Input as IAssociatedDocumentManager;
			IAssociatedDocumentsAdapter adapter = viewer.View.BaseAdapter;
			
			// Run repeats the UpdateState checks rather than relying on Enabled, so it does
			// nothing when either the manager or the adapter is missing.
			if (manager != null && adapter != null) 
			{
				AssociatedDocumentDialog dlg = new AssociatedDocumentDialog(string.Empty, adapter.Target);
				System.Windows.Forms.DialogResult result = dlg.ShowDialog(GUIPlugin.Workbench as System.Windows.Forms.Form);
				if (result == System.Windows.Forms.DialogResult.OK) 
				{
					string filter = dlg.AssociatedDocument;
					// Cancel, or OK with an empty choice, leaves the adapter unchanged; otherwise
					// the new entry is saved right away, with no separate save step.
					if (!string.IsNullOrEmpty(filter)) 
					{
						adapter.CreateNew(filter);
						adapter.Save();
					}
				}
			}
		}
	}
}
