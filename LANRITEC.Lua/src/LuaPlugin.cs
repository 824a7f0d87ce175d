using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI;


namespace LANRITEC.Lua
{
	/// <summary>
	/// Main plugin object for this plugin
	/// </summary>
	public sealed class LuaPlugin : Plugin
	{
        /// <summary>
        /// The plugin's name (ID)
        /// </summary>
		public const string Identifier = "LANRITEC.Lua";
        /// <summary>
        /// The standard extension for Lua files with which this plugin will associate
        /// </summary>
        public const string LuaFileExtension = ".lua";
        /// <summary>
        /// The plugin's message base name
        /// </summary>
        public const string MessageBaseName = "LANRITEC.Lua.Messages";
        /// <summary>
        /// Set by the first constructed instance and never replaced afterwards.
        /// </summary>
        private static LuaPlugin instance = null;

        /// <summary>
        /// Constructor
        /// </summary>
		public LuaPlugin()
		{
            if (instance == null)
                instance = this;
		}
        /// <summary>
        /// Shared across instances and created on first access for the .lua extension.
        /// </summary>
        private static ProjectDefaultFileManager projectDefaultLuaFileManager = null;

        /// <summary>
        /// Create a ProjectDefaultFileManager
        /// </summary>
        public static ProjectDefaultFileManager DefaultLuaFileManager
        {
            get
            {
                if (projectDefaultLuaFileManager == null)
                    projectDefaultLuaFileManager = new ProjectDefaultFileManager(LuaFileExtension);

                return projectDefaultLuaFileManager;
            }
        }
        /// <summary>
        /// Getter for the default .lua file
        /// </summary>
        public IFile DefaultLuaFile
        {
            get
            {

                return DefaultLuaFileManager.GetDefault(null);
            }
        }
		/// <summary>
		/// Singleton instance method to obtain the only member of this class
		/// </summary>
		public static LuaPlugin Instance
		{
			// Null until the platform constructs the plugin.
			get { return instance; }
		}
		/// <summary>
		/// Same as Instance
		/// </summary>
		public static LuaPlugin Plugin
		{
			get { return Instance;}
		}
        /// <summary>
        /// Called by the platform to start the plugin
        /// </summary>
        /// 
        public override void Startup()
        {
            base.Startup();
            // Set after the base startup so that messages resolve against this plugin's resources.
            SetMessageBaseName(MessageBaseName);
            // The navigator's Execute script runs a .lua file as the Lua editor's Run does, with no editor.
            LANRITEC.GUI.Views.Navigator.ExecuteLuaAction.RunScript = delegate(IFile file) { new LuaExecute(null, file).Schedule(); };
        }
        /// <summary>
        /// Instead of GetMessageResourceManager, we now use Message, simpler
        /// </summary>
        public static MessageResourceManager Message
        {
            // Goes through Instance, so this throws NullReferenceException if called before the
            // plugin is constructed.
            get { return Instance.MessageManager; }
        }
	}
}
