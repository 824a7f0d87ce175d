/*
 * Workbench site for an editor, built from the editor, the layout and the editor descriptor, whose
 * configuration element it passes to the base site. The contributors come from the site's action
 * bars only when they are EditorActionBars; otherwise both are null. Hidden is read from the
 * descriptor, and a null descriptor throws in the constructor.
 */
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Registry;
namespace LANRITEC.GUI.Workbench {
	internal class EditorSite:WorkbenchPartSite, IEditorSite {
		public EditorSite(IEditor editor,IWorkbenchLayout layout,EditorDescriptor desc)
			: base(editor,layout) {
				this.desc = desc;
				ConfigurationElement = desc.ConfigurationElement;
		}
		public IEditor Editor {
			get {
				return WorkbenchPart as IEditor;
			}
		}
		public EditorDescriptor EditorDescriptor {
			get {
				return desc;
			}
		}
		public IEditorActionBarContributor ActionBarContributor {
			get {
				EditorActionBars bars = ActionBars as EditorActionBars;
				if(bars != null)
					return bars.EditorContributor;
				return null;
			}
		}
		public IEditorActionBarContributor ExtensionActionBarContributor {
			get {
				EditorActionBars bars = ActionBars as EditorActionBars;
				if(bars != null)
					return bars.ExtensionContributor;
				return null;
			}
		}
		public bool Hidden {
			get {
				return desc.Hidden;
			}
		}
		private EditorDescriptor desc;
	}
}
