/*
 * Creates a new role below the first selected navigator object through a tree transaction, then
 * selects the new role in the navigator.
 */
using System.Collections;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Views.Navigator.BPMN.Actions;
using LANRITEC.GUI.Views.Navigator.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.OrgStructure;

namespace LANRITEC.GUI.OrgStructure.Actions
{
	/// <summary>
	/// Summary description for NewRole.
	/// </summary>
	public class NewRole : NewBPObjectBase
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			if (selection != null)
			{
				ArrayList selected = selection.ToArrayList();
				BPObject fo = null;
				if (selected.Count > 0)
				{
					fo = selected[0] as BPObject;
					if (fo != null)
					{
						// The department argument is null when the first selected object is not a
						// BP_Department. The tree is still taken from the selected object.
						BPTreeCreateRoleTransaction cmd = new BPTreeCreateRoleTransaction("create role", fo.Tree, "", "", "", fo as BP_Department);
						if (cmd != null) cmd.Do();
						// A null TargetObject, meaning no role was created, skips the navigator
						// selection.
						if (cmd != null && cmd.TargetObject != null)
							SelectInNavigator(cmd.TargetObject.Parent, cmd.TargetObject, true);
					}
				}
			}
		}
	}
}
