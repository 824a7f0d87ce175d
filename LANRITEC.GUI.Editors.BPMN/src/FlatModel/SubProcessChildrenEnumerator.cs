/*
 * Enumerates the objects shown inside a sub-process. An independent sub-process hands enumeration
 * to a ProcessChildrenEnumerator over its ProcessRef, or its DiagramRef when there is none. A
 * reference sub-process hands it to another SubProcessChildrenEnumerator over its SubProcessRef,
 * so chains of references are followed. Otherwise the sub-process's own children are filtered by
 * SkipCollapsedChildren.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
	/// <remarks>
	/// Overrides parent's behaviour for the children of a sub-process.
	/// </remarks>
	public class SubProcessChildrenEnumerator : ProcessChildrenEnumerator
	{
		/// <summary>
		/// When set, Reset, Current and MoveNext all go to this enumerator and the inherited
		/// enumeration is unused.
		/// </summary>
		protected ChildrenEnumerator child;

		public SubProcessChildrenEnumerator(BPD_SubProcess parent)
			: base(parent)
		{
			this.child = null;
			// Replaces the filter set by the ProcessChildrenEnumerator constructor, which has
			// already run.
			skipDelegate = SkipCollapsedChildren;

			if (parent.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
			{
				BPObject source = parent.ProcessRef;
				if (source == null)
					source = parent.DiagramRef;

				Assert.IsNotNull(source, "Cannot create a SubProcessChildrenEnumerator for an independent sub-process that doesn't have neither a ProcessRef nor a DiagramRef.");

				// If execution continues past the assert, child stays null and the sub-process's
				// own children are enumerated instead.
				if (source != null)
					child = new ProcessChildrenEnumerator(source);
			}

			if (parent.SubProcessType == BPD_SubProcess.SubProcessTypes.Reference)
			{
				BPD_SubProcess source = parent.SubProcessRef;

				Assert.IsNotNull(source, "Cannot create a SubProcessChildrenEnumerator for a reference sub-process that doesn't have a SubProcessRef.");

				if (source != null)
					child = new SubProcessChildrenEnumerator(source);
			}
		}

		/// <summary>
		/// Returns true if the current object is to be skipped: collapsed children of this sub-process,
		/// expanded children of other sub-processes.
		/// </summary>
		/// <param name="current">The child to check.</param>
		/// <returns></returns>
		protected bool SkipCollapsedChildren(object current)
		{
			bool skip = false;

			if (current is BPD_Object)
			{
				BPD_SubProcess parent = ((BPD_Object) current).Parent as BPD_SubProcess;
				if (parent != null)
				{
					bool isCollapsedChild = DiagramObject.IsCollapsedSubProcessChild((BPD_Object) current);
					// A child of this sub-process is skipped when it is a collapsed child; a child
					// of any other sub-process is skipped when it is not. Objects without a
					// sub-process parent are kept.
					skip = (parent == this.parent ? isCollapsedChild : !isCollapsedChild);
				}
			}

			return skip;
		}

		public override void Reset()
		{
			if (child != null)
				child.Reset();
			else 
				base.Reset();
		}

		public override object Current
		{
			get 
			{
				return (child != null ? child.Current : base.Current);
			}
		}

		public override bool MoveNext()
		{
			return (child != null ? child.MoveNext() : base.MoveNext());
		}
	}
}
