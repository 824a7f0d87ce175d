/*
 * Makes images from a file, an image list slot or an image registry entry. Each descriptor counts
 * as equal to another only when both name the same source. The file descriptor keeps the image it
 * made in the inherited createdImage field, while the other two fetch their image again on each
 * call. OverlayLocation names nine places for an overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// Where an overlay image is drawn on its base image.
	/// </summary>
	public enum OverlayLocation
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		/// <summary>
		/// BOTTOM_LEFT has the same value as BottomLeft, so a switch cannot list both as cases.
		/// </summary>
		BOTTOM_LEFT = BottomLeft
	}

	/// <summary>
	/// An image read from a file.
	/// </summary>
	public class FileImageDescriptor : ImageDescriptor
	{
		private string path;

		public FileImageDescriptor(string path)
		{
			this.path = path;
		}

		public string Path
		{
			get { return path; }
		}

		public override Image CreateImage()
		{
			// The image is made on the first call only, and every later call returns that same
			// instance.
			if (createdImage == null)
			{
				// The suffix test ignores case, so "A.ICO" is also read as an icon and turned into
				// a bitmap.
				if (path.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
				{
					using (Icon icon = new Icon(path))
						createdImage = icon.ToBitmap();
				}
				else
				{
					// Copied, so the file is not kept open.
					using (Image image = Image.FromFile(path))
						createdImage = new Bitmap(image);
				}
			}
			return createdImage;
		}

		public override bool Equals(object obj)
		{
			FileImageDescriptor other = obj as FileImageDescriptor;
			// Strings compare by ordinal, so "a.png" and "A.PNG" count as different descriptors.
			return other != null && other.path == path;
		}

		public override int GetHashCode()
		{
			return path == null ? 0 : path.GetHashCode();
		}
	}

	/// <summary>
	/// An image of an image list, given by its index.
	/// </summary>
	public class ImageListImageDescriptor : ImageDescriptor
	{
		private ImageList imageList;
		private int imageIndex;

		public ImageListImageDescriptor(ImageList imageList, int imageIndex)
		{
			this.imageList = imageList;
			this.imageIndex = imageIndex;
		}

		public ImageList ImageList
		{
			get { return imageList; }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
		}

		public override Image CreateImage()
		{
			// A missing list or an index outside 0..Count-1 (such as 5 in a list of 5) gives null
			// instead of throwing.
			if (imageList == null || imageIndex < 0 || imageIndex >= imageList.Images.Count)
				return null;
			return imageList.Images[imageIndex];
		}

		public override bool Equals(object obj)
		{
			ImageListImageDescriptor other = obj as ImageListImageDescriptor;
			return other != null && other.imageList == imageList && other.imageIndex == imageIndex;
		}

		public override int GetHashCode()
		{
			return (imageList == null ? 0 : imageList.GetHashCode()) ^ imageIndex;
		}
	}

	/// <summary>
	/// An image of an image registry (by registry name or instance) and key; the registry is
	/// looked up when the image is made.
	/// </summary>
	public class ImageRegistryImageDescriptor : ImageDescriptor
	{
		private string registryName;
		private ImageRegistry registry;
		private string key;

		public ImageRegistryImageDescriptor(string registryName, string key)
		{
			this.registryName = registryName;
			this.key = key;
		}

		public ImageRegistryImageDescriptor(ImageRegistry registry, string key)
		{
			this.registry = registry;
			this.key = key;
		}

		public string Key
		{
			get { return key; }
		}

		public override Image CreateImage()
		{
			// A registry given as an instance comes first; otherwise the registry is looked up by
			// name on every call.
			ImageRegistry reg = registry != null ? registry : GUIPlugin.Instance.GetImageRegistry(registryName);
			if (reg == null)
				return null;
			int index;
			// In an image-list registry a numeric key such as "3" is read as index 3, while a key
			// such as "open" goes to GetImage(string).
			if (reg is ImageListImageRegistry && int.TryParse(key, out index))
				return ((ImageListImageRegistry)reg).GetImage(index);
			return reg.GetImage(key);
		}

		public override bool Equals(object obj)
		{
			ImageRegistryImageDescriptor other = obj as ImageRegistryImageDescriptor;
			// A descriptor built from a registry instance never equals one built from that
			// registry's name.
			return other != null && other.registry == registry && other.registryName == registryName && other.key == key;
		}

		public override int GetHashCode()
		{
			// The instance is left out of the hash, and a null name or key hashes like an empty
			// string.
			return (registryName ?? "").GetHashCode() ^ (key ?? "").GetHashCode();
		}
	}
}
