/*
 * Keeps an ordered array of category sets read from a definition file and records, per target
 * object, which categories it carries as full ids of the form set id, '.', category id. GetManager
 * finds a target's project and asks it for its manager adapter, which ManagerAdapterFactory builds
 * when the project has a default ".categories" file and loads on a pool thread. Ids live in the
 * target's graphical attribute or in its persistent "Categories" property joined with ';', are
 * cached in session properties, and every write ends in FireChanged. Project managers watch their
 * file and reread it 200 ms after the last change. Changes to the sets raise Modified and set
 * IsDirty, which Read and Write clear.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Categories
{
	public class CategoriesManager: SessionPropertiesPlatformObject
	{
		/// <summary>
		/// Extension handed to ProjectDefaultFileManager to pick a project's default categories
		/// file.
		/// </summary>
		public const string CategoriesFileExtension = ".categories";
		/// <summary>
		/// Splits a full id at its first occurrence, so "colors.red" names category "red" in set
		/// "colors".
		/// </summary>
		public const char CategorySetIdSeparator = '.';
		/// <summary>
		/// Joins full ids in the persistent property, for example "a.x;b.y".
		/// </summary>
		public const string CategoryIdsSeparatorString = ";";
		/// <summary>
		/// Session key for the cached string[] of full ids that GetCategoryIds fills and
		/// SetCategoryIds replaces.
		/// </summary>
		public const string CategoryIdsSessionProperty = "CategoriesManager.CategoryIds";
		/// <summary>
		/// Session key for a cached Category[]; GetCategories only reads it, and the set and clear
		/// methods reset it to null.
		/// </summary>
		public const string CategoriesSessionProperty = "CategoriesManager.Categories";
		public const string CategoriesPersistentProperty = "Categories";
		/// <summary>
		/// Shared empty arrays are used in place of null; the CategorySets setter compares arrays
		/// by reference, so reusing EmptyCategorySets keeps "already empty" from raising Modified.
		/// </summary>
		public static readonly CategorySet[] EmptyCategorySets = new CategorySet[0];
		public static readonly Category[] EmptyCategories = new Category[0];
		public static readonly string[] EmptyStrings = new string[0];
		public static readonly char[] CategoryIdsSeparatorArray = CategoryIdsSeparatorString.ToCharArray();
		/// <summary>
		/// Separates the positional fields of the resource strings read in the static constructor.
		/// </summary>
		public static char[] DefaultsSeparatorArray = "|".ToCharArray();
		/// <summary>
		/// This field and the five after it are filled by the static constructor from the
		/// "CategoriesManager.Defaults" resource.
		/// </summary>
		public static readonly string DefaultCategorySetId;
		public static readonly string DefaultCategorySetName;
		public static readonly string DefaultAttributeId;
		public static readonly string DefaultAttributeLabel;
		public static readonly string DefaultCategoryId;
		public static readonly string DefaultCategoryName;
		public static readonly string IdAttributeId = "id";
		public static readonly string IdAttributeLabel;
		public static readonly string NameAttributeId = "name";
		public static readonly string NameAttributeLabel;
		public static readonly string LabelPrefixAttributeId = "labelPrefix";
		public static readonly string LabelPrefixAttributeLabel;
		public static readonly string LabelSuffixAttributeId = "labelSuffix";
		public static readonly string LabelSuffixAttributeLabel;
		public static readonly string BackgroundColorAttributeId = "backgroundColor";
		public static readonly string BackgroundColorAttributeLabel;
		/// <summary>
		/// Delay between the last file event and the reread; each new event restarts it.
		/// </summary>
		protected static readonly TimeSpan FileWatcherTimerReadDueTime = TimeSpan.FromMilliseconds(200);
		/// <summary>
		/// A period of -1 ms disables periodic signalling, so each Change makes the timer fire
		/// once.
		/// </summary>
		protected static readonly TimeSpan FileWatcherTimerReadPeriod = TimeSpan.FromMilliseconds(-1);
		
		/// <summary>
		/// Builds the manager adapter for a project from the project's default categories file.
		/// </summary>
		public class ManagerAdapterFactory: SessionPropertyAdapterFactory
		{
			public const string PropertyName = "LANRITEC.Core.Categories.CategoriesManager";
			
			public ManagerAdapterFactory(): base(PropertyName, typeof(CategoriesManager)) {}
			
			protected override object CreateAdapter(object adaptableObject, Type adapterType)
			{
				CategoriesManager manager = null;
				// Only a project asking for a CategoriesManager is served; other requests get
				// null.
				if (adaptableObject is IProject && adapterType == typeof(CategoriesManager))
				{
					// A project is checked for the default file and an adapter is created
					//	if the default file exists.
					IFile file = ProjectDefaultManager.GetDefault((IProject)adaptableObject);
					if (file != null)
					{
						// Serializes the check of the session property and the creation of a
						// manager within this factory instance.
						lock (this)
						{
							try
							{
								manager = ((ISessionPropertiesHolder)adaptableObject).GetSessionProperty(PropertyName) as CategoriesManager;
								// When the project already holds a manager in its session
								// property, this method returns null rather than building another
								// one.
								if (manager != null)
								{
									manager = null;
								}
								else
								{
									// Built with no file so the constructor neither watches nor
									// reads; AsyncInit then sets the file and reads it on a pool
									// thread, so the returned manager may still show no category
									// sets.
									manager = new CategoriesManager(null, true);
									manager.AsyncInit(file);
								}
							}
							catch {}
						}
					}
				}
				return manager;
			}
		}
		
		/// <summary>
		/// Pairs the target object with its project's manager; no adapter is made when GetManager
		/// finds none.
		/// </summary>
		public class CategoriesAdapterFactory: SessionPropertyAdapterFactory
		{
			public const string PropertyName = "LANRITEC.Core.Categories.CategoriesAdapter";
			
			public CategoriesAdapterFactory(): base(PropertyName, typeof(CategoriesAdapter)) {}
			
			protected override object CreateAdapter(object adaptableObject, Type adapterType)
			{
				CategoriesManager manager = CategoriesManager.GetManager(adaptableObject);
				return manager != null? new CategoriesAdapter(manager, adaptableObject) : null;
			}
		}
		
		/// <summary>
		/// Signature of Init, so it can be started with BeginInvoke in AsyncInit.
		/// </summary>
		protected delegate void InitDelegate(IFile file);
		
		#region Default categories project manager
		private static ProjectDefaultFileManager projectDefaultManager = null;
		/// <summary>
		/// Created on first access, and the Changed handler is attached only at that moment, so it
		/// is attached once per created instance.
		/// </summary>
		public static ProjectDefaultFileManager ProjectDefaultManager
		{
			get
			{
				if (projectDefaultManager == null)
				{
					projectDefaultManager = new ProjectDefaultFileManager(CategoriesFileExtension);
					projectDefaultManager.Changed += new ProjectDefaultFileChangedHandler(ProjectDefaultManager_Changed);
				}
				return projectDefaultManager;
			}
		}
		
		/// <summary>
		/// When a project's default categories file changes, an existing manager for it is
		/// reinitialised with the new default, which may be null and then leaves it with no sets.
		/// </summary>
		static void ProjectDefaultManager_Changed(object sender, ProjectDefaultFileChangedArgs args)
		{
			CategoriesManager manager = GetManager(args.Project);
			if (manager != null)
			{
				IFile file = ProjectDefaultManager.GetDefault(args.Project);
				// Runs synchronously on the thread that raised the event, unlike the first load.
				manager.Init(file);
			}
		}
		#endregion Default categories project manager
		
		/// <summary>
		/// Splits each resource string on '|' and assigns fields by position; missing positions
		/// become empty strings, so a Defaults value with three fields leaves
		/// DefaultAttributeLabel, DefaultCategoryId and DefaultCategoryName empty. A missing
		/// resource leaves all of them empty.
		/// </summary>
		static CategoriesManager()
		{
			string defaults = ((System.Resources.ResourceManager)CategoriesPlugin.Message).GetString("CategoriesManager.Defaults");
			string[] defs = defaults == null? EmptyStrings : defaults.Split(DefaultsSeparatorArray);
			DefaultCategorySetId = defs.Length > 0? defs[0] : string.Empty;
			DefaultCategorySetName = defs.Length > 1? defs[1] : string.Empty;
			DefaultAttributeId = defs.Length > 2? defs[2] : string.Empty;
			DefaultAttributeLabel = defs.Length > 3? defs[3] : string.Empty;
			DefaultCategoryId = defs.Length > 4? defs[4] : string.Empty;
			DefaultCategoryName = defs.Length > 5? defs[5] : string.Empty;
			string attrDefaults = ((System.Resources.ResourceManager)CategoriesPlugin.Message).GetString("CategoriesManager.AttributeDefaults");
			string[] attrs = attrDefaults == null? EmptyStrings : attrDefaults.Split(DefaultsSeparatorArray);
			IdAttributeLabel = attrs.Length > 0? attrs[0] : string.Empty;
			NameAttributeLabel = attrs.Length > 1? attrs[1] : string.Empty;
			LabelPrefixAttributeLabel = attrs.Length > 2? attrs[2] : string.Empty;
			LabelSuffixAttributeLabel = attrs.Length > 3? attrs[3] : string.Empty;
			BackgroundColorAttributeLabel = attrs.Length > 4? attrs[4] : string.Empty;
		}
		
		#region Constructors & file init
		protected FileSystemWatcher fileWatcher = null;
		protected System.Threading.Timer fileWatcherTimer = null;
		/// <summary>
		/// Set only by the constructor; UpdateWatcher does nothing for managers where it is false.
		/// </summary>
		private bool isProjectManager;
		
		public CategoriesManager()
			: this(null, false) {}
		public CategoriesManager(IFile definitionFile)
			: this(definitionFile, false) {}

		/// <summary>
		/// Fields are set directly before Init because the CategorySets setter walks the old array
		/// to detach handlers, so categorySets must already be non-null.
		/// </summary>
		public CategoriesManager(IFile definitionFile, bool isProjectManager)
		{
			this.definitionFile = null;
			this.categorySets = EmptyCategorySets;
			this.isDirty = false;
			this.isProjectManager = isProjectManager;
			Init(definitionFile);
		}
		
		/// <summary>
		/// The order matters: clearing the sets detaches their handlers and raises Modified,
		/// setting the file moves the PropertyChanged subscription, the watcher needs the new
		/// DefinitionFile, and Read runs last so IsDirty ends false.
		/// </summary>
		protected void Init(IFile file)
		{
			CategorySets = EmptyCategorySets;
			DefinitionFile = file;
			if (isProjectManager)
				UpdateWatcher(this);
			// Read exceptions propagate to the caller of Init.
			if (definitionFile != null)
				Read(definitionFile.URI, null);
		}
		
		protected void AsyncInit(IFile file)
		{
			// BeginInvoke runs Init on a thread-pool thread with no callback and no EndInvoke.
			new InitDelegate(Init).BeginInvoke(file, null, null);
		}
		#endregion Constructors & file init
		
		#region Properties
		private IFile definitionFile;
		public IFile DefinitionFile
		{
			get { return definitionFile; }
			// Moves the PropertyChanged subscription from the old file to the new one; assigning
			// the same file returns early, so the handler is never attached twice.
			set
			{
				if (definitionFile == value)
					return;
				
				if (definitionFile != null)
					definitionFile.PropertyChanged -= new PropertyChangedHandler(DefinitionFile_PropertyChanged);
				definitionFile = value;
				if (definitionFile != null)
					definitionFile.PropertyChanged += new PropertyChangedHandler(DefinitionFile_PropertyChanged);
			}
		}
		
		private CategorySet[] categorySets;
		public CategorySet[] CategorySets
		{
			get { return categorySets; }
			// Null becomes EmptyCategorySets; Modified is raised only when the array reference
			// changes, and each old set is unhooked before each new one is hooked.
			set
			{
				value = value != null? value : EmptyCategorySets;
				if (categorySets != value)
				{
					for (int i = 0, n = categorySets.Length; i < n; i++)
						categorySets[i].Modified -= new System.EventHandler(CategorySet_Modified);
					categorySets = value;
					for (int i = 0, n = categorySets.Length; i < n; i++)
						categorySets[i].Modified += new System.EventHandler(CategorySet_Modified);
					OnModified();
				}
			}
		}

		private bool isDirty;
		public bool IsDirty
		{
			get { return isDirty; }
			// Setting this raises no event; OnModified, Read and Write are the usual writers.
			set { if (isDirty != value) { isDirty = value; } }
		}
		#endregion Properties
		
		#region Event handling

		private CategorySetEventHandler categorySetAdded;
		public event CategorySetEventHandler CategorySetAdded
		{
			// Subscriptions lock on the instance; the raise methods below read the field without
			// the lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { categorySetAdded += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { categorySetAdded -= value; }
		}
		/// <summary>
		/// Each specific event is followed by the general Modified event, so Modified listeners see
		/// every add, change and remove.
		/// </summary>
		protected void OnCategorySetAdded(CategorySetEventArgs args)
		{
			if (categorySetAdded != null)
				categorySetAdded(this, args);
			OnModified();
		}
		
		private CategorySetEventHandler categorySetModified;
		public event CategorySetEventHandler CategorySetModified
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { categorySetModified += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { categorySetModified -= value; }
		}
		protected void OnCategorySetModified(CategorySetEventArgs args)
		{
			if (categorySetModified != null)
				categorySetModified(this, args);
			OnModified();
		}
		
		private CategorySetEventHandler categorySetRemoved;
		public event CategorySetEventHandler CategorySetRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { categorySetRemoved += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { categorySetRemoved -= value; }
		}
		protected void OnCategorySetRemoved(CategorySetEventArgs args)
		{
			if (categorySetRemoved != null)
				categorySetRemoved(this, args);
			OnModified();
		}
		
		private EventHandler modified;
		public event EventHandler Modified
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { modified += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { modified -= value; }
		}
		protected void OnModified()
		{
			// Dirty is set before listeners run, so they already see IsDirty as true.
			IsDirty = true;
			if (modified != null)
				modified(this, EventArgs.Empty);
		}
		#endregion Event handling

		#region Indexing operations
		/// <summary>
		/// Linear search with string equality returning the first match; ids are not kept unique,
		/// so a later set with the same id is unreachable here.
		/// </summary>
		public CategorySet GetCategorySet(string id)
		{
			for (int i = 0, n = categorySets.Length; i < n; i++)
			{
				CategorySet categorySet = categorySets[i];
				if (categorySet.Id == id)
					return categorySet;
			}
			return null;
		}
		#endregion Indexing operations
		
		#region Categories operations
		public int AddEmptyCategorySet()
		{
			// Uses the resource default id and name, so repeated calls add sets with the same id.
			return AddCategorySet(new CategorySet(DefaultCategorySetId, DefaultCategorySetName));
		}
		public int AddCategorySet(CategorySet categorySet)
		{
			// The handler is hooked before the add event, so a listener that changes the new set
			// still marks the manager modified.
			categorySet.Modified += new EventHandler(CategorySet_Modified);
			if (categorySets.Length == 0)
				this.categorySets = new CategorySet[] {categorySet};
			else
			{
				CategorySet[] newCategorySets = new CategorySet[categorySets.Length + 1];
				Array.Copy(categorySets, 0, newCategorySets, 0, categorySets.Length);
				newCategorySets[categorySets.Length] = categorySet;
				categorySets = newCategorySets;
			}
			OnCategorySetAdded(new CategorySetEventArgs(categorySet, categorySets.Length - 1));
			return categorySets.Length - 1;
		}
		/// <summary>
		/// The index is clamped to 0..Length: with three sets, 7 becomes 3 (append) and -2 becomes
		/// 0.
		/// </summary>
		public void InsertCategorySet(int index, CategorySet categorySet)
		{
			if (index < 0)
				index = 0;
			if (index > categorySets.Length)
				index = categorySets.Length;
			
			categorySet.Modified += new EventHandler(CategorySet_Modified);
			if (categorySets.Length == 0)
			{
				index = 0;
				this.categorySets = new CategorySet[] {categorySet};
			}
			else
			{
				CategorySet[] newCategorySets = new CategorySet[categorySets.Length + 1];
				// Copies the part before the index, places the new set, then shifts the rest by
				// one: inserting X at 1 into [A,B,C] gives [A,X,B,C].
				if (index > 0)
					Array.Copy(categorySets, 0, newCategorySets, 0, index);
				newCategorySets[index] = categorySet;
				if (index < categorySets.Length)
					Array.Copy(categorySets, index, newCategorySets, index + 1, categorySets.Length - index);
				categorySets = newCategorySets;
			}
			OnCategorySetAdded(new CategorySetEventArgs(categorySet, index));
		}
		public void RemoveCategorySet(CategorySet categorySet)
		{
			int index = Array.IndexOf(categorySets, categorySet);
			if (index >= 0)
				RemoveCategorySetAt(index);
		}
		/// <summary>
		/// An out-of-range index is ignored with no event; removing the last set leaves the shared
		/// EmptyCategorySets.
		/// </summary>
		public void RemoveCategorySetAt(int index)
		{
			if (index < 0 || index >= categorySets.Length) return;
			CategorySet categorySet = categorySets[index];
			CategorySet[] newCategorySets = categorySets.Length > 1? new CategorySet[categorySets.Length - 1] :
				EmptyCategorySets;
			// Removing index 1 from [A,B,C] copies A, then moves C into slot 1, giving [A,C].
			if (index > 0)
				Array.Copy(categorySets, 0, newCategorySets, 0, index);
			if (index + 1 < categorySets.Length)
				Array.Copy(categorySets, index + 1, newCategorySets, index, categorySets.Length - index - 1);
			categorySets = newCategorySets;
			// The removed set is unhooked after the array is replaced, and the event carries the
			// index it had.
			categorySet.Modified -= new EventHandler(CategorySet_Modified);
			OnCategorySetRemoved(new CategorySetEventArgs(categorySet, index));
		}
		#endregion Categories operations
		
		#region Categories access
		/// <summary>
		/// Resolves "colors.red" by finding set "colors" and asking it for "red"; an id with no '.'
		/// or an unknown set gives null.
		/// </summary>
		public Category GetCategory(string id)
		{
			int index = id.IndexOf(CategorySetIdSeparator);
			if (index < 0)
				return null;
			string categorySetId = id.Substring(0, index);
			CategorySet categorySet = GetCategorySet(categorySetId);
			return categorySet != null? categorySet.GetCategory(id.Substring(index + 1)) : null;
		}
		#endregion Categories access
		
		#region Attributes & Categories persistence
		/// <summary>
		/// A target that is both a workspace node and a process-model object is queued and posted
		/// on both the workspace and its tree.
		/// </summary>
		protected void FireChanged(object target)
		{
			IWorkspaceNode wsNode = target as IWorkspaceNode;
			if (wsNode != null)
			{
				IWorkspace workspace = wsNode.Workspace;
				if (workspace != null)
				{
					workspace.EnqueueModification(wsNode);
					workspace.PostChanges();
				}
			}
			BPObject bObject = target as BPObject;
			if (bObject != null)
			{
				BPTree tree = bObject.Tree;
				if (tree != null)
				{
					tree.EnqueueModification(bObject);
					tree.PostChanges();
				}
			}
		}
		
		/// <summary>
		/// Only these two kinds of target have storage for category ids in the methods below.
		/// </summary>
		public static bool CanHaveCategories(object target)
		{
			return target is IGraphicalObjectAttr || target is IPersistentPropertiesHolder;
		}
		
		public bool HasCategories(object target)
		{
			return GetCategoriesCount(target) != 0;
		}
		
		/// <summary>
		/// Goes through GetCategoryIds, so it may fill the session cache as a side effect.
		/// </summary>
		public int GetCategoriesCount(object target)
		{
			return GetCategoryIds(target).Length;
		}
		
		/// <summary>
		/// The graphical attribute takes precedence over the persistent property, matching
		/// GetCategoryIds and SetCategoryIds; both session caches are cleared so the next read goes
		/// back to storage.
		/// </summary>
		public void ClearCategories(object target)
		{
			IGraphicalObjectAttr goAttr = target as IGraphicalObjectAttr;
			if (goAttr != null)
				goAttr.Categories = EmptyStrings;
			else
			{
				IPersistentPropertiesHolder pph = target as IPersistentPropertiesHolder;
				if (pph != null)
					pph.SetPersistentProperty(CategoriesPersistentProperty, (string)null);
			}
			ISessionPropertiesHolder sph = target as ISessionPropertiesHolder;
			if (sph != null)
			{
				sph.SetSessionProperty(CategoryIdsSessionProperty, null);
				sph.SetSessionProperty(CategoriesSessionProperty, null);
			}
			FireChanged(target);
		}

		/// <summary>
		/// "colors.red" gives "colors"; "red" and null give null.
		/// </summary>
		public static string GetCategorySetId(string categoryId)
		{
			int index = categoryId == null? -1 : categoryId.IndexOf(CategorySetIdSeparator);
			return index < 0? null : categoryId.Substring(0, index);
		}
		
		/// <summary>
		/// "colors.red" gives "red"; an id without a '.' is returned unchanged, null included.
		/// </summary>
		public static string GetCategoryId(string categoryId)
		{
			int index = categoryId == null? -1 : categoryId.IndexOf(CategorySetIdSeparator);
			return index < 0? categoryId : categoryId.Substring(index + 1);
		}
		
		/// <summary>
		/// Returns the first id whose set id matches; a null set id matches the first id without a
		/// '.'.
		/// </summary>
		public static int IndexOfCategorySet(string[] categoryIds, string categorySetId)
		{
			if (categoryIds == null || categoryIds.Length == 0)
				return -1;
			for (int i = 0, n = categoryIds.Length; i < n; i++)
			{
				if (categorySetId == GetCategorySetId(categoryIds[i]))
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// Keeps the first id of each set and drops later ids of the same set; ids without a set id
		/// are never treated as duplicates. With no duplicate the same array is returned, not a
		/// copy.
		/// </summary>
		public static string[] PurgeDuplicateCategorySets(string[] categoryIds)
		{
			if (categoryIds == null || categoryIds.Length < 2)
				return categoryIds;
			
			int dupIndex = -1;
			string[] categorySetIds = new string[categoryIds.Length];
			// The first pass records set ids until the first duplicate: for
			// ["a.x","b.y","a.z","c.w","b.v"] it stops at index 2.
			for (int i = 0, n = categoryIds.Length; i < n && dupIndex == -1; i++)
			{
				string categorySetId = GetCategorySetId(categoryIds[i]);
				if (categorySetId != null && Array.IndexOf(categorySetIds, categorySetId) >= 0)
					dupIndex = i;
				else
					categorySetIds[i] = categorySetId;
			}
			
			if (dupIndex == -1)
				return categoryIds;
			
			ArrayList list = new ArrayList(categoryIds.Length);
			for (int i = 0; i < dupIndex; i++)
				list.Add(categoryIds[i]);
			// The second pass continues from past the duplicate, still recording set ids, so the
			// example yields ["a.x","b.y","c.w"].
			for (int i = dupIndex + 1, n = categoryIds.Length; i < n; i++)
			{
				string categorySetId = GetCategorySetId(categoryIds[i]);
				if (categorySetId == null || Array.IndexOf(categorySetIds, categorySetId) < 0)
				{
					categorySetIds[i] = categorySetId;
					list.Add(categoryIds[i]);
				}
			}
			return (string[])list.ToArray(typeof(string));
		}
		
		public bool HasCategoryId(object target, string categoryId)
		{
			return Array.IndexOf(GetCategoryIds(target), categoryId) >= 0;
		}
		
		/// <summary>
		/// The cached array is returned as is, so the add and remove methods build new arrays
		/// rather than editing it.
		/// </summary>
		public string[] GetCategoryIds(object target)
		{
			string[] result = EmptyStrings;
			ISessionPropertiesHolder sph = target as ISessionPropertiesHolder;
			if (sph != null)
			{
				string[] ids = sph.GetSessionProperty(CategoryIdsSessionProperty) as string[];
				if (ids != null)
					return ids;
			}
			IGraphicalObjectAttr goAttr = target as IGraphicalObjectAttr;
			if (goAttr != null)
			{
				result = goAttr.Categories;
			}
			else
			{
				IPersistentPropertiesHolder pph = target as IPersistentPropertiesHolder;
				if (pph != null)
				{
					// Split keeps empty entries, so "a.x;;b.y" yields an empty id between the two.
					string categories = pph.GetPersistentProperty(CategoriesPersistentProperty, string.Empty).Trim();
					if (categories != string.Empty)
						result = categories.Split(CategoryIdsSeparatorArray);
				}
			}
			if (sph != null)
				sph.SetSessionProperty(CategoryIdsSessionProperty, result.Length > 0? result : null);
			return result;
		}
		
		/// <summary>
		/// Null becomes empty and duplicate sets are purged before anything is stored; the ids
		/// cache is replaced and the Category cache is cleared so GetCategories rebuilds from ids.
		/// </summary>
		public void SetCategoryIds(object target, string[] categoryIds)
		{
			if (categoryIds == null)
				categoryIds = EmptyStrings;
			categoryIds = PurgeDuplicateCategorySets(categoryIds);
			ISessionPropertiesHolder sph = target as ISessionPropertiesHolder;
			if (sph != null)
			{
				sph.SetSessionProperty(CategoryIdsSessionProperty, categoryIds);
				sph.SetSessionProperty(CategoriesSessionProperty, null);
			}
			IGraphicalObjectAttr goAttr = target as IGraphicalObjectAttr;
			if (goAttr != null)
			{
				goAttr.Categories = categoryIds;
			}
			else
			{
				IPersistentPropertiesHolder pph = target as IPersistentPropertiesHolder;
				if (pph != null)
				{
					string categories = string.Join(CategoryIdsSeparatorString, categoryIds);
					// An empty list is written as a null property value rather than an empty
					// string.
					pph.SetPersistentProperty(CategoriesPersistentProperty, categories == string.Empty? null : categories);
				}
			}
			FireChanged(target);
		}
		
		/// <summary>
		/// A target holds at most one category per set: adding "a.z" to ["a.x","b.y"] removes
		/// "a.x", then the recursive call appends, giving ["b.y","a.z"] with two SetCategoryIds
		/// calls and two change notifications.
		/// </summary>
		public void AddCategoryId(object target, string categoryId)
		{
			string[] categoryIds = GetCategoryIds(target);
			if (Array.IndexOf(categoryIds, categoryId) < 0)
			{
				// Test for duplication of CategorySet ids
				int idx = IndexOfCategorySet(categoryIds, GetCategorySetId(categoryId));
				if (idx >= 0)
				{
					RemoveCategoryId(target, categoryIds[idx]);
					AddCategoryId(target, categoryId);
				}
				else
				{
					int oldLen = categoryIds.Length;
					string[] newCategoryIds = new string[oldLen + 1];
					Array.Copy(categoryIds, newCategoryIds, oldLen);
					newCategoryIds[oldLen] = categoryId;
					SetCategoryIds(target, newCategoryIds);
				}
			}
		}
		
		/// <summary>
		/// Removes only the first exact match: removing "b.y" from ["a.x","b.y","c.w"] copies
		/// "a.x", then shifts "c.w" into slot 1.
		/// </summary>
		public void RemoveCategoryId(object target, string categoryId)
		{
			string[] categoryIds = GetCategoryIds(target);
			int idx = Array.IndexOf(categoryIds, categoryId);
			if (idx >= 0)
			{
				int oldLen = categoryIds.Length;
				int newLen = oldLen - 1;
				string[] newCategoryIds = newLen == 0? EmptyStrings : new string[newLen];
				if (idx > 0)
					Array.Copy(categoryIds, newCategoryIds, idx);
				if (newLen > idx)
					Array.Copy(categoryIds, idx + 1, newCategoryIds, idx, newLen - idx);
				SetCategoryIds(target, newCategoryIds);
			}
		}
		
		/// <summary>
		/// A cached Category[] is used only if every entry's set is still this manager's set with
		/// that id and still returns the same category object; otherwise the array is rebuilt from
		/// ids and not stored back.
		/// </summary>
		public Category[] GetCategories(object target)
		{
			ISessionPropertiesHolder sph = target as ISessionPropertiesHolder;
			if (sph != null)
			{
				Category[] categories = sph.GetSessionProperty(CategoriesSessionProperty) as Category[];
				if (categories != null)
				{
					bool invalid = false;
					for (int i = categories.Length - 1; i >= 0; i--)
					{
						Category category = categories[i];
						CategorySet categorySet = category.CategorySet;
						if (categorySet == null || GetCategorySet(categorySet.Id) != categorySet || categorySet.GetCategory(category.Id) != category)
						   invalid = true;
					}
					if (!invalid)
					   return categories;
				}
			}
			
			string[] categoryIds = GetCategoryIds(target);
			if (categoryIds.Length == 0)
				return EmptyCategories;
			ArrayList list = new ArrayList(categoryIds.Length);
			for (int i = 0, n = categoryIds.Length; i < n; i++)
			{
				// Ids that no longer resolve are skipped, so the result can be shorter than the id
				// list.
				Category category = GetCategory(categoryIds[i]);
				if (category != null)
					list.Add(category);
			}
			
			return list.Count == 0? EmptyCategories : (Category[])list.ToArray(typeof(Category));
		}
		
		public bool HasCategory(object target, Category category)
		{
			// A category outside any set cannot be matched and yields false.
			CategorySet categorySet = category.CategorySet;
			if (categorySet == null) return false;
			string categoryId = categorySet.Id + CategorySetIdSeparator + category.Id;
			return HasCategoryId(target, categoryId);
		}
		
		/// <summary>
		/// Only categories whose set is this manager's set with that id, and which that set
		/// resolves by id, are kept; with three categories and one from a foreign set, the array is
		/// trimmed to two ids.
		/// </summary>
		public void SetCategories(object target, Category[] categories)
		{
			string[] ids = EmptyStrings;
			if (categories != null && categories.Length > 0)
			{
				ids = new string[categories.Length];
				int j = 0;
				for (int i = 0, n = categories.Length; i < n; i++)
				{
					Category category = categories[i];
					CategorySet categorySet = category.CategorySet;
					if (categorySet != null && GetCategorySet(categorySet.Id) == categorySet
						&& categorySet.GetCategory(category.Id) != null)
						ids[j++] = categorySet.Id + CategorySetIdSeparator + category.Id;
				}
				if (j < ids.Length)
				{
					string[] newIds = new string[j];
					Array.Copy(ids, newIds, j);
					ids = newIds;
				}
			}
			SetCategoryIds(target, ids);
		}
		
		/// <summary>
		/// Throws ArgumentException for a null category, a set not registered here, or a category
		/// its set does not resolve; otherwise adds through AddCategoryId, replacing any category
		/// of the same set.
		/// </summary>
		public void AddCategory(object target, Category category)
		{
			CategorySet categorySet = category == null? null : category.CategorySet;
			if(categorySet == null || GetCategorySet(categorySet.Id) != categorySet)
			{
				throw new ArgumentException(CategoriesPlugin.Message.Format("Error.CategSetNotFound",
					categorySet == null? "null" : categorySet.Id), "category");
			}
			if (category != null && categorySet.GetCategory(category.Id) == null)
			{
				throw new ArgumentException(CategoriesPlugin.Message.Format("Error.CategNotFound",
					categorySet == null? "null" : categorySet.Id), "category");
			}
			
			AddCategoryId(target, categorySet.Id + CategorySetIdSeparator + category.Id);
		}
		
		/// <summary>
		/// Same checks as AddCategory; a valid category the target does not carry is a silent
		/// no-op.
		/// </summary>
		public void RemoveCategory(object target, Category category)
		{
			CategorySet categorySet = category == null? null : category.CategorySet;
			if(categorySet == null || GetCategorySet(categorySet.Id) != categorySet)
			{
				throw new ArgumentException(CategoriesPlugin.Message.Format("Error.CategSetNotFound",
					categorySet == null? "null" : categorySet.Id), "category");
			}
			if (category != null && categorySet.GetCategory(category.Id) == null)
			{
				throw new ArgumentException(CategoriesPlugin.Message.Format("Error.CategNotFound",
					categorySet == null? "null" : categorySet.Id), "category");
			}
			
			RemoveCategoryId(target, categorySet.Id + CategorySetIdSeparator + category.Id);
		}
		#endregion Attributes & Categories persistence
		
		#region CategorySets events
		/// <summary>
		/// Any change inside a set marks the whole manager modified.
		/// </summary>
		private void CategorySet_Modified(object sender, EventArgs e)
		{
			OnModified();
		}
		#endregion CategorySets events
		
		#region Input/output operations
		/// <summary>
		/// IsDirty is cleared only when the reader returns; reader exceptions propagate.
		/// </summary>
		public void Read(string fileName, IProgressMonitor monitor)
		{
			CategoriesReader reader = new CategoriesReader(this);
			reader.Read(fileName, monitor);
			IsDirty = false;
		}
		
		/// <summary>
		/// IsDirty is cleared only when the writer returns; writer exceptions propagate.
		/// </summary>
		public void Write(string fileName, IProgressMonitor monitor)
		{
			CategoriesWriter writer = new CategoriesWriter(this);
			writer.Write(fileName, monitor);
			IsDirty = false;
		}
		#endregion Input/output operations
		
		#region Validation
		/// <summary>
		/// A '.' is rejected because full ids split at the first '.': a set id "a.b" would make
		/// "a.b.c" resolve to set "a".
		/// </summary>
		public static IStatus ValidateCategorySetId(string id)
		{
			int index = id.IndexOfAny(new char[] {'.'});
			if (index >= 0)
			{
				string message = CategoriesPlugin.Message.Format("Validate.CategSetId", id);
				return new Status(StatusSeverities.Error, "LANRITEC.Core.Categories", 0, message, null);
			}
			else
				return Status.OK;
		}
		
		/// <summary>
		/// Rejects any '.' with an Error status under the same rule; otherwise returns Status.OK.
		/// </summary>
		public static IStatus ValidateCategoryAttributeId(string id)
		{
			int index = id.IndexOfAny(new char[] {'.'});
			if (index >= 0)
			{
				string message = CategoriesPlugin.Message.Format("Validate.CategAttrId", id);
				return new Status(StatusSeverities.Error, "LANRITEC.Core.Categories", 0, message, null);
			}
			else
				return Status.OK;
		}
		
		/// <summary>
		/// Rejects any '.' in a category id; otherwise returns Status.OK.
		/// </summary>
		public static IStatus ValidateCategoryId(string id)
		{
			int index = id.IndexOfAny(new char[] {'.'});
			if (index >= 0)
			{
				string message = CategoriesPlugin.Message.Format("Validate.CategId", id);
				return new Status(StatusSeverities.Error, "LANRITEC.Core.Categories", 0, message, null);
			}
			else
				return Status.OK;
		}
		#endregion Validation
		
		#region File Monitoring
		/// <summary>
		/// Watching applies only to project managers whose file is the project's current default.
		/// The old watcher is always disposed first, so a new one is built on each call. The filter
		/// is Name plus FileExtension, so Name carries no extension. One call at a time: a new
		/// project manager's Init on the pool thread and a default file set meet here.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected static void UpdateWatcher(CategoriesManager manager)
		{
			if (manager == null || !manager.isProjectManager) return;
			ResetWatcher(manager);
			IFile definitionFile = manager.DefinitionFile;
			if (definitionFile == null || !ProjectDefaultManager.IsDefault(definitionFile.Project, definitionFile))
				return;
			if (manager.fileWatcher == null)
			{
				manager.fileWatcher = new FileSystemWatcher();
				// Only last-write changes are reported, plus file creation through the Created
				// handler.
				manager.fileWatcher.NotifyFilter = NotifyFilters.LastWrite;
				manager.fileWatcher.Changed += new FileSystemEventHandler(manager.FileWatcher_Changed);
				manager.fileWatcher.Created += new FileSystemEventHandler(manager.FileWatcher_Changed);
			}
			if (definitionFile != null)
			{
				// The watcher watches the file's parent folder and filters on the file's own name.
				manager.fileWatcher.Path = definitionFile.ParentFolder.URI;
				manager.fileWatcher.Filter = definitionFile.Name + definitionFile.FileExtension;
			}
			manager.fileWatcher.EnableRaisingEvents = (definitionFile != null);
		}
		protected static void ResetWatcher(CategoriesManager manager)
		{
			if (manager != null && manager.fileWatcher != null)
			{
				manager.fileWatcher.Dispose();
				manager.fileWatcher = null;
			}
		}
		
		/// <summary>
		/// Runs on a timer thread; rereads the whole file and then raises Modified, which leaves
		/// IsDirty true. Exceptions are dropped, so a failed read gives no notification.
		/// </summary>
		private void FileWatcherTimerRead(object stateInfo)
		{
			IFile file = DefinitionFile;
			if (file == null)
				return;
			try
			{
				Read(file.URI, null);
				OnModified();
			}
			catch {}
		}
		
		/// <summary>
		/// Events are ignored unless this manager is still the one GetManager returns for its file;
		/// restarting the timer merges bursts, so three writes 50 ms apart cause one read 200 ms
		/// after the last.
		/// </summary>
		private void FileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			IFile definitionFile = DefinitionFile;
			if (definitionFile == null || this != GetManager(definitionFile))
				return;
			if (fileWatcherTimer == null)
				fileWatcherTimer = new System.Threading.Timer(new TimerCallback(FileWatcherTimerRead));
			fileWatcherTimer.Change(FileWatcherTimerReadDueTime, FileWatcherTimerReadPeriod);
		}
		
		/// <summary>
		/// Uses the same restartable one-shot timer as change events.
		/// </summary>
		private void FileWatcher_Renamed(object sender, RenamedEventArgs e)
		{
			IFile definitionFile = DefinitionFile;
			if (definitionFile == null || this != GetManager(definitionFile))
				return;
			if (fileWatcherTimer == null)
				fileWatcherTimer = new System.Threading.Timer(new TimerCallback(FileWatcherTimerRead));
			fileWatcherTimer.Change(FileWatcherTimerReadDueTime, FileWatcherTimerReadPeriod);
		}
		
		/// <summary>
		/// A property change on the definition file rebuilds or drops the watcher, for example when
		/// it stops being the project default.
		/// </summary>
		private void DefinitionFile_PropertyChanged(object sender, PropertyChangedArgs pca)
		{
			UpdateWatcher(this);
		}
		#endregion File Monitoring

		/// <summary>
		/// A process-model object is first replaced by the model file of its BPMN tree, or else by
		/// the file in the tree root's "OrgStructureFileManager.File" session property; the project
		/// then comes from IProjectNode or a workspace search, and the manager from the project's
		/// adapter, which may run ManagerAdapterFactory.
		/// </summary>
		public static CategoriesManager GetManager(object target)
		{
			IProject project = null;
			if (target is BPObject)
			{
				BPMNTree tree = ((BPObject)target).Tree as BPMNTree;
				if (tree != null)
				{
					target = ModelFileManager.GetFile(tree);
					target = target ?? tree.ProcessModelRoot.GetSessionProperty("OrgStructureFileManager.File") as IFile;
				}
			}
			if (target is IProjectNode)
				project = ((IProjectNode)target).Project;
			if (project == null)
				project = ResourcesPlugin.Workspace.FindProject(target);
			return project == null? null : project.GetAdapter(typeof(CategoriesManager)) as CategoriesManager;
		}
	}
}
