namespace LANRITEC.Core.AssociatedDocuments
{
	using System;
	using LANRITEC.Core.Runtime;

	/// <summary>
	/// The associated documents plug-in. On startup it registers the factories that give workspace
	/// nodes, model elements and property holders their document adapters and managers.
	/// </summary>
	public sealed class AssociatedDocumentsPlugin : Plugin
	{
		/// <summary>
		/// The plug-in identifier.
		/// </summary>
		public const string Identifier = "LANRITEC.Core.AssociatedDocuments";


		private ADAFactory adaFactory;
		private ADManagerFactory managerFactory;

		public override void Startup()
		{
			base.Startup();
			adaFactory = new ADAFactory();
			adaFactory.Register();
			managerFactory = new ADManagerFactory();
			managerFactory.Register();
		}

		public override void Shutdown()
		{
			managerFactory.Unregister();
			adaFactory.Unregister();
			base.Shutdown();
		}
	}
}
