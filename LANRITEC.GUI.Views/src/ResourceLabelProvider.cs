/*
 * Colours navigator entries by the state their structured-file manager reports: an open, modified
 * file gets one background and an open, unmodified file another, while everything else keeps the
 * default. IsDirty and GetBackColor repeat the same manager lookup and open check, so changing
 * that rule means changing both.
 */
using System.Drawing;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.StructuredFile;

namespace LANRITEC.GUI.Views.Navigator 
{
    public class ResourceLabelProvider : WorkbenchImageListLabelProvider, IColorProvider {

        /// <summary>
        /// Non-files, files without a manager and files not open all return false, so only open
        /// files are asked whether they are dirty.
        /// </summary>
        public bool IsDirty(object element) {
            IFile file = element as IFile;
            if (file != null) {
                IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
                if (manager != null && manager.IsOpen(file)) {
                    return manager.IsDirty(file);
                }
            }
            return false;
        }

        public override string GetText(object element) {
            return base.GetText(element);
        }

        public static readonly Color FileLoadedColor = Color.PaleGreen;
        public static readonly Color FileDirtyColor = Color.PeachPuff;
        
        public Color GetBackColor(object element) {
            // Color.Empty stays the result for anything that is not an open file, leaving the
            // default background.
            Color color = Color.Empty;

            IFile file = element as IFile;
            if (file != null) {
                IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
                if (manager != null && manager.IsOpen(file)) {
                    // Dirtiness is tested first, so an open file with changes shows FileDirtyColor
                    // rather than FileLoadedColor.
                    color = manager.IsDirty(file) ? ResourceLabelProvider.FileDirtyColor : ResourceLabelProvider.FileLoadedColor;
                }
            }

            return color;
        }
        public Color GetForeColor(object element) {
            return Color.Empty;
        }
    }
}
