/*
 * Acts as the platform entry point for the GUI. Run installs a UI-thread exception handler and
 * enables visual styles. It then shows the splash screen with the run parameters, initializes the
 * workbench singleton, closes the splash and starts the workbench UI. Failures during startup are
 * logged if they are CoreExceptions, shown in an error dialog and rethrown. Later UI-thread
 * exceptions go to ShowErrorDialog, which logs and shows them the same way.
 */
using System;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Plugin
{
    public class Runnable : LANRITEC.Core.Runtime.IPlatformRunnable
    {

        #region IPlatformRunnable Members

        public int Run(object parameters)
        {
            try
            {
                #region Application Entry Point

                // This handler is registered before any window appears, so unhandled exceptions on
                // the UI thread go to ShowErrorDialog for the whole run.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ShowErrorDialog);
                
                Application.EnableVisualStyles();
                Application.DoEvents();

                #region SP1 Check

                /*
                 *  Check if SP1 installed, show message if not.
                */
                if (!IsSP1Installed)
                {
                    ServicePackError spe = new ServicePackError();
                    spe.ShowDialog();
                }
                else
                {

                    #endregion

                    // The splash gets its parameters before it is shown and stays open through
                    // InitializeWorkbench. It is closed before RunUI starts.
                    SplashScreen.SetParameters(parameters);
                    SplashScreen.SplashScreenWindow.Show();

                    DefaultWorkbench workbench = null;
                    workbench = DefaultWorkbench.Instance;
                    workbench.InitializeWorkbench();
                    SplashScreen.SplashScreenWindow.Close();
                    workbench.RunUI();
                }
                #endregion
            }
            catch (Exception e)
            {
                // Only a CoreException is written to the log here, wrapped in an Initialization
                // error status. Every exception still gets the dialog and is rethrown to the
                // caller.
                if (e is CoreException)
                    GUIPlugin.Log(new Status(
                                      StatusSeverities.Error,
                                      "LANRITEC.GUI",
                                      StatusCode.Initialization,
                                      "An exception occured in the platform runnable defined by LANRITEC.GUI.",
                                      e));
                ErrorDialog ed = new ErrorDialog(e);
                ed.ShowDialog();
                throw e;
            }
            // Zero is returned only when startup and RunUI finish without an exception.
            return 0;
        }

        private void ShowErrorDialog(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // A CoreException is logged with its own status. Any other exception is wrapped in an
            // Initialization error status so it can be logged too.
            if (e.Exception is CoreException)
                GUIPlugin.Log((e.Exception as CoreException).Status);
            else
                GUIPlugin.Log(new Status(
                                      StatusSeverities.Error,
                                      "LANRITEC.GUI",
                                      StatusCode.Initialization,
                                      "An exception occured in the platform runnable defined by LANRITEC.GUI.",
                                      e.Exception));
            ErrorDialog ed = new ErrorDialog(e.Exception);
            ed.ShowDialog();

        }
        #endregion

        #region Install Helper

        private bool IsSP1Installed
        {
            get { return true; }
        }

        #endregion
    }
}
