/*
 * A report type built on GeneralReportTypeNativeXL that remembers the root object, title and
 * location it was created with. Each constructor passes the root object and either the given title
 * or the localized "BlankXlsFile" resource string to the base. Title and Location can be changed
 * later through properties, but the root object is fixed. Running the report through Do only
 * closes the document.
 */
using LANRITEC.Analysis;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI;
using LANRITEC.Analysis.Core.Reports;
using System;
using System.Windows.Forms;
using System.Resources;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Lua.DOM.Tables
{
    public class XlsFile : GeneralReportTypeNativeXL
    {
        //------------------------------------------------------
        //                        CTOR
        //------------------------------------------------------

        private object reportObject = null;

        private string reportTitle = null;

        private string reportLocation = null;


        /// <summary>
        /// Default constructor
        /// </summary>
        public XlsFile() : base(null, AnalysisPlugin.Message.GetString("BlankXlsFile"))
        {
            reportObject = null;
        }

        /// <summary>
        /// Constructor for generating blank report given a specified BPObject
        /// </summary>
        /// <param name="reportRootObject">the BP Object</param>
        public XlsFile(object reportRootObject) : base(reportRootObject, AnalysisPlugin.Message.GetString("BlankXlsFile"))
        {
            reportObject = reportRootObject;
        }

        public XlsFile(object reportRootObject, string title) : base(reportRootObject, title)
        {
            reportObject = reportRootObject;
            reportTitle = title;
        }

        public XlsFile(object reportRootObject, string title, string location) : base(reportRootObject, title)
        {
            reportObject = reportRootObject;
            reportTitle = title;
            reportLocation = location;
        }

        /// <summary>
        /// Holds only a title that was passed to a constructor or set here. With the first two
        /// constructors it stays null, even though the base received the default title.
        /// </summary>
        public string Title
        {
            get => reportTitle;
            set => reportTitle = value;
        }

        public string Location
        {
            get => reportLocation;
            set => reportLocation = value;
        }

        public object ReportObject => reportObject;

        //------------------------------------------------------
        //                        METHODS
        //------------------------------------------------------

        public override void Do(IProgressMonitor monitor)
        {
            //close document
            Close();
        }

        /// <summary>
        /// Artifacts are mapped to null and every other object is returned unchanged. Subclasses
        /// can override this to filter more.
        /// </summary>
        protected virtual BPD_Base FilterReportObject(BPD_Base bpd)
        {
            if (bpd is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact)
                return null;
            return bpd;
        }

        public void SetColumnAttributes()
        {
        }

        private void CreateColumns()
        {
        }
    }
}
