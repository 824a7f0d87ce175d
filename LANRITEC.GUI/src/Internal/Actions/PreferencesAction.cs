/*
 * Exposes opening the workbench preferences dialog as an action named "Preferences", with
 * localized text and description. The action is bound to one workbench, which is the default
 * instance when the parameterless constructor is used. Run shows the dialog modally over that
 * workbench.
 */
namespace LANRITEC.GUI.Internal.Actions
{
	using System;

	using LANRITEC.GUI;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Dialogs;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Workbench;

	public class PreferencesAction : LANRITEC.GUI.Actions.Action, IWorkbenchAction
	{
		#region Fields

		private IWorkbench workbench;

		#endregion

		#region Constructors / Destructor

		public PreferencesAction()
			: this(DefaultWorkbench.Instance)
		{
		}

		public PreferencesAction(IWorkbench workbench)
		{
			if (workbench == null)
				throw new ArgumentNullException("workbench");

			this.workbench = workbench;
			Identifier = "Preferences";
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Preferences.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Preferences.Description");
		}

		#endregion

		#region Methods

		public override void Run()
		{
			// Dispose clears the workbench, so a Run after Dispose returns without showing
			// anything.
			if (workbench == null)
				return;

			WorkbenchPreferencesDialog dialog = new WorkbenchPreferencesDialog();
			dialog.ShowDialog(workbench);
		}

		public void Dispose()
		{
			workbench = null;
		}
		#endregion
	}
}
