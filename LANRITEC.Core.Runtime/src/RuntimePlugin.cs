/*
 * Gives static access to the runtime plug-in's message resources and its Plugin object, each
 * created or looked up on first use and then cached, plus logging shortcuts that route through
 * that Plugin.
 */
using System.Reflection;

namespace LANRITEC.Core.Runtime
{
  /// <summary>
  /// The plugin class for the Platform Runtime plugin.  This plugin has no state and doesn't
  /// implement startup behaviour.
  /// </summary>
  public class RuntimePlugin
  {
    private static MessageResourceManager messageManager = null;

    public const string Identifier = "LANRITEC.Core.Runtime";

    private const string messageManagerBaseName = "LANRITEC.Core.Runtime.Messages";

    public static MessageResourceManager Message {
      get {
        if (messageManager == null)
          messageManager = new MessageResourceManager(messageManagerBaseName, Assembly.GetAssembly(typeof(RuntimePlugin)));

        return messageManager;
      }
    }

    private static Plugin instance = null;
    public static Plugin Instance {
      get {
        // The plug-in registry must already contain this identifier.
        if (instance == null)
          instance = Platform.PluginRegistry.GetPluginDescriptor(Identifier).Plugin;

        return instance;
      }
    }

    /// <summary>
    /// Wraps the text in an OK-severity status with code 0.
    /// </summary>
    public static void Log(string message) {
      RuntimePlugin.Instance.Log(new Status(StatusSeverities.OK, Identifier, 0, message, null));
    }

    public static void Log(IStatus status)
    {
      RuntimePlugin.Instance.Log(status);
    }

    /// <summary>
    /// Private so the class is used only through its static members.
    /// </summary>
    private RuntimePlugin()
    {
    }

  }
}
