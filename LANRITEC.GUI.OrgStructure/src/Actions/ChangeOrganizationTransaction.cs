using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.GUI.OrgStructure.Actions
{
	/// <summary>
	/// Command that links a pool or lane to organisation units (departments and roles) of its
	/// project's organisation structure, in place of the units it was linked to; undone, the
	/// grouping is linked to those again.
	/// </summary>
	public class ChangeOrganizationTransaction : CommandBase
	{
		BPD_Grouping target;
		object[] orgUnits;
		object[] oldOrgUnits;

		public ChangeOrganizationTransaction(BPD_Grouping target, object[] orgUnits) : base("change organization")
		{
			this.target = target;
			this.orgUnits = orgUnits;
		}

		/// <summary>
		/// False when the grouping's project has no organisation structure.
		/// </summary>
		public override bool Execute()
		{
			OrgStructureManager manager = OrgStructureManager.GetManager(target);
			if (manager == null)
				return false;
			oldOrgUnits = manager.GetOrganizationUnits(target);
			SetOrganizationUnits(manager, orgUnits);
			return base.Execute();
		}

		public override bool Unexecute()
		{
			SetOrganizationUnits(OrgStructureManager.GetManager(target), oldOrgUnits);
			return base.Unexecute();
		}

		/// <summary>
		/// No units goes through RemoveAllOrganzationUnits, which tells the tree of the change
		/// even when the grouping's ids end up empty.
		/// </summary>
		private void SetOrganizationUnits(OrgStructureManager manager, object[] units)
		{
			if (units == null || units.Length == 0)
				manager.RemoveAllOrganzationUnits(target);
			else
				manager.SetOrganizationUnits(target, units);
		}
	}
}
