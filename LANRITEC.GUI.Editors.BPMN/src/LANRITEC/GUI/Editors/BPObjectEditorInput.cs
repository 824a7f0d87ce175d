using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Editors.BPMN
{
	/// <summary>
	/// Editor input of a model object (a diagram, a sub-process): named after the object; two
	/// inputs are equal when their objects are.
	/// </summary>
	public class BPObjectEditorInput : ObjectEditorInput
	{
		public BPObjectEditorInput(BPObject target) : base(target)
		{
		}

		/// <summary>
		/// The edited model object.
		/// </summary>
		public BPObject BPObj
		{
			get { return TargetObject as BPObject; }
		}

		public override string Name
		{
			get { return BPObj == null ? string.Empty : BPObj.Name; }
		}
	}
}
