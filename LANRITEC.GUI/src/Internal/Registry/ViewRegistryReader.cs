/*
 * Reads view and category elements from the plugin registry into a ViewRegistry. ReadViews stores
 * the target registry in a field and reads the "Views" entries of "LANRITEC.GUI". It then maps
 * views to categories. ReadElement sends each element by name to ReadView or ReadCategory, and
 * both add their result to the stored registry.
 */
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry
{
    internal class ViewRegistryReader : RegistryReader
    {
        private const string tagView = "view";
        private const string tagCategory = "category";

        /// <summary>
        /// Only ReadViews assigns this field, and ReadView and ReadCategory write to it, so those
        /// two depend on ReadViews having run first.
        /// </summary>
        private ViewRegistry viewRegistry;

        public ViewRegistryReader()
        {
        }

        protected internal virtual void ReadCategory(IConfigurationElement element)
        {
            try
            {
                Category cat = new Category(element);
                viewRegistry.Add(cat);
            }
            catch (CoreException e)
            {
                GUIPlugin.Log("Unable to create view category.", e.Status);
            }
        }

        protected override bool ReadElement(IConfigurationElement element)
        {
            if (element.Name == tagView)
            {
                ReadView(element);
                return true;
            }

            if (element.Name == tagCategory)
            {
                ReadCategory(element);
                // Children of a category are read as well, so views nested inside one also reach
                // ReadView.
                ReadElementChildren(element);
                return true;
            }

            // Any other element name is left unhandled and reported as not read.
            return false;
        }

        protected internal virtual void ReadView(IConfigurationElement element)
        {
            try
            {
                string description = GetDescription(element);
                ViewDescriptor descriptor = new ViewDescriptor(element, description);
                viewRegistry.Add(descriptor);
            }
            catch (CoreException e)
            {
                GUIPlugin.Log("Unable to create view descriptor.", e.Status);
            }            
        }

        public virtual void ReadViews(IPluginRegistry pluginRegistry, ViewRegistry viewRegistry)
        {
            this.viewRegistry = viewRegistry;
            ReadRegistry(pluginRegistry, "LANRITEC.GUI", "Views");
            // Mapping runs once, after every element has been added, so the order of views and
            // categories in the registry does not matter.
            this.viewRegistry.MapViewsToCategories();
        }
    }
}
