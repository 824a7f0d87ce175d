using System.Drawing;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;


namespace LANRITEC.GUI.Editors.BPMN.Transactions {
	/// <summary>
	/// Pastes the copied shapes into the parent.
	/// </summary>
	public class PasteShapesTransaction : ImportSectionTransaction {
		
		#region "Constructors"
		/// <summary>
		/// Creates an instance of the PasteShapesTransaction class.
		/// </summary>
		/// <param name="section">The section to import.</param>.
		/// <param name="parentObject">The object that will claim the imported section.</param>
		public PasteShapesTransaction(BP_ClipboardSection section, BPD_Base parentObject) : base("Paste", section, parentObject) {
		}
		
		/// <summary>
		/// Creates an instance of the PasteShapesTransaction class.
		/// </summary>
		/// <param name="section">The section to import.</param>.
		/// <param name="parentObject">The object that will claim the imported section.</param>
		/// <param name="pastePoint">The position to import the section into.</param>
		public PasteShapesTransaction(BP_ClipboardSection section, BPD_Base parentObject, Point pastePoint)
			: base("Paste", section, parentObject, pastePoint) {
		}
		#endregion
	}
}
