/*
 * A workbench action, labelled with an icon and resource strings from the GUI plugin, whose Run
 * schedules a RegisterJob built from null and an empty string.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;
using System;

namespace LANRITEC.GUI.Views.Registration {
	public class RegisterAction : LANRITEC.GUI.Actions.Action, LANRITEC.GUI.Internal.Actions.IWorkbenchAction {
		private IWorkbench workbench;

		/// <summary>
		/// A null workbench throws ArgumentNullException before any property is set.
		/// </summary>
		public RegisterAction(IWorkbench workbench) {
			if (workbench == null)
				throw new ArgumentNullException("workbench");

			this.workbench = workbench;
			
			Identifier = "Registration";
			
			Icon = LANRITEC.GUI.Plugin.GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Rainbow");
            Text = LANRITEC.GUI.Plugin.GUIPlugin.Plugin.GetResourceString("Actions.Register.Name");
            Description = LANRITEC.GUI.Plugin.GUIPlugin.Plugin.GetResourceString("Actions.Register.Description");
		}

		public override void Run() {
            new RegisterJob(null, string.Empty).Schedule();
		}

		/// <summary>
		/// Only clears the stored workbench reference.
		/// </summary>
		public void Dispose() {
			workbench = null;
		}
	}
}
