#region Namespace Imports

using System;
using System.Collections;

using LANRITEC.GUI.Plugin;

using LANRITEC.GUI.Resources;

using LANRITEC.Core.Runtime;

#endregion

namespace LANRITEC.GUI.Internal.Decorators
{
    /// <summary>
    /// A LightweightDecoratorManager is the interface to the framework for applying general LightweightDecorators
	/// to elements.
	/// </summary>
	/// 
	/// It provides support for:
	/// <ul>
	/// <li>extensions providing light weight decorators</li>
	/// <li>computing decorations and caching the results</li>
	/// <li>but applying decorations is up to label providers</li>
	/// <li>clients are not permitted to create this class</li>
	/// <p>
	/// Lightweight decorator managers cache decorators per class type; the description
	/// attribute of light weight decorators should therefore only be based on the type of element
	/// the decorators are registered for. </p>
	/// </summary>
	public class LightDecoratorManager
	{
        private LightDecoratorDefinition[] definitions;

        private InternalDecorationRunnable decorationRunnable = new InternalDecorationRunnable();

        /// <summary>
        /// Cached by runtime type, so two elements of the same type always share the decorator list
        /// even when their other properties differ.
        /// </summary>
        private Hashtable cachedDecorators = new Hashtable(); // type -> LightDecoratorDefinition[]
        /// <summary>
        /// This cache is written on every decoration and is never read back here, so each Decorate
        /// call computes again.
        /// </summary>
        private Hashtable resultCache = new Hashtable(); // element -> result
        private DecoratorImageDescriptorCache decoratorImageCache = new DecoratorImageDescriptorCache();
        private static readonly LightDecoratorDefinition[] EmptyDefinitions = new LightDecoratorDefinition[0];

		public LightDecoratorManager( LightDecoratorDefinition[] definitions )
		{
			this.definitions = definitions;
		}

		/// <summary>
		/// Returns the unfiltered list of decorator definitions
        /// installed in this manager.
        /// </summary>
        /// <returns>the defintions - unfiltered</returns>
        internal virtual LightDecoratorDefinition[] Definitions
        {
            get
            {
                return definitions;
            }
        }

        /// <summary>
        /// Returns the list of enabled decorator definitions
        /// installed in this manager.
        /// </summary>
        /// <returns>the enabled defintions</returns>
        public LightDecoratorDefinition[] EnabledDefinitions
        {
            get
            {
                ArrayList list = new ArrayList();
                for (int i = 0; i < definitions.Length; i++)
                {
                    if (definitions[i].Enabled)
                    {
                        list.Add(definitions[i]);
                    }
                }
                return list.ToArray(typeof(LightDecoratorDefinition)) as LightDecoratorDefinition[];
            }
        }

        /// <summary>
        /// Clears all collected decorations. If label decorator provides for
        /// complex decorations based on resource change events, then the label
        /// decorator should call Clear() after processing the events and
        /// notifying the viewer.
        /// </summary>
        public void Clear()
        {
            resultCache.Clear();
            // Cleared together so that a change in which definitions are enabled is picked up by
            // the next lookup.
            cachedDecorators.Clear();
        }

        /// <summary>
        /// Releases resources used by the workbench and decorator manager
        /// and destroys all caches. 
        /// This method is not intended to be called by the user.
        /// </summary>
        public void Shutdown()
        {
            for (int i = 0; i < definitions.Length; i++)
            {
                if (definitions[i].Enabled)
                {
                    // let plugins clean up their own resources
                    definitions[i].Enabled = false;
                }
            }

            // plug-ins had a chance to clean up; now get rid of any rogue decorations
            decoratorImageCache.DisposeAll();

            // cachedDecorators is not cleared here, unlike in Clear.
            resultCache.Clear();
        }

