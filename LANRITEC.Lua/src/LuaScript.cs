using System;
using System.Collections;
using System.Reflection;
using System.IO;
using LANRITEC.Core.Resources.Workspace;

using System.Runtime.InteropServices;

namespace LANRITEC.Lua
{
 
    /// <summary>
    /// Base class for executing Lua scripts (read from a Lua file). Given the the file to open, it first populates
    /// itself with references to global variables (e.g. which project was selected in the Navigator), it then opens 
    /// the Lua file, which will refer to those global variables (see Lua for .NET)
    /// </summary>
    public partial class LuaScript
    {
        private IFile file = null;
        private IProject project = null;
        public LuaExecute job = null;
        /// <summary>
        /// Set by Terminate so a running script can ask to stop; within this class it is only ever
        /// set, never reset or read.
        /// </summary>
        public bool quitting = false;
        private LANRITEC.GUI.IEditor editor = null; 
        /// <summary>
        /// True only when AllocConsole succeeded, so that CloseConsole frees only a console this
        /// object created.
        /// </summary>
        private bool console_allocated = false;
        public System.EventHandler SelectionEvent;

        /// <summary>
        /// Allocates a Win32 console
        /// </summary>
        /// <returns>True if successful</returns>
        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();
        /// <summary>
        /// FreeConsole
        /// </summary>
        /// <returns>True if successful</returns>
        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();
        /// <summary>
        /// GetStdHandle
        /// </summary>
        /// <param name="nStdHandle"></param>
        /// <returns>Console handle if successful</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetStdHandle(int nStdHandle);
        /// <summary>
        /// SetConsoleTltle
        /// </summary>
        /// <param name="lpConsoleTitle">Title for the console</param>
        /// <returns>True if successful</returns>
        [DllImport("kernel32.dll")]
        public static extern bool SetConsoleTitle(string lpConsoleTitle);
        /// <summary>
        /// SetConsoleColor
        /// </summary>
        /// <param name="hConsoleOutput"></param>
        /// <param name="wAttributes"></param>
        /// <returns>true if invoked successfully</returns>
        [DllImport("kernel32.dll", SetLastError=true)]
        public static extern bool SetConsoleTextAttribute(IntPtr hConsoleOutput, CharacterAttributes wAttributes);


