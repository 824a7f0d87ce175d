/*
 * Shows a diff tree's item just as the workbench shows the object it wraps. Each member unwraps
 * the DiffNodeBPDItem, asks the wrapped object for its own IWorkbenchAdapter and forwards the call
 * with the wrapped object. Children, image, label and parent all come from that adapter.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.VersionControl.Adapters
{
	public class DiffModelNodeWorkbenchAdapter : WorkbenchAdapter
	{
		#region WorkbenchAdapter overrides
		public override object[] GetChildren(object adapted)
		{
			DiffNodeBPDItem node = adapted as DiffNodeBPDItem;

			// The adapter is looked up again on every call, not cached, so it is whatever the
			// wrapped object returns at that moment.
			IWorkbenchAdapter adapter = 
				node.TheBPObject.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			// The wrapped object is passed here, as in the other members.
			return adapter.GetChildren(node.TheBPObject);
		}

		public override ImageDescriptor GetImageDescriptor(object adapted)
		{
			DiffNodeBPDItem node = adapted as DiffNodeBPDItem;

			IWorkbenchAdapter adapter = 
				node.TheBPObject.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;

			return adapter.GetImageDescriptor(node.TheBPObject);
		}

		public override string GetLabel(object adapted)
		{
			DiffNodeBPDItem node = adapted as DiffNodeBPDItem;

			IWorkbenchAdapter adapter = 
				node.TheBPObject.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;

			return adapter.GetLabel(node.TheBPObject);
		}

		public override object GetParent(object adapted)
		{
			DiffNodeBPDItem node = adapted as DiffNodeBPDItem;

			IWorkbenchAdapter adapter = 
				node.TheBPObject.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
			// The parent is the wrapped object's own parent, not a diff node.
			return adapter.GetParent(node.TheBPObject);
		}
		#endregion
	}
}
