/*
 * Reads the plugin registry's entries under a given extension point and turns them into an ordered
 * list of contributions that are applied to a metrics manager later. ReadContributions resets the
 * shared state and starts the registry read, and the registry reader calls ReadElement back for
 * each element. A matching contribution element becomes a BasicContribution, and its category and
 * property children are added to it while it is the current one. Contribute must run after
 * ReadContributions, and it does nothing if no element matched. Each contribution then places its
 * items into the manager's menu tree, creating missing group markers, including "Additions",
 * before appending to them.
 */
using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Internal.Registry;

namespace LANRITEC.Metrics {

	/// <summary>
	/// Reads the registry for a specified extension point and creates the appropriate
	/// ContributionProperty objects
	///  </summary>
	internal abstract class ContributionPropertyBuilder : RegistryReader {
		/* tags used to specify registry property */
		public const string tagProperty = "property";
		public const string tagCategory = "category";
		public const string tagGroup = "group";
		public const string tagVisibility = "visible";
		public const string attType = "type";
		public const string attId = "id";
		public const string attName = "name";
		public const string attValue = "value";
		public const string attDescription = "path";
		public const string attClass = "class";
		public const string attGroup = "group";
		public const string attTargetId = "target-id";

		/// <summary>
		/// A null target id accepts every contribution element; otherwise only elements whose
		/// target-id attribute equals it are kept.
		/// </summary>
		protected string targetId;
		protected string targetContributionTag;
		/// <summary>
		/// The contribution being filled while one element's children are read; it is null between
		/// elements.
		/// </summary>
		protected BasicContribution contribution;
		/** Cache read from properties. <code>null</code> indicates
		 * we have not attempted to read yet. */
		protected ArrayList cache;

		/// <summary>
		/// Called once per property child element to build the object stored in the current
		/// contribution.
		/// </summary>
		protected abstract MetricsProperty CreateProperty(IConfigurationElement element);

		/// <summary>
		/// Applies the cached contributions in registry read order.
		/// </summary>
		public void Contribute(IMetricsManager metricsManager) {		
			if (cache == null) return;
			for (int i = 0; i < cache.Count; i++) {
				BasicContribution basicContribution = cache[i] as BasicContribution;
				basicContribution.Contribute(metricsManager);
			}
		}

		protected virtual BasicContribution CreateContribution() {
			return new BasicContribution();
		}

		/// <summary>
		/// Clears the earlier results so each read starts fresh; ReadRegistry drives the
		/// ReadElement callbacks.
		/// </summary>
		protected void ReadContributions(string id, string tag, string extensionPoint) {
			cache = null;
			contribution = null;
			targetId = id;
			targetContributionTag = tag;
			ReadRegistry(Platform.PluginRegistry, "LANRITEC.Metrics", extensionPoint);
		}

		/// <summary>
		/// A missing attribute gives "???" rather than null, so the element only matches a target
		/// id of "???".
		/// </summary>
		protected string GetTargetID(IConfigurationElement element) {
			string targetId = element.GetAttribute(attTargetId);
			return targetId != null ? targetId : "???";
		}	

		/// <summary>
		/// Returns true for tags it handles and false for any other tag.
		/// </summary>
		protected override bool ReadElement(IConfigurationElement element) {			
			String name = element.Name;
			if (name.Equals(targetContributionTag)) {
				if (targetId != null) { // verify that the node is for the target
					String targetID = GetTargetID(element);
					// Returning true marks the element as handled while adding nothing for it.
					if (targetID == null || !targetID.Equals(targetId)) return true; 
				}	
				// The contribution is set before ReadElementChildren so that nested category and
				// property elements are added to it, and it is cleared afterwards.
				this.contribution = CreateContribution();
				ReadElementChildren(element);
				if (this.cache == null) this.cache = new ArrayList();
				this.cache.Add(this.contribution); // preserve insertion order
				this.contribution = null;
				return true;
			} else if (name.Equals(tagCategory)) {
				this.contribution.AddCategory(element);
				return true;
			} else if (name.Equals(tagProperty)) {
				this.contribution.AddProperty(CreateProperty(element));
				return true;
			}			
			return false;
		}

		/// <summary>
		/// A class to encapsulate basic changes
		/// </summary>			
		protected internal class BasicContribution {	
			protected internal ArrayList categories;
			protected internal ArrayList properties;

			public BasicContribution() {
			}

			public void AddCategory(IConfigurationElement element) {
				if (this.categories == null) this.categories = new ArrayList();
				this.categories.Add(element);
			}

			public void AddProperty(MetricsProperty element) {
				if (this.properties == null) this.properties = new ArrayList();
				this.properties.Add(element);
			}

			/** Apply the contribution object. */
			public virtual void Contribute(IMetricsManager metricsManager) {
				if (this.properties != null && metricsManager != null) {
					for (int i = 0; i < this.properties.Count; i++) {
						IConfigurationElement myConfigElement = (IConfigurationElement)properties[i];
						ContributeMetrics(myConfigElement, metricsManager);
					}
				}							
			}

