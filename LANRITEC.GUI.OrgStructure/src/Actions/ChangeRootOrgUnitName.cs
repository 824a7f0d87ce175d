/*
 * Lets the user rename the root organization unit of an org structure file through an undoable
 * command. The action opens the file through its structured file manager if needed and reads the
 * current root name. It then shows an input box prefilled with that name. A non-empty answer is
 * passed to ChangeRootOrgUnitNameTransaction, which sets "Name" on the root department through an
 * inner property command and hands undo to it.
 */
using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.OrgStructure.Actions
{
	/// <summary>
	/// Command that renames the root organization unit of an org structure file.
	/// </summary>
	class ChangeRootOrgUnitNameTransaction : CommandBase
	{
		IFile orgFile;
		string newName;
		BPObjectPropertyCommand fCmd;

		BPObject targetObject = null;

		public ChangeRootOrgUnitNameTransaction(IFile orgFile, string newName) : base("change Org Unit root name")
		{
			this.orgFile = orgFile;
			this.newName = newName;
			LANRITEC.Util.Assert.IsNotNull(!(orgFile==null));
		}

		public override bool Execute()
		{
			bool ret = false;
			IStructuredFileManager	fileManager = StructuredFileTypeManager.Instance.GetManager(orgFile);
			if(fileManager != null)
			{
                if (!fileManager.IsOpen(orgFile))
                    fileManager.Open(orgFile, null);
				BPMNTree tree = OrgStructureFileManager.GetTree(orgFile);
				BP_Department rootOrg = tree.OrganizationRoot;
				// The inner command is built only on the first Execute. A redo then reuses the
				// same property command instead of creating a new one.
				if (rootOrg != null && fCmd == null)
				{
					fCmd = new BPObjectPropertyCommand(rootOrg, "Name", newName);
				}
				// ret stays false when there is no file manager, no root department, or the inner
				// command fails. In that case base.Execute is skipped by the short-circuit.
				if (fCmd != null && (ret = fCmd.Execute()))
				{
					targetObject = fCmd.TargetObject as BPObject;
				}
			}

			return ret && base.Execute();
		}

		public override bool Unexecute()
		{
			bool ret = true;

			// The result of the inner undo is ignored. The single & makes base.Unexecute run in
			// every case.
			if (fCmd != null)fCmd.Unexecute();
			targetObject = null;
			return ret & base.Unexecute();
		}
	}

	/// <summary>
	/// Action that asks for a new name of the root organization unit.
	/// </summary>
	public class ChangeOrgUnitRootName : ObjectActionDelegate
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile orgFile = selection == null || selection.IsEmpty ? null : selection.FirstElement as IFile;
			if (orgFile == null)
			{
				return;
			}

			IStructuredFileManager	fileManager = StructuredFileTypeManager.Instance.GetManager(orgFile);
			if (fileManager == null) return;

			if(!fileManager.IsOpen(orgFile))
				fileManager.Open(orgFile, null);

			string rootOrgName = null;
			// Any exception while reading the tree or the root's name, such as a null
			// OrganizationRoot, leaves rootOrgName null. The action then does nothing.
			try
			{
				BPMNTree tree = OrgStructureFileManager.GetTree(orgFile);
				rootOrgName = tree.OrganizationRoot.Name;
			}
			catch(Exception)
			{
			}
			if (rootOrgName != null)
			{
				string name;
				name = LANRITEC.GUI.Dialogs.InputBox.Show(OrgStructureGuiPlugin.Message.GetString("Action.ChangeOrgName.Title"), null, OrgStructureGuiPlugin.Message.GetString("Action.ChangeOrgName.Name"), rootOrgName);
				// A null or empty answer creates no command.
				if (name != null && name.Length>0)
				{
					// create transaction
					ChangeRootOrgUnitNameTransaction cmd = new ChangeRootOrgUnitNameTransaction(orgFile, name);
					cmd.Do();
				}
			}
		}
	}
}
