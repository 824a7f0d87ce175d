using System.Drawing;
using System.Collections;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal.Decorators {
    /// <summary>
    /// A utility class that caches DecoratorImageDescriptors
    /// </summary>
    public sealed class DecoratorImageDescriptorCache{
        private Hashtable cache = new Hashtable();

        public DecoratorImageDescriptorCache(){
        }

        /// <summary>
        /// Returns an image for an ImageDescriptor.
        /// If an image has already been created, it
        /// returns the cached image. Otherwise, the image
        /// is created and cached.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        /// <returns></returns>
        public Image GetImageFor( DecoratorImageDescriptor descriptor ){

            // Keys match through the descriptor's Equals and GetHashCode, so equal descriptors
            // share one image. A null result from CreateImage is not cached and is built again on
            // the next call.
            Image image = cache[ descriptor ] as Image;
            if ( image == null ){
                image = descriptor.CreateImage();
                if ( image != null ){
                    cache[ descriptor ] = image;
                }
            }
            return image;
        }

        /// <summary>
        /// Disposes all images.
        /// </summary>
        public void DisposeAll(){
            // Images already handed out become disposed too. Clearing the cache makes later
            // requests build new images.
            foreach( DictionaryEntry entry in cache ){
                Image image = (Image)entry.Value;
                image.Dispose();
            }
            cache.Clear();
        }

        /// <summary>
        /// Overlays an image with a series of image descriptors.
        /// </summary>
        /// <param name="source">The base image.</param>
        /// <param name="descriptors">The descriptors.</param>
        /// <returns></returns>
        public Image ApplyDescriptors( Image source, ImageDescriptor[] descriptors ){
            // The decorated image keeps the size of the base image.
            Size size = source.Size;
            DecoratorImageDescriptor descriptor = new DecoratorImageDescriptor( source, descriptors, size );
            return GetImageFor( descriptor );
        }
    }
}
