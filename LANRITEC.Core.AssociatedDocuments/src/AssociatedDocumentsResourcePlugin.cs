namespace LANRITEC.Core.AssociatedDocuments
{
	using System;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Properties;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

	/// <summary>
	/// The associated documents plug-in. On startup it registers the factories that give workspace
	/// nodes, model elements and property holders their document adapters and managers.
	/// </summary>
	public sealed class AssociatedDocumentsResourcePlugin : Plugin
	{
		/// <summary>
		/// The plug-in identifier.
		/// </summary>
		public const string Identifier = "LANRITEC.Core.AssociatedDocuments";

		public const string MessageBaseName = Identifier + ".Messages";

		private static AssociatedDocumentsResourcePlugin instance = null;

		private ADAFactory adaFactory;
		private ADManagerFactory managerFactory;

		public AssociatedDocumentsResourcePlugin()
		{
			if (instance == null)
				instance = this;
		}

		/// <summary>
		/// Gets the message table: the names of the document tags.
		/// </summary>
		public static MessageResourceManager Message
		{
			get { return instance.MessageManager; }
		}

		public override void Startup()
		{
			base.Startup();
			SetMessageBaseName(MessageBaseName);
			adaFactory = new ADAFactory();
			Platform.AdapterManager.RegisterAdapters(adaFactory, typeof(IWorkspaceNode));
			Platform.AdapterManager.RegisterAdapters(adaFactory, typeof(BPD_Base));
			Platform.AdapterManager.RegisterAdapters(adaFactory, typeof(IPersistentPropertiesHolder));
			managerFactory = new ADManagerFactory();
			Platform.AdapterManager.RegisterAdapters(managerFactory, typeof(IPersistentPropertiesHolder));
		}

		public override void Shutdown()
		{
			Platform.AdapterManager.UnregisterAdapters(managerFactory);
			Platform.AdapterManager.UnregisterAdapters(adaFactory);
			base.Shutdown();
		}
	}
}
