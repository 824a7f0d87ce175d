/*
 * Loads an image from a plugin's resources, addressed by plugin id, resource name and an optional
 * image key. Without a key, the resource object itself is the image. With a key, the first load
 * wraps the resource image and its optional ".Names" string in an ImageListImageRegistry. It
 * registers that registry with GUIPlugin under ImageRegistryName and returns the keyed image.
 * Later descriptors for the same plugin and resource find that registry and skip the resource
 * lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Resources
{
	public class PluginResourcesImageDescriptor : ImageDescriptor
	{
		string pluginId = null;
		string resourceName = null;
		string imageKey = null;

		public PluginResourcesImageDescriptor(string pluginId, string resourceName)
			: this(pluginId,resourceName,null)
		{
		}
		public PluginResourcesImageDescriptor(string pluginId, string resourceName,string imageKey)
		{
			this.pluginId = pluginId;
			this.resourceName = resourceName;
			this.imageKey = imageKey;
		}

		public string PluginIdentifier
		{
			get { return pluginId; }
		}

		public string ResourceName
		{
			get { return resourceName; }
		}
		public string ImageKey
		{
			get { return imageKey; }
		}

		/// <summary>
		/// Null without a key. Otherwise the name leaves the key out, so every key of one resource
		/// shares one registry; for example, plugin "a" with resource "icons" gives "a.icons".
		/// </summary>
		public string ImageRegistryName
		{
			get
			{
				if(imageKey == null)
					return null;

				return pluginId + "." + resourceName;
			}
		}
		public override Image CreateImage()
		{
			// An image taken from an already registered registry is not stored in createdImage, so
			// each such call asks the registry again.
			if(createdImage != null)
				return createdImage;

			if(imageKey != null)
			{
				ImageRegistry registry = GUIPlugin.Instance.GetImageRegistry(ImageRegistryName);
				if(registry != null)
					return registry.GetImage(imageKey);
			}

			IPluginDescriptor descriptor = Platform.PluginRegistry.GetPluginDescriptor(pluginId);

			// if the GIF wasn't found then we bail
			createdImage = descriptor.GetResourceObject(ImageDescriptor.PluginResourcesImageProtocol + resourceName) as Image;
			// A missing or non-image resource leaves createdImage null, so the next call tries the
			// lookup again.
			if (createdImage == null)
				return null;

			// if we are using an image registry we prepare the image and then register it
			// in preparation for CreateImage(String) requests
			if (imageKey != null)
			{
				// try to retrieve names from resource to support MissingDescriptorIcon
				string names = descriptor.GetResourceString(ImageDescriptor.PluginResourcesImageProtocol + resourceName + ".Names");
	
				ImageRegistry registry = new ImageListImageRegistry(createdImage, names);
				GUIPlugin.Instance.AddImageRegistry(ImageRegistryName, registry);
				// From here on the cache holds only the keyed image, not the whole resource image.
				createdImage = registry.GetImage(imageKey);
			}
			return createdImage;
		}

		public override bool Equals(object obj)
		{
			if ((obj is PluginResourcesImageDescriptor) == false)
				return false;

			PluginResourcesImageDescriptor descriptor = (PluginResourcesImageDescriptor)obj;

			if (pluginId != descriptor.pluginId || resourceName != descriptor.resourceName)
				return false;

			return imageKey == descriptor.imageKey;
		}

		/// <summary>
		/// pluginId and resourceName are dereferenced, so they must not be null here. A null key
		/// adds nothing, which matches Equals, where two null keys count as equal.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = pluginId.GetHashCode();
			hashCode ^= resourceName.GetHashCode();
			if(imageKey != null)
				hashCode ^= imageKey.GetHashCode();
			return hashCode;
		}

		public override string ToString()
		{
			return "PluginResourcesImageDescriptor(" +
				"pluginId=" + pluginId +
				"resourceName=" + resourceName +
				((imageKey != null) ? " imageKey=" + imageKey : "") +
				")";
		}

	}
}
