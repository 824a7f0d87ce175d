using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.OrgStructure
{
	/// <summary>
	/// The organisation structure plug-in. On startup it registers the factory that gives a project
	/// its <see cref="OrgStructureManager"/>; <see cref="OrgStructureFileManager"/> comes in through
	/// the manifest for ".orgstructure" files.
	/// </summary>
	public sealed class OrgStructurePlugin : Plugin
	{
		/// <summary>
		/// The plug-in identifier.
		/// </summary>
		public const string Identifier = "LANRITEC.Core.OrgStructure";


		private OrgStructureManager.AdapterFactory managerAdapterFactory;

		public override void Startup()
		{
			base.Startup();
			managerAdapterFactory = new OrgStructureManager.AdapterFactory();
			Platform.AdapterManager.RegisterAdapters(managerAdapterFactory, typeof(IProject));
		}

		public override void Shutdown()
		{
			Platform.AdapterManager.UnregisterAdapters(managerAdapterFactory);
			base.Shutdown();
		}
	}
}