        /// <summary>
        /// Bit flags for SetConsoleTextAttribute, combined with bitwise OR. For example
        /// FOREGROUND_RED | FOREGROUND_INTENSITY is 0x0004 | 0x0008 = 0x000C, which gives bright
        /// red text.
        /// </summary>
        public enum CharacterAttributes :int
        { FOREGROUND_BLUE =0x0001,
        FOREGROUND_GREEN = 0x0002,
        FOREGROUND_RED = 0x0004,
        FOREGROUND_INTENSITY = 0x0008,
        BACKGROUND_BLUE = 0x0010,
        BACKGROUND_GREEN = 0x0020,
        BACKGROUND_RED = 0x0040,
        BACKGROUND_INTENSITY = 0x0080,
        COMMON_LVB_LEADING_BYTE =0x0100,
        COMMON_LVB_TRAILING_BYTE =0x0200,
        COMMON_LVB_GRID_HORIZONTAL =0x0400,
        COMMON_LVB_GRID_LVERTICAL =0x0800,
        COMMON_LVB_GRID_RVERTICAL =0x1000,
        COMMON_LVB_REVERSE_VIDEO =0x4000,
        COMMON_LVB_UNDERSCORE =0x8000}
         
         
        /// <summary>
        /// Maps a DOM name to its provider. It is filled once in the constructor, and
        /// CreateEnvironment registers every value that implements IDOMProvider.
        /// </summary>
        private System.Collections.Hashtable doms = null;
        /// <summary>
        /// Only the keys are used, as LuaContributor instances; the selection listener and
        /// RemoveContributions both walk the keys.
        /// </summary>
        private System.Collections.Hashtable objectcontributions = null;
        /// <summary>
        /// Created once by CreateEnvironment and then reused by every later Execute.
        /// </summary>
        public NLua.Lua lua = null;
        /// <summary>
        /// Constructor sets up the environment by adding face functions which are implemented
        /// as the code and scripts in the DOM folder inside this plugin
        /// </summary>
        public LuaScript()
        {
            // The field must exist before DOMs.Add, because DOMs returns it directly.
            // Hashtable.Add throws on a duplicate key, so each name may appear once only.
            doms = new Hashtable();
            DOMs.Add("Menus", new LANRITEC.Lua.DOM.Menus(this));
            DOMs.Add("Tables", new LANRITEC.Lua.DOM.Tables.Tables(this));
            DOMs.Add("Metrics", new LANRITEC.Lua.DOM.Metrics(this));
            DOMs.Add("Organization", new LANRITEC.Lua.DOM.Organization(this));
            DOMs.Add("ProcessModel", new LANRITEC.Lua.DOM.ProcessModel(this));
            DOMs.Add("Categories", new LANRITEC.Lua.DOM.Categories(this));
            DOMs.Add("Diagrams", new LANRITEC.Lua.DOM.Diagrams(this));
            
            file = null;

        }
        /// <summary>
        /// Setter/Getter for the editor whithin which the lua is executed
        /// </summary>
        public LANRITEC.GUI.IEditor Editor
        {
            get { return editor; }
            set { editor = value; }
        }
        /// <summary>
        /// Setter/Getter for the file that is to be executed by Lua
        /// </summary>
        public IFile File
        {
            get { return file; }
            set { file = value; }
        }
        public System.Collections.Hashtable DOMs
        {
            get
            {
                return doms;
            }
        }
        /// <summary>
        /// Created on first access, so callers never see null.
        /// </summary>
        public System.Collections.Hashtable ObjectContributions
        {
            get
            {
                if (objectcontributions == null)
                    objectcontributions = new Hashtable();
                return objectcontributions;
            }
        }
        /// <summary>
        /// Function to determine the type of the object passed
        /// </summary>
        /// <param name="toExamine"></param>
        public void Examine(Object toExamine)
        {
            Object b = toExamine;
        }
        /// <summary>
        /// Null becomes an empty string, so Lua always receives a string rather than nil.
        /// </summary>
        public string GetAsString(Object o)
        {
            string s = "";
            if (o != null)
                s = o.ToString();
            return s;
        }
        /// <summary>
        /// Only the values are kept and the keys are dropped. The order follows dictionary
        /// enumeration, which for a Hashtable is not insertion order.
        /// </summary>
        public System.Collections.ArrayList ToArrayList(IDictionary cols)
        {
            System.Collections.ArrayList list = new ArrayList();
            foreach (System.Collections.DictionaryEntry entry in cols)
            {
                list.Add(entry.Value);
            }
            return list;
        }
        public IProject Project
        {
            set { project = value; }
            get { return project; }
        }
        /// <summary>
        /// The position is a zero-based .NET index, not a one-based Lua index. An index out of
        /// range throws IndexOutOfRangeException.
        /// </summary>
        public object GetArrayValue(Array array, int position)
        {
            return array.GetValue(position);
        }
        public void SetArrayValue(Array array, int position, object val)
        {
            array.SetValue(val, position);
        }
        /// <summary>
        /// Used by the Lua interpreter only
        /// </summary>
        /// <param name="msg"></param>
        public void DoLog(string msg)
        {
            LuaPlugin.Plugin.Log( new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Info, "LANRITEC.Lua", 0, msg, null));
        }
        /// <summary>
        /// Until Lua functions complete, .NET is halted. Disptach all messages waiting
        /// </summary>
        public void Idle()
        {
            // DoEvents processes pending window messages on this thread. A long script loop can
            // call Idle to keep the UI responsive, but other event handlers may then run in the
            // middle of the script.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Provided for Lua to be able to request terminate from within the script itself
        /// </summary>
        public void Terminate()
        {
            // The cast below requires Editor to be a LuaEditor; with any other editor type the
            // as-cast yields null.
            quitting = true;
            // if I don't NULL this here, I suspect the script can never terminate, invoking luaEngine
            // means the script is still running
            if( Editor != null )
                (Editor as LANRITEC.Lua.Editors.LuaEditor).LuaEngine = null; 
        }

        /// <summary>
        /// This will work independently if we have added a way to add menus from Lua only
        ///  Adding another way via selection changed event in the workbench layout
        /// </summary>
        /// <param name="contributor"></param>
        public void UnregisterContributor(DOM.Menu.LuaContributor contributor)
        {
            // The contributor is removed from the manager before its Action is cleared.
            LANRITEC.GUI.Internal.ObjectActionContributorManager.Manager.UnRegisterContributor(contributor);
            contributor.Action = null;
        }

        public IProject[] Projects()
        {
            return LANRITEC.Core.Resources.ResourcesPlugin.Workspace.Projects;
        }

        /// <summary>
        /// Compares the exact runtime types of both instances, so a subclass does not match. The
        /// second argument is an instance, not a Type.
        /// </summary>
        public bool IsType(object o, object c)
        {
            return (o.GetType() == c.GetType());
        }


        public void WriteOutputWindow(string towrite)
        {
            // Text is dropped without notice when the console view is not open.
            if( Lua.Views.LuaConsole.TheView != null )
                Lua.Views.LuaConsole.TheView.Write(towrite);;
        }

        public void WriteOutputWindowLine(string towrite)
        {
            if(Lua.Views.LuaConsole.TheView != null)
                Lua.Views.LuaConsole.TheView.WriteLine(towrite);
        }

        public void CreateConsole(string title)
        {
            // Without Windows' console calls (Mono) the process's own standard output is the console.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Console.Title = title;
                return;
            }
            // AllocConsole fails when the process already has a console; the flag then stays
            // false.
            console_allocated = AllocConsole();
            // -11 is STD_OUTPUT_HANDLE.
            IntPtr hConout = GetStdHandle(-11);
            SetConsoleTitle(title); 
            Stream s = Console.OpenStandardOutput();
        }

