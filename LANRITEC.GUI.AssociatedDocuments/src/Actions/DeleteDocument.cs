/*
 * Removes each selected document entry from its parent and saves that parent straight away; the
 * enabled state inherited from ADActionBase needs a nonempty selection and a document manager as
 * viewer input.
 */
using System.Windows.Forms;
using System.Collections;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.AssociatedDocuments;
using LANRITEC.GUI.AssociatedDocuments.Actions;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// DeleteDocument. ADActionBase command to remove document entries.
	/// </summary>
	internal class DeleteDocument : ADActionBase
	{
		public DeleteDocument(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.Actions.DeleteDocument";
			Text = AssociatedDocumentsViewsPlugin.Message.Format(
				"Messages.DeleteDocument");
			Icon = GUI.Plugin.GUIPlugin.Instance.
				GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Delete");
		}

		public override void Run()
		{
			// Ready to change
			IAssociatedDocumentManager man =
				viewer.Input as IAssociatedDocumentManager;

			IStructuredSelection s = viewer.Selection as IStructuredSelection;

			// Get the selected documents
			ArrayList wrappers = null;
			if((s != null) && !s.IsEmpty)
				wrappers = s.ToArrayList();

			// The manager is only checked here, never used, so nothing is removed unless the
			// viewer input is a manager.
			if((wrappers == null) || (man == null))
				return;

			// Remove the documents
			for(int i = 0, n = wrappers.Count; i < n; i++)
			{
				DocumentEntry wrapper = wrappers[(int)i] as DocumentEntry;
				// Selected items that are not DocumentEntry objects are skipped.
				if(wrapper == null)
					continue;

				wrapper.Parent.Remove(wrapper.Document);
				// Saving follows every removal, so three selected entries of one parent save it
				// three times.
				wrapper.Parent.Save();
			}
		}
	}
}