			/// <summary>
			/// Places one item under the group named by its group attribute. For example, "a/b/c"
			/// gives group path "a/b" and group name "c", while "c" gives no path and group "c". A
			/// null or empty name falls back to "Additions".
			/// </summary>
			internal virtual void ContributeMetrics(IConfigurationElement configElement, IMetricsManager mng) {
				string identifier = configElement.GetAttribute(attId);				
				string label = configElement.GetAttribute(attName);
				string groupPath = configElement.GetAttribute(attGroup);
				if (label == null) {
					MetricsPlugin.Log("Invalid Property Extension (label == null): " + identifier);
					return;
				}
				string groupName = null;
				if (groupPath != null) {
					int separator = groupPath.LastIndexOf("/");
					if (separator != -1) {
						groupName = groupPath.Substring(separator + 1);
						groupPath = groupPath.Substring(0, separator);
					} else {
						groupName = groupPath;
						groupPath = null;
					}
				}
				IMetricsManager parentMenu = mng;
				if (groupPath != null) {
					// A group path that resolves to no menu logs the identifier and stops.
					parentMenu = mng.FindMenuUsingPath(groupPath);
					if (parentMenu == null) {
						MetricsPlugin.Log("Invalid Property Extension (System.IO.Path is invalid): " + identifier);
						return;
					}
				}
				if (groupName == null || groupName == String.Empty)
					groupName = "Additions";
				IContributionPropertyItem groupMarker = parentMenu.Find(groupName);
				if (groupMarker == null) {
					this.AddGroup(parentMenu, groupName, true);
				}				
				// A manager for this identifier is created and appended only if none exists yet.
				// It is then looked up again to confirm that it can be reached.
				IMetricsManager newManager = parentMenu.FindMenuUsingPath(identifier);
				if (newManager == null) {
					newManager = new MetricsManager(identifier, label);
					this.AppendToGroup(parentMenu, groupName, newManager);
				}
				newManager = parentMenu.FindMenuUsingPath(identifier);
				if (newManager == null) {
					MetricsPlugin.Log("Could not find new metrics manager: " + identifier);
					return;
				}

				// Only children with the group tag are used; they become group markers inside the
				// new manager.
				IConfigurationElement[] contents = configElement.Children;
				for (int i = 0; i < contents.Length; i++) {
					String nodeName = contents[i].Name;
					if (nodeName.Equals(tagGroup)) {
						ContributeGroup(newManager, contents[i]);
					}
				}
				
				// If no group by the name of "Additions" exist (in menu), add one
				IContributionPropertyItem item = newManager.Find("Additions");
			if (item == null) newManager.Add(new GroupMarkerPropertyItem("Additions"));
			}

			/// <summary>
			/// Adds a property under its own menu path and group and does nothing when both are
			/// null. An empty group name means "Additions".
			/// </summary>
			internal virtual void ContributeMenuProperty(MetricsProperty metricsProperty, IMetricsManager metricsManager) {
				String menuPath = metricsProperty.MenuPath;
				String menuGroup = metricsProperty.MenuGroup;
				if (menuPath == null && menuGroup == null) return;
				IMetricsManager mng = metricsManager;
				if (menuPath != null) {
					mng = mng.FindMenuUsingPath(menuPath);
					if (mng == null) {
						MetricsPlugin.Log("Invalid Property Extension (System.IO.Path is invalid): " + metricsProperty.Identifier);
						return;
					}
			}
				if (menuGroup == String.Empty)  
					menuGroup = "Additions";
				IContributionPropertyItem groupMarker = mng.Find(menuGroup);
				if (groupMarker == null)
					this.AddGroup(mng, menuGroup, true);
				try {
					this.AppendToGroup(mng, menuGroup, metricsProperty);					
				} catch (ArgumentException) {
					MetricsPlugin.Log("Invalid Property Extension (Group is missing): " + metricsProperty.Identifier);
				}
			}

			/// <summary>
			/// Adds a marker only for a non-empty id that the manager does not already hold.
			/// </summary>
			protected virtual void ContributeGroup(IMetricsManager metricsManager, IConfigurationElement element) {
				string groupId = element.GetAttribute(attId);
				if (groupId == null || groupId == String.Empty) return;
				IContributionPropertyItem item = metricsManager.Find(groupId);
				if (item != null) return;
				InsertMetricsGroup(metricsManager, new GroupMarkerPropertyItem(groupId));
			}

			protected virtual void InsertMetricsGroup(IMetricsManager metricsManager, GroupMarkerPropertyItem group) {
				metricsManager.Add(group);
			}

			protected virtual void AppendToGroup(IContributionPropertyManager mgr, string refId, MetricsProperty metricsProperty) {
				this.AppendToGroup(mgr, refId, new PropertyItem(metricsProperty));
			}

			/// <summary>
			/// Items are matched by identifier, so a repeated contribution does not add a second
			/// copy.
			/// </summary>
			protected virtual void AppendToGroup(IContributionPropertyManager mgr, string refId, IContributionPropertyItem item) {
				// If element already exists, then don't add it
				if (mgr.Find(item.Identifier) == null)
					mgr.AppendToGroup(refId, item);
			}

			/// <summary>
			/// The flag is passed to the group marker with the group name.
			/// </summary>
			protected virtual void AddGroup(IContributionPropertyManager mgr, string name, bool sep) {
				mgr.Add(new GroupMarkerPropertyItem(name, sep));
			}
		}
	}
}
