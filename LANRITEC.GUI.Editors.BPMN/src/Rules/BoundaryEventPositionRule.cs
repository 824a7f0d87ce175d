/*
 * After a valid move with a non-zero offset, each boundary event of a moved activity that is not
 * itself selected is shifted by the same offset. Events without an adapter or shape are skipped.
 */
using System;
using System.Collections;
using System.Drawing;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	/// <summary>
	/// After a move, the boundary events drawn on a moved activity's border move with it by the
	/// same offset.
	/// </summary>
	public class BoundaryEventPositionRule : DrawingRule
	{
		public override IStatus AcceptAfter(Hashtable context)
		{
			Size offset = DrawingRuleContext.GetOffset(context);
			// With no offset, or a move marked invalid, nothing is shifted.
			if (offset.IsEmpty || !DrawingRuleContext.GetIsValidMove(context))
				return base.AcceptAfter(context);
			IDeDa[] selection = DrawingRuleContext.GetEditorSelection(context);
			foreach (IDeDa moved in selection)
			{
				if (!(moved is ActivityDeDa) || moved.Parent == null)
					continue;
				foreach (BPD_Object evt in BPDUtil.GetBoundaryEvents(moved.Target))
				{
					IDeDa eventAdapter = moved.Parent.GetChild(evt) as IDeDa;
					// Skips events with no adapter or no shape handle, and selected events, so
					// that no event is offset twice.
					if (eventAdapter == null || eventAdapter.ShapeHandle < 0 || Array.IndexOf(selection, eventAdapter) >= 0)
						continue;
					Rectangle r = eventAdapter.Bounds;
					// An event at (100, 40) with an offset of (20, -10) ends up at (120, 30).
					r.Offset(offset.Width, offset.Height);
					eventAdapter.Bounds = r;
				}
			}
			return base.AcceptAfter(context);
		}
	}
}
