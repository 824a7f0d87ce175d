/*
 * Drawing rule that runs before and after shapes are moved in a diagram editor. Before the move it
 * widens the tracking selection so that the visible, non-connection children of each selected
 * shape move with it. After the move it runs the base rule and, when the editor uses auto layout
 * and the first selected adapter is a grouping shape, forces a relayout. Both hooks read the
 * editor and its selection from the shared context hashtable.
 */
using System.Collections;
using System;

using LANRITEC.Core.Runtime;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	public class PoolMovingRule: DrawingRule
	{
		public PoolMovingRule()
		{}
		
		public override IStatus AcceptAfter (Hashtable context)
		{
            DiagramEditor diagramEditor = DrawingRuleContext.GetEditor(context);

            Adapters.IDeDa[] selectedAdapters = DrawingRuleContext.GetEditorSelection(context);
            
            // An empty selection returns OK without running the base rule.
            if (selectedAdapters.Length == 0)
				return Status.OK_STATUS;

            // A relayout happens only if the base rule succeeded, auto layout is on and the first
            // selected adapter, not just any of them, is a GroupingDeDa.
            IStatus done= base.AcceptAfter(context);
            //adjust poolObj width

            if (done.IsOK && diagramEditor.AutoLayout && selectedAdapters[0] is GroupingDeDa)
                diagramEditor.ForceLayout();
            
            return done;
		}

		public override IStatus AcceptBefore (Hashtable context)
		{
            DiagramEditor diagramEditor = DrawingRuleContext.GetEditor(context);

            Adapters.IDeDa[] selectedAdapters = DrawingRuleContext.GetEditorSelection(context);
            
            if (selectedAdapters.Length == 0)
				return Status.OK_STATUS;

			// ids holds the handles of the selected shapes, and anchorIds holds the handles of
			// their children, which are merged in afterwards.
			ArrayList ids= new ArrayList();
			ArrayList anchorIds= new ArrayList();
			int count= selectedAdapters.Length;
            for (int i = 0;i < count;i++)
			{
                Adapters.IDeDa adapter = selectedAdapters[i];

                if (adapter== null|| !adapter.IsShapeVisible)
					continue;

				// skip if the adapter is a connection
                if (adapter is ConnectionDeDa)
					continue;

				ids.Add(adapter.ShapeHandle);

                ArrayList children = new ArrayList();

                DiagramEditor.CollectChildrenAdapters(adapter, typeof(Adapters.IDeDa), children);

				int countChildren= children.Count;
				for(int j= 0; j < countChildren; j++)
				{
                    Adapters.IDeDa child = children[j] as Adapters.IDeDa;

					if(child == null || !child.IsShapeVisible)
						continue;

					// skip if the adapter is a connection
                    if (child is ConnectionDeDa)
						continue;

					anchorIds.Add(child.ShapeHandle);
				}
			}
			// Children are appended after all selected shapes, skipping handles already present;
			// e.g. selection [5, 7] with children [7, 9, 9] gives [5, 7, 9].
			count= anchorIds.Count;
			for(int i= 0; i < count; i++)
			{
				if(!ids.Contains(anchorIds[i]))	
					ids.Add(anchorIds[i]);
			}

			// ArrayList.ToArray(typeof(int)) throws unless every collected handle is a boxed int.
			DrawingRuleContext.SetTrackingSelection(context, (int[])ids.ToArray(typeof(int)));

			return Status.OK_STATUS;
		}
	}
}
