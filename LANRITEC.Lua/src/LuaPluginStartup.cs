using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Lua.DOM.Menu;

namespace LANRITEC.Lua
{
    /// <summary>
    /// LuaPluginStartup object is called by the workbench when all the plugins are loaded
    /// and the workbench is ready to run, stuff what needs to be done, can be done
    /// from here
    /// </summary>
    public class LuaPluginStartup : LANRITEC.GUI.IStartup
    {
        #region IStartup Members

        public void RunAtStartup()
        {
            // Both preferences default to off and empty, so nothing runs until a startup script is
            // configured and enabled.
            bool runit = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.GetValue("LANRITEC.Lua.Preferences", "RunStartupScript", false);
            string startup = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.Preferences.GetValue("LANRITEC.Lua.Preferences", "StartupScript", "");
            IFile file;
            LuaExecute job;
            if (!runit)
                return;
            if ((startup == null) || (startup.Length == 0))
                return;

            file = new LuaFile(startup);
            if (file != null)
            {
                // An error from creating or scheduling the job is logged, so workbench startup
                // carries on.
                try
                {
                    job = new LuaExecute(null, file);
                    job.Schedule();
                }
                catch (Exception e)
                {
                    LANRITEC.Core.Runtime.IStatus s = new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error,
                        "LANRITEC.Lua",
                        0,
                        e.Message,
                        null);
                    LuaPlugin.Plugin.Log(s);
                }
                
            }
        }

        #endregion
    }
}
