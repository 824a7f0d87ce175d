/*
 * When the action runs, opens the metrics property browser as a modal dialog for the first
 * selected object, provided it is a BPD_Base; otherwise nothing happens.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;

using LANRITEC.Metrics;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Metrics
{
	public class MAction_ShowDialog : LANRITEC.GUI.Actions.ObjectActionDelegate
	{
		public MAction_ShowDialog()
		{
		}
		
		public override void Run(IAction action)
		{
			
			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel != null)
			{
				ArrayList aList = sel.ToArrayList();
				BPObject bpObj = null;
				if(aList.Count > 0)
				{
					bpObj = aList[0] as BPObject;
					if(bpObj != null && bpObj is BPD_Base)
					{
						// Show the property browser for the selected object
						try
						{
							// The whole selection goes to the browser along with the association
							// type. Any exception from building or showing it is swallowed, so a
							// failure leaves no trace.
							Forms.MPropertyBrowser oPropertyBrowserForm = new Forms.MPropertyBrowser(bpObj as BPD_Base, typeof(BPD_Association), sel);
							oPropertyBrowserForm.ShowDialog(GUIPlugin.Workbench);
						}
						catch(Exception)
						{
						}

					}

				}


			}
			
		}
	}
}
