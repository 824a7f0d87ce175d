/*
 * Provides label providers that keep element images in a Windows Forms ImageList.
 * BaseImageListLabelProvider owns a 32-bit, 16x16 image list and turns a subclass's image index
 * into an ImageListImageDescriptor pointing into that list. WorkbenchImageListLabelProvider takes
 * labels and images from an element's IWorkbenchAdapter and adds each distinct descriptor's image
 * to the list only once, remembering its index. DecoratingLabelProvider wraps another provider,
 * lets an optional decorator alter its text, image and colours, re-raises the change events of
 * both, and lends out the wrapped provider's image list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Gives the colours of an element (Color.Empty: the control's own).
	/// </summary>
	public interface IColorProvider
	{
		Color GetForeColor(object element);
		Color GetBackColor(object element);
	}

	/// <summary>
	/// Label provider whose images live in its own image list; subclasses give the index of an
	/// element's image.
	/// </summary>
	public class BaseImageListLabelProvider : LabelProvider, IImageListLabelProvider
	{
		/// <summary>
		/// The list is owned by this provider and disposed with it; after Dispose the field is
		/// null, so ImageList then returns null.
		/// </summary>
		private ImageList imageList = new ImageList();

		public BaseImageListLabelProvider()
		{
			// Images added later are held at this size, which matches the 16x16 images
			// SystemImageDescriptor produces.
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = new Size(16, 16);
		}

		public ImageList ImageList
		{
			get { return imageList; }
		}

		/// <summary>
		/// The index of the element's image in the image list, or -1 for none.
		/// </summary>
		protected virtual int GetImageIndex(object element)
		{
			return -1;
		}

		public override ImageDescriptor GetImageDescriptor(object element)
		{
			// The descriptor refers to the list and an index rather than holding its own image;
			// any negative index, not only -1, yields null, meaning no image.
			int index = GetImageIndex(element);
			return index < 0 ? null : new ImageListImageDescriptor(imageList, index);
		}

		public override void Dispose()
		{
			if (imageList != null)
				imageList.Dispose();
			imageList = null;
			base.Dispose();
		}
	}

	/// <summary>
	/// Label provider that asks the elements' workbench adapters for their labels and images;
	/// each image is put into the image list once.
	/// </summary>
	public class WorkbenchImageListLabelProvider : BaseImageListLabelProvider
	{
		/// <summary>
		/// Maps each ImageDescriptor to the int index of its image in ImageList, so equal
		/// descriptors share one list entry. Keys compare by the descriptor's Equals and
		/// GetHashCode, and entries are only ever added.
		/// </summary>
		private Hashtable indexes = new Hashtable();

		public WorkbenchImageListLabelProvider()
		{
		}

		/// <summary>
		/// Returns the element itself when it implements IWorkbenchAdapter, otherwise the adapter
		/// its IAdaptable hands back; anything else, or an adapter of the wrong type, gives null.
		/// </summary>
		protected static IWorkbenchAdapter GetAdapter(object element)
		{
			if (element is IWorkbenchAdapter)
				return (IWorkbenchAdapter)element;
			IAdaptable adaptable = element as IAdaptable;
			return adaptable == null ? null : adaptable.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
		}

		public override string GetText(object element)
		{
			IWorkbenchAdapter adapter = GetAdapter(element);
			// Elements without an adapter fall back to the base provider's text.
			return adapter != null ? adapter.GetLabel(element) : base.GetText(element);
		}

		protected override int GetImageIndex(object element)
		{
			IWorkbenchAdapter adapter = GetAdapter(element);
			ImageDescriptor descriptor = adapter == null ? null : adapter.GetImageDescriptor(element);
			// ImageDescriptor.Empty counts the same as no descriptor, so neither takes a slot in
			// the list.
			if (descriptor == null || descriptor == ImageDescriptor.Empty)
				return -1;
			object index = indexes[descriptor];
			if (index != null)
				return (int)index;
			Image image = descriptor.CreateImage(true);
			// A null image is not recorded in indexes, so the same descriptor is tried again on
			// the next call.
			if (image == null)
				return -1;
			ImageList.Images.Add(image);
			// The new image is always the last in the list, so its index is Count - 1; for
			// example, with three images already present the fourth is stored and returned as 3.
			indexes[descriptor] = ImageList.Images.Count - 1;
			return ImageList.Images.Count - 1;
		}
	}

	/// <summary>
	/// Label provider that passes the labels of another provider through a decorator.
	/// </summary>
	public class DecoratingLabelProvider : LabelProvider, IImageListLabelProvider, IColorProvider
	{
		private ILabelProvider provider;
		private ILabelDecorator decorator;

		public DecoratingLabelProvider(ILabelProvider provider, ILabelDecorator decorator)
		{
			this.provider = provider;
			this.decorator = decorator;
			// The provider is dereferenced here, so it must not be null; the decorator may be
			// null, in which case every value passes through unchanged.
			provider.Changed += new LabelProviderChangedHandler(Inner_Changed);
			if (decorator != null)
				decorator.Changed += new LabelProviderChangedHandler(Inner_Changed);
		}

		public ILabelProvider LabelProvider
		{
			get { return provider; }
		}

		public ILabelDecorator LabelDecorator
		{
			get { return decorator; }
		}

		public ImageList ImageList
		{
			// Null when the wrapped provider has no image list; images the decorator substitutes
			// are not added to this list.
			get
			{
				IImageListLabelProvider images = provider as IImageListLabelProvider;
				return images == null ? null : images.ImageList;
			}
		}

		public override string GetText(object element)
		{
			string text = provider.GetText(element);
			if (decorator == null)
				return text;
			string decorated = decorator.DecorateText(text, element);
			// A null from the decorator means keep the undecorated text, and the same holds for
			// the image below.
			return decorated != null ? decorated : text;
		}

		public override ImageDescriptor GetImageDescriptor(object element)
		{
			ImageDescriptor image = provider.GetImageDescriptor(element);
			if (decorator == null)
				return image;
			ImageDescriptor decorated = decorator.DecorateImage(image, element);
			return decorated != null ? decorated : image;
		}

		public Color GetForeColor(object element)
		{
			IColorProvider colors = provider as IColorProvider;
			Color color = colors != null ? colors.GetForeColor(element) : Color.Empty;
			// Color.Empty stands for the control's own colour when the wrapped provider gives
			// none; unlike text and image, the decorator's result is returned as is, even if it is
			// Empty.
			return decorator == null ? color : decorator.DecorateForegroundColor(color, element);
		}

		public Color GetBackColor(object element)
		{
			IColorProvider colors = provider as IColorProvider;
			Color color = colors != null ? colors.GetBackColor(element) : Color.Empty;
			return decorator == null ? color : decorator.DecorateBackgroundColor(color, element);
		}

		private void Inner_Changed(object sender, LabelProviderChangedArgs args)
		{
			// Re-raises with the same args, so listeners of this provider hear changes from both
			// the wrapped provider and the decorator.
			OnChanged(args);
		}

		public override void Dispose()
		{
			// A new delegate for the same method and target compares equal to the one added in the
			// constructor, so this removes it. The wrapped provider is disposed here, the
			// decorator is not.
			provider.Changed -= new LabelProviderChangedHandler(Inner_Changed);
			if (decorator != null)
				decorator.Changed -= new LabelProviderChangedHandler(Inner_Changed);
			provider.Dispose();
			base.Dispose();
		}
	}
}
