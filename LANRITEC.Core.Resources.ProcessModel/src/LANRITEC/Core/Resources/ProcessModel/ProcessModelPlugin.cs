namespace LANRITEC.Core.Resources.ProcessModel
{
  using System;
  using LANRITEC.Core.Resources.ProcessModel.BPObjects;
  using LANRITEC.Core.Runtime;
  using LANRITEC.Util;

  /// <summary>
  /// Plug-in entry; the first instance constructed becomes the shared Instance and later ones are
  /// ignored.
  /// </summary>
  public sealed class ProcessModelPlugin : Plugin
  {
    /// <summary>
    /// The plug-in identifier.
    /// </summary>
    public const string Identifier = "LANRITEC.Core.Resources.ProcessModel";
    
    public const string MessageBaseName =
      Identifier + ".Messages";

    private static ProcessModelPlugin instance = null;

  /// <summary>
  /// The constructor.
  /// </summary>
  public ProcessModelPlugin()
    : base()
  {
    // Only the first construction is recorded, so a second plug-in object never replaces it.
    if (instance == null)
      instance = this;
  }

  /// <summary>
  /// Gets the instance of this plug-in.
  /// </summary>
  public static ProcessModelPlugin Instance
  {
    get
    {
      // Instance must not be read before a ProcessModelPlugin has been constructed.
      Assert.IsNotNull(instance,
        "ProcessModelPlugin should be initialized before the first call to Instance.");
      return instance;
    }
  }

  /// <summary>
  /// Gets the instance of this plugin.
  /// </summary>
  public static ProcessModelPlugin Plugin
  {
    get { return Instance; }
  }  

  /// <summary>
  /// Gets the message resource manager for this plugin.
  /// </summary>
  /// <value>The message resource manager or <code>null</code> if defect.</value>
  public static MessageResourceManager Message
  {
    get { return ProcessModelPlugin.Instance.MessageManager; }
  }

  public override void Startup()
  {
    base.Startup();
    SetMessageBaseName(MessageBaseName);
    // The tree adapter factory is registered on startup and removed on shutdown, in reverse order
    // of setup.
    TreeAdapterFactory.Register();
  }

  public override void Shutdown()
  {
    TreeAdapterFactory.Unregister();
    base.Shutdown();
  }

  /// <summary>
  /// Logs the specified message to the plugin's log.
  /// </summary>
  public static void Log(string message)
  {
    Log(new Status(
      StatusSeverities.Information,
      ProcessModelPlugin.Identifier,
      0, // exception code
      message,
      null));
  }

  /// <summary>
  /// Logs the specified exception to the plugin's log.
  /// </summary>
  public static void Log(Exception exception)
  {
    Log(ExceptionToStatus(exception));
  }

  /// <summary>
  /// Logs an exception's status to the plugin's log.
  /// </summary>
  public static void Log(IStatus status)
  {
    ((LANRITEC.Core.Runtime.Plugin)Instance).Log(status);
  }

  /// <summary>
  /// Creates an <code>IStatus</code> object based on the exceptions data.
  /// </summary>
  public static IStatus ExceptionToStatus(Exception exception)
  {
    // A CoreException keeps its own status; any other exception is wrapped as an error with code
    // 0.
    CoreException ce = exception as CoreException;
    if (ce != null)
      return ce.Status;
    else return new Status(StatusSeverities.Error,
      ProcessModelPlugin.Identifier,
      0, // exception code
      "Unknown exception occured.",
      exception);
  }

  /// <summary>
  /// Created at type load, so it exists before Startup registers it.
  /// </summary>
  public static AdapterFactory TreeAdapterFactory = new AdapterFactory(new LANRITEC.Core.Resources.ProcessModel.BPObjects.TreeAdapter(), typeof(LANRITEC.Core.Runtime.ITreeAdapter), typeof(BPObjects.BPObject));

  }
}
