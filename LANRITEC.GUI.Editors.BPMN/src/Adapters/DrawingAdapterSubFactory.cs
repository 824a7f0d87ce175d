/*
 * A publicly constructible DrawingAdapterFactory subclass, the type AddSubFactory accepts; it adds
 * no behaviour of its own.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Util;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class DrawingAdapterSubFactory : DrawingAdapterFactory
	{
		public DrawingAdapterSubFactory():base()
		{}
	}
}
