/*
 * Volume and cost report that only hands the selected object to GeneralReportType; its Do override
 * is empty, so running it leaves the table untouched, while ReportVolumeCosts_Diagram supplies the
 * diagram output.
 */
using XPTable.Models;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Analysis.Core.Reports
{
	public class ReportVolumeCosts : GeneralReportType
	{
        public ReportVolumeCosts(object selectedObject)
            : base(selectedObject)
        {
        }

        #region implementation of IReportType

        public override void Do(IProgressMonitor monitor)
        {
        }

        #endregion implementation of IReportType
	}
}
