using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Model;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Contributes actions and menus to the context menu of objects of one type.
	/// </summary>
	public interface IObjectActionContributor
	{
		bool IsApplicableTo(object obj);
		bool ContributeObjectActions(IWorkbenchPart part, IMenuManager menu, ISelection selection, ArrayList actionIdOverrides);
		bool ContributeObjectMenus(IMenuManager menu, ISelection selection);
		void ContributeObjectActionIdOverrides(ArrayList actionIdOverrides);
	}

	/// <summary>
	/// Reads the <c>&lt;objectContribution objectClass="Full.Type.Name"&gt;</c> elements of the
	/// PopupMenus extensions and registers a contributor for each under its object class.
	/// </summary>
	internal class ObjectActionContributorReader : RegistryReader
	{
		private const string tagObjectContribution = "objectContribution";
		private const string attObjectClass = "objectClass";
		private ObjectActionContributorManager manager;

		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name != tagObjectContribution)
				return false;
			string objectClass = element.GetAttribute(attObjectClass);
			if (objectClass == null || objectClass.Length == 0)
			{
				LogMissingAttribute(element, attObjectClass);
				return true;
			}
			manager.RegisterContributor(new ObjectActionContributor(element), objectClass);
			return true;
		}

		public void ReadPopupContributors(ObjectActionContributorManager manager)
		{
			this.manager = manager;
			ReadRegistry(Platform.PluginRegistry, GUIPlugin.Identifier, GUIPlugin.extPopupMenus);
		}
	}

	/// <summary>
	/// Registers the workbench adapters of the GUI plug-in: any adaptable object that has a tree
	/// adapter gets a workbench adapter built on it.
	/// </summary>
	public class WorkbenchAdapterFactory : IAdapterFactory
	{
		private static readonly Type[] AdapterList = new Type[] { typeof(IWorkbenchAdapter) };

		public void RegisterAdapters()
		{
			Platform.AdapterManager.RegisterAdapters(this, typeof(IAdaptable));
		}

		public void UnregisterAdapters()
		{
			Platform.AdapterManager.UnregisterAdapters(this, typeof(IAdaptable));
		}

		public Type[] GetAdapterList()
		{
			return AdapterList;
		}

		public object GetAdapter(object adaptableObject, Type adapterType)
		{
			if (adapterType != typeof(IWorkbenchAdapter))
				return null;
			IAdaptable adaptable = adaptableObject as IAdaptable;
			if (adaptable == null)
				return null;
			IDelayedTreeAdapter tree = adaptable.GetAdapter(typeof(IDelayedTreeAdapter)) as IDelayedTreeAdapter;
			return tree == null ? null : new WorkbenchAdapter(tree);
		}
	}
}
