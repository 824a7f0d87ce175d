/*
 * Supplies workbench images for business process objects: a BPObject gets an image descriptor
 * built from its icon index, and every other object goes to the base adapter.
 */
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Model;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;

namespace LANRITEC.GUI.Views.Navigator.BPMN
{
	public class BPObjectWorkbenchAdapter : WorkbenchAdapter
	{
        public BPObjectWorkbenchAdapter(Core.Runtime.IDelayedTreeAdapter treeAdapter) : base(treeAdapter)
        {
        }

		public override ImageDescriptor GetImageDescriptor(object adapted)
		{
			BPObject bpObject = adapted as BPObject;
			// The icon index is cast to int so that the resource key ends in its numeric value,
			// not in an enum member name.
			if (bpObject != null)
				return ImageDescriptor.FromXmlAttribute("", "ireg:BPIcons/" + (int)bpObject.IconIndex());
			else
				return base.GetImageDescriptor(adapted);
		}
	}
}
