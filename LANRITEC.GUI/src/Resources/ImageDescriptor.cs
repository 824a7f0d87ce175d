using System;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// Describes an image by reference; subclasses create the image on demand.
	/// </summary>
	public abstract class ImageDescriptor
	{
		public const string PluginResourcesImageProtocol = "pr:";
		public const string ImageRegistryImageProtocol = "ireg:";
		public const string OverlayImageProtocol = "overlay:";
		public static readonly ImageDescriptor Empty = LANRITEC.GUI.Resources.MissingImageDescriptor.Instance;
		
		protected Image createdImage;
		public abstract Image CreateImage();

		protected ImageDescriptor()
		{
			createdImage = null;
		}

		/** Return the image descriptor that is used for images which are missing or otherwise corrupted.
			*/
		public static ImageDescriptor MissingImageDescriptor
		{
			get { return Empty;}
		}

		public static ImageDescriptor FromFile(string filename)
		{
			return new FileImageDescriptor(filename);
		}

		public static ImageDescriptor FromImageList(ImageList imageList, int imageIndex)
		{
			return new ImageListImageDescriptor(imageList, imageIndex);
		}

		// Read an icon reference from an extension using an XML attribute
		public static ImageDescriptor FromXmlAttribute(string pluginId, string attribute)
		{
			// parse the URI
			IPath path = null;
			try
			{
				path = new Path(attribute); // NOTE: tests validity
			}
			catch
			{
				// Unparsable attributes give the missing descriptor rather than throwing.
				return MissingImageDescriptor;
			}
			int segments = path.SegmentCount;

			// work out if it's a file reference (icons/sample.gif) or a reference relative to another plug-in
			if (path.Device == PluginResourcesImageProtocol && segments > 0)
			{
				// One segment gives a resource; two add an image key; three mean plugin id,
				// resource and key.
				string resourceName = path.GetSegment(0);
				string imageKey = null;
				if (segments > 1)
					imageKey = path.GetSegment(1);
				string pid = null;
				if (segments > 2)
				{
					pid = resourceName;
					resourceName = imageKey;
					imageKey = path.GetSegment(2);
				}

				return new PluginResourcesImageDescriptor((pid != null) ? pid : pluginId, resourceName, imageKey);
			}
			else if (path.Device == ImageRegistryImageProtocol && path.SegmentCount > 1)
			{
				return new ImageRegistryImageDescriptor(path.GetSegment(0), path.GetSegment(1));
			}
			else if (attribute.StartsWith(OverlayImageProtocol))
			{
				OverlayImageDescriptorReader reader = new OverlayImageDescriptorReader();
				reader.PluginId = pluginId;

				return reader.Read(attribute);
			}
			else
			{
				// Fix-up paths of the form "\sample.gif"
				if (!path.IsAbsolute)
					path = Platform.PluginRegistry.GetPluginDescriptor(pluginId).InstallLocation.Append(path).MakeAbsolute();

				// A file that does not exist yields Empty, the same object as
				// MissingImageDescriptor.
				string absolutePath = path.ToOSString();
				if(System.IO.File.Exists(absolutePath))
					return FromFile(path.ToOSString());
				else
					return Empty;
			}
		}

		//Create the image. If an error occurs during image creation and returnMissingImageOnError is true then the "missing image" image descriptor is used. Otherwise null is returned.
		//
		// The caller is responsible for disposing the returned image when it is no longer needed.
		public Image CreateImage(bool returnMissingImageOnError)
		{
			// Exceptions from CreateImage are swallowed and treated as a null image.
			Image image = null;
			try  {
				image = CreateImage();
			} catch { }
			if (image == null && returnMissingImageOnError)
				image = Empty.CreateImage();
			return image;
		}
	}
}
