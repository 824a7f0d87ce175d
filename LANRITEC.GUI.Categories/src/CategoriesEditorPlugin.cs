namespace LANRITEC.GUI.Categories
{
    using System.Resources;
    using System.Reflection;
    using System.Windows.Forms;

    using LANRITEC.GUI.Internal;
    using LANRITEC.GUI.Viewers;
    using LANRITEC.Core.Resources.Workspace;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Properties;
    using LANRITEC.Core.Categories;
    using LANRITEC.GUI.Categories.Actions;
    using LANRITEC.Util;
    
    /// <summary>
    /// The categories editor plugin class manages the plugin resources and initializes the
    /// plugin during startup.
    /// </summary>
    public class CategoriesEditorPlugin : Plugin
    {
        /// <summary>
        /// The plugin id of the categories editor plugin. The plugin id needs to be unque 
        /// within the plugin namespace to prevent plugin id crashes.
        /// </summary>
        public const string PI_CATEGORIES_EDITORS = "LANRITEC.GUI.Categories"; 
        public const string Identifier = "LANRITEC.GUI.Categories";

        private const string MessageManagerBaseName = "LANRITEC.GUI.Categories.Messages";

        public CategoriesEditorPlugin()
        {
            // The instance is set when the platform constructs the plugin; Instance reads it later
            // and asserts it is not null.
            instance = this;
        }

        public override void Startup()
        {
            base.Startup();

            CategoriesContributor contributor = new CategoriesContributor();
            // The same contributor is registered for both types, so ContributeObjectMenus can be
            // called for either and guards against adding the menu twice.
            ObjectActionContributorManager.Manager.RegisterContributor(contributor, 
                typeof(IGraphicalObjectAttr).FullName);

            ObjectActionContributorManager.Manager.RegisterContributor(contributor, 
                typeof(IPersistentPropertiesHolder).FullName);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        public static Plugin Plugin
        {
            get { return Platform.GetPlugin(Identifier); }
        }

        /// <summary>
        /// Retrieves the plugin's message resource 
        /// </summary>
        /// <value>MessageResourceManager for the categories editor plugin</value>
        public static MessageResourceManager Message
        {
            get
            {
                // The resource manager is created on first use and kept for the lifetime of the
                // process; the check is not synchronised, so two threads may each create one.
                if (messageManager == null)
                    messageManager = new MessageResourceManager(
                        MessageManagerBaseName,
                        Assembly.GetAssembly(typeof(CategoriesEditorPlugin))
                        );
                return messageManager;
            }
        }

        /// <summary>
        /// Retrieves the categories editor plugin instance
        /// </summary>
        /// <value>CategoriesEditorPlugin</value>
        public static CategoriesEditorPlugin Instance
        {
            get
            {
                // The message is fetched only on the failing path, and the assertion then reports
                // that the plugin has not been started.
                if (instance == null)
                {
                    string message = Message.GetString("Error.PluginNotInitialized");
                    Assert.IsNotNull(instance, message);
                }
                return instance;
            }
        }

        /// <summary>
        /// Logs a message to the plugin's log file
        /// </summary>
        /// <param name="message">message to be logged</param>
        public void Log(string message)
        {
            // Every message is logged with severity OK and code 0 under this plugin's identifier.
            base.Log(new Status(StatusSeverities.OK, Identifier, 0, message, null));
        }

        private static MessageResourceManager messageManager = null;

        private static CategoriesEditorPlugin instance = null;
    }
}
