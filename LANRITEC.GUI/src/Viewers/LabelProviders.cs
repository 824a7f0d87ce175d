using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Viewers
{
	public delegate void LabelProviderChangedHandler(object sender, LabelProviderChangedArgs args);

	/// <summary>
	/// Tells that the labels of some elements (or, with none given, of all) changed.
	/// </summary>
	public class LabelProviderChangedArgs : EventArgs
	{
		private object[] elements;

		public LabelProviderChangedArgs()
		{
		}

		public LabelProviderChangedArgs(object element) : this(new object[] { element })
		{
		}

		public LabelProviderChangedArgs(object[] elements)
		{
			this.elements = elements;
		}

		/// <summary>
		/// The changed elements, or null when all labels changed.
		/// </summary>
		public object[] Elements
		{
			get { return elements; }
		}

		public object Element
		{
			get { return elements == null || elements.Length == 0 ? null : elements[0]; }
		}
	}

	/// <summary>
	/// Base of all label providers: tells its viewers when labels change.
	/// </summary>
	public interface IBaseLabelProvider : IDisposable
	{
		event LabelProviderChangedHandler Changed;
	}

	/// <summary>
	/// Gives the text and the image of an element.
	/// </summary>
	public interface ILabelProvider : IBaseLabelProvider
	{
		string GetText(object element);
		ImageDescriptor GetImageDescriptor(object element);
	}

	/// <summary>
	/// A label provider whose images come from one image list.
	/// </summary>
	public interface IImageListLabelProvider : ILabelProvider
	{
		ImageList ImageList { get; }
	}

	/// <summary>
	/// Changes the text, image and colours of labels made by another provider.
	/// </summary>
	public interface ILabelDecorator : IBaseLabelProvider
	{
		string DecorateText(string text, object element);
		ImageDescriptor DecorateImage(ImageDescriptor image, object element);
		Color DecorateForegroundColor(Color color, object element);
		Color DecorateBackgroundColor(Color color, object element);
	}

	/// <summary>
	/// Label provider that shows an element's ToString() and no image.
	/// </summary>
	public class LabelProvider : BaseLabelProvider, ILabelProvider
	{
		public LabelProvider()
		{
		}

		public virtual string GetText(object element)
		{
			return element == null ? string.Empty : element.ToString();
		}

		public virtual ImageDescriptor GetImageDescriptor(object element)
		{
			return null;
		}
	}
}
