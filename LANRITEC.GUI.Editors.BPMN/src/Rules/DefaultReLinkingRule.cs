/*
 * Rule for dragging one end of an existing link. AcceptDuring checks the current source and target
 * against the link's kind with DefaultLinkingRule, sets the cursor to match and records
 * ValidLinking. AcceptAfter resets the cursor and checks again. When the result is valid and an
 * end has changed, it builds a tree transaction that moves that end and wraps it in a
 * ReLinkTransaction. When neither end has changed, it makes a MoveLinkPortTransaction that only
 * moves the link's ports.
 */
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	/// <summary>
	/// Dragging an end of a link: the new end must be valid for the link's kind (the linking
	/// rule's checks); on release the link is given its new source or target (or, on the same
	/// shapes, its new ports) as one undoable step.
	/// </summary>
	public class DefaultReLinkingRule : DrawingRule
	{
		/// <summary>
		/// False for a missing link, for an end that resolves to no adapter, and when both ends are
		/// the same adapter.
		/// </summary>
		private static bool IsValid(Hashtable context, ConnectionDeDa link)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			if (link == null)
				return false;
			IDeDa source = editor.FindDrawingAdapter(DrawingRuleContext.GetSourceId(context)) as IDeDa;
			IDeDa target = editor.FindDrawingAdapter(DrawingRuleContext.GetTargetId(context)) as IDeDa;
			if (source == null || target == null || source == target)
				return false;
			BPMNAdapterKind kind = link.ShapeType;
			return DefaultLinkingRule.IsValidSource(kind, source) && DefaultLinkingRule.IsValidTarget(kind, source, target);
		}

		private static ConnectionDeDa GetLink(Hashtable context)
		{
			return DrawingRuleContext.GetEditor(context).FindDrawingAdapter(DrawingRuleContext.GetLinkId(context)) as ConnectionDeDa;
		}

		public override IStatus AcceptDuring(Hashtable context)
		{
			ConnectionDeDa link = GetLink(context);
			bool valid = IsValid(context, link);
			DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
			// Shows the link kind's cursor while the end is valid and the "No" cursor otherwise.
			control.Cursor = valid && link != null ? DefaultLinkingRule.GetLinkCursor(link.ShapeType) : Cursors.No;
			DrawingRuleContext.SetValidLinking(context, valid);
			return base.AcceptDuring(context);
		}

		public override IStatus AcceptAfter(Hashtable context)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			ConnectionDeDa link = GetLink(context);
			// Resets the cursor before any early return, so an invalid drop does not leave the
			// drag cursor showing.
			DrawingRuleContext.GetControl(context).Cursor = Cursors.Default;
			bool valid = IsValid(context, link);
			DrawingRuleContext.SetValidLinking(context, valid);
			if (!valid)
				return base.AcceptAfter(context);

			BPD_Connection connection = (BPD_Connection)link.Target;
			BPD_Base source = editor.FindDrawingAdapter(DrawingRuleContext.GetSourceId(context)).Target as BPD_Base;
			BPD_Base target = editor.FindDrawingAdapter(DrawingRuleContext.GetTargetId(context)).Target as BPD_Base;
			int sourceSide = DrawingRuleContext.GetSourceSide(context);
			int sourcePort = DrawingRuleContext.GetSourcePortIndex(context);
			int targetSide = DrawingRuleContext.GetTargetSide(context);
			int targetPort = DrawingRuleContext.GetTargetPortIndex(context);

			BPTreeTransactionBase treeCommand = null;
			// Source is compared first; when it differs, the target is not compared, so at most
			// one tree transaction is built.
			if (source != connection.Source)
				treeCommand = new BPD_ChangeConnectionSourceTransaction(connection, source, ((BPObject)connection).Tree, null);
			else if (target != connection.Target)
				treeCommand = new BPD_ChangeConnectionTargetTransaction(connection, target, ((BPObject)connection).Tree, null);

			if (treeCommand != null)
				new ReLinkTransaction(editor, treeCommand, sourceSide, sourcePort, targetSide, targetPort, link).Do();
			else
				new MoveLinkPortTransaction(editor, sourceSide, sourcePort, sourceSide == -1,
					targetSide, targetPort, targetSide == -1, link).Do();
			return base.AcceptAfter(context);
		}
	}
}
