using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources;
using System.Drawing;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI;
using System.Windows.Forms;
using LANRITEC.Analysis.Core.Reports;

namespace LANRITEC.Lua.DOM.Tables
{
    /// <summary>
    /// CreateEnvironment passes each LuaScript to RegisterFunctions, which publishes this
    /// provider's methods to Lua.
    /// </summary>
    public class Tables:IDOMProvider
    {
        private LuaScript script = null;

        public Tables(LuaScript theScript)
        {
            script = theScript;
        }


       /// <summary>
       /// Create an excel report type. The report type can be added to any
       /// bpObject via the return variable's AddReport() method.
       /// </summary>
       /// <param name="reportObject"></param>
       /// <param name="title"></param>
       /// <returns></returns>
        public IReportType NewExcelReport(object reportObject, string title )
        {
            return new XlsFile(reportObject, title);
        }
        /// <summary>
        /// Create an extended form of the input editor. This method allows for a prefix
        /// to be added (which extends the standard input editor)
        /// and will also consider any background colors you wish to apply.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="titleobject"></param>
        /// <param name="backcolor">The background color</param>
        /// <param name="gridcolor">The gridcolor</param>
        /// <returns></returns>
        public TableEditor CreateReportEx(String prefix, BPObject titleobject, Color backcolor, Color gridcolor)
        {
            String plugindir = LuaPlugin.Plugin.StateLocation.ToOSString();
            // titleobject must not be null. For example, a prefix of "Cost: " and a name of
            // "Order" give the title "Cost: Order".
            String titleit = prefix + titleobject.Name;
            TableFile f = null;
            IEditor rep;
            if (titleit != null && titleit.Length > 0)
                f = new TableFile(titleit, "");
            else
                f = new TableFile("report", "");
            rep = null;
            if (f != null)
            {
                rep = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new TableEditorInput(f));
                // Opens the editor by its editor id, which must match the TableEditor
                // registration.
                rep = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new TableEditorInput(f),
                    "LANRITEC.Lua.DOM.Tables.TableEditor");
                // Each call overwrites the Lua global TableEditor, so it always refers to the
                // report opened most recently.
                script.lua["TableEditor"] = (rep as TableEditor);
                (rep as TableEditor).Table.BackColor = backcolor;
                ((rep as TableEditor).Table.GridColor) = gridcolor;
            }
            return rep as TableEditor;
        }
        /// <summary>
        /// Create a table editor with the given title
        /// and will also consider any background colors you wish to apply.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="backcolor">The background color</param>
        /// <param name="gridcolor">The gridcolor</param>
        /// <returns></returns>
        public TableEditor CreateReport(string title, Color backcolor, Color gridcolor)
        {
            String plugindir = LuaPlugin.Plugin.StateLocation.ToOSString();
            TableFile f = null;
            IEditor rep;
            // A null or empty title falls back to "report".
            if( title != null && title.Length > 0 )
                f = new TableFile(title, "");
            else
                f = new TableFile("report", "");
            rep = null;
            if (f != null)
            {
                rep = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new TableEditorInput(f));
                rep = LANRITEC.GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new TableEditorInput(f),
                    "LANRITEC.Lua.DOM.Tables.TableEditor");
                script.lua["TableEditor"] = (rep as TableEditor);
                (rep as TableEditor).Table.BackColor = backcolor;
                ((rep as TableEditor).Table.GridColor) = gridcolor;
            }
            return rep as TableEditor;
        }

        public bool RegisterFunctions(LuaScript lua)
        {
            // Lua sees these methods under different names, looked up through reflection, so
            // renaming a method breaks registration at run time.
            lua.lua.RegisterFunction("NewReportEx", this, GetType().GetMethod("CreateReportEx"));
            lua.lua.RegisterFunction("NewReport", this, GetType().GetMethod("CreateReport"));
            lua.lua.RegisterFunction("NewExcelReport", this, GetType().GetMethod("NewExcelReport"));
            // Always reports success.
            return true;
        }
    }
    /// <summary>
    /// Tables event args for the Editing table viewer
    /// </summary>
    public class TableArgs : System.EventArgs
    {
        /// <summary>
        /// Current table in which the event was triggered
        /// </summary>
        public TableEditor table = null;
    }
}
