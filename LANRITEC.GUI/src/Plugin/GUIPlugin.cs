/*
 * Acts as the GUI plugin's entry point. The first constructed instance becomes a process-wide
 * singleton reached through static members, which create objects from other plugins, write log
 * entries and expose the workbench. Registries for views, dialogs, wizards, editors, object
 * factories, decorators and images are built lazily on first request and then cached in fields.
 * The view, dialog, wizard and image registries are filled by reading the platform plugin
 * registry. Startup registers adapters that Shutdown later unregisters, so Startup must run before
 * Shutdown.
 */
using System;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Internal.Decorators;
using LANRITEC.Util;

namespace LANRITEC.GUI.Plugin
{
	public sealed class GUIPlugin : Core.Runtime.Plugin
	{
		/// <summary>
		/// Identifier and pluginId hold the same value; Identifier is the plugin id used in the
		/// statuses this class logs and throws.
		/// </summary>
		public const string Identifier = "LANRITEC.GUI";
		public const string pluginId = "LANRITEC.GUI";
		public const string extViews = "Views";
		public const string extEditors = "Editors";
		public const string extStartup = "Startup";
		public const string extActionSets = "ActionSets";
		public const string extActionSetPartAssociation = "ActionSetPartAssociations";
		public const string extEditorActions = "EditorActions";
		public const string extViewActions = "ViewActions";
		public const string extPopupMenus = "PopupMenus";
		public const string extWorkbenchPreferences = "Preferences";
		public const string extObjectFactories = "ObjectFactories";
		public const string extDecorators = "Decorators";
		public const string extDialogs = "Dialogs";
		public const string extWizards = "Wizards";
		public const string extImageRegistry = "ImageRegistry";

		private ActionSetRegistry actionSetRegistry;
		private ViewRegistry viewRegistry = null;
		private DialogRegistry dialogRegistry = null;
		private LANRITEC.GUI.Internal.Registry.EditorRegistry editorRegistry = null;
		private LANRITEC.GUI.Internal.Registry.WizardRegistry wizardRegistry = null;
		private ObjectFactoryRegistry factoryRegistry = null;
		private DecoratorManager decoratorManager;

		public LANRITEC.GUI.Internal.WorkbenchAdapterFactory AdapterFactory;

		private Hashtable imageRegistries = null;

		// singleton
		public const string MessageBaseName = "Main";
		/// <summary>
		/// Null until a GUIPlugin has been constructed, which Instance asserts against.
		/// </summary>
		private static GUIPlugin instance = null;
		public GUIPlugin()
		{
			// Only the first instance is kept, so a later construction does not replace it.
			if (instance == null)
				instance = this;
		}

		public static GUIPlugin Instance
		{
			get
			{
				Assert.IsNotNull(instance, "GUIPlugin should be initialized when calling Instance.");
				return instance;
			}
		}
		
		public static GUIPlugin Plugin
		{
			get
			{
				return Instance;
			}
		}

		public static MessageResourceManager Message
		{
			get
			{
				return GUIPlugin.Instance.MessageManager;
			}
		}

		/// <summary>
		/// Resolves the plugin by id through Platform and delegates construction of className with
		/// args to it. An empty id or class name is rejected like null, and an unknown id raises a
		/// CoreException naming that id.
		/// </summary>
		public static object CreateObject(string pluginId, string className, object[] args)
		{
			// Disposed in the finally block, so it is released whether creation succeeds or
			// throws.
			WaitOperation wo = new WaitOperation();
			try
			{
				if (pluginId == null || pluginId == string.Empty)
				{
					throw new ArgumentNullException("pluginId");
				}
				if (className == null || className == string.Empty)
				{
					throw new ArgumentNullException("className");
				}
				Core.Runtime.Plugin plugin = Platform.GetPlugin(pluginId);
				if (plugin == null)
				{
					throw new CoreException(new Status(StatusSeverities.Error, pluginId, 0, "No such plugin (id): " + pluginId, null));
				}
				return plugin.CreateObject(className, args);
			}
			finally
			{
				wo.Dispose();
			}
		}
		
