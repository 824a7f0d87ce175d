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
	/// Copy command for attached documents. Copies the selected documents to
	/// the clipboard.
	/// </summary>
	internal class CopyDocument : ADActionBase
	{
		public CopyDocument(DocumentsViewer viewer) : base (viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.Actions.CopyDocument";
			Enabled = false;
		}

		public override void Run()
		{
			IStructuredSelection s = viewer.Selection as IStructuredSelection;

			// Get the selected documents
			ArrayList wrappers = null;
			if((s != null) && !s.IsEmpty)
				wrappers = s.ToArrayList();

			if(wrappers == null)
				return;

			// Get the real documents
			ArrayList documents = new ArrayList(wrappers.Count);
			// Each selected item must be a DocumentEntry, otherwise the foreach cast throws.
			foreach(DocumentEntry wrapper in wrappers)
				documents.Add(wrapper.Document);

			AssociatedDocumentClipboardData memento =
				new AssociatedDocumentClipboardData(documents);

			// Put the data in the clipboard
			IDataObject clipData = new DataObject(
				AssociatedDocumentClipboardData.FormatName, memento);

			// true keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject(clipData, true);
		}
	}
}
