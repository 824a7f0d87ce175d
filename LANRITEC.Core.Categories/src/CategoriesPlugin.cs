using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Categories
{
	/// <summary>
	/// The categories plug-in. On startup it registers the adapter factories that give a project
	/// its <see cref="CategoriesManager"/> and any target its <see cref="CategoriesAdapter"/>.
	/// </summary>
	public sealed class CategoriesPlugin : Plugin
	{
		/// <summary>
		/// The plug-in identifier.
		/// </summary>
		public const string PluginId = "LANRITEC.Core.Categories";

		public const string MessageBaseName = PluginId + ".Messages";

		private static CategoriesPlugin instance = null;
		private CategoriesManager.ManagerAdapterFactory managerAdapterFactory;
		private CategoriesManager.CategoriesAdapterFactory categoriesAdapterFactory;

		public CategoriesPlugin()
		{
			if (instance == null)
				instance = this;
		}

		/// <summary>
		/// Gets the instance of this plug-in.
		/// </summary>
		public static CategoriesPlugin Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Gets the message resource manager of this plug-in.
		/// </summary>
		public static MessageResourceManager Message
		{
			get { return instance.MessageManager; }
		}

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
			managerAdapterFactory = new CategoriesManager.ManagerAdapterFactory();
			Platform.AdapterManager.RegisterAdapters(managerAdapterFactory, typeof(IProject));
			categoriesAdapterFactory = new CategoriesManager.CategoriesAdapterFactory();
			Platform.AdapterManager.RegisterAdapters(categoriesAdapterFactory, typeof(IGraphicalObjectAttr));
			Platform.AdapterManager.RegisterAdapters(categoriesAdapterFactory, typeof(IPersistentPropertiesHolder));
		}

		public override void Shutdown()
		{
			Platform.AdapterManager.UnregisterAdapters(categoriesAdapterFactory);
			Platform.AdapterManager.UnregisterAdapters(managerAdapterFactory);
			base.Shutdown();
		}

		/// <summary>
		/// Logs the status to the plug-in's log.
		/// </summary>
		public static void Log(IStatus status)
		{
			((Plugin)instance).Log(status);
		}
	}
}
