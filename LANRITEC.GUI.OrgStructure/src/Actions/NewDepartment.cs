/*
 * Creates a new department below the first selected navigator object through a tree transaction,
 * then selects the new department in the navigator.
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
	/// Summary description for NewDepartment.
	/// </summary>
	public class NewDepartment : NewBPObjectBase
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
						// The parent is the selected object cast to BP_Department, so it is null
						// when the first selected object is some other BPObject. The tree always
						// comes from the selected object itself.
						BPTreeCreateDepartmentTransaction cmd = new BPTreeCreateDepartmentTransaction("Create department", fo.Tree, "", "", "", "ActiveFlow Department", fo as BP_Department);
						if (cmd != null)
						{
							cmd.Do();
							// Selection happens only when the transaction produced an object. The
							// object is shown under its own parent.
							if (cmd.TargetObject != null)
								SelectInNavigator(cmd.TargetObject.Parent, cmd.TargetObject, true);
						}
					}
				}
			}
		}
	}
}
