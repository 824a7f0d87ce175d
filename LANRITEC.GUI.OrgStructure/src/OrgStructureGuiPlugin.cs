/*
 * Plugin entry for the org structure GUI. It keeps the first constructed instance as a singleton
 * and exposes its message resources. On startup it replaces the process model tree adapter factory
 * with one covering BP_Department and BP_Role. The static constructor builds that factory around
 * the existing process model adapter before any instance exists.
 */
using System;
using LANRITEC.GUI;
using LANRITEC.Core.Runtime;
using System.Resources;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;


namespace LANRITEC.GUI.OrgStructure
{
	public sealed class OrgStructureGuiPlugin : LANRITEC.Core.Runtime.Plugin
	{
		public const string Identifier = "LANRITEC.GUI.OrgStructure";
		public const string PI_VIEWS = "LANRITEC.GUI.OrgStructure";

		public const string MessageBaseName = "LANRITEC.GUI.OrgStructure.Messages";

		private static OrgStructureGuiPlugin instance = null;

		public static AdapterFactory OrgStructureWorkbenchAdapterFactory;

		public OrgStructureGuiPlugin() : base()
		{
			// Later instances do not replace the first one.
			if(instance == null)
				instance = this;
		}

		public override void Startup()
		{
			base.Startup ();

			SetMessageBaseName(MessageBaseName);

			// The process model factory is unregistered before the org factory is registered. The
			// org adapter still wraps that factory's adapter.
			ProcessModelPlugin.TreeAdapterFactory.Unregister();

			OrgStructureWorkbenchAdapterFactory.Register();
		}

		static OrgStructureGuiPlugin()
		{
			// The cast throws InvalidCastException if the process model adapter is not an
			// IDelayedTreeAdapter.
			OrgStructureWorkbenchAdapter WbAdapter = new OrgStructureWorkbenchAdapter((IDelayedTreeAdapter)ProcessModelPlugin.TreeAdapterFactory.Adapter);
			Type[] adaptableTypes = new Type[]{typeof(LANRITEC.Core.Runtime.ITreeAdapter), typeof(LANRITEC.GUI.Model.IWorkbenchAdapter)};

			Type[] adaptedTypes = new Type[]{typeof(BP_Department),typeof(BP_Role)};

			OrgStructureWorkbenchAdapterFactory = new AdapterFactory(WbAdapter, adaptableTypes, adaptedTypes);
		}

		public static OrgStructureGuiPlugin Instance
		{
			get
			{
				LANRITEC.Util.Assert.IsNotNull(instance, "Associated documents view plugin should be initialized before the first call to Instance."); 
				return instance; 
			}
		}

		public static OrgStructureGuiPlugin Plugin
		{
			get {return Instance;}
		}
		/// <summary>
		/// Goes through Instance, so it asserts if the plugin has not been constructed yet.
		/// </summary>
		public static MessageResourceManager Message { get{return Instance.MessageManager;} }
	}
}
