using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Drawing adapter of start, intermediate and end events.
	/// </summary>
	public class EventDeDa : BaseDeDa
	{
		public EventDeDa(BPD_Object target, IParentDrawingAdapter parent)
			: base(target, parent)
		{
		}

		public override Size MinSize
		{
			get { return LayoutManagerConstants.MinimumEventSize; }
		}

		/// <summary>
		/// Start and end events by their class; every other event is intermediate.
		/// </summary>
		public override BPMNAdapterKind ShapeType
		{
			get
			{
				if (target is BPD_StartEvent)
					return BPMNAdapterKind.Start;
				if (target is BPD_EndEvent)
					return BPMNAdapterKind.End;
				return BPMNAdapterKind.Intermediate;
			}
		}
	}
}
