using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
	/// <remarks>
	/// Overrides parent's behaviour and skips expanded sub-process children.
	/// 
	/// Note: We're deriving from ChildrenEnumerator to take advantage of the parts of our superclass
	/// that we don't have to override.
	/// </remarks>
	public class ProcessChildrenEnumerator : ChildrenEnumerator
	{
		public ProcessChildrenEnumerator(BPObject parent)
			: base(parent)
		{
			skipDelegate = SkipExpandedChildren;
		}

		/// <summary>
		/// Returns true if the current object is an expanded sub-process child.
		/// </summary>
		/// <param name="current">The child to check.</param>
		/// <returns></returns>
		protected bool SkipExpandedChildren(object current)
		{
			bool skip = false;

			if (current is BPD_Object)
			{
				// Only direct children of a sub-process are checked; all other objects are always
				// enumerated.
				if (((BPD_Object) current).Parent is BPD_SubProcess)
				{
					// Sub-process children are shown only when they are collapsed-view content;
					// expanded ones are skipped.
					skip = !DiagramObject.IsCollapsedSubProcessChild((BPD_Object) current);
				}
			}

			return skip;
		}
	}
}
