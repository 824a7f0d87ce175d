/*
 * Declares the one operation a report exposes: running it under a progress monitor.
 */
using System.Windows.Forms;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Analysis.Core.Reports
{
	public interface IReportType 
	{
		void Do(IProgressMonitor monitor);
	}
}
