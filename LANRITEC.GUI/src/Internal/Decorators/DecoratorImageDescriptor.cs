/*
 * Describes an icon built by scaling a base image to a fixed size and drawing overlay images onto
 * its corners. CreateImage builds a new bitmap each time it is called. Equals compares descriptors
 * by base image and overlay array, and GetHashCode mixes in the overlays' hashes.
 */
using System.Drawing;

using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal.Decorators
{
	public class DecoratorImageDescriptor : ImageDescriptor
	{
		private ImageDescriptor[] overlays;
		private Size size;
		private Image baseImage = null;

		public DecoratorImageDescriptor(Image baseImage, ImageDescriptor[] overlays, Size size)
		{
			this.baseImage = baseImage;
			this.overlays = overlays;
			this.size = size;
		}

		public override Image CreateImage()
		{
			// Create a scaled copy of the base image
			Bitmap image = new Bitmap(baseImage, size);
			//Draw the overlays 
			Graphics graphics = Graphics.FromImage(image);
			int overlaysLength = overlays.Length;
		
			// The index picks the corner, with 2 as bottom-right and 3 as bottom-left. Entries
			// past index 3 are still created but are never drawn.
			for (int i = 0; i < overlaysLength; i++)
			{
				ImageDescriptor overlay = overlays[i];
			
				// Null and Empty slots are skipped, which leaves that corner bare.
				if (overlay == null || overlay == Empty)
					continue;
                
				Image overlayImage = overlay.CreateImage();
			
				if (overlayImage == null)
					continue;

				switch (i)
				{
					case 0:
						//Top/left
						graphics.DrawImage(overlayImage, 
							new Point(0,0));
						break;
					case 1:
						// Top/right
						graphics.DrawImage(overlayImage,
							new Point(size.Width - overlayImage.Width, 0));
						break;
					case 3:
						// Bottom/left
						graphics.DrawImage(overlayImage,
							new Point(0, size.Height - overlayImage.Height));
						break;
					// For a 16x16 size and an 8x8 overlay, this draws the overlay at (8,8).
					case 2:
						// Bottom/right
						graphics.DrawImage(overlayImage,
							new Point(size.Width - overlayImage.Width,
							size.Height - overlayImage.Height));
						break;
				}
			}
			graphics.Dispose();
			return image;
		}

		public override int GetHashCode()
		{
			int hash = base.GetHashCode();
			
			for (int i = 0; i < overlays.Length; ++i)
			{
				ImageDescriptor overlay = overlays[i];
				if (overlay != null)
					hash ^= overlay.GetHashCode();
			}
			return hash;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is DecoratorImageDescriptor))
				return false;

			DecoratorImageDescriptor rhs = (DecoratorImageDescriptor) obj;
			// System.Array.Equals here is the static object Equals, so the overlay arrays match
			// only when they are the same array or both null. The size is not compared.
			return baseImage.Equals(rhs.baseImage)
				&& System.Array.Equals(overlays, rhs.overlays);
		}
	}
}
