/*
 * Tree node for a preference category that lazily creates its preference page from a plugin name
 * and class name and caches it.
 */
using System;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;
using System.Windows.Forms;

namespace LANRITEC.GUI.Internal.Registry
{
	class WorkbenchPreferenceNode : TreeNode
	{
		protected IWorkbenchPreferencePage page = null;
		protected String id = "";
		protected String pageClass = "";
		protected String pagePlugin = "";
		protected String category = "";

		/// <summary>
		/// With pageClass and pagePlugin empty, GetPreferencePage never creates a page for this
		/// node.
		/// </summary>
		public WorkbenchPreferenceNode(String category, String id, String label)
			: this(category, id, label, "", "")
		{

		}

		public WorkbenchPreferenceNode(String category, String id, String label, String pageClass, String pagePlugin)
			: base(label)
		{
			this.category = category;
			Text = label;
			this.id = id;
			this.pageClass = pageClass;
			this.pagePlugin = pagePlugin;
		}

		public IWorkbenchPreferencePage GetPreferencePage(Boolean bCreate, IPreferencePageContainer container)
		{
			// A page is created only when asked, and only while none is cached; if creation yields
			// null, the next call with bCreate tries again.
			if (bCreate && page == null && pageClass != String.Empty && pagePlugin != String.Empty)
			{
				try
				{
					page = GUIPlugin.CreateObject(pagePlugin, pageClass) as IWorkbenchPreferencePage;
					if (page != null)
					{
						page.Init(DefaultWorkbench.Instance);
						page.Container = container;
					}
				}
				catch (Exception ex)
				{
					// The error is logged rather than rethrown, so callers must handle a null
					// result.
					GUIPlugin.Log(ex.Message);
				}
			}
			return page;
		}

		public String Category
		{
			get { return category; }
		}

		public String ID
		{
			get { return id; }
		}
	}
}
