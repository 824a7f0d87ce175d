/*
 * Checks for new installers at startup at most once every 15 days, keeping the next due time in
 * workbench preferences as a DateTime binary value. When a check is due, it first pushes the
 * stored time forward. It then runs the update worker synchronously with a progress monitor that
 * reports nowhere. The installers dialog appears, on the UI thread, only when the run neither
 * throws nor reports a network error and returns at least one installer.
 */
using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.Runtime.Update;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Update
{
    public class CheckForUpdateStartup : IStartup
    {
        private const string Check4UpdatesSection = "Check4Updates";
        private const string NextCheck4UpdatesEntry = "NextCheck";
        /// How often to check for updates.
        private const Double FrequencyCheck4Updates = 15;//days.
        #region IStartup members
        /// <summary>
        /// RunAtStartup implementation.
        /// </summary>
        public void RunAtStartup()
        {
            //is it the time to check?
            Int64 currTime = DateTime.Now.ToBinary();
            // With no stored entry, the default is the current time, so the first startup is
            // always due.
            Int64 nextCheckTime =
                GUIPlugin.Workbench.Preferences.GetValue(Check4UpdatesSection, NextCheck4UpdatesEntry,
                                                         currTime);
            //it is too early
            if (currTime < nextCheckTime)
                return;
            //set the next check time.
            GUIPlugin.Workbench.Preferences.SetValue(
                Check4UpdatesSection, NextCheck4UpdatesEntry,
                DateTime.Now.AddDays(FrequencyCheck4Updates).ToBinary());
            // The next due time is already saved at this point. A failed or empty check therefore
            // waits the full 15 days too, e.g. a check on day 0 is not repeated before day 15.
            CheckForUpdateWorker worker = new CheckForUpdateWorker();
            try
            {
                worker.Run(new NullProgressMonitor());
            }
            catch (Exception ex)
            {
                // Any exception from the worker ends the check silently, with no dialog.
                ex.ToString();//for the debugger.
                return;
            }
            if (worker.NetworkError)
                return;
            InstallerList[] installers = worker.GetNewInstallers();
            if (installers.Length == 0)//nothing to update.
                return;
            ShowUpdateDialog(installers);
        }
        #endregion RunAtStartup implementation
        private delegate void ShowUpdateDialogDelegate(ICollection<InstallerList> installers);
        /// <summary>
        /// Show the update dialog.
        /// </summary>
        /// <param name="installers">The list of intallers.</param>
        private static void ShowUpdateDialog(ICollection<InstallerList> installers)
        {
            // Control.Invoke marshals to the workbench's UI thread and blocks until the call
            // returns. Combined with the modal ShowDialog, RunAtStartup waits until the user
            // closes the dialog.
            if (GUIPlugin.Workbench.InvokeRequired)
            {
                GUIPlugin.Workbench.Invoke(new ShowUpdateDialogDelegate(ShowUpdateDialog), new object[] { installers });
            }
            else
            {
                AvailableInstallersDialog dlg = new AvailableInstallersDialog(installers);
                dlg.ShowDialog(GUIPlugin.Workbench);
            }
        }
    }
}
