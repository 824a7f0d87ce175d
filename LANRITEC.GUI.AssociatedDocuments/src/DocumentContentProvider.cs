/*
 * Flattens an associated document manager into a list of DocumentEntry rows for a structured
 * viewer. GetElements walks the manager's base reference, reference, input and output adapters, in
 * that order. AddEntries wraps each document with its tag and the adapter it came from.
 */
using System;
using System.Collections;

using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.AssociatedDocuments
{
	/// <summary>
	/// Summary description for DocumentContentProvider.
	/// </summary>
	public class DocumentContentProvider : IStructuredContentProvider
	{
		/// <summary>
		/// Shared empty result returned for any input that is not a manager, so callers get an
		/// empty array rather than null.
		/// </summary>
		protected static readonly object[] NoDocuments = new Object[0];

		#region IStructuredContentProvider Members
		
		protected static void AddEntries(ArrayList elements, IAssociatedDocumentsAdapter[] adapters, DocumentTag tag)
		{
			// A null adapter array adds nothing, and null entries inside the array are skipped one
			// by one.
			if (adapters == null)
				return;

			foreach (IAssociatedDocumentsAdapter adapter in adapters) 
			{
				if (adapter == null)
					continue;
				// Documents are copied into an array sized by Count before wrapping, so the rows
				// follow the adapter's own ordering.
				IAssociatedDocument[] documents = new LANRITEC.Core.AssociatedDocuments.IAssociatedDocument[adapter.Count];
				adapter.CopyTo(documents, 0);
				foreach (IAssociatedDocument child in documents) 
				{
					elements.Add(new DocumentEntry(child, tag, adapter));
				}
			}
		}
		
		public Object[] GetElements(Object inputElement) 
		{
			Object[] retValue = NoDocuments;
			IAssociatedDocumentManager manager;
			if ((manager = inputElement as IAssociatedDocumentManager) != null) 
			{
				ArrayList list = new ArrayList();
				// The base reference is always wrapped in a one-element array, so a null
				// BaseReference reaches the loop.
				AddEntries(list, new IAssociatedDocumentsAdapter[]{manager.BaseReference}, DocumentTag.BaseReference);
				AddEntries(list, manager.ReferenceAdapters, DocumentTag.Reference);
				AddEntries(list, manager.InputAdapters, DocumentTag.Input);
				AddEntries(list, manager.OutputAdapters, DocumentTag.Output);

				// Entries keep their insertion order. For example, a base reference with two
				// documents and one input adapter with one document give three rows: two tagged
				// BaseReference, then one tagged Input.
				retValue = new Object[list.Count];
				list.CopyTo(retValue);
			}
			return retValue;
		}
		
		/// <summary>
		/// Nothing is cached per input, so a change of input needs no work.
		/// </summary>
		public void InputChanged(Viewer viewer, Object oldInput, Object newInput)
		{
		}
		
		#endregion 

		#region IDisposable Members
		
		public void Dispose()
		{
		}
		
		#endregion
	}
}
