/*
 * Menu action that opens the About dialog modally over the workbench. Dispose drops the workbench
 * reference, so Run does nothing after it.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Actions
{
	/// <summary>
	/// Opens the About dialog (About, Authors, Version and Licence tabs).
	/// </summary>
	public class AboutAction : LANRITEC.GUI.Actions.Action, IWorkbenchAction
	{
		private IWorkbench workbench;

		public AboutAction(IWorkbench workbench)
		{
			// A null workbench is rejected here; the check in Run only covers the state after
			// Dispose.
			if (workbench == null)
				throw new ArgumentNullException("workbench");
			this.workbench = workbench;
			Identifier = "About";
			Text = GUIPlugin.Plugin.GetResourceString("Actions.About.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.About.Description");
		}

		public override void Run()
		{
			if (workbench == null)
				return;
			// The workbench is passed as the owner, and the dialog is disposed as soon as it
			// closes.
			using (AboutDialog dialog = new AboutDialog())
				dialog.ShowDialog(workbench);
		}

		public void Dispose()
		{
			workbench = null;
		}
	}
}
