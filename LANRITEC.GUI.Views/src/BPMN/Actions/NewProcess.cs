/*
 * Creates a new process under the first selected BPD_Base through a BPD_CreateProcessTransaction
 * and then shows the result in the project navigator. The transaction runs through the inherited
 * ExecuteInEditor. That method wraps it in a DiagramEditorCommandWrapper when an editor is found
 * for the selected object, and runs it directly otherwise. SelectInNavigator then expands the
 * parent, selects the new object and begins editing its label.
 */
using System;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new flow process
	/// </summary>
	public class NewProcess : NewBPObjectBase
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
					if(selObject != null && selObject is BPD_Base)
					{
						// The command name comes from the Messages.NewSubProcess resource key.
						string sCommand = ViewsPlugin.Plugin.GetResourceString("Messages.NewSubProcess");
						BPD_CreateProcessTransaction cmd = 
							new BPD_CreateProcessTransaction(sCommand, selObject.Tree as BPMNTree, "",
							selObject, "", false, "",
							(selObject as BPD_Base).ParentDiagram);
						if(cmd != null)
						{
							// The boolean that ExecuteInEditor returns is not checked, so only
							// TargetObject decides whether anything is selected.
							ExecuteInEditor(selObject, cmd);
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
