/*
 * Extends the labels of groupings with the organization units assigned to them, and asks viewers
 * to refresh labels when org data changes. DecorateText finds the OrgStructureManager for the
 * element and subscribes to its Modified event the first time it sees that manager. It then
 * appends the units returned by GetOrganizationUnits, prefixing roles with their department's name
 * when it resolves. The project default manager's Changed event and any subscribed manager's
 * Modified event raise a label change.
 */
using System;
using System.Collections;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Util;
using System.Text;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.GUI.OrgStructure
{
	/// <summary>
	/// Appends the organization units assigned to a grouping to its label.
	/// </summary>
	public class OrgStructureDecorator : LabelDecorator
	{
		/// <summary>
		/// Read once when the class is initialized, through OrgStructureGuiPlugin.Message. That
		/// lookup asserts the plugin instance already exists.
		/// </summary>
		public static readonly string DecorationStart = OrgStructureGuiPlugin.Message.GetString("Decorator.Start");
		public static readonly string DecorationSeparator = OrgStructureGuiPlugin.Message.GetString("Decorator.Separator");
		public static readonly string DecorationNamespaceSeparator = OrgStructureGuiPlugin.Message.GetString("Decorator.NamespaceSeparator");
		public static readonly string DecorationEnd = OrgStructureGuiPlugin.Message.GetString("Decorator.End");
		/// <summary>
		/// Managers are never removed, so each stays subscribed for the decorator's lifetime.
		/// </summary>
		ArrayList subscribedManagers;

		public OrgStructureDecorator() : base()
		{
			this.subscribedManagers = new ArrayList();
			OrgStructureManager.ProjectDefaultManager.Changed += new LANRITEC.Core.Resources.Workspace.ProjectDefaultFileChangedHandler(ProjectDefaultManager_Changed);
		}

		public override string DecorateText(string text, object element)
		{
			OrgStructureManager manager = OrgStructureManager.GetManager(element);
			if(manager == null)
				return text;

			// The Contains check keeps one handler per manager, so a single modification raises
			// one refresh.
			if (!subscribedManagers.Contains(manager))
			{
				(manager).Modified += new EventHandler(Managers_Modified);
				subscribedManagers.Add(manager);
			}

			BPD_Grouping grouping = element as BPD_Grouping;
			object[] organizationUnits = grouping == null ? null : manager.GetOrganizationUnits(grouping);
			// Non-grouping elements and groupings without units keep their text unchanged.
			if (organizationUnits == null || organizationUnits.Length == 0)
				return text;

            // The decoration is appended to the original text, for example text + Start + "Sales" +
            // NamespaceSeparator + "Clerk" + End.
            StringBuilder sb = new StringBuilder(text);
			sb.Append(DecorationStart);
            // Marks the end of the start marker. A separator is added before every unit except the
            // first one written; entries that are not BPObjects are skipped without one. Example:
            // units Clerk (role in Sales) and Audit give Start + "Sales" + NamespaceSeparator +
            // "Clerk" + Separator + "Audit" + End.
            int startLength = sb.Length;

            int cnt = 0;
			for(int i = 0, n = organizationUnits.Length; i < n; i++)
            {
                BPObject orgUnit = organizationUnits[i] as BPObject;
				if (orgUnit != null)
				{
                    if (sb.Length > startLength)
						sb.Append(DecorationSeparator);

                    // Only roles get a department prefix. An unresolved DepartmentID leaves the
                    // plain name.
                    string departmentID = orgUnit is BP_Role ? ((BP_Role)orgUnit).DepartmentID : null;
                    BP_Department department = departmentID == null ? null : manager.GetDepartment(departmentID);
                    if (department != null)
                        sb.Append(department.Name).Append(DecorationNamespaceSeparator);
                    sb.Append(orgUnit.Name);
                }
            }
            sb.Append(DecorationEnd);
            return sb.ToString();
		}

        private void ProjectDefaultManager_Changed(object sender, LANRITEC.Core.Resources.Workspace.ProjectDefaultFileChangedArgs args)
        {
            OnChanged(new LabelProviderChangedArgs());
        }

		protected void Managers_Modified(object source, EventArgs e)
		{
			OnChanged(new LabelProviderChangedArgs());
		}
	}
}
