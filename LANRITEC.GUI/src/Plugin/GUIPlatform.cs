using LANRITEC.Core.Runtime;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Plugin
{
	/// <summary>
	/// Summary description for GUIPlatform.
	/// </summary>
	public class GUIPlatform : IPluginLifetime
	{
		/// <summary>
		/// The identifier of the GUI plugin.
		/// </summary>
		public readonly string pluginId;
		
		/// <summary>
		/// The default WorkbenchAdapter to serve objects to the GUI plugin.
		/// </summary>
		public readonly WorkbenchAdapterFactory AdapterFactory;

		/// <summary>
		/// Creates the platform interface of the GUI plugin.
		/// </summary>
		/// <param name="plugin">The GUI plugin itself.</param>
		public GUIPlatform(LANRITEC.Core.Runtime.Plugin plugin)
		{
			this.pluginId = plugin.Descriptor.Identifier;
			this.AdapterFactory = new WorkbenchAdapterFactory();
		}
		
		/// <summary>
		/// Callback before any initialization was run by the GUI plugin.
		/// </summary>
		public void Startup()
		{
			GUIPlugin plugin = GUIPlugin.Instance;
			// The null assembly means the calling assembly, so "Main.resources" must be embedded
			// in this plug-in's assembly.
			plugin.AddImageRegistry("BPIcons",
				new ImageListImageRegistry(
					"Main", null, "BPIcons")
				);
			plugin.AddImageRegistry("WorkspaceIcons",
				new ImageListImageRegistry(
					"Main", null, "WorkspaceIcons")
				);
			
			// Verify it works
			ImageDescriptor.FromXmlAttribute("LANRITEC.GUI", "pr:Images.StandardIcons/0").CreateImage();

			// This is the instance WorkbenchAdapterFactory field, not ProgressManager's static
			// registration.
			AdapterFactory.RegisterAdapters();
		}

		/// <summary>
		/// Callback before the plugin will be unloaded.
		/// </summary>
		public void Shutdown()
		{
			// This undoes the registration made in Startup.
			this.AdapterFactory.UnregisterAdapters();
		}
	}
}
