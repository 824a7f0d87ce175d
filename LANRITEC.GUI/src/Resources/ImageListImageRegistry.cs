using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using LANRITEC.Util;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// Summary description for ImageListImageRegistry.
	/// </summary>
	public class ImageListImageRegistry : ImageRegistry
	{
		/// <summary>
		/// The suffix token of a embedded or packaged resource in the form "my_images.ImageNames".
		/// Usually, <b>ImageNames</b> will be used to store a resource named "my_images" containing
		/// the names of the image strip "my_images".
		/// </summary>
		public const string ImageNamesResourceNameSuffix = ".Names";

		/// <summary>
		/// The delimiter between contained images of a strip that does not have a proper image list.
		/// To be used in the image names strip to denote the names of the images in the strip.
		/// </summary>
		public const char ImageNamesDelimiter = '|';
		
		/// <summary>
		/// The actual image list containing the images. This may either be a real image list
		/// member that was passed in the constructor or a temporary image list created within
		/// this class from some other input.
		/// </summary>
		private ImageList imageList = null;

		/// <summary>
		/// The names of the images (optional) indexed by the natural indices of the images
		/// themselves.
		/// </summary>
		private string[] names = null;

		/// <summary>
		/// A ImageListImageRegistry that resides in a specified assembly and is described by
		/// a manifest for its image strip resource name and a the names of its contained images.
		/// </summary>
		/// <param name="assembly">The assembly containing the registry. If null it defaults
		/// to the calling assembly.</param>
		/// <param name="manifestResourceName">The resource name of the image list strip.</param>
		/// <param name="imageNames">A string concatenated by occurrences of <b>ImageNamesDelimiter</b>
		/// representing the names of the images in the strip.</param>
		public ImageListImageRegistry(Assembly assembly, string manifestResourceName, string imageNames)
		{
			// A null assembly is resolved to the caller of this constructor, so the lookup runs
			// against the assembly that asked for the registry rather than this one.
			if (null == assembly)
				assembly = Assembly.GetCallingAssembly();
			// The resource name must be the full manifest name, including namespace prefix; an
			// unknown name yields a null stream and the Bitmap constructor then fails.
			Stream s = assembly.GetManifestResourceStream(manifestResourceName);
			Bitmap strip = new Bitmap(s);
			// The strip is split before the stream is closed, so the bitmap is fully consumed
			// while its source is still open.
			this.InitStrip(strip);
			s.Close();
			// Names are optional; without them images can only be found by their numeric index as
			// a string, such as "3".
			if (null != imageNames)
				this.InitNames(imageNames);
		}

		/// <summary>
		/// A ImageListImageRegistry that resides in an embedded .Resources resource file.
		/// </summary>
		/// <remarks>
		/// This is what Visual Studio generates and refers to 'normal' localized resource
		/// files. These are the files that Visual Studio uses as compositions of data, images
		/// and whatever.
		/// </remarks>
		/// <param name="baseName">The base name of the resource. Equals the root namespace
		/// and the prefix of the embedded resources, followed by the name of the .resx filename.
		/// (When building the .exe from the .resx file, the extension .Resources is suffixed to the name).
		/// e.g. for the assembly "My.App.exe" and the file "MyForm.resx" in the same namespace "My.App",
		/// then the base name here is "My.App.MyForm".</param>
		/// <param name="assembly">The assembly containing the registry. If null it defaults
		/// to the calling assembly.</param>
		/// <param name="resourceName">The resource name of the image list strip.</param>
		public ImageListImageRegistry(string baseName, Assembly assembly, string resourceName)
		{
			if (null == assembly)
				assembly = Assembly.GetCallingAssembly();
			ResourceManager resMgr = new ResourceManager(baseName, assembly);
			// The cast assumes the resource is a Bitmap; another resource type under this name
			// throws an InvalidCastException.
			Bitmap strip = (Bitmap) resMgr.GetObject(resourceName);
			this.InitStrip(strip);
			
			// Names live beside the strip as "<resourceName>.Names", for example "BPIcons.Names"
			// for the strip "BPIcons".
			string imageNames = resMgr.GetString(resourceName + ImageNamesResourceNameSuffix);
			if (null != imageNames)
				this.InitNames(imageNames);

			resMgr.ReleaseAllResources();
		}

		/// <summary>
		/// A ImageListImageRegistry that resides in an embedded .Resources resource file as
		/// documented with <b>ImageListImageRegistry(string,Assembly,string)</b> but
		/// determines the base name and assembly to search from a type.
		/// </summary>
		/// <param name="resourceSource">The type to which the resources belong</param>
		/// <param name="resourceName">The resource name of the image list strip.</param>
		/// <exception cref="ArgumentException">If the baseName determined from the resource source
		/// can not be determined or deduced or does not contain any valid resource file.</exception>
		public ImageListImageRegistry(System.Type resourceSource, string resourceName)
		{
			// Base name and assembly both come from the type, so the .resources file must be named
			// after the type's full name.
			ResourceManager resMgr = new ResourceManager(resourceSource);
			Bitmap strip = (Bitmap) resMgr.GetObject(resourceName);
			this.InitStrip(strip);
			
			string imageNames = resMgr.GetString(resourceName + ImageNamesResourceNameSuffix);
			if (null != imageNames)
				this.InitNames(imageNames);

			resMgr.ReleaseAllResources();
		}
		
		/// <summary>
		/// A ImageListImageRegistry that manages a specific image strip. It is typicall created
		/// from .png strips of e.g. an icon pack that is copied into the project.
		/// </summary>
		/// <param name="strip">The image strip containing the images given in the
		/// <paramref name="imageNames"/> string.</param>
		/// <param name="imageNames">String of <b>ImageNamesDelimiter</b> delimited names
		/// of the images in the image strip</param>
		public ImageListImageRegistry(Image strip, string imageNames) : this(strip, imageNames, strip.Height)
		{
		}
		
		/// <summary>
		/// A ImageListImageRegistry that manages a specific image strip. This allows image widths
		/// other than standard 16x16 pixels to be specified for cases where images are are not quadratic.
		/// </summary>
		/// <param name="strip">The image strip containing the images given in the
		/// <paramref name="imageNames"/> string.</param>
		/// <param name="imageNames">String of <b>ImageNamesDelimiter</b> delimited names
		/// of the images in the image strip</param>
		/// <param name="imageWidth">The width of the image. If it comes from a ImageList, the
		/// property ImageSize.Width usually provides for that value.</param>
		public ImageListImageRegistry(Image strip, string imageNames, int imageWidth)
		{
			this.InitStrip(strip, imageWidth);
			if (null != imageNames)
				this.InitNames(imageNames);
		}

		/// <summary>
		/// Initialize and strip.
		/// </summary>
		/// <param name="strip">Strip.</param>
		private void InitStrip(Image strip)
		{
			// Defaulting the width to the height assumes square images: a 16-pixel-high strip that
			// is 160 wide yields 10 images.
			InitStrip(strip, strip.Height);
		}
		
		/// <summary>
		/// Initialize and strip.
		/// </summary>
		/// <param name="strip">Strip.</param>
		/// <param name="imageWidth">Image width.</param>
		private void InitStrip(Image strip, int imageWidth)
		{
			// Only the first strip is kept; a second call leaves the existing list unchanged.
			if (null != imageList) return;
			imageList = new ImageList();
			// AddStrip cuts the strip into pieces of this width, so the strip width should be a
			// multiple of it or the trailing remainder is not added as an image.
			imageList.ImageSize = new Size(imageWidth, strip.Height);
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.TransparentColor = Color.Transparent;
			imageList.Images.AddStrip(strip);
		}

		/// <summary>
		/// Initialize and names.
		/// </summary>
		/// <param name="imageNames">Image names.</param>
		private void InitNames(string imageNames)
		{
			if (null == imageNames)
				return;
			string[] splitNames = imageNames.Split(ImageNamesDelimiter);
			// Name count and image count are reconciled: extra names are dropped and missing ones
			// get their index as text. With 4 images and "a|b", the names become a, b, "2", "3".
			if (splitNames.Length == imageList.Images.Count)
				names = splitNames;
			else
			{
				names = new string[imageList.Images.Count];
				int count = System.Math.Min(splitNames.Length, names.Length);
				System.Array.Copy(splitNames, 0, names, 0, count);
				for (int i = count; i < names.Length; ++i)
					names[i] = i.ToString();
			}
		}

		/// <summary>
		/// Get image list.
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return imageList;
			}
		}
		
		/// <summary>
		/// See base class.
		/// </summary>
		/// <param name="imageIndex">Image index.</param>
		/// <returns>Image.</returns>
		public Image GetImage(int imageIndex)
		{
			// Out-of-range indices return null instead of throwing, which also covers the -1
			// produced by a failed name lookup.
			return (imageIndex < 0 || imageIndex >= imageList.Images.Count) ?
				null : imageList.Images[imageIndex];
		}
		
		/// <summary>
		/// See base class.
		/// </summary>
		/// <param name="imageIndex">Image index.</param>
		/// <returns>Image.</returns>
		public ImageDescriptor GetImageDescriptor(int imageIndex)
		{
			return (imageIndex < 0 || imageIndex >= imageList.Images.Count) ?
				ImageDescriptor.Empty : new ImageListImageDescriptor(imageList, imageIndex);
		}

		/// <summary>
		/// See base class.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <returns>Image</returns>
		public override Image GetImage(string key)
		{
			int imageIndex = -1;
			if (names != null)
				imageIndex = System.Array.IndexOf(names, key);
			if (imageIndex == -1)
			{
				// try converting the key to an int index just in case
				try
				{
					// Any parse failure, including a null key, is swallowed so that an unknown key
					// yields null rather than an exception.
					imageIndex = int.Parse(key);
				}
				catch { } // no action, imageIndex stays -1
			}
			
			return GetImage(imageIndex);
		}

		/// <summary>
		/// See base class.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <returns>ImageDescriptor.</returns>
		public override ImageDescriptor GetImageDescriptor(string key)
		{
			int imageIndex = -1;
			if (names != null)
				imageIndex = System.Array.IndexOf(names, key);
			if (imageIndex == -1)
			{
				// try converting the key to an int index just in case
				try
				{
					imageIndex = int.Parse(key);
				}
				catch {} // no action, imageIndex stays -1
			}
			
			// An unknown key yields ImageDescriptor.Empty instead of null.
			return GetImageDescriptor(imageIndex);
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public override void Remove(string key)
		{
			// cannot remove beyond those of a known ImageList
			Assert.IsValidOperation(false, "You cannot remove an image from an ImageListImageRegistry.");
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public override void SetImage(string key, Image image)
		{
			// The registry is read-only after construction; every mutator rejects the call through
			// Assert.
			Assert.IsValidOperation(false, "You cannot set an image in an ImageListImageRegistry. Use the constructor instead.");
		}
		
		/// <summary>
		/// See base class.
		/// </summary>
		public override void SetImageDescriptor(string key, ImageDescriptor descriptor)
		{
			Assert.IsValidOperation(false, "You cannot set an image descriptor in an ImageListImageRegistry.");
		}
	}
}
