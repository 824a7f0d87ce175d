using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI
{
	/// <summary>
	/// A Startup extension: <c>&lt;startup id name class&gt;</c> whose class implements
	/// <see cref="IStartup"/>. Whether it runs is kept in the workbench preferences, section
	/// <see cref="StartupRegistry.PreferencesSection"/>, under its id.
	/// </summary>
	public class StartupDescriptor
	{
		private IConfigurationElement element;
		private string id;
		private string name;
		private bool isChecked;

		public StartupDescriptor(IConfigurationElement element, bool isChecked)
		{
			this.element = element;
			id = element.GetAttribute("id");
			name = element.GetAttribute("name");
			if (name == null || name.Length == 0)
				name = id;
			this.isChecked = isChecked;
		}

		public string ID
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Whether the startup runs when the workbench opens.
		/// </summary>
		public bool IsChecked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		public IConfigurationElement ConfigurationElement
		{
			get { return element; }
		}

		/// <summary>
		/// Creates the IStartup object through its plug-in.
		/// </summary>
		public IStartup CreateStartup()
		{
			return GUIPlugin.CreateObject(element, "class") as IStartup;
		}
	}

	/// <summary>
	/// Reads the Startup extensions and runs the enabled ones after the workbench has opened.
	/// </summary>
	public class StartupRegistry
	{
		/// <summary>
		/// Preferences section that holds the on/off switch of each startup, keyed by its id.
		/// </summary>
		public const string PreferencesSection = "LANRITEC.GUI.Workbench.General.Preferences";

		private StartupRegistry()
		{
		}

		/// <summary>
		/// The declared startups, with their switches read from the workbench preferences.
		/// </summary>
		public static ArrayList GetDescriptors()
		{
			ArrayList result = new ArrayList();
			IExtensionPoint point = Platform.PluginRegistry.GetExtensionPoint(GUIPlugin.Identifier + "." + GUIPlugin.extStartup);
			if (point == null)
				return result;
			IPreferences prefs = GUIPlugin.Workbench.Preferences;
			foreach (IConfigurationElement element in point.GetConfigurations())
			{
				string id = element.GetAttribute("id");
				if (id == null || id.Length == 0)
					continue;
				result.Add(new StartupDescriptor(element, prefs.GetValue(PreferencesSection, id, true)));
			}
			return result;
		}

		/// <summary>
		/// Stores the switches of the descriptors in the workbench preferences.
		/// </summary>
		public static void SaveDescriptors(ArrayList descriptors)
		{
			IPreferences prefs = GUIPlugin.Workbench.Preferences;
			foreach (StartupDescriptor descriptor in descriptors)
				prefs.SetValue(PreferencesSection, descriptor.ID, descriptor.IsChecked);
		}

		/// <summary>
		/// Runs every enabled startup; a failing one is logged and the others still run.
		/// </summary>
		public static void StartPlugins()
		{
			foreach (StartupDescriptor descriptor in GetDescriptors())
			{
				if (!descriptor.IsChecked)
					continue;
				try
				{
					IStartup startup = descriptor.CreateStartup();
					if (startup != null)
						startup.RunAtStartup();
				}
				catch (Exception e)
				{
					GUIPlugin.Log(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0,
						"Startup failed: " + descriptor.ID, e));
				}
			}
		}
	}
}
