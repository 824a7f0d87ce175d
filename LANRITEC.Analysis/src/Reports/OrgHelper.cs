/*
 * Chooses the organization name to show for a grouping. It uses the canonical name of the first
 * organization unit the org-structure manager maps to the grouping. When no manager exists or it
 * maps none, it uses the grouping's own canonical name.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.OrgStructure;

namespace LANRITEC.Analysis.Core.Reports
{
    public class OrgHelper
    {
        public OrgHelper() { }

        public static string GetMappedOrgUnitName(BPD_Grouping act)
        {
            string group = "";
            OrgStructureManager manager = OrgStructureManager.GetManager(act);
            if (manager != null)
            {
                object[] orgs = manager.GetOrganizationUnits(act);
                if (orgs.Length > 0)
                    group = (orgs[0] as BPObject).CanonicalName;
                else
                    group = act.CanonicalName;
            }
            else
                group = act.CanonicalName;

            return group;
        }
    }
}
