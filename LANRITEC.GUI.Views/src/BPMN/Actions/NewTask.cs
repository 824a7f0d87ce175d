/*
 * Creates a new task under the first selected BPD_Base with a BPD_CreateTaskTransaction. It runs
 * the transaction through the inherited ExecuteInEditor, which uses an editor wrapper when an
 * editor holds the selection and a plain Do otherwise. It then selects the created task in the
 * project navigator with its label open for editing.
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
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new flow task
	/// </summary>
	public class NewTask : NewBPObjectBase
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
						// The command text is read from the Messages.NewTask resource string.
						string sCommand = ViewsPlugin.Plugin.GetResourceString("Messages.NewTask");
						BPD_CreateTaskTransaction cmd = new BPD_CreateTaskTransaction(sCommand,
							selObject.Tree as BPMNTree, selObject, "", (selObject as BPD_Base).ParentDiagram);
						if(cmd != null)
						{
							ExecuteInEditor(selObject, cmd);
							// A transaction that produces no TargetObject leaves the navigator
							// unchanged.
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
