/*
 * Plugin entry point for the version-control core: the constructor registers the single instance,
 * and static members reach it through Instance for messages and logging. Startup sets the message
 * resource base name for this plugin. Exceptions are turned into statuses, reusing a
 * CoreException's own status, and the file-types registry is built from the platform plugin
 * registry on first request and then cached.
 */
using System;

using LANRITEC.Core.Runtime;

using LANRITEC.Core.VersionControl.Internal.Registry;

namespace LANRITEC.Core.VersionControl
{
	/// <summary>
	/// Plugin class.
	/// </summary>
	public sealed class CvsCorePlugin : Plugin
	{
		public const string Identifier						= "LANRITEC.Core.VersionControl";
		public const string MessageBaseName					= Identifier + ".Messages";
		public const string	extFileTypes					= Identifier + ".FileTypes";

		public CvsCorePlugin() : base()
		{
			// Asserts that no instance exists yet, then becomes the instance that every static
			// member uses.
			LANRITEC.Util.Assert.IsValid(instance == null, "You shouldn't create multiple instances of Version Control core plugin class");
			instance = this;
		}
		
		//
		// Properties and methods that does not requires/accept a specific plugin instance ...
		public static CvsCorePlugin Instance
		{
			get
			{
				LANRITEC.Util.Assert.IsNotNull(instance, "Version Controlcore plugin should be initialized before the first call to Instance.");
				return instance;
			}
		}
		
		//
		// Handy alias method.
		public static CvsCorePlugin Plugin
		{
			get
			{
				return Instance;
			}
		}
		
		//
		// Message management
		
		public static MessageResourceManager Message
		{
			get
			{
				return Instance.MessageManager;
			}
		}

		//
		// Status handling
		
		public static void Log(string message)
		{
			Instance.Log(new Status(StatusSeverities.Information, Identifier, 0, message, null));
		}
		
		public static void Log(Exception exception)
		{
			Instance.Log(ExceptionToStatus(exception));
		}
		
		/// <summary>
		/// A CoreException already carries a status, which is returned as is; any other exception
		/// is wrapped in a generic error status that keeps the exception.
		/// </summary>
		public static IStatus ExceptionToStatus(Exception exception)
		{
			CoreException coreException = exception as CoreException;
			return coreException != null ? coreException.Status : new Status(StatusSeverities.Error, Identifier, 0, "Unknow exception occured.", exception);
		}
		
		//
		// Service methods
		
		
		public FileTypesRegistry GetFileTypesRegistry()
		{
			// Built once on the first call. If reading fails, the exception is logged and the
			// registry, with whatever was read before the failure, is still cached and returned,
			// so later calls do not read again.
			if (fileTypesRegistry == null)
			{
				fileTypesRegistry = new FileTypesRegistry();
				FileTypesRegistryReader reader = new FileTypesRegistryReader();
				
				try
				{
					reader.ReadFileTypes(Platform.PluginRegistry, fileTypesRegistry);
				}
				catch (Exception exception)
				{
					Log(exception);
				}
			}
			
			return fileTypesRegistry;
		}
		
		//
		// Overrides

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
		}

		public override void Shutdown()
		{
			base.Shutdown();
		}
		
		
		#region --------- 				Members					-------
		private static CvsCorePlugin instance = null;
		private FileTypesRegistry fileTypesRegistry = null;
		#endregion ------ 				Members end				-------		
	}
}
