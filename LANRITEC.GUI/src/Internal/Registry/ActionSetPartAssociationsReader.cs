using System;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry
{
    /// <summary>
	/// Helper class to get part association extensions
	/// and read them into the action registry.
	/// </summary>
	internal class ActionSetPartAssociationsReader : RegistryReader
	{
		// constants
		private const string tagExtension = "actionSetPartAssociation"; //$NON-NLS-1$
		private const string tagPart = "part"; //$NON-NLS-1$							
		private const string attId ="id"; //$NON-NLS-1$																
		private const string attTarget = "target-id";	 //$NON-NLS-1$
		
		// instance variables
		private ActionSetRegistry registry;
		
		/// <summary>
		/// Constructs the reader.
		/// </summary>
		public ActionSetPartAssociationsReader() {}
		
		/// <summary>
		/// Reads an extension.
		/// </summary>
		/// <param name="element">extention element</param>
		private bool ProcessExtension(IConfigurationElement element) 
		{		
			// Get target.
			string targetId = element.GetAttribute(attTarget);
			
			// Get children.
			IConfigurationElement[] children = element.Children;
			// Every child is visited; children that are not parts are logged and skipped, and the
			// method still returns true.
			for (int nX = 0; nX < children.Length; nX++)
			{
				IConfigurationElement child = children[nX];
				string childType = child.Name;
				
				if (childType.Equals(tagPart)) 
				{
					string id = child.GetAttribute(attId);
					// A part without an id is skipped silently. The target id is passed on even
					// when it is null.
					if (id != null) 
					{
						registry.AddAssociation(targetId, id);
					}
				}
				else 
				{
					GUIPlugin.Log("Unable to process element: " + childType//$NON-NLS-1$
					+ " in action set part associations extension: " + element.Extension.Identifier); //$NON-NLS-1$
				}
			}							
			return true;
		}

		/// <summary>
		/// Read a configuration element. 
		/// If the element is recognized and process, return 'true'.  
		/// If it is not recognized (which indicated an error in the plugin XML) return 'false'
		/// and the caller logs the error.
		/// </summary>
		/// <param name="element">element to read</param>
		protected override bool ReadElement(IConfigurationElement element) 
		{
			string name = element.Name;
			if (name.Equals(tagExtension))
				return ProcessExtension(element);
			else
				return false;
		}		
		
		/// <summary>
		/// Read an extension point.
		/// </summary>
		/// <param name="pluginRegistry">plugin registry</param>
		/// <param name="actionSetRegistry">registry of action sets</param>
		public virtual void ReadRegistry(IPluginRegistry pluginRegistry, ActionSetRegistry actionSetRegistry) 
		{						
			// The registry must be set before reading, because ProcessExtension uses it for every
			// association.
			registry = actionSetRegistry;			
			// The id is built as "LANRITEC.GUI.ActionSetPartAssociations" and is also the key
			// in the shared extension cache.
			ReadRegistry(pluginRegistry,"LANRITEC.GUI","ActionSetPartAssociations"); //$NON-NLS-1$						
		}
	}
}
