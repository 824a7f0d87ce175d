/*
 * Opens the diagram referenced by a selected subprocess. SelectionChanged enables the action only
 * for an independent subprocess with a diagram reference ID, and Run hands that subprocess's
 * DiagramRef to EditorHelper to open an editor.
 */
using System.Windows.Forms;


using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;



namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	public class ViewExternalProcessAction : ObjectActionDelegate
	{

		/// <summary>
		/// Enabled only for a call-type subprocess that holds a referenced diagram ID.
		/// </summary>
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			base.SelectionChanged(action, selection);

			IStructuredSelection sTreeSelection = Selection as IStructuredSelection;

			// A null selection or a first element that is not a subprocess disables the action
			// rather than throwing.
			if (sTreeSelection == null || !(sTreeSelection.FirstElement is BPD_SubProcess))
			{
				action.Enabled = false;
				return;
			}

			BPD_SubProcess s = sTreeSelection.FirstElement as BPD_SubProcess;

			action.Enabled = s.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent && s.DiagramRefID != null;
		}

		

		public override void Run(IAction action)
		{
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null && !selection.IsEmpty)
            {
                object obj = selection.FirstElement;
                // Run checks only the element type, not SubProcessType or DiagramRefID, so it
                // relies on SelectionChanged having kept the action disabled for other
                // subprocesses.
                if (obj != null && obj is BPD_SubProcess)
                    EditorHelper.OpenEditor(((BPD_SubProcess)obj).DiagramRef);
            }
		}

	}
}
