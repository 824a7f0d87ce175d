using System;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Describes an editor declared in a plugin manifest.
	/// </summary>
	public class EditorDescriptor : IEditorDescriptor 
	{		
		private IConfigurationElement configurationElement = null;
		private String name = "";
		private String identifier = "";
		private String className = "";
		private ImageDescriptor image = null;
		private String pluginId = "";
		private bool hidden = false;
		private static string attEditorContribuitor = "actionContribuitor";

		public EditorDescriptor(IConfigurationElement configurationElement)
		{
			// Only the configuration element is set here. The remaining fields keep their
			// defaults, mostly empty strings, until the setters fill them.
			this.configurationElement = configurationElement;
		}

		/// <summary>
		/// Gets or sets the configuration element.
		/// </summary>
		public IConfigurationElement ConfigurationElement 
		{
			get 
			{
				return configurationElement;
			}

			set 
			{
				configurationElement = value;
			}
		}
		
		/// <value>
		/// Gets or sets the identifier.
		/// </value>
		public String Identifier 
		{
			get 
			{
				return identifier;
			}

			set 
			{
				identifier = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public String Name 
		{
			get 
			{
				return name;
			}

			set 
			{
				name = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		public ImageDescriptor Image 
		{
			get 
			{
				// A null or missing image is replaced by the registry default and stored, so later
				// reads skip this check.
				if (image == null || image is MissingImageDescriptor)
					image = EditorRegistry.DefaultImage;
				return image;
			}

			set 
			{
				image = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the pluginId.
		/// </summary>
		internal String PluginId 
		{
			get 
			{
				return pluginId;
			}

			set 
			{
				pluginId = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the className.
		/// </summary>
		internal String ClassName 
		{
			get 
			{
				return className;
			}

			set 
			{
				className = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the hidden.
		/// </summary>
		internal bool Hidden 
		{
			get 
			{
				return hidden;
			}

			set 
			{
				hidden = value;
			}
		}

		public override string ToString()
		{
			return "EditorDescriptor(" + identifier + ")";
		}
		
		/// <summary>
		/// Creates a new instance of an <code>IEditorActionBarContributor</code> for
		/// this editor. <code>null</code> is returned if this editor has no editor contributor.
		/// </summary>
		/// <returns>The editor action bar contributor.</returns>		
		public IEditorActionBarContributor CreateActionBarContributor()
		{			
			// The attribute name is used exactly as spelled and must match the manifest attribute.
			String editorContributor = configurationElement.GetAttribute(attEditorContribuitor);
			
			// Only an absent attribute means no contributor. An empty value still goes on to
			// object creation.
			if (editorContributor == null) 
			{
				return null;
			} 
			else 
			{	
				IEditorActionBarContributor result=null;
				try 
				{
					// The result is null if the created object is not an
					// IEditorActionBarContributor. Creation errors are logged, not rethrown, so
					// callers must handle null here too.
					result = GUIPlugin.CreateObject(configurationElement,attEditorContribuitor) as IEditorActionBarContributor;
				} 
				catch (Exception e) 
				{
					GUIPlugin.Log("Unable to create editor contributor ( " +
					                   Identifier + " ): " + e.Message);				
				}
				return result;
			}
		}
	}
}
