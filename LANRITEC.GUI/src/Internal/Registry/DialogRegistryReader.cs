/*
 * Reads "dialog" elements of the Dialogs extension point declared by LANRITEC.GUI and adds each
 * element's configuration to a DialogRegistry. ReadDialogs must be the entry point, because it
 * stores the registry that ReadDialog writes into. A CoreException while building a descriptor is
 * logged, and that element is skipped.
 */
namespace LANRITEC.GUI.Internal.Registry
{
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI.Plugin;
	
	/// <summary> 
	/// Reads the dialog extension point and registers the dialog descriptors with
	/// the dialog registry.
	/// </summary>
    class DialogRegistryReader : RegistryReader
    {
		private const string tagDialog = "dialog";
		private DialogRegistry dialogRegistry;
		
        public DialogRegistryReader()
        {
		}
		protected override bool ReadElement(IConfigurationElement element) 
		{
			if (element.Name == tagDialog) 
			{
				this.ReadDialog(element);
				return true;
			}
			
			// Returning false reports any other element name as not handled here.
			return false;
		}

		protected internal virtual void ReadDialog(IConfigurationElement element) 
		{
			try 
			{
				string description = GetDescription(element);
				DialogDescriptor message = new DialogDescriptor(element, description);
				dialogRegistry.Add(message.ConfigurationElement);
			}
			catch (CoreException e) 
			{
				GUIPlugin.Log("Unable to create dialog descriptor.", e.Status);
			}
		}

		public virtual void ReadDialogs(IPluginRegistry pluginRegistry, DialogRegistry dialogRegistry) 
        {
			this.dialogRegistry = dialogRegistry;
			ReadRegistry(pluginRegistry, "LANRITEC.GUI", "Dialogs");
		}
	}
}
