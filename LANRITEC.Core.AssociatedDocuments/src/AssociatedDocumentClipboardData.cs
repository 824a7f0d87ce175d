/*
 * Holds an array of associated documents as a serializable clipboard payload whose format name is
 * the class's full type name. Every constructor and the setter copy the incoming collection into a
 * new array, so later changes to the caller's list or array do not change the payload. The
 * documents themselves are shared, not cloned.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.AssociatedDocuments
{
	#region AssociatedDocumentClipboardData

	/// <summary>
	/// Summary description for AssociatedDocumentClipBoardData.
	/// </summary>
	[Serializable]
	public class AssociatedDocumentClipboardData : ClipboardDataBase
	{
		/// <summary>
		/// The name of the clipboard format we use. Can be used when registering/checking for 
		/// clipboard data DataFormats.
		/// </summary>
		[NonSerialized]
		public static readonly string FormatName = typeof(AssociatedDocumentClipboardData).FullName;

		/// <summary>
		/// Stays null after the parameterless constructor until Documents is set.
		/// </summary>
		protected IAssociatedDocument[] documents = null;

		public AssociatedDocumentClipboardData()
		{
		}

		/// <summary>
		/// ArrayList.CopyTo needs every element to be an IAssociatedDocument; a null list throws.
		/// </summary>
		public AssociatedDocumentClipboardData(ArrayList documents)
		{
			this.documents = new IAssociatedDocument[documents.Count];

			documents.CopyTo(this.documents);
		}
		public AssociatedDocumentClipboardData(IAssociatedDocument[] documents)
		{
			this.documents = new IAssociatedDocument[documents.Length];
			Array.Copy(documents, this.documents, documents.Length);
		}
		public AssociatedDocumentClipboardData(IAssociatedDocument document)
		{
			this.documents = new IAssociatedDocument[] {document};
		}
		/// <summary>
		/// The getter returns the internal array itself, so callers can change its elements.
		/// </summary>
		public IAssociatedDocument[] Documents
		{
			get	
			{ 
				return documents; 
			}

			set
			{
				// A null value becomes an empty array, so the field is never null after a set.
				if (value == null)
					value = new IAssociatedDocument[0];

				documents = new IAssociatedDocument[value.Length];
				Array.Copy(value, documents, documents.Length);
			}
		}
	}
	#endregion
}
