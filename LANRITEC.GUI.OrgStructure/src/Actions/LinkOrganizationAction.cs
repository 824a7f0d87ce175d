/*
 * For the first selected grouping element, finds its organisation structure manager; when there is
 * none, it shows an error box and stops. Otherwise it opens SelectOrgUnitDialog with the currently
 * linked units checked. On OK, a ChangeOrganizationTransaction replaces the links with whatever is
 * checked.
 */
using System.Windows.Forms;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.OrgStructure;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.OrgStructure.Actions
{
    public class LinkOrganizationAction : ObjectActionDelegate
    {
        /// <summary>
        /// Shared empty array passed on when nothing is left checked.
        /// </summary>
        public static readonly object[] EmptyObjects = new object[0];

        public override void Run(IAction action)
        {
            IStructuredSelection sel = Selection as IStructuredSelection;
            // An empty selection or a first element that is not a BPD_Grouping gives a null
            // source, which also leaves the manager null and leads to the error box.
            BPD_Grouping source = sel != null && !sel.IsEmpty 
                ? sel.FirstElement as BPD_Grouping : null;
            OrgStructureManager manager = source == null 
                ? null : OrgStructureManager.GetManager(source);
            if (manager == null)
            {
                // The box is owned by the workbench window and uses its title.
                MessageBox.Show((IWin32Window)GUIPlugin.Workbench,
                    OrgStructureGuiPlugin.Message.GetString("Messages.NoDefaultManager"),
                    (GUIPlugin.Workbench as System.Windows.Forms.Form).Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Units already linked are pre-checked in the dialog, so the user edits the
                // current set rather than starting over.
                object[] prevos = manager.GetOrganizationUnits(source);               
                SelectOrgUnitDialog selectDialog = 
                    new SelectOrgUnitDialog(manager);
                // With no current units the dialog starts with nothing checked.
                selectDialog.CheckedSelection = prevos.Length > 0 
                    ? new StructuredSelection(prevos) :StructuredSelection.Empty ;

                // Cancel leaves the existing links untouched.
                if (selectDialog.ShowDialog() == DialogResult.OK)
                {
                    sel = selectDialog.CheckedSelection as IStructuredSelection;
                    // Unchecking everything yields an empty array, so the command then clears all
                    // links instead of being skipped.
                    object[] newos = sel != null && !sel.IsEmpty 
                        ? sel.ToArray() : EmptyObjects;
                    
                    ChangeOrganizationTransaction command
                        = new ChangeOrganizationTransaction(source, newos);
                    if (command != null)
                        command.Do();
                }
            }
        }
    }
}
