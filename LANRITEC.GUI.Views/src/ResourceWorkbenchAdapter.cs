/*
 * Supplies icons for workspace resources and answers the "extension" attribute test used by object
 * contributions. The workspace, projects and folders map to indices 0 to 2 of the
 * "ireg:WorkspaceIcons/" images. A file uses the icon that the editor registry has for its
 * extension, falling back to index 3. Any other object keeps the missing-image descriptor.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.GUI.Views.Navigator {
    public class ResourceWorkbenchAdapter : WorkbenchAdapter, IPropertyState {
        public ResourceWorkbenchAdapter(IDelayedTreeAdapter treeAdapter)
            : base(treeAdapter) {
        }

        public override ImageDescriptor GetImageDescriptor(object adapted) {
            ImageDescriptor descriptor = ImageDescriptor.MissingImageDescriptor;

            if (adapted == null)
                return descriptor;

            // -1 means no registry icon applies; it is left unchanged for non-resource objects and
            // for files whose editor icon was found.
            int imageIndex = -1;

            if (adapted is IWorkspace)
                imageIndex = 0;
            else if (adapted is IProject)
                imageIndex = 1;
            else if (adapted is IFolder)
                imageIndex = 2;
            else if (adapted is IFile) {
                descriptor = GUIPlugin.Workbench.EditorRegistry.GetImage(((IFile)adapted).FileExtension);
                if (descriptor == null || descriptor == ImageDescriptor.MissingImageDescriptor)
                    imageIndex = 3;
            }

            // A file whose editor icon was found keeps that descriptor, because its index stays
            // -1.
            if (imageIndex != -1)
                descriptor = ImageDescriptor.FromXmlAttribute("", "ireg:WorkspaceIcons/" + imageIndex);

            return descriptor;
        }

        /// <summary>
        /// The filters of object contributions: "extension" holds for a file of that extension
        /// (without its dot, in any case).
        /// </summary>
        public bool TestAttribute(object target, string name, string value) {
            IFile file = target as IFile;
            // Any attribute name other than "extension", or a target that is not an IFile, returns
            // false. The value gains a leading dot before the case-insensitive comparison, so
            // "bpmn" matches an extension of ".BPMN".
            return name == "extension" && file != null && string.Compare(file.FileExtension, "." + value, true) == 0;
        }
    }
}
