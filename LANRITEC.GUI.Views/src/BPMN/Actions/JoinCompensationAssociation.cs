/*
 * Opens the join dialog for the first selected diagram object and hands it the
 * BPD_CreateCompensationAssociationTransaction type. Run takes only the first element of the
 * structured selection. It opens the dialog only when that element is a BPD_Base. Any exception
 * thrown while creating or showing the dialog is logged with Error severity and does not leave
 * Run.
 */
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

using LANRITEC.GUI.Views.Navigator.BPMN;
using LANRITEC.Core.Runtime;
using System;


namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate for joining compensation associations
	/// </summary>
	public class JoinCompensationAssociation : ObjectActionDelegate
	{
		#region Action execution
		/// <summary>
		/// Action is called to execute
		/// </summary>
		/// <param name="action">The action proxy that we are running for</param>
		public override void Run(IAction action)
		{
			// A null or non-structured selection leaves the action without effect.
			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel != null)
			{
				System.Collections.ArrayList list = sel.ToArrayList();
				BPObject selObject = null;
				if(list.Count > 0)
				{
					// Only the first selected item is used, and a selection of any other type is
					// silently skipped.
					selObject = list[0] as BPObject;
					if(selObject != null && selObject is BPD_Base)
					{
						try
						{
							BPMNJoinDialog dlg = new BPMNJoinDialog(selObject as BPD_Base, typeof(BPD_CreateCompensationAssociationTransaction));
							// The dialog's result is ignored, so whatever the join does happens
							// inside the dialog.
							dlg.ShowDialog(GUIPlugin.Workbench);
						}
						catch(Exception e)
						{
							// The error status carries the plug-in id, code 0 and the caught
							// exception.
							ViewsPlugin.Log(
								(IStatus) new Status	(	
								StatusSeverities.Error,
								"LANRITEC.GUI.Views", 
								0, 
								"Exception occurred while joining", 
								e	
								)	
								);
						}
					}
				}
			}
		}
		#endregion
	}
}
