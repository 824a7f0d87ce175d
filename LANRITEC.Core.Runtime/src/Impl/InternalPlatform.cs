/*
 * Central static runtime for the plugin platform, holding shared state that the rest of the
 * runtime reads through static members. Startup parses the command line and attaches log writers.
 * It then loads the plugin registry, marks the platform initialized and activates the runtime
 * plugin. Run looks up an application extension and executes it, and Shutdown stops the job
 * manager and clears the state. Plugins are started through StartPlugin, which checks
 * prerequisites, loads libraries through LoadAssemblies and creates the plugin object. The
 * remaining helpers build state, log and documents paths and expand path variables.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Impl.Registry;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime.Jobs.Internal;
using LANRITEC.Util;

namespace LANRITEC.Core.Runtime.Impl
{
    /// <summary>
    /// Holds only static members; the private constructor prevents instances, so every caller
    /// shares the same fields.
    /// </summary>
    internal sealed class InternalPlatform
    {
        /// <summary>
        /// Shared zero-length arrays returned in place of null, so callers can iterate results
        /// without null checks.
        /// </summary>
        public static readonly int[] EmptyInts = new int[0];
        public static readonly object[] EmptyObjects = new object[0];
        public static readonly string[] EmptyStrings = new string[0];
        public static readonly Assembly[] EmptyAssemblies = new Assembly[0];
        public static readonly IPath[] EmptyPaths = new IPath[0];

        /// <summary>
        /// Folder paths appended to the user's application-data or personal folder; the trailing
        /// slash marks each as a directory.
        /// </summary>
        public const string DefaultStateLocation = "Obnemex-Tec/Obdevo/State/";
        public const string DefaultLogLocation = "Obnemex-Tec/Obdevo/Log/";
        public const string DefaultProjectsLocation = "Obdevo Projects/";
        /// <summary>
        /// Used by ApplyDirtyHacks, relative to the install location rather than application data.
        /// </summary>
        private const string FN_DEFAULT_STATE_LOCATION = ".config";
        /// <summary>
        /// Appended to the state folder in Startup, so the platform log file sits one level above
        /// State.
        /// </summary>
        private const string FN_PLATFORM_LOG = "../Log.txt";
        /// <summary>
        /// Application extension id used by Run when no name is passed and no -application argument
        /// was given.
        /// </summary>
        private const string AN_DEFAULT_APPLICATION = "Application";

        /// <summary>
        /// A command-line token starting with this prefix is an option, so it is never taken as the
        /// value of the preceding option.
        /// </summary>
        private const string CommandLineOptionPrefix = "-";
        private const string CommandLineConsoleLog = "-consoleLog";
        private const string CommandLineApplication = "-application";
        private const string CommandLineCulture = "-culture";
        private const string CommandLineUICulture = "-uiCulture";

        /// <summary>
        /// Multicast handler list that Log invokes; Startup adds the file writer and optional
        /// console writer, and Shutdown sets it to null.
        /// </summary>
        private static LoggingEventHandler logging;

        /// <summary>
        /// Returns the native module handle, or 0 on failure, in which case GetLastError gives the
        /// reason as used in LoadAssemblies.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern int LoadLibrary(string libraryFile);

        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(int libraryModule);

        [DllImport("kernel32", EntryPoint = "GetLastError")]
        public static extern int GetLastError();

        /// <summary>
        /// Pairs a status with a message key and arguments so the text can be formatted after
        /// command-line parsing has finished.
        /// </summary>
        struct DelayedStatusMessage
        {
            private Status status;
            private string formatName;
            private object[] parameters;

            public DelayedStatusMessage(Status status, string formatName, params object[] parameters)
            {
                this.status = status;
                this.formatName = formatName;
                this.parameters = parameters;
            }

            /// <summary>
            /// Overwrites the Message of the status object captured at construction; because status
            /// is a reference, this updates the entry already added to the MultiStatus.
            /// </summary>
            public void SetMessage()
            {
                status.Message = RuntimePlugin.Message.Format(formatName, parameters);
            }
        }

        /// <summary>
        /// Install location with a trailing separator, set in Startup and cleared in Shutdown.
        /// </summary>
        private static IPath location = null;

        /// <summary>
        /// Filled by ProcessCommandLine; all three stay null when no arguments are given, and the
        /// public getters then return EmptyStrings.
        /// </summary>
        private static string[] commandLineAllArgs = null;
        private static string[] commandLinePlatformArgs = null;
        private static string[] commandLineApplicationArgs = null;
        private static AdapterManager adapterManager = null;
        private static bool initialized = false;
        private static PluginRegistry registry = null;
        /// <summary>
        /// Holds the -application value after startup; Run replaces it with the running extension's
        /// identifier and resets it to null when the application returns.
        /// </summary>
        private static string applicationId = null;
        private static bool debug = true;
        private static PlatformLogWriter platformLog = null;
        /// <summary>
        /// Set by -consoleLog during ProcessCommandLine, which runs before Startup checks this flag
        /// to attach a console log writer.
        /// </summary>
        private static bool consoleLogEnabled = false;
        private static JobManager jobManager = null;
        /// <summary>
        /// Null until a culture is assigned, in which case the getters fall back to the current
        /// thread's culture.
        /// </summary>
        private static CultureInfo currentCulture = null;
        private static CultureInfo currentUICulture = null;

        private InternalPlatform() { }

        /// <summary>
        /// Throws through Assert.IsValidOperation when called before Startup has loaded the
        /// registry, or after Shutdown.
        /// </summary>
        public static void AssertInitialized()
        {
            Assert.IsValidOperation(initialized);
        }

        public static IPath GetLocation()
        {
            return location;
        }

        public static bool Debug
        {
            get
            {
                return debug;
            }
        }

        /// <summary>
        /// Application arguments only; platform options such as -culture are removed from this
        /// view.
        /// </summary>
        public static string[] CommandLineArgs
        {
            get
            {
                return CommandLineApplicationArgs;
            }
        }

        public static string[] CommandLineAllArgs
        {
            get
            {
                return commandLineAllArgs != null ? commandLineAllArgs : EmptyStrings;
            }
        }

        public static string[] CommandLinePlatformArgs
        {
            get
            {
                return commandLinePlatformArgs != null ? commandLinePlatformArgs : EmptyStrings;
            }
        }

        public static string[] CommandLineApplicationArgs
        {
            get
            {
                return commandLineApplicationArgs != null ? commandLineApplicationArgs : EmptyStrings;
            }
        }

        public static IAdapterManager GetAdapterManager()
        {
            return adapterManager;
        }

        /// <summary>
        /// The setter applies the culture to the calling thread and then caches what that thread
        /// reports, so later getters return it from any thread.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get
            {
                return currentCulture != null ? currentCulture : CultureInfo.CurrentCulture;
            }
            set
            {
                Thread.CurrentThread.CurrentCulture = value;
                currentCulture = CultureInfo.CurrentCulture;
            }
        }

        public static CultureInfo CurrentUICulture
        {
            get
            {
                return currentUICulture != null ? currentUICulture : CultureInfo.CurrentUICulture;
            }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                currentUICulture = CultureInfo.CurrentUICulture;
            }
        }

        public static PluginRegistry GetPluginRegistry()
        {
            return registry;
        }

        public static string GetApplicationExtensionIdentifier()
        {
            return applicationId;
        }

        /// <summary>
        /// Requires initialization because platformLog is created in Startup.
        /// </summary>
        public static string GetLogFileLocation()
        {
            AssertInitialized();
            return platformLog.LogFilePath;
        }

        public static Plugin GetPlugin(string pluginId)
        {
            AssertInitialized();
            return registry.GetPluginDescriptor(pluginId).Plugin;
        }

        /// <summary>
        /// Resolves to the State folder under the user's application data; directory creation
        /// failures are swallowed, so the path is returned whether or not it exists.
        /// </summary>
        public static IPath GetStateLocation(bool create)
        {
            IPath path = new Path(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Append(DefaultStateLocation);
            string osPath = path.ToOSString();
            if (create && !Directory.Exists(osPath))
            {
                try
                {
                    Directory.CreateDirectory(osPath);
                }
                catch { }
            }
            return path;
        }

        /// <summary>
        /// Appends the plugin's identifier to the state folder, giving each plugin its own
        /// subfolder, also created on request.
        /// </summary>
        public static IPath GetPluginStateLocation(IPluginDescriptor descriptor, bool create)
        {
            IPath path = GetStateLocation(create).Append(descriptor.Identifier).AddTrailingSeparator();
            string osPath = path.ToOSString();
            if (create && !Directory.Exists(osPath))
            {
                try
                {
                    Directory.CreateDirectory(osPath);
                }
                catch { }
            }
            return path;
        }

        /// <summary>
        /// Returns the shared Log folder under application data, created on request in the same way
        /// as the state folder.
        /// </summary>
        public static IPath GetPluginLogLocation(IPluginDescriptor descriptor, bool create)
        {
            IPath path = new Path(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Append(DefaultLogLocation);
            string osPath = path.ToOSString();
            if (create && !Directory.Exists(osPath))
            {
                try
                {
                    Directory.CreateDirectory(osPath);
                }
                catch { }
            }
            return path;
        }

        /// <summary>
        /// Starts from the personal folder plus DefaultProjectsLocation, then lets the
        /// General/DocumentsLocation preference override it; either step may fail silently, leaving
        /// the previous value.
        /// </summary>
        public static IPath GetDocumentsLocation(bool create)
        {
            string dsprojectsStr = "";
            try
            {
                dsprojectsStr = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DefaultProjectsLocation);
            }
            catch { }
            try
            {
                // The computed default is passed as the fallback, so a missing preference keeps
                // the personal-folder location.
                dsprojectsStr = RuntimePlugin.Instance.Preferences.GetValue("General", "DocumentsLocation", dsprojectsStr);
            }
            catch { }
            IPath path = new Path(dsprojectsStr);
            if (create && !Directory.Exists(dsprojectsStr))
            {
                try
                {
                    Directory.CreateDirectory(dsprojectsStr);
                }
                catch { }
            }
            return path;
        }

        /// <summary>
        /// A null path is ignored, and the preference is written only when the OS path differs from
        /// the current documents location, so setting the same folder leaves preferences untouched.
        /// </summary>
        public static void SetDocumentsLocation(IPath documentsPath, bool create)
        {
            if (documentsPath == null)
                return;
            string docPath = documentsPath.ToOSString();
            if (create && !Directory.Exists(docPath))
            {
                try
                {
                    Directory.CreateDirectory(docPath);
                }
                catch { }
            }
            string oldPath = GetDocumentsLocation(false).ToOSString();
            if (docPath != oldPath)
            {
                try
                {
                    RuntimePlugin.Instance.Preferences.SetValue("General", "DocumentsLocation", docPath);
                }
                catch { }
            }
        }

        /// <summary>
        /// Looks the runtime plugin up by its fixed identifier; the registry must already be
        /// loaded.
        /// </summary>
        public static Plugin GetRuntimePlugin()
        {
            return registry.GetPluginDescriptor("LANRITEC.Core.Runtime").Plugin;
        }

        /// <summary>
        /// Logs a failure raised by a safe runnable and then always passes it to the runnable's own
        /// handler, including cancellations.
        /// </summary>
        public static void HandleException(ISafeRunnable code, Exception e)
        {
            // Cancellation is not reported as a problem, only forwarded to the runnable.
            if (!(e is OperationCancelledException))
            {
                string pluginId = "LANRITEC.Core.Runtime";
                string problems = RuntimePlugin.Message.Format("Meta.PluginProblems", pluginId);
                IStatus status;
                // A CoreException's own status is merged into a MultiStatus so its details appear
                // under the plugin-problems message; other exceptions become a single error status
                // with code -2.
                if (e is CoreException)
                {
                    status = new MultiStatus(pluginId, -2, problems, e);
                    ((MultiStatus)status).Merge(((CoreException)e).Status);
                }
                else
                {
                    status = new Status(StatusSeverities.Error, pluginId, -2, problems, e);
                }
                // Before initialization no log writers are attached, so the exception goes to
                // standard error instead.
                if (initialized)
                    Log(status);
                else
                    Console.Error.Write(e);
            }
            code.HandleException(e);
        }

        /// <summary>
        /// Any exception from Run is routed through HandleException rather than propagated to the
        /// caller.
        /// </summary>
        public static void Run(ISafeRunnable code)
        {
            Assert.IsNotNull(code);
            try
            {
                code.Run();
            }
            catch (Exception e)
            {
                HandleException(code, e);
            }
        }

        public static JobManager JobManager
        {
            get
            {
                return jobManager;
            }
        }

        /// <summary>
        /// Reads a saved command line from the runtime plugin's preferences.xml in the state folder
        /// and splits it on spaces, rejoining quoted segments; returns EmptyStrings if the file is
        /// missing.
        /// </summary>
        public static string[] GetPreferencesCommandLine()
        {
            string platformSettingsLocation = GetStateLocation(false).Append("LANRITEC.Core.Runtime").Append("preferences.xml").ToOSString();
            if (!File.Exists(platformSettingsLocation))
                return EmptyStrings;

            XMLPreferences settings = new XMLPreferences(platformSettingsLocation);
            string cls = settings.GetValue("General", "CommandLine", String.Empty);
            // For example -a "C:\My Files\x" -b splits into four tokens, which the loop below
            // recombines into -a, C:\My Files\x and -b.
            string[] platformSettingsCommandLine = cls.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // With fewer than two tokens there is nothing to rejoin, so the split result is
            // returned directly.
            if (platformSettingsCommandLine.Length < 2)
                return platformSettingsCommandLine;
            string[] combined = new string[platformSettingsCommandLine.Length];
            int combinedIndex = 0;
            // Tokens are copied into combined; while the last copied token opens a quote without
            // closing it, following tokens are appended to it instead of taking a new slot.
            for (int i = 0; i < platformSettingsCommandLine.Length; ++i)
            {
                // This is to recombine any trimmed path that may contain spaces
                if (combinedIndex > 0 && combined[combinedIndex - 1].StartsWith("\"") && !combined[combinedIndex - 1].EndsWith("\""))
                {
                    combined[combinedIndex - 1] += " " + platformSettingsCommandLine[i];
                    if (combined[combinedIndex - 1].EndsWith("\""))
                    {
                        combined[combinedIndex - 1] = combined[combinedIndex - 1].Trim('"');
                        // The index does not advance while recombining, so an open entry stays at
                        // combinedIndex - 1 while the loop keeps appending to it.
                    }
                    continue;
                }
                combined[combinedIndex] = platformSettingsCommandLine[i];
                combinedIndex++;
            }
            // Recombining leaves unused slots at the end, so the result is trimmed to
            // combinedIndex entries; in the example, four tokens become three.
            if (combinedIndex < platformSettingsCommandLine.Length)
            {
                string[] newCommandLine = new string[combinedIndex];
                Array.Copy(combined, newCommandLine, combinedIndex);
                combined = newCommandLine;
            }
            return combined;
        }

        /// <summary>
        /// The order matters: command-line options must be parsed before log writers are chosen,
        /// and the registry must be loaded before initialized is set and plugins are activated.
        /// </summary>
        public static void Startup(string[] pluginPath, string locationPath, string[] args)
        {
            try
            {
                // The trailing separator makes later Append calls treat the location as a folder.
                location = new Path(locationPath).AddTrailingSeparator();
                // Parses arguments first because it sets consoleLogEnabled, the cultures and
                // applicationId used below; its problems are kept and logged only once logging is
                // in place.
                IStatus commandLineStatus = ProcessCommandLine(args);

                adapterManager = new AdapterManager();
                // Creates the state folder if needed, then places the log file relative to it.
                platformLog = new PlatformLogWriter(GetStateLocation(true).Append(FN_PLATFORM_LOG).ToOSString());
                logging += new LoggingEventHandler(platformLog.Platform_Logging);
                if (consoleLogEnabled)
                {
                    PlatformLogWriter writer = new PlatformLogWriter(Console.Error);
                    logging += new LoggingEventHandler(writer.Platform_Logging);
                }

                // Problems from registry parsing are returned as a status rather than thrown, so
                // startup continues even with a partly broken registry.
                IStatus registryStatus = LoadRegistry(pluginPath);
                // Set before activation because StartPlugin and GetPlugin call AssertInitialized
                // and would throw otherwise.
                initialized = true;
                ActivateDefaultPlugins();

                jobManager = JobManager.Instance;

                new Installer().Run();

                // Deferred statuses are logged only here, after the log writers were attached
                // above.
                if (!commandLineStatus.IsOK)
                    Log(commandLineStatus);
                if (!registryStatus.IsOK)
                    Log(registryStatus);
            }
            catch (Exception ex)
            {
                // If the failure happens before any writer is attached, Log does nothing because
                // the handler list is still null.
                Log(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", -1, RuntimePlugin.Message.Format("Platform.LifetimeException", "Startup()"), ex));
            }
        }

        /// <summary>
        /// Returns the application's exit value, or -1 when no runnable application could be found,
        /// created or run; errors are logged, not thrown.
        /// </summary>
        public static int Run(string applicationName)
        {
            int result = -1;
            try
            {
                AssertInitialized();
                // Falls back to the -application argument, then to the default name Application.
                if (applicationName == null)
                    applicationName = applicationId != null ? applicationId : AN_DEFAULT_APPLICATION;
                IConfigurationElement element = null;
                IExtension extension = registry.GetExtensionPoint("LANRITEC.Core.Runtime.Applications").GetExtension(applicationName);
                // A missing extension is logged, and element stays null so nothing is run and -1
                // is returned.
                if (extension == null)
                    Log(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", -1, RuntimePlugin.Message.Format("Platform.ApplicationNotFound", applicationName), null));
                if (extension != null)
                {
                    IConfigurationElement[] elements = extension.GetConfigurations("run");
                    if (elements.Length > 0)
                        element = elements[0];
                }

                Type appType = null;
                if (element != null)
                {
                    string appClass = element.GetAttribute("class");
                    if (appClass != null)
                        appType = extension.PluginDescriptor.Plugin.GetType(appClass);
                }

                if (appType != null)
                {
                    // Name/value pairs from the run element's children become the Hashtable passed
                    // to the application's constructor; children lacking either attribute are
                    // skipped.
                    Hashtable args = new Hashtable();
                    IConfigurationElement[] configs = element.Children;
                    for (int i = 0; i < configs.Length; i++)
                    {
                        string arg_name = configs[i].GetAttribute("name");
                        string arg_value = configs[i].GetAttribute("value");
                        if (arg_name != null && arg_value != null)
                            args[arg_name] = arg_value;
                    }
                    object appO = null;
                    // A constructor taking the Hashtable is tried first, and failures fall through
                    // to the parameterless constructor below.
                    try
                    {
                        appO = Activator.CreateInstance(appType, new object[] { args });
                    }
                    catch { }
                    if (appO == null)
                    {
                        try
                        {
                            appO = Activator.CreateInstance(appType);
                        }
                        catch { }
                    }

                    // Objects that do not implement IPlatformRunnable are created but not run.
                    if (appO != null && appO is IPlatformRunnable)
                    {
                        // The identifier is exposed through GetApplicationExtensionIdentifier
                        // while the application runs and cleared when it returns.
                        applicationId = extension.Identifier;
                        result = (appO as IPlatformRunnable).Run(CommandLineApplicationArgs);
                        applicationId = null;
                    }
                }
            }
            catch (CoreException ce)
            {
                Log(new MultiStatus("LANRITEC.Core.Runtime", -1, new IStatus[] { ce.Status }, RuntimePlugin.Message.Format("Platform.LifetimeException", "Run()"), ce));
            }
            catch (Exception ex)
            {
                Log(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", -1, RuntimePlugin.Message.Format("Platform.LifetimeException", "Run()"), ex));
            }
            return result;
        }

        /// <summary>
        /// The job manager is shut down before the other state is cleared; platformLog is always
        /// cleared in the finally block.
        /// </summary>
        public static void Shutdown()
        {
            try
            {
                // This call throws when Startup did not reach the job-manager step, in which case
                // the catch below reports it and the remaining fields keep their values.
                jobManager.Shutdown();
                initialized = false;
                location = null;
                commandLinePlatformArgs = null;
                commandLineApplicationArgs = null;
                commandLineAllArgs = null;
                registry = null;
                applicationId = null;
                logging = null;
                adapterManager = null;
            }
            catch (Exception ex)
            {
                // The error is written straight to the file writer rather than through Log, and
                // only if that writer exists.
                if (platformLog != null)
                    platformLog.Platform_Logging(null, new LoggingEventArgs(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", -1, RuntimePlugin.Message.Format("Platform.LifetimeException", "Shutdown()"), ex)));
            }
            finally
            {
                // Cleared in every case, so after Shutdown GetLogFileLocation cannot be used again
                // until Startup runs.
                platformLog = null;
            }
        }

        /// <summary>
        /// The accessors lock on the class; Startup and Shutdown change the field directly without
        /// these accessors.
        /// </summary>
        public static event LoggingEventHandler Logging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                logging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                logging -= value;
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached, such as before Startup attaches its writers or
        /// after Shutdown.
        /// </summary>
        public static void Log(IStatus status)
        {
            if (logging != null)
                logging(null, new LoggingEventArgs(status));
        }

        /// <summary>
        /// Checks prerequisites, loads the plugin's libraries and creates and starts the plugin
        /// object, collecting every problem in one MultiStatus that is logged at the end.
        /// </summary>
        internal static Plugin StartPlugin(string pluginId, Version pluginVersion)
        {
            AssertInitialized();
            // Code 0 with a message naming the plugin; the Matches checks below decide when
            // problems stop the start.
            MultiStatus problems = new MultiStatus("LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.StartProblems", pluginId, pluginVersion), null);
            Plugin plugin = null;
            try
            {
                IPluginDescriptor descriptor = registry.GetPluginDescriptor(pluginId, pluginVersion);
                if (descriptor == null)
                    throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.NotFound", pluginId, pluginVersion), null));

                // Missing optional prerequisites are skipped silently; missing required ones add
                // an error, and the collected errors abort the start after the loop.
                IPluginPrerequisite[] prereqs = descriptor.Prerequisites;
                for (int i = 0; i < prereqs.Length; i++)
                {
                    IPluginDescriptor prereqDescriptor = registry.GetPluginDescriptor(prereqs[i].Identifier, prereqs[i].ResolvedVersion);
                    // Example: a required prerequisite with no descriptor adds an error and is
                    // skipped; the loop still checks the others so every missing one is reported.
                    if (prereqDescriptor == null && !prereqs[i].IsOptional)
                        problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.PrereqNotFound", prereqs[i].Identifier, prereqs[i].ResolvedVersion), null));
                    if (prereqDescriptor == null)
                        continue;
                    Plugin prereqPlugin = null;
                    // Reading Plugin may throw; the failure is a warning for optional
                    // prerequisites and an error for required ones.
                    try
                    {
                        prereqPlugin = prereqDescriptor.Plugin;
                    }
                    catch (Exception e)
                    {
                        if (prereqs[i].IsOptional)
                            problems.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.PrereqOptStartError", prereqs[i].Identifier, prereqs[i].ResolvedVersion), e));
                        else
                            problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.PrereqStartError", prereqs[i].Identifier, prereqs[i].ResolvedVersion), e));
                        continue;
                    }
                    if (prereqPlugin == null)
                    {
                        if (prereqs[i].IsOptional)
                            problems.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.PrereqOptNotStarted", prereqs[i].Identifier, prereqs[i].ResolvedVersion), null));
                        else
                            problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.PrereqNotStarted", prereqs[i].Identifier, prereqs[i].ResolvedVersion), null));
                        continue;
                    }
                }

                // Errors stop the start; warnings alone let it continue. Throwing problems itself
                // is recognized in the catch below and not added twice.
                if (problems.Matches((int)StatusSeverities.Error))
                    throw new CoreException(problems);

                Assembly[] assemblies = null;
                object[] libObjects = null;
                // Library problems are merged into problems; only error-level ones stop the start.
                IStatus libraryStatus = LoadAssemblies(descriptor, out libObjects, out assemblies);
                if (!libraryStatus.IsOK)
                {
                    problems.Add(libraryStatus);
                }
                if (problems.Matches((int)StatusSeverities.Error))
                    throw new CoreException(problems);

                // Without a class name the base Plugin type is used.
                Type classType = typeof(Plugin);
                if (descriptor.ClassName != null)
                {
                    classType = GetType(descriptor.ClassName, assemblies);
                    if (classType == null)
                        throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.ClassNotFound", descriptor.ClassName), null));
                }

                Type lifetimeType = null;
                // A class not derived from Plugin is used as a lifetime object on a base Plugin
                // when it implements IPluginLifetime; otherwise it is ignored, and either case
                // adds a warning.
                if (!classType.Equals(typeof(Plugin)) && !classType.IsSubclassOf(typeof(Plugin)))
                {
                    lifetimeType = classType;
                    classType = typeof(Plugin);
                    // Matches the interface by its simple name only.
                    if (lifetimeType.GetInterface(typeof(IPluginLifetime).Name) == null)
                        lifetimeType = null;
                    problems.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format(lifetimeType == null ? "Plugin.BadBaseClass" : "Plugin.LifetimeDeprecated", descriptor.ClassName), null));
                }

                // Creation errors become a CoreException with the type name, caught below and
                // added to problems.
                try
                {
                    plugin = (Plugin)Activator.CreateInstance(classType);
                    plugin.Descriptor = descriptor;
                }
                catch (Exception e)
                {
                    throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.CreateError", classType), e));
                }

                // A constructor taking the Plugin is tried first, then the parameterless one,
                // whose failure aborts the start.
                if (lifetimeType != null)
                {
                    try
                    {
                        plugin.LifetimeObject = (IPluginLifetime)Activator.CreateInstance(lifetimeType, new object[] { plugin });
                    }
                    catch { }
                    if (plugin.LifetimeObject == null)
                    {
                        try
                        {
                            plugin.LifetimeObject = (IPluginLifetime)Activator.CreateInstance(lifetimeType);
                        }
                        catch (Exception e)
                        {
                            throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.CreateLifetimeError", pluginId, pluginVersion, lifetimeType), e));
                        }
                    }
                }
                // Runs only after the object exists and its descriptor and optional lifetime
                // object are set; an exception here still returns the created plugin, with the
                // error logged.
                plugin.SetLibraries(libObjects);
                plugin.LoadResourceManagers();
                plugin.Startup();
            }
            catch (CoreException ce)
            {
                // Guards against adding the MultiStatus to itself when the thrown status is
                // problems.
                if (problems != ce.Status)
                    problems.Add(ce.Status);
            }
            catch (Exception e)
            {
                problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.UnknownException"), e));
            }

            // Anything not OK, including warnings alone, is logged through the runtime plugin.
            if (!problems.IsOK)
                RuntimePlugin.Log(problems);
            // Null when the start failed before the object was created.
            return plugin;
        }

        /// <summary>
        /// Loads each library declared by the descriptor, as a native module or as an assembly,
        /// returning one entry per library in libraryObjects and the managed assemblies separately;
        /// returns Status.OK when nothing went wrong.
        /// </summary>
        public static IStatus LoadAssemblies(IPluginDescriptor descriptor, out object[] libraryObjects, out Assembly[] assemblies)
        {
            string pid = descriptor.Identifier;
            string pver = descriptor.Version.ToString();
            MultiStatus problems = new MultiStatus("LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.AssemblyProblems", pid, pver), null);
            ArrayList asms = new ArrayList();
            ArrayList libs = new ArrayList();
            IPath basePath = new Path(AppDomain.CurrentDomain.BaseDirectory);
            // Existing private probing folders, so the same folder is not appended again below.
            string[] searchPath = (AppDomain.CurrentDomain.RelativeSearchPath != null ? AppDomain.CurrentDomain.RelativeSearchPath.Split(';') : EmptyStrings);
            bool isActive = descriptor.IsActivated;
            ArrayList paths = new ArrayList();
            IPath installLocation = descriptor.InstallLocation;
            ILibrary[] runtimeLibraries = descriptor.Libraries;
            for (int i = 0; i < runtimeLibraries.Length; ++i)
            {
                // A library that cannot be found only warns here; its bare file name is still
                // tried for loading, and failures there become errors.
                IPath resolved = Find(descriptor, new Path(runtimeLibraries[i].FileName));
                if (resolved == null)
                    problems.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.AssemblyFileNotFound", pid, pver, runtimeLibraries[i].FileName), null));
                // For an unresolved library, the folder is derived from the install location
                // instead.
                IPath libFile = (resolved != null ? resolved : installLocation.Append(runtimeLibraries[i].FileName));
                // The library's folder relative to the application base, which is the form
                // AppendPrivatePath takes below.
                string libPath = libFile.RemoveLastSegments(1).RelativeTo(basePath).ToOSString();
                // Each folder is recorded once, and only if it is not already in the search path.
                if (Array.IndexOf(searchPath, libPath) < 0 && !paths.Contains(libPath))
                    paths.Add(libPath);
                object lib = null;
                try
                {
                    // Native takes priority: a library flagged as both native and code is loaded
                    // only with LoadLibrary.
                    if ((runtimeLibraries[i].LibraryType & LibraryType.Native) != 0)
                    {
                        // The handle is boxed into libraryObjects; 0 means failure and is reported
                        // with the system error code.
                        int libHandle = LoadLibrary(resolved != null ? resolved.ToOSString() : runtimeLibraries[i].FileName);
                        if (libHandle != 0)
                            lib = libHandle;
                        else
                            problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.NativeLibraryError", pid, pver, runtimeLibraries[i].FileName, GetLastError()), null));
                    }
                    else if ((runtimeLibraries[i].LibraryType & (LibraryType.Code | LibraryType.Resources)) != 0)
                    {
                        // Assemblies are also kept in asms so GetType can search them for the
                        // plugin class.
                        Assembly res = Assembly.LoadFrom(resolved != null ? resolved.ToOSString() : runtimeLibraries[i].FileName);
                        asms.Add(res);
                        lib = res;
                    }
                }
                catch (FileNotFoundException fe)
                {
                    problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.AssemblyFileNotFound", pid, pver, runtimeLibraries[i].FileName), fe));
                }
                catch (Exception e)
                {
                    problems.Add(new Status(StatusSeverities.Error, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Plugin.CannotLoadAssembly", pid, pver, runtimeLibraries[i].FileName), e));
                }
                // Added even when null, so libraryObjects stays index-aligned with
                // descriptor.Libraries.
                libs.Add(lib);
            }
            // Probing folders are added only for plugins not yet activated.
            if (!isActive)
            {
                for (int i = 0, imax = paths.Count; i < imax; ++i)
                    AppDomain.CurrentDomain.AppendPrivatePath((string)paths[i]);
            }

            // Empty results use the shared empty arrays instead of new ones.
            libraryObjects = (libs.Count == 0 ? EmptyObjects : libs.ToArray());
            assemblies = (asms.Count == 0 ? EmptyAssemblies : (Assembly[])asms.ToArray(typeof(Assembly)));

            return problems.IsOK ? Status.OK : problems;
        }


        /// <summary>
        /// Searches from the last assembly to the first, so a type defined in several assemblies
        /// resolves to the later one; null when none has it.
        /// </summary>
        public static Type GetType(string name, Assembly[] assemblies)
        {
            for (int i = assemblies.Length - 1; i >= 0; --i)
            {
                Type type = assemblies[i].GetType(name);
                if (type != null)
                    return type;
            }
            return null;
        }

        /// <summary>
        /// Both overloads delegate path resolution within the plugin to FindSupport.
        /// </summary>
        public static IPath Find(IPluginDescriptor descriptor, IPath path)
        {
            return FindSupport.Find(descriptor, path);
        }

        public static IPath Find(IPluginDescriptor descriptor, IPath path, Hashtable overrides)
        {
            return FindSupport.Find(descriptor, path, overrides);
        }

        /// <summary>
        /// Splits the arguments into platform options and application arguments, applying
        /// -consoleLog, -application, -culture and -uiCulture as they are found; other options and
        /// their values are left for the application.
        /// </summary>
        private static IStatus ProcessCommandLine(string[] args)
        {
            // No arguments leaves all three argument arrays null.
            if (args == null || args.Length == 0)
                return Status.OK;
            commandLineAllArgs = args;

            // Keep track of all known platform args.  We build a new array at the end if the array is different.
            int[] platformArgs = new int[args.Length];
            // Number of platform argument positions recorded in platformArgs; positions are stored
            // in ascending order.
            int found = 0;

            // Problems are collected first; their messages are filled in after the loop through
            // DelayedStatusMessage, once any culture options have already been applied.
            MultiStatus problems = new MultiStatus("LANRITEC.Core.Runtime", 0, null, null);
            ArrayList delayedStatusMessages = new ArrayList();
            delayedStatusMessages.Add(new DelayedStatusMessage(problems, "CommandLine.Problems"));

            for (int i = 0; i < args.Length; i++)
            {
                bool isPlatformArg = false;
                // -consoleLog takes no value, so only its own position is recorded.
                if (String.Compare(args[i], CommandLineConsoleLog, true, CultureInfo.InvariantCulture) == 0)
                {
                    consoleLogEnabled = true;
                    isPlatformArg = true;
                }
                if (isPlatformArg)
                {
                    platformArgs[found++] = i;
                    continue;
                }

                // done checking for args.  Remember where an app arg lies in relation to platform args
                if (i == args.Length - 1 || args[i + 1].StartsWith(CommandLineOptionPrefix))
                    continue;

                // Consumes an option and its value; a pair that is not a platform option is
                // skipped as a whole and remains an application argument.
                string arg = args[i++];
                string value = args[i];

                // look for application id
                if (String.Compare(arg, CommandLineApplication, true, CultureInfo.InvariantCulture) == 0)
                {
                    applicationId = value;
                    isPlatformArg = true;
                }

                // Culture failures add warnings, but the pair is still treated as a platform
                // argument and removed from the application arguments.
                if (String.Compare(arg, CommandLineCulture, true, CultureInfo.InvariantCulture) == 0)
                {
                    try
                    {
                        CurrentCulture = CultureInfo.CreateSpecificCulture(value);
                    }
                    catch (Exception e)
                    {
                        Status status = new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, null, e);
                        delayedStatusMessages.Add(new DelayedStatusMessage(status, "CommandLine.CultureException", value, CommandLineCulture));
                        problems.Add(status);
                    }
                    isPlatformArg = true;
                }

                if (String.Compare(arg, CommandLineUICulture, true, CultureInfo.InvariantCulture) == 0)
                {
                    try
                    {
                        CurrentUICulture = new CultureInfo(value);
                    }
                    catch (Exception e)
                    {
                        Status status = new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, null, e);
                        delayedStatusMessages.Add(new DelayedStatusMessage(status, "CommandLine.UICultureException", value, CommandLineUICulture));
                        problems.Add(status);
                    }
                    isPlatformArg = true;
                }

                // the arg value pair was identified as a platform arg so remember the positions
                if (isPlatformArg)
                {
                    // Records both the option and its value; i now points at the value.
                    platformArgs[found++] = i - 1;
                    platformArgs[found++] = i;
                }
            }

            // Runs after the loop, so any culture set by the arguments is in effect before the
            // messages are formatted.
            foreach (DelayedStatusMessage dsm in delayedStatusMessages)
                dsm.SetMessage();
            // Example: -consoleLog -culture de-DE file.txt gives positions 0, 1, 2, so found is 3;
            // platform args are the first three and application args hold file.txt.
            if (found == 0)
                commandLineApplicationArgs = args;
            else if (found == args.Length)
                commandLinePlatformArgs = args;
            else
            {
                commandLinePlatformArgs = new string[found];
                commandLineApplicationArgs = new string[args.Length - found];
                // j counts platform args copied so far, so i - j is the next free slot in the
                // application array.
                for (int i = 0, j = 0; i < args.Length; i++)
                {
                    if (j < found && platformArgs[j] == i)
                        commandLinePlatformArgs[j++] = args[i];
                    else
                        commandLineApplicationArgs[i - j] = args[i];
                }
            }

            return problems.IsOK ? Status.OK : problems;
        }

        /// <summary>
        /// Builds a new registry and collects parse and resolve problems in a MultiStatus with code
        /// 0x10, which is returned even when OK.
        /// </summary>
        private static IStatus LoadRegistry(string[] pluginPaths)
        {
            MultiStatus problems = new MultiStatus("LANRITEC.Core.Runtime", 0x10, RuntimePlugin.Message.Format("Parse.RegistryProblems"), null);

            try
            {
                registry = new PluginRegistry();
                registry.AttachStatus(problems);
                // Resolution runs only when the paths were loaded, and registry startup only when
                // no error-level problem was recorded.
                if (registry.LoadPluginPaths(pluginPaths))
                    registry.Resolve();
                registry.DetachStatus();
                if (problems.Severity < StatusSeverities.Error)
                    registry.Startup();
            }
            catch (CoreException ce)
            {
                problems.Merge(ce.Status);
            }
            return problems;
        }

        /// <summary>
        /// Reads the runtime plugin's Plugin property once its descriptor exists; the returned
        /// object is not kept.
        /// </summary>
        private static void ActivateDefaultPlugins()
        {
            IPluginDescriptor descriptor = registry.GetPluginDescriptor("LANRITEC.Core.Runtime");
            if (descriptor != null)
            {
                object plugin = descriptor.Plugin;
            }
        }

        /// <summary>
        /// Expands the first ${...} segment into candidate paths and recurses on the remaining
        /// segments, returning every combination in order of preference.
        /// </summary>
        public static IPath[] ExpandPathVariables(IPath source)
        {
            if (source.IsEmpty) return EmptyPaths;
            int i = 0;
            string seg = String.Empty;
            while (i < source.SegmentCount)
            {
                seg = source.GetSegment(i);
                // Only whole segments of the form ${name} count as variables.
                if (seg.StartsWith("${") && seg.EndsWith("}"))
                {
                    break;
                }
                i++;
            }
            if (i == source.SegmentCount) // no variables found
                return new IPath[] { source };
            // Expands everything after the variable first; the variable segment itself is
            // excluded.
            IPath[] allRest = ExpandPathVariables(source.RemoveFirstSegments(i + 1));
            // An absolute expansion of the rest, such as one produced by ${documents} or ${state},
            // replaces everything before it.
            if (allRest.Length > 0 && allRest[0].IsAbsolute)
                return allRest;
            // Keeps only the segments before the variable.
            IPath leadup = source.RemoveLastSegments(source.SegmentCount - i); // all before the var
            ArrayList options = new ArrayList();
            // Example: a/${culture}/b with culture de-DE yields options a/de-DE, a/de and a, and
            // the final paths a/de-DE/b, a/de/b and a/b.
            if ("${uiCulture}".Equals(seg, StringComparison.InvariantCultureIgnoreCase))
            {
                CultureInfo uic = Platform.UICulture;
                // Walks the parent chain until the invariant culture, so the most specific name
                // comes first and the bare leadup comes last.
                while (!uic.Equals(CultureInfo.InvariantCulture))
                {
                    options.Add(leadup.Append(uic.Name));
                    uic = uic.Parent;
                }
                options.Add(leadup);
            }
            if ("${culture}".Equals(seg, StringComparison.InvariantCultureIgnoreCase))
            {
                CultureInfo c = Platform.Culture;
                while (!c.Equals(CultureInfo.InvariantCulture))
                {
                    options.Add(leadup.Append(c.Name));
                    c = c.Parent;
                }
                options.Add(leadup);
            }
            // These options are complete locations, so the leadup before the variable is not
            // included.
            if ("${documents}".Equals(seg, StringComparison.InvariantCultureIgnoreCase))
                options.Add(GetDocumentsLocation(false));
            if ("${state}".Equals(seg, StringComparison.InvariantCultureIgnoreCase))
                options.Add(GetStateLocation(false));
            // An unknown variable is kept as a literal segment.
            if (options.Count == 0)
                options.Add(leadup.Append(seg));
            if (allRest.Length == 0)
                return (IPath[])options.ToArray(typeof(IPath));
            // Every option is combined with every expansion of the rest, option-major, so options
            // keep their preference order.
            IPath[] exit = new IPath[options.Count * allRest.Length];
            for (i = 0; i < options.Count; i++)
                for (int j = 0; j < allRest.Length; j++)
                    exit[i * allRest.Length + j] = ((IPath)options[i]).Append(allRest[j]);
            return exit;
        }

        /// <summary>
        /// Builds the path of the workbench options file under the .config folder of the install
        /// location and opens it when it exists.
        /// </summary>
        public static void ApplyDirtyHacks()
        {
            string optionsLoc = GetLocation().Append(FN_DEFAULT_STATE_LOCATION + "/LANRITEC.GUI/workbench-options.xml").ToOSString();
            if (File.Exists(optionsLoc))
            {
                XMLPreferences options = new XMLPreferences(optionsLoc);
            }
        }
    }
}