        /// <summary>
        /// Returns the decorator manager's definition for the decorator
        /// with the given id. Does not check to see if the decorator is enabled.
        /// </summary>
        /// <param name="decoratorId"> the decorator id</param>
        /// <returns>the decorator definition, or <code>null</code> if not found</returns>
        public LightDecoratorDefinition GetDecoratorDefinition(String decoratorId)
        {
            for (int i = 0; i < definitions.Length; i++)
            {
                // Ids are compared with string equality, and the first match wins. Disabled
                // definitions are returned too.
                if (definitions[i].Identifier == decoratorId)
                {
                    return definitions[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the available decorators for the given element.
        /// </summary>
        /// <param name="element"> the element to decorate</param>
        /// <returns> the decorators to use</returns>
        public LightDecoratorDefinition[] GetDecoratorsFor(Object element)
        {
            // Null elements get the shared empty array and are never cached.
            if (element == null)
                return EmptyDefinitions;

            LightDecoratorDefinition[] lightweights = (LightDecoratorDefinition[])cachedDecorators[element.GetType()];
            if (lightweights == null)
            {
                // Only enabled definitions are matched, so the cache is stale after enablement
                // changes until Clear is called.
                ArrayList matching = DecoratorManager.GetDecoratorsFor(element, EnabledDefinitions);

                lightweights = (matching.Count == 0) ? EmptyDefinitions : (LightDecoratorDefinition[])
                        matching.ToArray(typeof(LightDecoratorDefinition));

                // cache all results
                cachedDecorators[element.GetType()] = lightweights;
            }
            return lightweights;
        }

        /// <summary>
        /// Fills in the decorations for the given element.
        /// </summary>
        /// <param name="element"> the element we want the decorations for</param>
        /// <param name="builder"> the decoration builder</param>
		public virtual void GetDecorations( Object element, DecorationBuilder builder)
		{
			LightDecoratorDefinition[] lightweights = GetDecoratorsFor(element);

			for (int i = 0; i < lightweights.Length; i++)
            {
                // Type matching is cached, but the per-element enablement test runs again on every
                // call.
                if (!lightweights[i].Enablement.IsEnabledFor(element))
                    continue;

                // The builder is told which definition is running, so its contributions can be
                // attributed to that decorator.
                builder.CurrentDefinition = lightweights[i];
                // One runnable is reused for every decorator, so calls must not overlap; it holds
                // no lock.
                decorationRunnable.SetData(element, builder, lightweights[i]);
                // Exceptions from a decorator are passed to HandleException and logged, and the
                // loop goes on to the next decorator.
                Platform.Run(decorationRunnable);
            }
		}

        /// <summary>
        /// Gets the decoration for an element.
        /// </summary>
        /// <param name="element"> the element to decorate</param>
        /// <returns> a decoration result</returns>
		public DecorationResult GetDecorationFor( Object element)
		{
			return DoDecoration(element);
		}
		/**
		 * Returns the decoration for an element, but does not commit.
		 * @param element
		 * @return
		 */
		public DecorationResult DoDecoration(Object element)
		{
			DecorationResult result;
			DecorationBuilder builder = new DecorationBuilder();
			GetDecorations(element, builder);
			// Each call builds a fresh result and overwrites the cache entry for the element. Null
			// elements are not cached.
			result = builder.CreateResult();
			if (element != null)
				resultCache[element] = result;
			return result;
		}

		/// <summary>
		/// Applies any decorations for an image. This is the main hook to decorate an image with lightweight decorators.
		/// </summary>
		/// <param name="descriptor">the original image image for the element</param>
		/// <param name="element"> the element to decorate</param>
		/// <returns> the decorated image</returns>
        public ImageDescriptor DecorateImage(ImageDescriptor descriptor, Object element)
        {
            DecorationResult result = GetDecorationFor(element);
            // A fresh decoration is computed each time, so image, text and colours each re-run
            // every decorator.
            return result.DecorateWithOverlays(descriptor);
        }

		/// <summary>
		/// Applies any decorations for text.
		/// This is the main hook to decorate text from the light decorators.
		/// </summary>
        /// <param name="text"> the original text for the element</param>
        /// <param name="element"> the element to decorate</param>
        /// <returns> the decorated image</returns>
		public String DecorateText(String text, Object element)
		{
			DecorationResult result = GetDecorationFor(element);
			return result.DecorateWithText(text);
		}

		/// <summary>
		/// Applies any decorations for background color. 
        /// This is the main hook to decorate background color from the light decorators.
		/// </summary>
        /// <param name="color"> the original color for the element</param>
        /// <param name="element"> the element to decorate</param>
        /// <returns> the decorated image</returns>
        public System.Drawing.Color DecorateBackgroundColor(System.Drawing.Color color, Object element)
		{
            DecorationResult result = GetDecorationFor(element);
			return result.DecorateWithBackColor(color);
		}

		/// <summary>
		/// Applies any decorations for foreground color. This is the main hook to decorate foreground color from the light decorators.
		/// </summary>
        /// <param name="color"> the original color for the element</param>
        /// <param name="element"> the element to decorate</param>
        /// <returns> the decorated image</returns>
        public System.Drawing.Color DecorateForegroundColor(System.Drawing.Color color, Object element)
		{
			DecorationResult result = GetDecorationFor(element);
			return result.DecorateWithForeColor(color);
		}

        /**
         * Runnable that encapsulates the invocation of a decorator.
         */
        private class InternalDecorationRunnable : ISafeRunnable
        {
            Object element;

            DecorationBuilder builder;

            LightDecoratorDefinition decorator;

            public InternalDecorationRunnable() 
            {
                // Do nothing
            }
            /**
             * Set the data needed to invoke the decorator.
             * 
             * @param element
             * @param builder
             * @param decorator
             */
            public void SetData(Object element, DecorationBuilder builder,
                    LightDecoratorDefinition decorator)
            {
                this.element = element;
                this.builder = builder;
                this.decorator = decorator;
            }

            public void HandleException(Exception exception) 
            {

                // Each decorator failure is logged as an error status under the plug-in id, and
                // the exception is not rethrown.
                IStatus status = new Status(StatusSeverities.Error,
                        "LANRITEC.GUI", 0,
                        "Exception in Decorator", exception);
                GUIPlugin.Log(status);
            }

            public void Run() 
            {
                decorator.Decorate(element, builder);
            }

        }
    }
}
