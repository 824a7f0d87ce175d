using System;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary>
    /// Workbench action to quit the application.
    /// </summary>
    public class ExitAction : LANRITEC.GUI.Actions.Action, IWorkbenchAction
	{
        #region Constructors

        /// <summary>
        /// Creates a ExitAction instance.
        /// </summary>
		public ExitAction(IWorkbench workbench)
		{
            // A workbench is required; after Dispose it is null and Run does nothing.
            if (workbench == null) throw new ArgumentNullException("workbench");
            this.workbench = workbench;
			Identifier = "Exit";
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Exit.Name");
            Description = GUIPlugin.Plugin.GetResourceString("Actions.Exit.Description");
		}
        #endregion

        #region Methods

        /// <summary>
        /// Executes the exit action by quitting the workbench.
        /// </summary>
        public override void Run()
		{
			if (workbench == null) return;
			workbench.Quit();
		}

		/// <summary>
		/// Releases the object, must be called when the action is no longer used.
		/// Releases the reference to the workbench.
		/// </summary>
		public void Dispose()
		{
            // After this call Run no longer quits the workbench.
            workbench = null;
		}
		#endregion

        #region Fields

        IWorkbench workbench;

        #endregion
    }
}
