using System;
using System.Collections;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// The site of a part in the layout: its id and plug-in (from the manifest element that
	/// declared it), its action bars, selection provider and registered context menus.
	/// </summary>
	public class WorkbenchPartSite : IWorkbenchPartSite, IDisposable
	{
		private IWorkbenchPart part;
		private IWorkbenchLayout layout;
		private IConfigurationElement configurationElement;
		private IActionBars actionBars;
		private ISelectionProvider selectionProvider;
		private ArrayList menuExtenders;

		public WorkbenchPartSite(IWorkbenchPart part, IWorkbenchLayout layout)
		{
			this.part = part;
			this.layout = layout;
		}

		public IWorkbenchPart WorkbenchPart
		{
			get { return part; }
		}

		/// <summary>
		/// The manifest element that declared the part.
		/// </summary>
		public IConfigurationElement ConfigurationElement
		{
			get { return configurationElement; }
			set { configurationElement = value; }
		}

		public virtual string Identifier
		{
			get { return configurationElement == null ? string.Empty : configurationElement.GetAttribute("id"); }
		}

		public virtual string RegisteredName
		{
			get { return configurationElement == null ? string.Empty : configurationElement.GetAttribute("name"); }
		}

		public virtual string PluginId
		{
			get
			{
				if (configurationElement == null || configurationElement.Extension == null)
					return string.Empty;
				return configurationElement.Extension.PluginDescriptor.Identifier;
			}
		}

		public IWorkbenchLayout WorkbenchLayout
		{
			get { return layout; }
		}

		public virtual IActionBars ActionBars
		{
			get { return actionBars; }
			set { actionBars = value; }
		}

		public virtual ISelectionProvider SelectionProvider
		{
			get { return selectionProvider; }
			set { selectionProvider = value; }
		}

		public virtual IAction GetGlobalAction(string actionIdentifier)
		{
			return actionBars == null ? null : actionBars.GetGlobalActionHandler(actionIdentifier);
		}

		/// <summary>
		/// Lets plug-ins add actions to the context menu (PopupMenus extensions aimed at the menu
		/// id, and object contributions for the selection).
		/// </summary>
		public virtual void RegisterContextMenu(string menuId, MenuManager menuManager, ISelectionProvider selectionProvider)
		{
			if (menuExtenders == null)
				menuExtenders = new ArrayList(1);
			menuExtenders.Add(new PopupMenuExtender(menuId, menuManager, selectionProvider, part));
		}

		public virtual void RegisterContextMenu(MenuManager menuManager, ISelectionProvider selectionProvider)
		{
			RegisterContextMenu(Identifier, menuManager, selectionProvider);
		}

		public virtual void Dispose()
		{
			if (menuExtenders != null)
			{
				foreach (PopupMenuExtender extender in menuExtenders)
					extender.Dispose();
				menuExtenders = null;
			}
		}
	}

	/// <summary>
	/// The site of a view.
	/// </summary>
	public class ViewSite : WorkbenchPartSite, IViewSite
	{
		private IViewDescriptor viewDescriptor;

		public ViewSite(IView view, IWorkbenchLayout layout, IViewDescriptor desc) : base(view, layout)
		{
			viewDescriptor = desc;
			ConfigurationElement = desc.ConfigurationElement;
		}

		public IViewDescriptor ViewDescriptor
		{
			get { return viewDescriptor; }
		}
	}
}