        /// <summary>
        /// Frees only a console that CreateConsole allocated.
        /// </summary>
        public void CloseConsole()
        {
            if( console_allocated )
                console_allocated = FreeConsole();
        }

        /// <summary>
        /// Registered as Lua's print. Arguments (of any Lua type) are written back to back, with no
        /// separator and no newline.
        /// </summary>
        public void Print(params object[] args) 
        { 
            foreach (object s in args)
                WriteOutputWindow(Convert.ToString(s, System.Globalization.CultureInfo.InvariantCulture));
        }
        public string PersonalFolder()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
        public string ProjectFolder()
        {
            // Stays null when no project is set.
            string d = null;
            if (Project != null)
            {
                d = Path.GetDirectoryName(Project.URI);
            }
            return d;
        }
        public string PluginFolder()
        {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        public string LuaLibFolder()
        {
            return Path.Combine(PluginFolder(), "lib");
        }
        public LuaScript GetLuaScript()
        {
            return this;
        }
        /// <summary>
        /// Contributed selection event handler
        /// </summary>
        /// <param name="partselsender"></param>
        /// <param name="partselargs"></param>
        private void WorkbenchLayout_SelectionChangedListener(object partselsender, LANRITEC.GUI.PartSelectionChangedEventArgs partselargs)
        {
            // Handlers run in Hashtable order, one for each contributor key whose action has a
            // selection event.
            foreach (System.Collections.DictionaryEntry contrib in ObjectContributions)
            {
                if (contrib.Key is DOM.Menu.LuaContributor)
                {
                    DOM.Menu.LuaAction action = (contrib.Key as DOM.Menu.LuaContributor).Action;
                    // if selection event assigned
                    if (action.GetSelectionEvent() != null)
                    {
                        // define arg list
                        DOM.Menu.RunArgs arg = new LANRITEC.Lua.DOM.Menu.RunArgs();
                        // fill in details
                        arg.action = this;
                        arg.selection = partselargs.Selection;
                        arg.selectedObject = partselargs.WorkbenchPart;
                        // The delegate receives this LuaScript as the sender and the RunArgs as
                        // the second argument; DynamicInvoke needs the argument count and types to
                        // match.
                        object[] parms = new object[] { this, arg };
                        try
                        {
                            // DynamicInvoke wraps an exception thrown by the handler in a
                            // TargetInvocationException, so the script's own error is in
                            // InnerException.
                            action.GetSelectionEvent().DynamicInvoke(parms);
                        }
                        catch (Exception e)
                        {
                            string msg = e.InnerException.Message+System.Environment.NewLine +
                                            System.Environment.NewLine + 
                                            "Stack trace:" + System.Environment.NewLine + e.StackTrace;
                            // Each failing handler shows its own message box, and the loop moves
                            // on to the next contributor.
                            System.Windows.Forms.MessageBox.Show(msg, "Lua (SelectionEvent()): "+e.Message);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Create the Lua environment, assign a variable "Program" to the file we were asked to execute
        /// Also add standard assemblies, so that these can be used from Lua
        /// </summary>
        public void CreateEnvironment()
        {

            // Everything below runs only on the first call. Program and Project reflect File as it
            // was at that point, and a later Execute with another file does not update them.
            if (lua == null)
            {
                lua = new NLua.Lua();
                if (lua == null)
                {
                    DoLog("Unable to load Lua. Please check that LuaInterface.dll, lua51.dll and luanet.dll are present in the plugin's folder");
                    return;
                }
                // Scripts reach .NET types through luanet, which NLua (unlike LuaInterface) loads on request.
                lua.LoadCLRPackage();
                lua["Program"] = File;
                if (File != null)
                    lua["Project"] = Project = File.Project;
                else
                    lua["Project"] = null;

                InstallNavigatorHooks();

                lua["Workspace"] = LANRITEC.Core.Resources.ResourcesPlugin.Workspace;
                lua["GUIPlugin"] = LANRITEC.GUI.Plugin.GUIPlugin.Plugin;
                lua["ResourcesPlugin"] = LANRITEC.Core.Resources.ResourcesPlugin.Plugin;
                lua["EditorsPlugin"] = LANRITEC.GUI.Editors.BPMN.EditorsPlugin.Plugin;
                // Functions are looked up by method name through reflection. Renaming or
                // overloading a method breaks the registration at run time, not at compile time.
                lua.RegisterFunction("SetArrayValue", this, GetType().GetMethod("SetArrayValue"));
                lua.RegisterFunction("GetArrayValue", this, GetType().GetMethod("GetArrayValue"));
                // Some Lua names differ from the method names: ToNETString maps to GetAsString,
                // WriteText to WriteOutputWindow, print to Print, and LuaScript to GetLuaScript.
                lua.RegisterFunction("ToNETString", this, GetType().GetMethod("GetAsString"));
                lua.RegisterFunction("Log", this, GetType().GetMethod("DoLog"));
                lua.RegisterFunction("Examine", this, GetType().GetMethod("Examine"));
                lua.RegisterFunction("ToArrayList", this, GetType().GetMethod("ToArrayList"));
                lua.RegisterFunction("Idle", this, GetType().GetMethod("Idle"));

                lua.RegisterFunction("Projects", this, GetType().GetMethod("Projects"));
                lua.RegisterFunction("IsType", this, GetType().GetMethod("IsType"));
                lua.RegisterFunction("Terminate", this, GetType().GetMethod("Terminate"));

                lua.RegisterFunction("WriteText", this, GetType().GetMethod("WriteOutputWindow"));
                lua.RegisterFunction("WriteLine", this, GetType().GetMethod("WriteOutputWindowLine"));

                lua.RegisterFunction("CreateConsole", this, GetType().GetMethod("CreateConsole"));
                lua.RegisterFunction("CloseConsole", this, GetType().GetMethod("CloseConsole"));

                // This replaces Lua's built-in print, so script output goes to the output view.
                lua.RegisterFunction("print", this, GetType().GetMethod("Print"));
                lua.RegisterFunction("PersonalFolder", this, GetType().GetMethod("PersonalFolder"));
                lua.RegisterFunction("ProjectFolder", this, GetType().GetMethod("ProjectFolder"));
                lua.RegisterFunction("PluginFolder", this, GetType().GetMethod("PluginFolder"));
                lua.RegisterFunction("LuaLibFolder", this, GetType().GetMethod("LuaLibFolder"));
                lua.RegisterFunction("LuaScript", this, GetType().GetMethod("GetLuaScript"));

                // Providers register after the built-in functions, so a provider using the same
                // name replaces the earlier binding.
                foreach (System.Collections.DictionaryEntry entry in DOMs)
                {
                    DOM.IDOMProvider provider = entry.Value as DOM.IDOMProvider;
                    if (provider != null)
                        provider.RegisterFunctions(this);
                }

            }
        }
        /// <summary>
        /// remove any registered contributions, if script is re-invoked
        /// </summary>
        public void RemoveContributions()
        {
            // Every contributor is unregistered before the map is cleared, so none is left
            // registered with the manager.
            foreach (System.Collections.DictionaryEntry contribs in ObjectContributions)
            {
                if (contribs.Key != null)
                    UnregisterContributor(contribs.Key as DOM.Menu.LuaContributor);
            }
            ObjectContributions.Clear();
        }
        /// <summary>
        /// Executes the Lua script
        /// </summary>
        /// <param name="f">The Lua file passed by the editor</param>
        /// <returns>The values returned by the Lua script, can be used to pass further info</returns>
        public object Execute(IFile f)
        {
            // Stays null when f is null, when Lua could not be created, or when the script throws.
            object[] ret = null;
            file = f;
            try
            {
                if (file != null)
                {
                    CreateEnvironment();
                    if (lua != null)
                    {
                        // OutputWindow.lua runs before the user script on every Execute, so
                        // whatever it defines is available to the script.
                        lua.DoFile(Path.Combine(LuaLibFolder(), "OutputWindow.lua"));
                        ret = lua.DoFile(file.URI);
                    }
                }
            }
            catch (Exception a)
            {
                // The inner message is appended directly, with no separator.
                string inner = "";
                if( a.InnerException != null )
                    inner = a.InnerException.Message;
                LANRITEC.Core.Runtime.IStatus s = new LANRITEC.Core.Runtime.Status(
                    LANRITEC.Core.Runtime.StatusSeverities.Error,
                    "LANRITEC.Lua",
                    0,
                    a.Message + inner,
                    null);
                LuaPlugin.Plugin.Log(s);
                // As in Terminate, the engine is cleared so the editor no longer treats the script
                // as running.
                if (Editor != null)
                    (Editor as LANRITEC.Lua.Editors.LuaEditor).LuaEngine = null;

            }
            return ret;
        }


    }
}
