using System;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.AssociatedDocuments;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	/// <summary>
	/// Base for menu commands.
	/// </summary>
	internal abstract class ADActionBase : LANRITEC.GUI.Actions.Action, IDisposable
	{
		/// <summary>Document list viewer.</summary>
		protected DocumentsViewer viewer;

		public ADActionBase(DocumentsViewer viewer)
		{
			this.viewer = viewer;
			// The action enables or disables itself on each selection change; Dispose must remove
			// this handler so the viewer doesn't hold on to the action.
			viewer.SelectionChanged += new SelectionChangedEventHandler(Viewer_SelectionChanged);
			UpdateState();
		}

		/// <summary>Called when the selection changes.</summary>
		private void Viewer_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			UpdateState();
		}

		/// <summary>
		/// Updates the "enabled" state
		/// </summary>
		public virtual void UpdateState()
		{
			IAssociatedDocumentManager manager =
				viewer.Input as IAssociatedDocumentManager;

			IStructuredSelection sel =
				viewer.Selection as IStructuredSelection;

			// Enabled only when something is selected and the input is a document manager.
			Enabled = (sel != null) && !sel.IsEmpty &&
				(manager != null);
		}

		/// <summary>Release the action resources.</summary>
		public virtual void Dispose()
		{
			viewer.SelectionChanged -= new SelectionChangedEventHandler(Viewer_SelectionChanged);
		}
	}
}
