using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Makes the live drawing adapters (shapes on an editor's control) of objects whose parent
	/// adapter is itself a live adapter: the kind of adapter follows the object's class. Objects
	/// that are not drawn (gates, properties, a pool's process, which is an activity drawn as its
	/// pool, ...) get none.
	/// </summary>
	public class ControlDrawingAdapterSubFactory : DrawingAdapterSubFactory
	{
		public ControlDrawingAdapterSubFactory() : base()
		{
		}

		protected override object CreateAdapter(object adaptableObject, Type adapterType, object key)
		{
			BPD_Object obj = adaptableObject as BPD_Object;
			IParentDrawingAdapter parent = key as IParentDrawingAdapter;
			if (obj == null || !(key is IDeDa) || parent == null || !typeof(IDrawingAdapter).Equals(adapterType)
				|| !BPDUtil.IsShape(obj) || obj is BPD_Process)
				return null;
			return new DeDaFactory(null).CreateDrawingAdapter(obj, parent);
		}
	}
}
