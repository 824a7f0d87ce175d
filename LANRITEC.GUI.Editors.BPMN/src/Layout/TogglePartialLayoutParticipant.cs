/*
 * A menu action that flips the partial-auto-layout flag on the drawing adapter of each selected
 * diagram object in the active diagram editor.
 */
using System.Collections.Generic;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;


using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	public class TogglePartialLayoutParticipant : ObjectActionDelegate
	{
		public override void SetActivePart(IAction action, IWorkbenchPart targetPart)
		{
			base.SetActivePart(action, targetPart);
			// Only diagram editors can run this action: one action serves every part's menu, so it
			// is enabled in an editor's and disabled in the others.
			action.Enabled = targetPart is DiagramEditor;
		}

		public override void Run(IAction action)
		{
			DiagramEditor targetEditor = Part as DiagramEditor;
			if (null == targetEditor)
				return;

			IStructuredSelection sel = Selection as IStructuredSelection;
            if (sel != null && !sel.IsEmpty)
			{
				// Each selected item is toggled on its own, so a mixed selection stays mixed with
				// each flag inverted. Items that are not BPD_Object, or that have no IDeDa
				// adapter, are skipped.
				IEnumerator en = sel.Enumerator;
				while (en.MoveNext())
				{
					BPD_Object target = en.Current as BPD_Object;
					if (target == null)
						continue;
					IDeDa adapter = targetEditor.GetDrawingAdapter(target as BPD_Object) as IDeDa;
					if (adapter != null)
						adapter.IncludeInPartialAutoLayout = !adapter.IncludeInPartialAutoLayout;
				}
			}

		}
	}
}
