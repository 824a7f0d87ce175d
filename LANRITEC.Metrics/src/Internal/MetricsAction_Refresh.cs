/*
 * Lets the user recompute on demand the metrics of the diagram shown in the active editor, by
 * handing that diagram to ManagerOperations.RefreshMetrics.
 */
using System.Resources;
using System.Windows.Forms;

using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Metrics;
using LANRITEC.Metrics.Calculate;

namespace LANRITEC.Metrics.Internal
{
	public class MetricsAction_Refresh : EditorActionDelegate
	{
		/// <summary>
		/// Forces the refresh to occur.
		/// </summary>
		/// <param name="action">The action that is used to invoke this method.</param>
		public override void Run(IAction action)
		{
			// Nothing happens when the action's editor is not a diagram editor or has no diagram
			// loaded.
			DiagramEditor editor = Editor as DiagramEditor;
			if(editor != null)
			{
				ManagerOperations ex = new ManagerOperations();
                if (editor.Diagram != null)
                {
                    ex.RefreshMetrics(editor.Diagram);
                }
			}
		}
	}
}
