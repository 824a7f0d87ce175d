using System.Windows.Forms;
using LANRITEC.GUI;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.Lua.Preferences
{
	/// <summary>
	/// Preference page of the Lua plug-in: the startup script and whether it runs when the workbench starts
	/// (read by LuaPluginStartup), in a property grid over PreferencesContainer.
	/// </summary>
	public class LuaPreferencePage : AbstractPreferencePage
	{
		/// <summary>Preference section of the plug-in, with the entries LuaPluginStartup reads.</summary>
		public const string Section = "LANRITEC.Lua.Preferences";

		private PropertyGrid grid = new PropertyGrid();
		private PreferencesContainer prefs = new PreferencesContainer();

		public LuaPreferencePage()
		{
			title = "Lua";
			grid.Dock = DockStyle.Fill;
			grid.ToolbarVisible = false;
			grid.SelectedObject = prefs;
		}

		public override Control Control
		{
			get { return grid; }
		}

		protected override void LoadFromPreferences()
		{
			prefs.DefaultScript = GUIPlugin.Workbench.Preferences.GetValue(Section, "StartupScript", "");
			prefs.RunStartupScript = GUIPlugin.Workbench.Preferences.GetValue(Section, "RunStartupScript", false);
			grid.Refresh();
		}

		protected override void SaveToPreferences()
		{
			GUIPlugin.Workbench.Preferences.SetValue(Section, "StartupScript", prefs.DefaultScript ?? "");
			GUIPlugin.Workbench.Preferences.SetValue(Section, "RunStartupScript", prefs.RunStartupScript);
		}

		public override void Dispose()
		{
			grid.Dispose();
		}
	}
}
