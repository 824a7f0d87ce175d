/*
 * Opens the first selected document entry in one of two ways. When the document resolves to an
 * in-model object through XPathObject, the Navigator view is shown, the object is selected there,
 * and the default editor registered for its runtime type opens it. Otherwise the document's
 * FullName is handed to the Windows shell with the open verb, and a failure is reported in a
 * message box.
 */
using System;

using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Summary description for OpenDocument.
	/// </summary>
	internal class OpenDocument : ADActionBase
	{
		public OpenDocument(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.EditDocument";
			Text =
				AssociatedDocumentsViewsPlugin.Message.Format("Messages.OpenDocument");
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Page-white-go");
		}
		
		public override void Run()
		{
			IStructuredSelection selection = viewer.Selection as IStructuredSelection;
			DocumentEntry entry = (selection != null && !selection.IsEmpty) ? selection.FirstElement as DocumentEntry : null;
			if (entry != null) 
			{
				LANRITEC.Core.AssociatedDocuments.IAssociatedDocument document = entry.Document;
				object obj = document.XPathObject;
				if (obj != null) 
				{
					IWorkbenchLayout layout = GUIPlugin.Workbench.WorkbenchLayout;
					// ShowView runs first; if GetView still returns null, only the selection step
					// is skipped and the editor is still opened.
					layout.ShowView("LANRITEC.GUI.Views.Navigator");
					IView view = layout.GetView("LANRITEC.GUI.Views.Navigator");
					if (view != null)
						view.ViewSite.SelectionProvider.Selection = new StructuredSelection(obj);
					// Editors are looked up by the object's full type name. With no default
					// editor, the object is only selected in the Navigator.
					IEditorDescriptor descriptor = GUIPlugin.Workbench.EditorRegistry.GetDefaultEditor(obj.GetType().FullName);
					if (descriptor != null)
						layout.OpenEditor(new ObjectEditorInput(obj), descriptor.Identifier);
				}
				else 
				{
					string path = document.FullName;
					int result = LANRITEC.Util.Win32Api.Shell.ShellExecute(
						(GUIPlugin.Workbench as System.Windows.Forms.Form).Handle,
						"open",
						path,
						string.Empty,
						string.Empty,
						1 //SW_SHOWNORMAL
						);
					// Win32 ShellExecute returns a value greater than 32 on success, so any value
					// up to 32 is treated as failure, for example when no application is
					// registered for the file.
					if (result <= 32) 
					{
						string message = AssociatedDocumentsViewsPlugin.Message.Format("Messages.OpenDocumentError", path);
						System.Windows.Forms.MessageBox.Show(GUIPlugin.Workbench, message, (GUIPlugin.Workbench as System.Windows.Forms.Form).Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
			}
		}
		
		public override void UpdateState()
		{
			IStructuredSelection selection = viewer.Selection as IStructuredSelection;
			// Any non-empty selection enables the action, even when its first element is not a
			// DocumentEntry; in that case Run does nothing.
			Enabled = selection != null && !selection.IsEmpty;
		}
	}
}
