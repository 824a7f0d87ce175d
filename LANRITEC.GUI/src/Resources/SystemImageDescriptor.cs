/*
 * Wraps the system information, warning, error and question icons as four shared image
 * descriptors. Each one's CreateImage scales its icon to 16x16 once and then keeps returning that
 * result.
 */
using System;
using System.Drawing;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// The system's message icons (information, warning, error, question) as 16x16 images.
	/// </summary>
	public class SystemImageDescriptor : ImageDescriptor
	{
		public static readonly SystemImageDescriptor Information = new SystemImageDescriptor(SystemIcons.Information);
		public static readonly SystemImageDescriptor Warning = new SystemImageDescriptor(SystemIcons.Warning);
		public static readonly SystemImageDescriptor Error = new SystemImageDescriptor(SystemIcons.Error);
		public static readonly SystemImageDescriptor Question = new SystemImageDescriptor(SystemIcons.Question);

		private Icon icon;

		private SystemImageDescriptor(Icon icon)
		{
			this.icon = icon;
		}

		public override Image CreateImage()
		{
			// The bitmap is cached in the inherited createdImage, so every later call returns that
			// same Bitmap object, whoever asks through the shared instance.
			if (createdImage == null)
				createdImage = new Bitmap(icon.ToBitmap(), 16, 16);
			return createdImage;
		}
	}
}
