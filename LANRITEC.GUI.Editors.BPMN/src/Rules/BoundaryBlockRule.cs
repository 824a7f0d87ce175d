/*
 * While a selection is being dragged, this drawing rule clamps the move offset held in the rule
 * context so that no selected shape's left or top edge lands at a negative coordinate. The right
 * and bottom edges are not limited, and the rule always returns OK.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Editors.BPMN.Adapters;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	public class BoundaryBlockRule : DrawingRule
	{
		// AD max limit allowed
		protected const int cxLimit = 0;
		protected const int cyLimit = 0;

		#region IDrawingRule Members

		public override IStatus AcceptDuring(Hashtable context)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			IDeDa[] selection = DrawingRuleContext.GetEditorSelection(context);

			// With nothing selected, the offset in the context is left as it was.
			if(selection.Length == 0)
				return Status.OK_STATUS;

			Size ds = DrawingRuleContext.GetOffset(context);
			// Each clamp can only raise the offset, so the shape nearest the edge decides the
			// result whatever the order. Example: Lefts are 10 and 30 and the offset width is -25;
			// the first shape gives -10, and the second then sits at 20, so -10 stays.
			for(int i = 0, n = selection.Length; i < n; i++)
			{
				// Check block limits against border limits
				Rectangle s = selection[i].Bounds;
				if(s.Left + ds.Width < 0)
					ds.Width = -s.Left;
				if(s.Top + ds.Height < 0)
					ds.Height = -s.Top;
			}

			DrawingRuleContext.SetOffset(context, ds);

			return Status.OK_STATUS;
		}

		#endregion
    }
}
