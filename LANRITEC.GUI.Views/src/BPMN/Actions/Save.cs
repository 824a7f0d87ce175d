using System;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate for saving the selected model.  It notifies the user that the
	/// model file of the selected diagram object is about to be saved.
	/// </summary>
	public class Save : ObjectActionDelegate
	{
		#region Action execution functions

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
					// Only a BPD_Base selection shows the notice; this action only shows a message
					// box.
					if(selObject != null && selObject is BPD_Base)
					{
						MessageBox.Show("About to save model file");
					}
				}
			}
		}
		#endregion
	}
}
