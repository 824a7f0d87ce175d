/*
 * Base for reports: it keeps the object a report is about and an XPTable Table assigned through
 * the write-only Table property. Run only calls the virtual Do, which is empty here, so each
 * report fills the table in its own Do override, and the table has to be assigned before Run.
 */
using XPTable.Models;

using LANRITEC.Core.Runtime;

namespace LANRITEC.Analysis.Core.Reports
{
	public class GeneralReportType : IReportType
	{
        #region instance variables

        protected object selectedObject = null;
        protected Table table = null;

        #endregion instance variables

        #region constructors

        public GeneralReportType(object selectedObject)
        {
            this.selectedObject = selectedObject;
        }

        #endregion constructors

        #region properties

        public object SelectedObject
        {
            get { return selectedObject; }
            set { this.selectedObject = value; }
        }

        public Table Table { set { table = value; } }
        #endregion properties

        #region virtual methods

        public virtual void Do(IProgressMonitor monitor)
        {
        }

        #endregion virtual methods

        #region implementation of IReportType

        public void Run(IProgressMonitor monitor)
        {
            this.Do(monitor);
        }

        #endregion implementation of IReportType
	}
}
