using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.AssociatedDocuments;
using LANRITEC.GUI.AssociatedDocuments.Actions;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Cut command for attached documents. Moves the selected documents to
	/// the clipboard.
	/// </summary>
	internal class CutDocument : ADActionBase
	{
		public CutDocument(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.Actions.CutDocument";
			Enabled = false;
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

			// The clipboard is only filled when the documents can also be removed, so cut never
			// leaves the copy without the removal.
			if((wrappers != null) && (man != null))
			{
				// Get the real documents
				ArrayList documents = new ArrayList(wrappers.Count);
				foreach(DocumentEntry wrapper in wrappers)
					documents.Add(wrapper.Document);

				AssociatedDocumentClipboardData memento =
					new AssociatedDocumentClipboardData(documents);

				// Put the data in the clipboard
				IDataObject clipData = new DataObject(
					AssociatedDocumentClipboardData.FormatName, memento);

				Clipboard.SetDataObject(clipData, true);
			}

			if(wrappers == null || man == null)
				return;

			// Remove the documents
			for(int i = 0, n = wrappers.Count; i < n; i++)
			{
				DocumentEntry wrapper = wrappers[i] as DocumentEntry;
				if(wrapper == null)
					continue;

				// Each entry's own parent is saved right after its removal, so documents from
				// several parents are each written back.
				wrapper.Parent.Remove(wrapper.Document);
				wrapper.Parent.Save();
			}
		}
	}
}
