/*
 * Creates a folder under the first selected process object by running a CreateBPFolderTransaction
 * directly. It then uses the inherited SelectInNavigator to expand the parent, select the new
 * folder and start editing its label.
 */
using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;

using LANRITEC.Core.Runtime.Command;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new BPFolder
	/// </summary>
	public class NewAMAFBPFolder : NewBPObjectBase
	{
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
					// Any BPObject is accepted here, not only a BPD_Base.
					if(selObject != null)
					{
						string sCommand = ViewsPlugin.Plugin.GetResourceString("Messages.NewAMAFBPFolder");
						// When the selected object is not a BP_Process, the as-cast passes null as
						// the last argument.
						CreateBPFolderTransaction cmd =
							new CreateBPFolderTransaction(sCommand, selObject.Tree, "", "", "ActiveModeler BP Folder",
							selObject as BP_Process);
						if (cmd != null)
							cmd.Do();
						// Nothing is selected when the transaction yields no TargetObject.
						if(cmd != null && cmd.TargetObject != null)
							SelectInNavigator(cmd.TargetObject.Parent, cmd.TargetObject, true);
					}
				}
			}
		}
	}
}
