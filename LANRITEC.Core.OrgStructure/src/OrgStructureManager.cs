/*
 * Links BPMN pools and lanes to the departments and roles of a project's default
 * organization-structure file. Each grouping keeps a ";"-separated list of unit IDs in its
 * DepartmentID field. The adapter factory builds a manager for a project on request. The static
 * default-file manager re-points and reloads that manager when the project's default file changes.
 * Initialize loads the file's tree and relays the tree's add, modify and delete events as
 * Modified, and a FileSystemWatcher reloads it after disk changes. The second class resolves
 * "OrganizationStructure"-prefixed properties for roles, departments and objects in lanes or
 * pools.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Core.OrgStructure
{
	/// <summary>
	/// Holds one loaded organization tree and edits the unit-ID lists of groupings against it.
	/// </summary>
	public class OrgStructureManager : SessionPropertiesPlatformObject
	{
		public const string OrgStructureFileExtension = ".orgstructure";
		public const string OrgStructureIdsSeparatorString = ";";
		public static readonly string[] EmptyStrings = new string[] {};
		/// <summary>
		/// Used by every Split of a DepartmentID string, so it must stay in step with
		/// OrgStructureIdsSeparatorString, which is used for every Join.
		/// </summary>
		public static readonly char[] OrgStructureIdsSeparatorArray = OrgStructureIdsSeparatorString.ToCharArray();

		/// <summary>
		/// Creates managers as project adapters and stores them in the project's session properties
		/// under PropertyName.
		/// </summary>
		public class AdapterFactory : SessionPropertyAdapterFactory
		{
			public const string PropertyName = "LANRITEC.Core.OrgStructure.OrgStructureManager.AdapterFactory";
			public AdapterFactory()
				: base(PropertyName, typeof(OrgStructureManager))
			{
				// Reading ProjectDefaultManager here creates the shared default-file manager if
				// needed. That means the static handler is subscribed before this instance
				// handler.
				ProjectDefaultManager.Changed += ProjectDefaultManager_Changed;
			}

			/// <summary>
			/// Yields null for anything other than a project asking for this type, for a project
			/// with no default file, and when the constructor throws, since the exception is
			/// swallowed.
			/// </summary>
			protected override object CreateAdapter(object adaptableObject, Type adapterType)
			{
				OrgStructureManager orgStructureManager = null;
				if (adaptableObject is IProject && adapterType == typeof(OrgStructureManager))
				{
					IFile defaultOrgStrucFile = ProjectDefaultManager.GetDefault((IProject)adaptableObject);
					if (defaultOrgStrucFile != null)
					{
						try
						{
							orgStructureManager = new OrgStructureManager(defaultOrgStrucFile, true);
						}
						catch
						{
						}
					}
				}
				return orgStructureManager;
			}

			/// <summary>
			/// Once a project loses its default file, the stored adapter is cleared, so the next
			/// request goes back through CreateAdapter and returns null.
			/// </summary>
			void ProjectDefaultManager_Changed(object sender, ProjectDefaultFileChangedArgs args)
			{
				IProject project = args.Project;
				if (project != null)
				{
					IFile defaultOrgStruc = ProjectDefaultManager.GetDefault(project);
					if (defaultOrgStruc == null)
						((ISessionPropertiesHolder)project).SetSessionProperty(PropertyName, null);
				}
			}
		}

		static ProjectDefaultFileManager projectDefaultManager = null;

		/// <summary>
		/// Created lazily on first access. Its Changed event is hooked once here, so every
		/// default-file change reaches the static handler below.
		/// </summary>
		public static ProjectDefaultFileManager ProjectDefaultManager
		{
			get
			{
				if (projectDefaultManager == null)
				{
					projectDefaultManager = new ProjectDefaultFileManager(OrgStructureFileExtension);
					projectDefaultManager.Changed += ProjectDefaultManager_Changed;
				}
				return projectDefaultManager;
			}
		}

		/// <summary>
		/// Re-points an already existing manager at the new default (possibly null), reloads its
		/// tree and re-targets or stops its watcher. A project with no manager yet is ignored here.
		/// </summary>
		static void ProjectDefaultManager_Changed(object sender, ProjectDefaultFileChangedArgs args)
		{
			OrgStructureManager manager = GetManager(args.Project);
			if (manager != null)
			{
				IFile file = ProjectDefaultManager.GetDefault(args.Project);
				manager.orgStrucFile = file;
				manager.Initialize();
				UpdateWatcher(manager);
			}
		}


		/// <summary>
		/// Assigned directly by the constructors and by the static change handler, so the
		/// PropertyChanged subscription is made only when the OrgStrucureFile setter is used.
		/// </summary>
		IFile orgStrucFile;
		BPMNTree   bpmnTree;
		BP_Department rootDepartment;
		/// <summary>
		/// Only project managers get a file watcher; see UpdateWatcher.
		/// </summary>
		bool isProjectManager;
		FileSystemWatcher fileWatcher = null;

		public OrgStructureManager()
		{
			orgStrucFile = null;
			bpmnTree	  = null;
			rootDepartment = null;
		}

		/// <summary>
		/// Leaves isProjectManager false, so UpdateWatcher returns at once and the file is not
		/// watched.
		/// </summary>
		public OrgStructureManager(IFile orgStrucFile)
			: this()
		{
			this.orgStrucFile = orgStrucFile;
			Initialize();
			UpdateWatcher(this);
		}

		public OrgStructureManager(IFile orgStrucFile, bool isProjectManager)
			: this()
		{
			this.isProjectManager = isProjectManager;
			this.orgStrucFile = orgStrucFile;
			Initialize();
			UpdateWatcher(this);
		}

		/// <summary>
		/// Reloads state from the current file. The handlers are detached before the old tree is
		/// dropped, so a replaced tree no longer raises Modified on this manager.
		/// </summary>
		protected void Initialize()
		{
			IFile file = OrgStrucureFile;
			if (bpmnTree != null)
			{
				bpmnTree.AddEvent -= new BPAddEventHandler(bpmnTree_AddEvent);
				bpmnTree.ModifyEvent -= new BPModifyEventHandler(bpmnTree_ModifyEvent);
				bpmnTree.DeleteEvent -= new BPDeletionEventHandler(bpmnTree_DeleteEvent);
			}
			bpmnTree = null;
			rootDepartment = null;

			// With no file, the manager stays empty: GetDepartment and GetRole return null and
			// RootDepartment is null.
			if (file == null)
				return;

			IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
			if (manager != null)
			{
				// The file is opened only if needed. The second IsOpen check covers an Open call
				// that does not leave the file open, in which case the tree stays null.
				if (!manager.IsOpen(file))
					manager.Open(file, null);

				if (manager.IsOpen(file))
				{
					bpmnTree = OrgStructureFileManager.GetTree(file);
					if (bpmnTree != null)
					{
						bpmnTree.AddEvent += new BPAddEventHandler(bpmnTree_AddEvent);
						bpmnTree.ModifyEvent += new BPModifyEventHandler(bpmnTree_ModifyEvent);
						bpmnTree.DeleteEvent += new BPDeletionEventHandler(bpmnTree_DeleteEvent);
						rootDepartment = bpmnTree.OrganizationRoot;
					}
				}
			}
		}

		public IFile OrgStrucureFile
		{
			get
			{
				return orgStrucFile;
			}

			// Moves the PropertyChanged subscription from the old file to the new one. Setting the
			// same file again is a no-op, which prevents a double subscription.
			set
			{
				if (orgStrucFile == value)
					return;

				if (orgStrucFile != null)
					orgStrucFile.PropertyChanged -= new PropertyChangedHandler(OrgStrucureFile_PropertyChanged);

				orgStrucFile = value;
				if (orgStrucFile != null)
					orgStrucFile.PropertyChanged += new PropertyChangedHandler(OrgStrucureFile_PropertyChanged);

			}
		}

		public BP_Department RootDepartment
		{
			get
			{
				return rootDepartment;
			}
		}

		/// <summary>
		/// A BPObject is first mapped through its BPMN tree to the model file, so pool and lane
		/// objects resolve to their project's manager. Targets without a project yield null.
		/// </summary>
		public static OrgStructureManager GetManager(object target)
		{
			IProject project = null;

			if (target is BPObject)
			{
				BPMNTree tree = ((BPObject)target).Tree as BPMNTree;
				if (tree != null)
					target = ModelFileManager.GetFile(tree);
			}
			if (target is IProjectNode)
				project = ((IProjectNode)target).Project;

			return project != null ? project.GetAdapter(typeof(OrgStructureManager)) as OrgStructureManager : null;
		}

		/// <summary>
		/// Watching is first disabled. It is re-enabled only for a project manager whose file is
		/// still the project's default, so a manager left on a non-default file stops reacting to
		/// disk changes.
		/// </summary>
		protected static void UpdateWatcher(OrgStructureManager manager)
		{
			if (manager == null || !manager.isProjectManager)
				return;

			ResetWatcher(manager);

			IFile orgStrucFile = manager.OrgStrucureFile;
			if (orgStrucFile == null || !ProjectDefaultManager.IsDefault(orgStrucFile.Project, orgStrucFile))
				return;

			// The watcher is built once per manager and then only re-targeted. Its Changed,
			// Deleted and Created events all lead to a reload.
			if (manager.fileWatcher == null)
			{
				manager.fileWatcher = new FileSystemWatcher();
				manager.fileWatcher.NotifyFilter = NotifyFilters.LastWrite;
				manager.fileWatcher.Changed += new FileSystemEventHandler(manager.FileWatcher_Changed);
				manager.fileWatcher.Deleted += new FileSystemEventHandler(manager.FileWatcher_Changed);
				manager.fileWatcher.Created += new FileSystemEventHandler(manager.FileWatcher_Changed);
			}
			manager.fileWatcher.Path = orgStrucFile.ParentFolder.URI;
			manager.fileWatcher.Filter = orgStrucFile.Name + orgStrucFile.FileExtension;
			manager.fileWatcher.EnableRaisingEvents = true;
		}
		protected static void ResetWatcher(OrgStructureManager manager)
		{
			if (manager != null && manager.fileWatcher != null)
				manager.fileWatcher.EnableRaisingEvents = false;
		}

		public event EventHandler Modified;
		protected void OnModified() { if (Modified != null) Modified(this, EventArgs.Empty); }

		public Object GetOrganizationUnit(BPD_Grouping target)
		{
			object[] orgUnits = GetOrganizationUnits(target);
			return orgUnits.Length > 0 ? orgUnits[0] : null;
		}

		/// <summary>
		/// Each ID is looked up first as a department, then as a role, and unresolved IDs are
		/// skipped. For "d1;r2;x" where only d1 is a department and r2 a role, the result is those
		/// two objects, in that order.
		/// </summary>
		public object[] GetOrganizationUnits(BPD_Grouping target)
		{
			if (target == null)
				return new object[] { };

			ArrayList list = new ArrayList();
			string ids = target.DepartmentID;
			if (ids == null || ids.Length == 0)
				return new object[] { };

			string[] idsArray = ids.Split(OrgStructureIdsSeparatorArray);
			int size = idsArray.Length;
			for (int i = 0; i < size; ++i)
			{
				BPObject orgUnitObject = GetDepartment(idsArray[i]);
				if (orgUnitObject == null)
					orgUnitObject = GetRole(idsArray[i]);
				if (orgUnitObject != null)
					list.Add(orgUnitObject);
			}
			return list.ToArray();
		}

		public void SetOrganizationUnit(BPD_Grouping target, Object orgUnit)
		{
			SetOrganizationUnits(target, new object[] { orgUnit });
		}

		/// <summary>
		/// A null value on either side counts as empty, so changing null to "" stores nothing and
		/// fires nothing.
		/// </summary>
		internal void SetOrganizationUnitIds(BPD_Grouping target, string strOrgUnits)
		{
			if (target != null)
			{
				string oldValue = (target.DepartmentID == null) ? string.Empty : target.DepartmentID;
				string newValue = (strOrgUnits == null) ? string.Empty : strOrgUnits;

				if (oldValue != newValue)
				{
					target.DepartmentID = newValue;
					FireChanged(target);
				}
			}
		}
		internal string GetOrganizationUnitIds(BPD_Grouping target)
		{
			return (target != null && target.DepartmentID != null) ? target.DepartmentID : string.Empty;
		}

		public void SetOrganizationUnits(BPD_Grouping target, Object[] orgUnits)
		{
			if (target == null)
				return;

			// The field is cleared without posting a change; AddOrganizationUnits posts one only
			// if the final string differs from empty, otherwise one is posted here if units were removed.
			string oldIds = target.DepartmentID;
			target.DepartmentID = string.Empty;
			AddOrganizationUnits(target, orgUnits);
			if (!String.IsNullOrEmpty(oldIds) && String.IsNullOrEmpty(target.DepartmentID))
				FireChanged(target);
		}

		public void AddOrganizationUnit(BPD_Grouping target, Object orgUnit)
		{
			AddOrganizationUnits(target, new object[] { orgUnit });
		}
		/// <summary>
		/// Keeps existing entries and appends IDs not yet present, skipping entries that are not
		/// BPObjects. Adding units d1 and r2 to "d1" gives "d1;r2", and the change is posted only
		/// if the string differs.
		/// </summary>
		public void AddOrganizationUnits(BPD_Grouping target, Object[] orgUnits)
		{
			if (orgUnits == null)
				return;

			string ids = target.DepartmentID;
			if (ids == null)
				ids = string.Empty;
			string[] idsArray = ids.Split(OrgStructureIdsSeparatorArray);
			ArrayList newIdsArray = new ArrayList();
			newIdsArray.AddRange(idsArray);

			int size = orgUnits.Length;
			for (int i = 0; i < size; ++i)
			{
				BPObject orgObject = orgUnits[i] as BPObject;
				if (orgObject == null)
					continue;

				if(!newIdsArray.Contains(orgObject.ID))
					newIdsArray.Add(orgObject.ID);
			}

			string newIds = String.Join(OrgStructureIdsSeparatorString, (string[])newIdsArray.ToArray(typeof(string)));
			if (ids != newIds)
			{
				target.DepartmentID = newIds;
				FireChanged(target);
			}
		}

		public void RemoveOrganizationUnit(BPD_Grouping target, Object orgUnit)
		{
			RemoveOrganizationUnits(target, new Object[] { orgUnit });
		}
		/// <summary>
		/// Matching IDs are blanked and all empty entries are then dropped. Removing r2 from
		/// "d1;r2;d3" stores "d1;d3". Array.IndexOf clears only the first occurrence of each
		/// removed ID.
		/// </summary>
		public void RemoveOrganizationUnits(BPD_Grouping target, Object[] orgUnits)
		{
			if (orgUnits == null)
				return;

			string ids = target.DepartmentID;
			if (ids == null)
				ids = string.Empty;
			string[] idsArray = ids.Split(OrgStructureIdsSeparatorArray);

			int size = orgUnits.Length;
			for (int i = 0; i < size; ++i)
			{
				BPObject orgObject = orgUnits[i] as BPObject;
				if (orgObject == null)
					continue;

				int index = Array.IndexOf(idsArray, orgObject.ID);
				if (index >= 0)
					idsArray[index] = string.Empty;
			}

			ArrayList newIdsArray = new ArrayList();
			size = idsArray.Length;
			for (int i = 0; i < size; ++i)
			{
				if (idsArray[i].Length > 0)
					newIdsArray.Add(idsArray[i]);
			}

			string newIds = String.Join(OrgStructureIdsSeparatorString, (string[])newIdsArray.ToArray(typeof(string)));
			if (ids != newIds)
			{
				target.DepartmentID = newIds;
				FireChanged(target);
			}
		}
		/// <summary>
		/// Posts a change even when the field was already empty.
		/// </summary>
		public void RemoveAllOrganzationUnits(BPD_Grouping target)
		{
			if (target == null)
				return;

			target.DepartmentID = string.Empty;
			FireChanged(target);
		}

		public BP_Department GetDepartment(string id)
		{ 
			if (bpmnTree == null)
				return null;

			return bpmnTree.FindDepartment(id); 
		}
		public BP_Role GetRole(string id)
		{
			if (bpmnTree == null)
				return null;

			return bpmnTree.FindRole(id);
		}

		/// <summary>
		/// Queues the grouping as modified and posts at once. If the grouping has no tree, the
		/// field changes but no notification is sent.
		/// </summary>
		protected void FireChanged(BPD_Grouping target)
		{
			BPTree tree = target.Tree;
			if (tree != null)
			{
				tree.EnqueueModification(target);
				tree.PostChanges();
			}
		}

		/// <summary>
		/// FileSystemWatcher raises this on a worker thread. Only the manager currently registered
		/// for the file's project reloads; a replaced manager returns early. The lock serializes
		/// reloads on this instance.
		/// </summary>
		void FileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			IFile orgStrucFile = OrgStrucureFile;
			if (orgStrucFile == null || this != GetManager(orgStrucFile))
				return;

			lock (this)
			{
				Initialize();
				OnModified();
			}
		}

		void FileWatcher_Renamed(object sender, RenamedEventArgs e)
		{
			IFile orgStrucFile = OrgStrucureFile;
			if (orgStrucFile == null || this != GetManager(orgStrucFile))
				return;

			lock (this)
			{
				Initialize();
				OnModified();
			}
		}

		/// <summary>
		/// A change of the file's properties re-targets the watcher or turns it off.
		/// </summary>
		void OrgStrucureFile_PropertyChanged(object sender, PropertyChangedArgs pca)
		{
			UpdateWatcher(this);
		}

		/// <summary>
		/// Any change in the organization tree is passed on as Modified.
		/// </summary>
		void bpmnTree_AddEvent(BPEventArgs e)
		{
			OnModified();
		}

		void bpmnTree_ModifyEvent(BPEventArgs e)
		{
			OnModified();
		}

		void bpmnTree_DeleteEvent(BPDeletionEventArgs e)
		{
			OnModified();
		}
	}

	public class PropertiesPrefixManager : LANRITEC.Core.Runtime.PropertiesPrefixManager
	{
		public const string Prefix = "OrganizationStructure";
		public static readonly string[] AllPrefixes = new string[] {
			Prefix
		};

		public override string[] Prefixes
		{
			get { return AllPrefixes; }
		}

		/// <summary>
		/// A value from the base manager takes priority. Otherwise only the "OrganizationStructure"
		/// prefix is handled here, with property names compared case-insensitively, and anything
		/// unmatched yields null.
		/// </summary>
		public override object GetValue(Dictionary<string, object> context, string propertyName, object source)
		{
			object value = base.GetValue(context, propertyName, source);
			if (value != null)
				return value;

			string prefix = GetPropertyPrefix(propertyName);
			string name = GetPropertyName(propertyName);

			if (prefix == Prefix)
			{
				if (source is BP_Role)
				{
					BP_Role obj = (BP_Role)source;
					if (name.Equals("Code", StringComparison.InvariantCultureIgnoreCase)) return obj.Code;
					if (name.Equals("DepartmentID", StringComparison.InvariantCultureIgnoreCase)) return obj.DepartmentID;
					// A missing description is returned as an empty string, not null.
					if (name.Equals("Description", StringComparison.InvariantCultureIgnoreCase)) return obj.Description ?? string.Empty;
					if (name.Equals("ID", StringComparison.InvariantCultureIgnoreCase)) return obj.ID;
					if (name.Equals("Name", StringComparison.InvariantCultureIgnoreCase)) return obj.Name;
					if (name.Equals("ParentID", StringComparison.InvariantCultureIgnoreCase)) return obj.ParentID;
				}
				else if (source is BP_Department)
				{
					BP_Department obj = (BP_Department)source;
					if (name.Equals("Code", StringComparison.InvariantCultureIgnoreCase)) return obj.Code;
					if (name.Equals("ParentDepartmentID", StringComparison.InvariantCultureIgnoreCase)) return obj.ParentDepartmentID;
					if (name.Equals("Description", StringComparison.InvariantCultureIgnoreCase)) return obj.Description ?? string.Empty;
					if (name.Equals("ID", StringComparison.InvariantCultureIgnoreCase)) return obj.ID;
					if (name.Equals("Name", StringComparison.InvariantCultureIgnoreCase)) return obj.Name;
					if (name.Equals("ParentID", StringComparison.InvariantCultureIgnoreCase)) return obj.ParentID;
				}
				else if (source is BPD_Object)
				{
					BPD_Object obj = source as BPD_Object;
					List<string> names = new List<string>();
					BPD_Grouping grouping = null;

					// LaneOrganizationalUnit and PoolOrganizationalUnit use the enclosing lane or
					// pool. Any other name leaves grouping null, so the result is null.
					if (name.Equals("LaneOrganizationalUnit", StringComparison.InvariantCultureIgnoreCase))
						grouping = obj.EnclosingLane;
					else if (name.Equals("PoolOrganizationalUnit", StringComparison.InvariantCultureIgnoreCase))
						grouping = obj.EnclosingPool;

					if (grouping != null)
					{
						// Each listed ID becomes the name of its department, or failing that of
						// its role. IDs that resolve to neither add nothing.
						string[] ids = grouping.DepartmentID != null ? grouping.DepartmentID.Split(OrgStructureManager.OrgStructureIdsSeparatorArray) : null;
						OrgStructureManager manager = ids != null ? OrgStructureManager.GetManager(grouping) : null;
						if (manager != null)
						{
							foreach (string id in ids)
							{
								BP_Department dep = manager.GetDepartment(id);
								string depName = null;
								if (dep == null)
								{
									BP_Role role = manager.GetRole(id);
									if (role != null) depName = role.Name;
								}
								else depName = dep.Name;

								if (depName != null)
									names.Add(depName);
							}
						}
					}
					// Returns null rather than an empty array when no name was resolved.
					return names.Count > 0 ? names.ToArray() : null;
				}
			}

			return null;
		}
	}
}
