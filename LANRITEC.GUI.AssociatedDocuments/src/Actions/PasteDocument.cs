using System.Windows.Forms;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.AssociatedDocuments;
using LANRITEC.GUI.AssociatedDocuments.Actions;
using LANRITEC.Util;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Paste associated documents from the clipboard.
	/// </summary>
	internal class PasteDocument : ADActionBase
	{
		/// <summary>
		/// Creates the paste command for a documents viewer.
		/// </summary>
		public PasteDocument(DocumentsViewer viewer) : base(viewer)
		{
			Identifier = "LANRITEC.GUI.AssociatedDocuments.Actions.PasteDocument";
			Enabled = false;
			// The paste state follows the clipboard as well as the selection, so Paste can become
			// enabled without any selection change.
			ClipboardViewer.ClipboardChanged += new EmptyEventHandler(
				ClipboardNotifier_ClipboardChanged);
		}

		/// <summary>
		/// Saves the documents in the clipboard as new documents for the owner.
		/// </summary>
		public override void Run()
		{
			IDataObject clipData = Clipboard.GetDataObject();
			IAssociatedDocumentsAdapter owner = viewer.View.BaseAdapter;

			// Paste works only for this document clipboard format; any other content is ignored.
			if(owner == null || clipData == null || !clipData.GetDataPresent(
				AssociatedDocumentClipboardData.FormatName))
				return;

			AssociatedDocumentClipboardData memento =
				clipData.GetData(AssociatedDocumentClipboardData.FormatName)
				as AssociatedDocumentClipboardData;

			IAssociatedDocument[] documents =
				(memento != null) ? memento.Documents : null;
			if(documents == null)
				return;

			int count = documents.Length;
			// All documents are added first and the owner is saved once at the end.
			for(int i = 0; i < count; ++i)
				owner.Add(documents[i]);
			owner.Save();
		}

		/// <summary>
		/// Updates the "enabled" state
		/// </summary>
		public override void UpdateState()
		{
			// This replaces the base rule: Paste needs only an owner and matching clipboard data,
			// with no selection required.
			IAssociatedDocumentsAdapter owner = viewer.View.BaseAdapter;
			IDataObject clipData = Clipboard.GetDataObject();
			Enabled = owner != null && clipData != null && clipData.GetDataPresent(
				AssociatedDocumentClipboardData.FormatName);
		}

		/// <summary>Event sent when clipboard content changes.</summary>
		private void ClipboardNotifier_ClipboardChanged()
		{
			UpdateState();
		}
	}
}