		/// <summary>
		/// Makes the same checks as the overload above, but asks the plugin for the class without
		/// constructor arguments.
		/// </summary>
		public static object CreateObject(string pluginId, string className)
		{
			WaitOperation wo = new WaitOperation();
			try
			{
				if (pluginId == null || pluginId == string.Empty)
				{
					throw new ArgumentNullException("pluginId");
				}
				if (className == null || className == string.Empty)
				{
					throw new ArgumentNullException("className");
				}
				Core.Runtime.Plugin plugin = Platform.GetPlugin(pluginId);
				if (plugin == null)
				{
					throw new CoreException(new Status(StatusSeverities.Error, pluginId, 0, "No such plugin (id): " + pluginId, null));
				}
				return plugin.CreateObject(className);
			}
			finally
			{
				wo.Dispose();
			}
		}

		/// <summary>
		/// Reads the class name from the attribute named by classAttribute and creates that class
		/// through the plugin that declared the extension. Any exception during creation is
		/// rethrown as a CoreException with the original as inner exception.
		/// </summary>
		public static object CreateObject(IConfigurationElement element, string classAttribute, object[] args)
		{
			WaitOperation wo = new WaitOperation();
			try
			{
				IPluginDescriptor descriptor = element.Extension.PluginDescriptor;
				string className = element.GetAttribute(classAttribute);
				if (className == null || className == string.Empty)
				{
					// A missing or empty attribute is reported with the element's name and the
					// declaring plugin's id.
					throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0, "Invalid extension (missing name): " + element.Name, null));
				}
				object result = null;
				try
				{
					return descriptor.Plugin.CreateObject(className, args);
				}
				catch (Exception e)
				{
					throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0, "Cannot create class: " + className, e));
				}
				return result;
			}
			finally
			{
				wo.Dispose();
			}
		}

		/// <summary>
		/// Argument-less variant of the overload above, with the same error wrapping.
		/// </summary>
		public static object CreateObject(IConfigurationElement element, string classAttribute)
		{
			WaitOperation wo = new WaitOperation();
			try
			{
				IPluginDescriptor descriptor = element.Extension.PluginDescriptor;
				string className = element.GetAttribute(classAttribute);
				if (className == null || className == string.Empty)
				{
					throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0, "Invalid extension (missing name): " + element.Name, null));
				}
				object result = null;
				try
				{
					result = descriptor.Plugin.CreateObject(className);
				}
				catch (Exception e)
				{
					throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0, "Cannot create class: " + className, e));
				}
				return result;
			}
			finally
			{
				wo.Dispose();
			}
		}

		/// <summary>
		/// Logs the text as an informational status under this plugin's identifier.
		/// </summary>
		public static void Log(string buffer)
		{
			Log(new Status(StatusSeverities.Info, Identifier, 0, buffer, null));
		}

		/// <summary>
		/// The cast selects the inherited instance Log, because a call through a GUIPlugin
		/// reference would bind to this static overload instead.
		/// </summary>
		public static void Log(IStatus status)
		{
			((Core.Runtime.Plugin)GUIPlugin.Instance).Log(status);
		}

		/// <summary>
		/// Wraps the single status in a MultiStatus whose message is buffer, so the text is logged
		/// as context around the status.
		/// </summary>
		public static void Log(string buffer, IStatus status)
		{
			Log(new MultiStatus(GUIPlugin.Identifier, 0, new IStatus[] {status}, buffer, null));
		}

		/// <summary>
		/// The message base name is set first so that later message and resource lookups use it.
		/// The adapter factory is kept in a field for Shutdown.
		/// </summary>
		public override void Startup()
		{
			SetMessageBaseName(MessageBaseName);

			this.AdapterFactory = new LANRITEC.GUI.Internal.WorkbenchAdapterFactory();
			this.AdapterFactory.RegisterAdapters();

			LANRITEC.GUI.Progress.ProgressManager.RegisterAdapters();
		}

		public override void Shutdown()
		{
			// Relies on Startup having set AdapterFactory; if Startup has not run, this line
			// throws a NullReferenceException.
			this.AdapterFactory.UnregisterAdapters();

			LANRITEC.GUI.Progress.ProgressManager.UnregisterAdapters();
		}

		/// <summary>
		/// Created on first call and cached. Unlike the view, dialog and wizard registries, it is
		/// not filled from the plugin registry here.
		/// </summary>
		internal ActionSetRegistry GetActionSetRegistry()
		{
			if (actionSetRegistry == null)
			{
				actionSetRegistry = new ActionSetRegistry();
			}
			return actionSetRegistry;
		}

		internal IViewRegistry GetViewRegistry()
		{
			if (viewRegistry == null)
			{
				viewRegistry = new ViewRegistry();
				// initialize it
				try
				{
					ViewRegistryReader reader = new ViewRegistryReader();
					reader.ReadViews(Platform.PluginRegistry, viewRegistry);
				}
				catch (CoreException e)
				{
					// The failure is logged, and the registry, possibly only partly filled, is
					// still cached and returned; it is not read again on later calls.
					Log("Unable to read view registry.", e.Status);
				}
			}
			return this.viewRegistry;
		}

		public IDialogRegistry GetDialogRegistry()
		{
			if (dialogRegistry == null)
			{
				dialogRegistry = new DialogRegistry();
				// initialize it
				try
				{
					DialogRegistryReader reader = new DialogRegistryReader();
					reader.ReadDialogs(Platform.PluginRegistry, dialogRegistry);
				}
				catch (CoreException e)
				{
					// Same handling as the view registry: the failure is logged and the read is
					// not retried.
					Log("Unable to read dialog registry.", e.Status);
				}
			}
			return this.dialogRegistry;
		}

		public IWizardRegistry GetWizardRegistry()
		{
			if (wizardRegistry == null)
			{
				wizardRegistry = new WizardRegistry();
				// initialize it
				try
				{
					WizardRegistryReader reader = new WizardRegistryReader();
					reader.ReadWizards(Platform.PluginRegistry, wizardRegistry);
				}
				catch (CoreException e)
				{
					// Same handling as the view registry: the failure is logged and the read is
					// not retried.
					Log("Unable to read wizard registry.", e.Status);
				}
			}
			return this.wizardRegistry;
		}

		/// <summary>
		/// Only constructed here; no reader is run for it.
		/// </summary>
		public IEditorRegistry GetEditorRegistry()
		{
			if (editorRegistry == null)
			{
				editorRegistry = new LANRITEC.GUI.Internal.Registry.EditorRegistry();
			}
			return this.editorRegistry;
		}

		/// <summary>
		/// The factory registry is created lazily, and the lookup by id is delegated to it.
		/// </summary>
		public IObjectFactory GetObjectFactory(string factoryId)
		{
			if (factoryRegistry == null)
				factoryRegistry = new ObjectFactoryRegistry();
			return factoryRegistry.GetObjectFactory(factoryId);
		}

		public DecoratorManager GetDecoratorManager()
		{
			if (decoratorManager == null)
			{
				decoratorManager = new DecoratorManager();
				// Restore runs once, when the manager is first created; later calls return the
				// same restored instance.
				decoratorManager.Restore();
			}
			return decoratorManager;
		}

		public static IWorkbench Workbench
		{
			get
			{
				// Throws a CoreException rather than returning null when no default workbench
				// exists.
				if (LANRITEC.GUI.Workbench.DefaultWorkbench.Instance == null)
					throw new CoreException(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0, "No workbench " + GUIPlugin.Identifier, null));
				return LANRITEC.GUI.Workbench.DefaultWorkbench.Instance;
			}
		}

		private void InitImageRegistry()
		{
			// The table is assigned before reading, so any AddImageRegistry call made while the
			// reader runs sees a non-null table and does not restart initialization.
			imageRegistries = new Hashtable();
			ImageRegistryReader reader = new ImageRegistryReader();
			reader.ReadImageRegistries(Platform.PluginRegistry);
		}

		public LANRITEC.GUI.Resources.ImageRegistry GetImageRegistry(string name)
		{
			if (imageRegistries == null)
				InitImageRegistry();
			// Yields null both for an unknown name and for an entry that is not an ImageRegistry.
			return imageRegistries[name] as LANRITEC.GUI.Resources.ImageRegistry;
		}

		public void AddImageRegistry(string name, LANRITEC.GUI.Resources.ImageRegistry registry)
		{
			if (imageRegistries == null)
				InitImageRegistry();
			// Assigning through the indexer replaces any registry already stored under the same
			// name instead of throwing.
			imageRegistries[name] = registry;
		}

		public void RemoveImageRegistry(string name)
		{
			// Does not trigger initialization, and removing an unknown name has no effect.
			if (imageRegistries != null)
				imageRegistries.Remove(name);
		}
	}
}
