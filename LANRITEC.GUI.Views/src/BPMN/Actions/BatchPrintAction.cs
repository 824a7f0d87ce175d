/*
 * When the action is run on a BPD_MeasurePoint selected first, collects the point's exportable
 * content into an ImageContent, filters it, and exports it under a progress dialog. Any other
 * first element makes the action do nothing.
 */
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Progress;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Dialogs;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    public class BatchPrintAction : ObjectActionDelegate {

        public override void Run(IAction action) {
            //--- check the given MP
            IStructuredSelection selection = Selection as IStructuredSelection;
            BPD_MeasurePoint mp = selection.FirstElement as BPD_MeasurePoint;
            if (mp == null)
                return;

            //--- find all exportable objects
            ImageContent collector = new ImageContent();
            // Collect has to come before Filter, and Filter before the IsExportable check, so that
            // the export sees only what survived the filter.
            collector.Collect(mp);
            collector.Filter();

            //--- export all files contained by the collector
            if (collector.IsExportable)
            {
                ProgressMonitorDialog dialog = new ProgressMonitorDialog();
                // Export is wrapped in an adapter so that the dialog runs it with a progress
                // monitor.
                dialog.Run(false, true, new RunnableWithProgressAdapter(collector.Export));
            }
        }
    }
}
