using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources
{
	/// <summary>
	/// The workspace plug-in: the workspace of projects, folders and files, the structured file
	/// managers, the workspace tree adapter and the product licence.
	/// </summary>
	public sealed class ResourcesPlugin : Plugin, ILic
	{
		public const string Identifier = "LANRITEC.Core.Resources";
		public const string MessageBaseName = "LANRITEC.Core.Resources.Messages";

		/// <summary>
		/// The file of the workspace's project list, in the plug-in's state folder.
		/// </summary>
		public const string WorkspaceFileName = "workspace.xml";

		#region Licensing constants

		/// <summary>
		/// The parameters the licence keys of the product are checked with.
		/// </summary>
		public const string LICENSE_PARAMETERS = "<LicenseParameters><RSAKeyValue><Modulus>WORKSPACE_LICENSE_MODULUS_PLACEHOLDER</Modulus>"
			+ "<Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>WORKSPACE_DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature>"
			+ "<RuntimeSignature>WORKSPACE_RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature></LicenseParameters>";

		/// <summary>
		/// The licence file, relative to the plug-in's state folder.
		/// </summary>
		public const string LICENSE_FILE = "LANRITEC.Core.Resources.lic";

		#endregion

		private static ResourcesPlugin instance = null;
		private static XmlWorkspace workspace = null;

		/// <summary>
		/// The tree adapter of the workspace's nodes.
		/// </summary>
		public static AdapterFactory TreeAdapterFactory = new AdapterFactory(new WorkspaceTreeAdapter(), typeof(ITreeAdapter), typeof(IWorkspaceNode));

		public ResourcesPlugin() : base()
		{
			LANRITEC.Util.Assert.IsValid(instance == null, "Cannot create multiple instances of the ResourcesPlugin class.");
			instance = this;
		}

		#region Plugin methods

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
			TreeAdapterFactory.Register();
		}

		public override void Shutdown()
		{
			TreeAdapterFactory.Unregister();
			base.Shutdown();
		}

		#endregion

		#region Public class properties

		public static ResourcesPlugin Instance
		{
			get
			{
				LANRITEC.Util.Assert.IsNotNull(instance, "The ResourcesPlugin instance is not initialized.");
				return instance;
			}
		}

		/// <summary>
		/// The same object as <see cref="Instance"/>.
		/// </summary>
		public static ResourcesPlugin Plugin
		{
			get { return Instance; }
		}

		public static MessageResourceManager Message
		{
			get { return Instance.MessageManager; }
		}

		/// <summary>
		/// The workspace, read from the state folder the first time it is asked for.
		/// </summary>
		public static IWorkspace Workspace
		{
			get
			{
				if (workspace == null)
				{
					XmlWorkspace created = new XmlWorkspace(Instance.StateLocation.Append(WorkspaceFileName).ToOSString());
					try
					{
						created.Load(null);
					}
					catch (Exception e)
					{
						Instance.Log(CreateError(0, Message.Format("Workspace.ReadError", created.URI, e.Message), e));
					}
					workspace = created;
				}
				return workspace;
			}
		}

		public static StructuredFileTypeManager StructuredFileTypeManager
		{
			get { return StructuredFileTypeManager.Instance; }
		}

		#endregion

		#region Licensing

		/// <summary>
		/// True when a licence of the product is installed.
		/// </summary>
		public static bool IsLicensed
		{
			get { return Instance.GetInfo() != null; }
		}

		/// <summary>
		/// The installed licence, or null.
		/// </summary>
		public EncryptedLicense GetInfo()
		{
			return new EncryptedLicenseProvider().GetLicense(LICENSE_PARAMETERS, StateLocation.Append(LICENSE_FILE).ToOSString());
		}

		/// <summary>
		/// Checks a licence key and installs it in the state folder; false when the key is refused.
		/// </summary>
		public bool InstallKey(string key)
		{
			return EncryptedLicenseProvider.InstallKey(key, StateLocation.Append(LICENSE_FILE).ToOSString(), LICENSE_PARAMETERS);
		}

		#endregion

		#region Status

		internal static IStatus CreateError(int code, string message, Exception exception)
		{
			return new Status(StatusSeverities.Error, Identifier, code, message, exception);
		}

		#endregion
	}
}
