using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// Description of OverlayImageDescriptor.
	/// </summary>
	public class OverlayImageDescriptor : ImageDescriptor
	{
		/// <summary>An empty image overlay array</summary>
		protected static readonly OverlayData[] EmptyOverlays = new OverlayData[0];
		/// <summary>An empty image descriptor array.</summary>
		protected static readonly ImageDescriptor[] EmptyImageDescriptors = new ImageDescriptor[0];
		/// <summary>Canonical overlay descriptor with no background and no overlay.</summary>
		public static readonly OverlayImageDescriptor Empty = new OverlayImageDescriptor(ImageDescriptor.Empty);
		
		/// <summary>The background description.</summary>
		protected ImageDescriptor background;
		/// <summary>The overlay data.</summary>
		protected OverlayData[] overlays;
		
		/// <summary>
		/// Creates an overlay image descriptor for the given background
		/// and no initial overlays.
		/// </summary>
		public OverlayImageDescriptor(ImageDescriptor background)
			: this(background, EmptyOverlays) {
		}
		
		/// <summary>Creates an overlay image descriptor with one overlay.</summary>
		public OverlayImageDescriptor(ImageDescriptor background, OverlayLocation location, ImageDescriptor overlay)
			: this(background, location, System.Drawing.Size.Empty, overlay) {
		}
		
		/// <summary>Creates an overlay image descriptor with one overlay.</summary>
		public OverlayImageDescriptor(ImageDescriptor background, OverlayLocation location, System.Drawing.Size offset, ImageDescriptor overlay) 
			: this(background, new OverlayData[] { new OverlayData(location, offset, overlay) }) {
		}
		
		/// <summary>Creates an image descriptor with multiple overlays.</summary>
		public OverlayImageDescriptor(ImageDescriptor background, ImageDescriptor[] overlayArray) {
			// initialize standard data
			this.background = background != null ? background : ImageDescriptor.Empty;
			
			// calculate overlay array
			if (overlayArray == null || overlayArray == EmptyImageDescriptors) {
				// Reference comparison only; a fresh zero-length array is not
				// EmptyImageDescriptors and takes the loop path, which yields a new empty array.
				overlays = EmptyOverlays;
			} else {
				// filter out non-null overlays and convert to overlay data array
				int count = 0;
				// The first pass counts the slots to keep so the result array is sized exactly,
				// with no trailing nulls.
				for (int i = 0; i < overlayArray.Length; i++) {
					if (overlayArray[i] != null && overlayArray[i] != ImageDescriptor.Empty) {
						count++;
					}
				}
				
				overlays = new OverlayData[count];
				count = 0;
				for (int i = 0; i < overlayArray.Length; i++) {
					if (overlayArray[i] != null && overlayArray[i] != ImageDescriptor.Empty) {
						// The array index becomes the location, so slot 0 is TopLeft, slot 1
						// TopRight and so on in OverlayLocation order. Skipped null or Empty slots
						// leave their location unused rather than shifting later ones.
						overlays[count++] = new OverlayData((OverlayLocation) i, overlayArray[i]);
					}
				}
			}
		}
		
		/// <summary>Creates an image descriptor with multiple overlays.</summary>
		protected OverlayImageDescriptor(ImageDescriptor background, OverlayData[] overlays) {
			// initialize standard data
			this.background = background != null ? background : ImageDescriptor.Empty;
			// The array is stored as given, not copied. Callers pass arrays that are never changed
			// afterwards, which is what lets instances share them.
			this.overlays = overlays;
		}
		
		/// <summary>Finds an overlay in an overlay array.</summary>
		/// <returns>the position of the first matching overlay in overlayArray
		/// or -1 if no matching overlay was found.</returns>
		protected static int FindData(OverlayData[] overlayArray, OverlayData overlay) {
			return FindData(overlayArray, 0, overlay);
		}
		
		/// <summary>Finds an overlay in an overlay array.</summary>
		/// <returns>the position of the first matching overlay in overlayArray beginning
		/// at the given startAt position or -1 if no matching overlay was found.</returns>
		protected static int FindData(OverlayData[] overlayArray, int startAt, OverlayData overlay) {
			// Overlays match on location, offset and descriptor equality together. The same image
			// at another offset counts as a different overlay.
			for (int i = startAt; i < overlayArray.Length; i++) {
				OverlayData thisData = overlayArray[i];
				if (overlay.Location == thisData.Location
						&& overlay.Offset == thisData.Offset
						&& overlay.Overlay.Equals(thisData.Overlay)) {
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>Canonicalizes an overlay array. The search for duplicates ignores the background.</summary>
		/// <returns>an overlay array containing the given overlay as last element, including the given
		/// array and ommiting duplicates. An array is returned with a new instance.</returns>
		protected static OverlayData[] Canonicalize(OverlayData[] overlayArray, OverlayData overlay) {
			// special case: if old array is empty just create new array
			if (overlayArray.Length == 0) {
				return new OverlayData[] { overlay };
			}
			
			// search for overlay in array
			OverlayData[] newOverlays = overlayArray;
			int existingOverlay = FindData(newOverlays, overlay);
			
			if (existingOverlay >= 0) {
				// move existing overlay to the end of the array (if it's not already there)
				if (existingOverlay < overlayArray.Length - 1) {
					// The clone keeps the caller's array unchanged, because descriptors share
					// overlay arrays.
					newOverlays = (OverlayData[]) newOverlays.Clone();
					// This shifts the later entries one slot left over the duplicate, then puts
					// the overlay last. For [A,B,C] with B added again, the result is [A,C,B].
					Array.Copy(newOverlays, existingOverlay + 1, newOverlays, existingOverlay,
						newOverlays.Length - existingOverlay - 1);
					newOverlays[newOverlays.Length - 1] = overlay;
				}
			} else {
				// append overlay at the end of the array
				newOverlays = new OverlayData[overlayArray.Length + 1];
				Array.Copy(overlayArray, newOverlays, overlayArray.Length);
				newOverlays[overlayArray.Length] = overlay;
			}
			
			// When the match is already last, the input array itself is returned rather than a
			// copy.
			return newOverlays;
		}
		
		/// <summary>Canonicalizes an overlay array set with the given new overlay as new top.
		/// The set consists of the current and the source overlay array. The new array
		/// is calculated as follows: First the overlay is put as last element of the resulting
		/// array. Second overlays from the source array and first overlays from the target
		/// array, which are not part of the resulting array, are appended in order of their
		/// precedence.</summary>
		protected static OverlayData[] Canonicalize(OverlayData[] overlayArray1, OverlayData[] overlayArray2, OverlayData overlay) {
			// special case: if arrays are identical or one is empty just call simple canonicalization
			if (overlayArray1.Length == 0) {
				return Canonicalize(overlayArray2, overlay);
			} else if (overlayArray2.Length == 0) {
				return Canonicalize(overlayArray1, overlay);
			}
			
			// determine if we need to add overlay as new element - we don't if it's contained by one of the arrays
			bool hasOverlay = FindData(overlayArray1, overlay) >= 0 || FindData(overlayArray2, overlay) >= 0;
			
			// Sized for the worst case with no duplicates. Unused leading slots are trimmed at the
			// end.
			OverlayData[] newOverlays = new OverlayData[overlayArray1.Length + overlayArray2.Length + (hasOverlay ? 0 : 1)];
			newOverlays[newOverlays.Length - 1] = overlay;
			// The array is filled from the back. currentIndex marks the first filled slot, so
			// duplicate searches only scan entries already placed.
			int currentIndex = newOverlays.Length - 1;
			
			// Array2 is walked from its top element down, so its order is kept and it sits above
			// array1. Of two equal entries, the topmost one wins.
			for (int i = overlayArray2.Length - 1; i >= 0; i--) {
				if (FindData(newOverlays, currentIndex, overlayArray2[i]) == -1) {
					newOverlays[--currentIndex] = overlayArray2[i];
				}
			}
			
			for (int i = overlayArray1.Length - 1; i >= 0; i--) {
				if (FindData(newOverlays, currentIndex, overlayArray1[i]) == -1) {
					newOverlays[--currentIndex] = overlayArray1[i];
				}
			}
			
			// remove the first, unused part of the array, if any
			if (currentIndex > 0) {
				OverlayData[] tempArray = new OverlayData[newOverlays.Length - currentIndex];
				Array.Copy(newOverlays, currentIndex, tempArray, 0, newOverlays.Length - currentIndex);
				newOverlays = tempArray;
			}
			
			return newOverlays;
		}
		
		/// <summary>Adds a new overlay for the locatation.</summary>
		/// <returns>a new overlay image descriptor</returns>
		protected OverlayImageDescriptor AddOverlayData(OverlayData overlay) {
			ImageDescriptor background = this.background;
			OverlayData[] newOverlays = EmptyOverlays;
			
			// if our background is another overlay, we can pull it up by a step
			if (background is OverlayImageDescriptor) {
				OverlayImageDescriptor parentOverlay = (OverlayImageDescriptor) background;
				
				// create array
				newOverlays = Canonicalize(parentOverlay.overlays, overlays, overlay);
				background = parentOverlay.background;
			}
			
			// if the above algorithm doesn't work just add overlay simply
			if (newOverlays.Length == 0) {
				newOverlays = Canonicalize(overlays, overlay);
			}
			
			return new OverlayImageDescriptor(background, newOverlays);
		}
		
		/// <summary>Adds an overlay at the given location over all current overlays.</summary>
		/// <returns>a new overlay image descriptor</returns>
		public OverlayImageDescriptor AddOverlay(OverlayLocation location, ImageDescriptor overlay) {
			return AddOverlay(location, System.Drawing.Size.Empty, overlay);
		}
		
		/// <summary>Adds an overlay at the given location and the given offset from that location
		/// over all current overlays.</summary>
		/// <returns>a new overlay image descriptor</returns>
		public OverlayImageDescriptor AddOverlay(OverlayLocation location, System.Drawing.Size offset, ImageDescriptor overlay) {
			return AddOverlayData(new OverlayData(location, offset, overlay));
		}
		
		
		/// <summary>Adds an additional overlay at the given location to the given background descriptor.
		/// </summary>
		/// <returns>An overlay image descriptor of the background and the given overlay at the given location.</returns>
		public static ImageDescriptor AddOverlay(ImageDescriptor background, OverlayLocation location, ImageDescriptor overlay) {
			return AddOverlay(background, location, System.Drawing.Size.Empty, overlay);
		}
		
		/// <summary>Adds an additional overlay at the given location and the given
		/// offset from that location to the given background descriptor.
		/// </summary>
		/// <returns>An overlay image descriptor of the background and the given overlay at the given location.</returns>
		public static ImageDescriptor AddOverlay(ImageDescriptor background, OverlayLocation location, System.Drawing.Size offset, ImageDescriptor overlay) {
			// Adding to an existing overlay descriptor extends its list instead of nesting it as a
			// background.
			if (background is OverlayImageDescriptor)
				return ((OverlayImageDescriptor) background).AddOverlay(location, offset, overlay);
			else
				return new OverlayImageDescriptor(background, location, offset, overlay);
		}
		
		/// <summary>Adds all overlaydata set by overlaysSource to targetBackground. The overlays
		/// of targetBackground will remain. There is no override!</summary>
		/// <returns> the new OverlayImageDescriptor</returns>
		public static ImageDescriptor AddOverlays(ImageDescriptor targetBackground, OverlayImageDescriptor overlaysSource) {
			// check if there is something to do
			if (overlaysSource.overlays.Length == 0)
				return targetBackground;
			
			OverlayImageDescriptor targetOverlay = targetBackground as OverlayImageDescriptor;
			if (targetOverlay == null)
				return new OverlayImageDescriptor(targetBackground, overlaysSource.overlays);
			
			// The source's top overlay is passed as the new top. It is already in the source
			// array, so it is not appended twice.
			OverlayData[] newOverlayData = Canonicalize(targetOverlay.overlays, overlaysSource.overlays, overlaysSource.overlays[overlaysSource.overlays.Length - 1]);
			return
				new OverlayImageDescriptor(targetOverlay.background, newOverlayData);
		}
		
		/// <summary>
		/// The result is cached on first creation, so later changes to overlay images are not
		/// picked up.
		/// </summary>
		public override Image CreateImage() {
			// return created image if available
			if (createdImage != null) {
				return createdImage;
			}
			
			// test if we're native (i.e. simple background and size depends on overlays)
			bool nativeDescriptor = background == ImageDescriptor.Empty;
			
			// determine base size
			Size size = new Size(0, 0);
			// determine all images
			Image[] images = new Image[overlays.Length];
			for (int i = 0; i < overlays.Length; i++) {
				Image thisImage = null;
				// An overlay that fails to load is left out of the drawing; it does not fail the
				// whole icon.
				try {
					thisImage = overlays[i].Overlay.CreateImage();
				} catch {
					// ignore - we get a null image later
				}
				
				if (nativeDescriptor && thisImage != null) {
					size.Width = Math.Max(size.Width, thisImage.Size.Width);
					size.Height = Math.Max(size.Height, thisImage.Size.Height);
				}
				images[i] = thisImage;
			}
			
			Bitmap baseBitmap = nativeDescriptor
				? new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1)) : new Bitmap(background.CreateImage());
			
			// paint on base
			Graphics g = Graphics.FromImage(baseBitmap);
			try {
				// Positions are computed against the final canvas size, which may differ from the
				// size gathered above when there is a background.
				size = baseBitmap.Size;
				for (int i = 0; i < images.Length; i++) {
					Image overlayImage = images[i];
					if (overlayImage != null)
						g.DrawImage(overlayImage, GetOverlayPosition(overlays[i].Location, overlays[i].Offset, size, overlayImage.Size));
				}
			} finally {
				if (g != null)
						g.Dispose();
			}
			
			// mark image as created
			createdImage = baseBitmap;
			return createdImage;
		}
		
		/// <summary>Determines the correct overlay position.</summary>
		protected static Point GetOverlayPosition(OverlayLocation location, System.Drawing.Size offset, System.Drawing.Size baseSize, System.Drawing.Size overlaySize) {
			Point position = new Point(0, 0);
			switch (location) {
				case OverlayLocation.TopLeft: position = new Point(0, 0); break;
				// An overlay larger than the base gets a negative coordinate here and is drawn
				// partly off the canvas.
				case OverlayLocation.TopRight: position = new Point(baseSize.Width - overlaySize.Width, 0); break;
				case OverlayLocation.BottomRight: position = new Point(baseSize.Width - overlaySize.Width, baseSize.Height - overlaySize.Height); break;
				case OverlayLocation.BottomLeft: position = new Point(0, baseSize.Height - overlaySize.Height); break;
				// Integer division rounds odd differences down. A 16-wide base with a 7-wide
				// overlay gives x = 4.
				case OverlayLocation.TopCenter: position = new Point((baseSize.Width - overlaySize.Width) / 2, 0); break;
				case OverlayLocation.MiddleRight: position = new Point(baseSize.Width - overlaySize.Width, (baseSize.Height - overlaySize.Height) / 2); break;
				case OverlayLocation.BottomCenter: position = new Point((baseSize.Width - overlaySize.Width) / 2, baseSize.Height - overlaySize.Height); break;
				case OverlayLocation.MiddleLeft: position = new Point(0, (baseSize.Height - overlaySize.Height) / 2); break;
				case OverlayLocation.MiddleCenter: position = new Point((baseSize.Width - overlaySize.Width) / 2, (baseSize.Height - overlaySize.Height) / 2); break;
			}
			// The offset is added after anchoring, so it shifts the overlay away from its computed
			// location.
			return position + offset;
		}
		
		/// <see cref="Object.GetHashCode"/>
		public override int GetHashCode() {
			int hashCode = background.GetHashCode();
			for (int i = 0; i < overlays.Length; i++) {
				OverlayData thisData = overlays[i];
				// XOR ignores order, while Equals compares position by position. Equal descriptors
				// still get equal hashes, which is the contract that matters.
				hashCode ^= (int) thisData.Location + thisData.Offset.GetHashCode() + thisData.Overlay.GetHashCode();
			}
			return hashCode;
		}
		
		/// <see cref="Object.Equals(object)"/>
		public override bool Equals(object obj) {
			OverlayImageDescriptor other = obj as OverlayImageDescriptor;
			if (other == null || overlays.Length != other.overlays.Length
					|| !background.Equals(other.background)) {
				return false;
			} else {
				// Order matters here because later overlays are drawn over earlier ones.
				for (int i = 0, max = overlays.Length; i < max; i++) {
					OverlayData thisData = overlays[i];
					OverlayData otherData = other.overlays[i];
					
					if (thisData.Location != otherData.Location || thisData.Offset != otherData.Offset || !thisData.Overlay.Equals(otherData.Overlay)) return false;
				}
				
				return true;
			}
		}
		
		/// <summary>Description of a single overlay including at which location it should
		/// be placed and which image should be placed there.</summary>
		protected struct OverlayData {
			/// <summary>The overlay location.</summary>
			public OverlayLocation Location;
			
			/// <summary>The drawing offset from the top/left side.</summary>
			public Size Offset;
			
			/// <summary>The descriptor of the overlay image.</summary>
			public ImageDescriptor Overlay;
			
			/// <summary>Creates overlay data for the given location and overlay image.</summary>
			public OverlayData(OverlayLocation location, ImageDescriptor overlay)
					: this(location, Size.Empty, overlay) {
			}
			
			/// <summary>Creates overlay data.</summary>
			public OverlayData(OverlayLocation location, Size offset, ImageDescriptor overlay) {
				this.Location = location;
				this.Offset = offset;
				this.Overlay = overlay;
			}
		}
	}
}
