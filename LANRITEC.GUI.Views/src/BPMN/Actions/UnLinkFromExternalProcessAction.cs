using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Action registered for unlinking a sub process from an external process.
	/// </summary>
	public class UnLinkFromExternalProcessAction : ObjectActionDelegate
	{
		/// <summary>
		/// Action is called back when the workbench selection has changed on which this
		/// object is regsitered as a listener.
		/// </summary>
		/// <param name="action">The action proxy that handles the workbech notification</param>
		/// <param name="selection">The new selection</param>
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			// The base call must come first, because the checks below read the Selection property
			// rather than the selection argument.
			base.SelectionChanged(action, selection);

			IStructuredSelection sel = Selection as IStructuredSelection;
			// Only the first element is examined; any further selected elements are ignored.
			if(sel == null || !(sel.FirstElement is BPD_SubProcess))
			{
				action.Enabled = false;
			}
			else
			{
				BPD_SubProcess subProcess = sel.FirstElement as BPD_SubProcess;
				// Only a sub process already linked as an external process can be unlinked; normal
				// sub processes leave the action disabled.
				action.Enabled = subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent;
			}
		}


		/// <summary>
		/// Action is called to execute
		/// </summary>
		/// <param name="action">The action proxy that we are running for</param>
		public override void Run(IAction action)
		{
			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel != null)
			{
				System.Collections.ArrayList list = sel.ToArrayList();
				BPObject selObject = null;
				if(list.Count > 0)
				{
					selObject = list[0] as BPObject;
					if(selObject != null && selObject is BPD_SubProcess)
					{
						// Any failure while building or running the unlink is swallowed, so the
						// menu action never raises an error to the user.
						try
						{
							// The transaction needs the parent diagram so the unlink is applied in
							// the diagram that shows the sub process.
							BPD_UnLinkFromExternalProcessTransaction cmd = new BPD_UnLinkFromExternalProcessTransaction("unlink from external process",
								selObject.Tree as BPMNTree, selObject as BPD_SubProcess,
								(selObject as BPD_SubProcess).ParentDiagram);
							// When an editor shows the object, the wrapper runs the command there
							// with diagram information; otherwise it runs directly.
							IEditor editor = EditorHelper.GetEditor(selObject);
							if (editor != null)
								new DiagramEditorCommandWrapper(editor, cmd).Do();
							else
								cmd.Do();
						}
						catch
						{
						}
					}
				}
			}
		}
	}
}
