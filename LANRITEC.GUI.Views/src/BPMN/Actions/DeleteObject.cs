using System;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using System.Collections;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// This class is used when the user deletes a process model object.
	/// </summary>
	public class DeleteObject : ObjectActionDelegate
	{
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			// The base class is bypassed here, so the action and selection are stored directly.
			this.Action = action;
			this.Selection = selection;

			IStructuredSelection structuredSelection = this.Selection as IStructuredSelection;

			if ( structuredSelection != null )
			{
				ArrayList selectionList = structuredSelection.ToArrayList();
				BPObject bpObj = null;

				// An empty selection leaves the enabled state as it was.
				if ( selectionList.Count > 0 )
				{
					bpObj = selectionList[ 0 ] as BPObject;
					if ( bpObj != null )
					{
						// Objects with a locked structure cannot be deleted.
						this.Action.Enabled = !bpObj.IsStructureLocked;
					}
					else
						this.Action.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Delete this object
		/// </summary>
		/// <param name="o">The object to delete.</param>
		private void DoDelete(BPObject o)
		{
			// The deletor may return null for objects it cannot delete. In that case nothing
			// happens.
			BPTreeTransactionBase trans = Deletor.CreateDeleteTransaction( o );

			if ( trans != null )
			{
				IEditor editor	= EditorHelper.GetEditor( o );

				// When the object's diagram is open, the delete runs through its editor so the
				// view updates.
				if (editor != null)
				{
					new DiagramEditorCommandWrapper(editor, trans).Do();
				}
				else
				{
					trans.Do();
				}
			}
		}

		/// <summary>
		/// Executes the menu command to delete the BP object.
		/// </summary>
		/// <param name="action">The IAction object triggered by the command.</param>
		public override void Run( IAction action )
		{
			if ( this.Selection is IStructuredSelection )
			{
				IStructuredSelection structuredSelection = (IStructuredSelection)this.Selection;

				ArrayList selectionList = structuredSelection.ToArrayList();
				BPObject bpObj = null;

				if ( selectionList.Count > 0 )
				{
					// Only the first selected element is deleted, and only if it is a diagram
					// element.
					bpObj = selectionList[ 0 ] as BPObject;
					if ( bpObj != null && bpObj is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
						DoDelete( bpObj );
				}
			}
		}
	}
}
