/*
 * Computes an image-valued property for BPMN diagram objects. GetValue defers to the base prefix
 * manager first. Only when the base returns null, the prefix is Prefix and the name is
 * PropNameImage does it call GetImage. GetImage finds the diagram that owns the object, gets a
 * DiagramEditor for it, and asks that editor for a snapshot of the object's drawing bounds.
 */
using System.Drawing;
using System.Collections.Generic;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN {
	public class BPMNImagePrefixManager : LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.PropertiesPrefixManager {

		public const string Prefix = "BPMNImage";

		public const string PropNameImage = "Image";

		public static readonly string[] AllPrefixes = new string[] {
			Prefix,
		};
		public override string[] Prefixes {
			get {return AllPrefixes;}
		}

		public override object GetValue(
			Dictionary<string, object> context,
			string propertyName,
			object source) {
			// Any non-null base value is returned unchanged, so base-resolved properties take
			// precedence.
			object obj = base.GetValue(context, propertyName, source);
			if (obj != null)
				return obj;
			string prefix = GetPropertyPrefix(propertyName);
			string name = GetPropertyName(propertyName);
			if (prefix == Prefix && name == PropNameImage
				&& source is BPD_Object)
				return GetImage((BPD_Object) source);
			return null;
		}

		private Image GetImage(BPD_Object target) {
			// A non-diagram object uses its ParentDiagram; if that is null, no image is produced.
			BPD_Diagram  document = (target is BPD_Diagram ? (BPD_Diagram) target : target.ParentDiagram);
			if (document == null)
				return null;
			// An editor already open for the diagram is reused; otherwise one is opened, so
			// requesting an image can open an editor.
			object openEditor = EditorHelper.GetEditor(document)??EditorHelper.OpenEditor((BPObject) document);
			DiagramEditor editor = openEditor as DiagramEditor;
			if (editor == null)
				return null;
			IDrawingAdapter adapter = ((BPObject) target).GetAdapter(typeof(IDrawingAdapter)) as IDrawingAdapter;
			if (adapter == null)
				return null;
			Rectangle bounds = adapter.Bounds;
			// A diagram target passes Rectangle.Empty to CreateSnapshotImage instead of its
			// adapter's bounds.
			if (target is BPD_Diagram)
				bounds = Rectangle.Empty;
			return editor.CreateSnapshotImage(bounds, 2);
		}

	}
}
