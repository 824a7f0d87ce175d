using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.PreferencePages
{
	/// <summary>
	/// The General page of the workbench preferences: which startup plug-ins run and where new
	/// projects go.
	/// </summary>
	public class WorkbenchGeneralPreferencePage : AbstractPreferencePage
	{
		private WorkbenchGeneralPreferencePageControl control;
		private ArrayList startups;

		public WorkbenchGeneralPreferencePage()
		{
			title = GUIPlugin.Plugin.GetResourceString("LANRITEC.GUI.Internal.Registry.WorkbenchPreferenceNode.General");
			control = new WorkbenchGeneralPreferencePageControl();
		}

		public override Control Control
		{
			get { return control; }
		}

		protected override void LoadFromPreferences()
		{
			startups = StartupRegistry.GetDescriptors();
			control.UpdateUI(startups);
			control.ProjectsLocation = Platform.DocumentsLocation.ToOSString();
		}

		protected override void SaveToPreferences()
		{
			control.UpdateFromUI(startups);
			StartupRegistry.SaveDescriptors(startups);
			string location = control.ProjectsLocation;
			// The platform reads the projects location from this runtime preference.
			if (location != null && location.Length > 0)
				RuntimePlugin.Instance.Preferences.SetValue("General", "DocumentsLocation", location);
		}

		public override void Dispose()
		{
			control.Dispose();
		}
	}
}
