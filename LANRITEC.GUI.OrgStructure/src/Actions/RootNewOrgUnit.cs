/*
 * Adds a department or a role directly below the root organization unit of an org structure file
 * as an undoable command. RootNewRole and RootNewDepartment take the file from the selection, run
 * the command with the matching flag, and select the new object under the file in the navigator.
 * The command opens the file if needed and records its dirty flag and save session property. It
 * then builds the tree transaction once and runs it. Undo reverses the transaction and restores
 * the recorded dirty flag.
 */
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.GUI.Views.Navigator.BPMN.Actions;

namespace LANRITEC.GUI.OrgStructure.Actions
{
	/// <summary>
	/// Command that creates a department or role below the root organization unit.
	/// </summary>
	class RootNewOrgUnitTransaction : CommandBase
	{
		IFile orgFile;
		bool isDepartment;
		BPTreeTransactionBase fCmd;
		/// <summary>
		/// Whether the file had unsaved changes before the command, and its save then: undone
		/// before the file is saved again, the command leaves the file as it found it.
		/// </summary>
		bool wasDirty;
		object save;

		BPObject targetObject = null;

		public RootNewOrgUnitTransaction(IFile orgFile, bool isDepartment) : base("new Org Unit")
		{
			this.orgFile = orgFile;
			this.isDepartment = isDepartment;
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
				// These values are recorded again on each Execute, so after a redo they describe
				// the file just before that redo.
				wasDirty = fileManager.IsDirty(orgFile);
				save = orgFile.GetSessionProperty(OrgStructureFileManager.SaveSessionProperty);
				BPMNTree tree = OrgStructureFileManager.GetTree(orgFile);
				BP_Department rootOrg = tree.OrganizationRoot;
				// The transaction is created only once, so a redo runs the same creation
				// transaction again.
				if (rootOrg != null && fCmd == null)
				{
					// The cast gives both branches of the conditional a common type.
					fCmd = isDepartment
						? (BPTreeTransactionBase)new BPTreeCreateDepartmentTransaction("Create department", rootOrg.Tree, "", "", "", "ActiveFlow Department", rootOrg)
						: new BPTreeCreateRoleTransaction("create role", rootOrg.Tree, "", "", "", rootOrg);
				}
				if (fCmd != null && (ret = fCmd.Execute()))
				{
					targetObject = fCmd.TargetObject;
				}
			}

			return ret && base.Execute();
		}

		public override bool Unexecute()
		{
			bool ret = true;

			if (fCmd != null)fCmd.Unexecute();
			// The comparison is by reference. The dirty flag is restored only while the session
			// property is still the object recorded at Execute; otherwise the flag is left
			// untouched.
			if (orgFile.GetSessionProperty(OrgStructureFileManager.SaveSessionProperty) == save)
				StructuredFileTypeManager.Instance.GetManager(orgFile).SetDirty(orgFile, wasDirty);
			targetObject = null;
			return ret & base.Unexecute();
		}

		/// <summary>
		/// Null before a successful Execute and after Unexecute. The actions check it to decide
		/// whether to select anything.
		/// </summary>
		public BPObject TargetObject { get { return targetObject; } }
	}

	public class RootNewRole : NewBPObjectBase
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile	orgFile = selection == null || selection.IsEmpty ? null : selection.FirstElement as IFile;
			if (orgFile != null)
			{
				RootNewOrgUnitTransaction cmd = new RootNewOrgUnitTransaction(orgFile, false);
				cmd.Do();
				// Selection uses the file as the parent, because the new unit sits directly under
				// the root.
				if (cmd.TargetObject != null)
					SelectInNavigator(orgFile, cmd.TargetObject, true);
			}
		}
	}

	public class  RootNewDepartment : NewBPObjectBase
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = this.Selection as IStructuredSelection;
			IFile orgFile = selection == null || selection.IsEmpty ? null : selection.FirstElement as IFile;
			if (orgFile != null)
			{
				RootNewOrgUnitTransaction cmd = new RootNewOrgUnitTransaction(orgFile, true);
				cmd.Do();
				if (cmd.TargetObject != null)
					SelectInNavigator(orgFile, cmd.TargetObject, true);
			}
		}
	}
}
