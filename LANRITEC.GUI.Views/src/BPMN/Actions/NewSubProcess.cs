/*
 * Creates a new subprocess under the first selected BPD_Base with a
 * BPD_CreateSubProcessTransaction, then selects it in the project navigator with label editing
 * started. Run performs the editor lookup and wrapping inline rather than calling ExecuteInEditor.
 * When an editor is open for the selected object, the command runs through a
 * DiagramEditorCommandWrapper. Otherwise it runs on its own.
 */
using System;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new flow subprocess
	/// </summary>
	public class NewSubProcess : NewBPObjectBase
	{
		#region Action execution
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
					// An empty selection, or a first element of another type, leaves the action
					// without effect.
					if(selObject != null && selObject is BPD_Base)
					{
						string sCommand = ViewsPlugin.Plugin.GetResourceString("Messages.NewSubProcess");
						// The transaction receives the tree, the selected object as context and
						// that object's ParentDiagram.
						BPD_CreateSubProcessTransaction cmd = new BPD_CreateSubProcessTransaction(sCommand,
							selObject.Tree as BPMNTree, selObject, "",
							(selObject as BPD_Base).ParentDiagram);
						if(cmd != null)
						{
							IEditor editor = EditorHelper.GetEditor(selObject);
							// Create a command wrapper to endcapsulate diagram level information
							if(editor != null)
								new DiagramEditorCommandWrapper(editor, cmd).Do();
							else
								cmd.Do();
							// Selection in the navigator happens only when the transaction reports
							// a TargetObject, and that object's Parent is expanded first.
							if(cmd.TargetObject != null)
								SelectInNavigator(cmd.TargetObject.Parent, cmd.TargetObject, true);
						}
					}
				}
			}
		}
		#endregion
	}
}
