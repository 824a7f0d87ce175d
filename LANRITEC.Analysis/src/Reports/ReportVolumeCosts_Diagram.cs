/*
 * Fills the report table with a volume and cost breakdown of a process diagram. Do first adds a
 * number column, a caption column and one column per metric property of a prototype task, which
 * also sets nColumnCount for CreateEmptyRow. It then walks the diagram's pools, writing a header
 * row, the pool's lanes and tasks through AddLanes and AddTasks, and a pool total row, and ends
 * with a diagram total row. AddLanes calls AddTasks, AddTasks calls AddSubprocess, and all of them
 * pass one running row number back through their return values.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Drawing;

using XPTable.Models;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Metrics;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Analysis.Core.Reports
{
	public class ReportVolumeCosts_Diagram : ReportVolumeCosts
	{
        #region constant instance variables

        /// <summary>
        /// Fixed cell indices for the metrics that subprocess, lane, pool and diagram rows fill by
        /// name; task rows fill cells from index 2 in property-table order, so these indices line
        /// up with the headers only if they match that order, and index 15 assumes at least 16
        /// columns, that is 14 or more task properties.
        /// </summary>
        public const int wttcColumn = 4;
        public const int tbtcColumn = 5;
        public const int vtcColumn = 7;
        public const int tfcColumn = 8;
        public const int twtColumn = 15;
        public const int TotalCostColumn = 9;
        public const int UnitCostColumn = 6;
        public const int MaxVolumeColumn = 10;
        public const int TotalTimeColumn = 14;
        #endregion constant instance variables

        #region instance variables

        /// <summary>
        /// Cells per new row; Do sets it to 2 plus the number of task properties while adding the
        /// columns, so no row may be created before that.
        /// </summary>
        protected int nColumnCount = 0;

        #endregion instance variables

        #region constructor(s)

        public ReportVolumeCosts_Diagram(object selectedObject)
            : base(selectedObject)
        {
        }

        #endregion constructor(s)

        #region methods

        /// <summary>
        /// Passes an array of nColumnCount unset strings to the Row constructor, giving one cell
        /// per column so any index below nColumnCount can be written directly.
        /// </summary>
        protected Row CreateEmptyRow()
        {
            string[] strs = new string[nColumnCount];
            strs.Initialize();

            return new Row(strs);
        }

        /// <summary>
        /// Writes one blue-captioned summary row for a subprocess and returns the row number it
        /// used (nRow + 1). Its metrics come from the manager MetricsManagerHash keeps for that
        /// subprocess, not from the managers Do creates.
        /// </summary>
        protected int AddSubprocess(BPD_SubProcess subProcess, int nRow)
        {
            MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(subProcess);
            PropertyTable table = manager.GetPropertyTable(subProcess);

            Row row = this.CreateEmptyRow();

            row.Cells[0].Text = (++nRow).ToString();

            row.Cells[1].Text = subProcess.Name;
            row.Cells[1].ForeColor = Color.Blue;

            row.Cells[wttcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[tbtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[vtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[tfcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[twtColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString();     
            row.Cells[TotalCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[UnitCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            row.Cells[MaxVolumeColumn].Text = table["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(); 
            row.Cells[TotalTimeColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString();

            this.table.TableModel.Rows.Add(row);

            return nRow;
        }

        /// <summary>
        /// Adds a row per task or event, a summary row per subprocess and nothing for other
        /// objects, returning the last number used; nRow 4 with three tasks gives rows 5, 6 and 7
        /// and returns 7.
        /// </summary>
        protected int AddTasks(ArrayList tasks, MetricsManager taskManager, int nRow)
        {
            foreach (object o in tasks)
            {
                if (o is BPD_Task || o is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event)
                {
                    BPD_Base task = o as BPD_Base;
                    PropertyTable table = taskManager.GetPropertyTable(o);

                    Row row = this.CreateEmptyRow();

                    int n = 0;
                    row.Cells[n++].Text = (++nRow).ToString();
                    row.Cells[n++].Text = task.Name;

                    // Cells are filled by position from column 2 in property-table order, which
                    // matches the headers only while each task's table lists the same properties
                    // in the same order as the prototype Do built the columns from; doubles get
                    // the two-decimal format, other values ToString.
                    foreach (PropertySpec ps in table.Properties)
                    {
                        if (ps.TypeName.StartsWith("System.Double")) 
                            row.Cells[n++].Text = Convert.ToDouble(table[ps.Identifier]).ToString("0.##", CultureInfo.InvariantCulture);
                        else
                            row.Cells[n++].Text = table[ps.Identifier].ToString();
                    }

                    this.table.TableModel.Rows.Add(row);
                }
                else if (o is BPD_SubProcess)
                {
                    nRow = AddSubprocess(o as BPD_SubProcess, nRow);
                }
            }
            
            return nRow;
        }

        /// <summary>
        /// For each swimlane, writes a header with its mapped org-unit name, its contents through
        /// AddTasks, then a gray total row from laneManager; objects that are not lanes are left to
        /// the AddTasks call Do makes on the same list.
        /// </summary>
        protected int AddLanes(ArrayList lanes, MetricsManager laneManager, MetricsManager taskManager, int nRow)
        {
            foreach (object o in lanes)
            {
                if (o is BPD_Swimlane)
                {
                    BPD_Swimlane lane = o as BPD_Swimlane;

                    Row row = this.CreateEmptyRow();
                    row.Cells[0].Text = (++nRow).ToString();
                    row.Cells[1].Text = OrgHelper.GetMappedOrgUnitName(lane);
                    row.Cells[1].BackColor = Color.LightGray;

                    this.table.TableModel.Rows.Add(row);

                    ArrayList clist = lane.VisualObjects;
                    // A lane with no visual objects keeps only its header: the continue also skips
                    // its total row.
                    if (clist == null || clist.Count <= 0) continue;

                    nRow = AddTasks(clist, taskManager, nRow);

                    PropertyTable table = laneManager.GetPropertyTable(lane);

                    row = this.CreateEmptyRow();

                    row.Cells[0].Text = (++nRow).ToString();
                    row.Cells[wttcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[tbtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[vtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[tfcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[twtColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString();     
                    row.Cells[TotalCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[UnitCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[MaxVolumeColumn].Text = table["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(); 
                    row.Cells[TotalTimeColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString();
                    row.BackColor = Color.LightGray;

                    this.table.TableModel.Rows.Add(row);
                }
            }

            return nRow;
        }

        #endregion methods

        #region implementation of IReportType

        /// <summary>
        /// Builds columns and then rows into the assigned table, returning without any change when
        /// no object is selected.
        /// </summary>
        public override void Do(IProgressMonitor monitor)
        {
            if (this.selectedObject == null) return;

            // We are dealing with a diagram here, so let's get that cast out of the way
            BPD_Diagram diagram = this.selectedObject as BPD_Diagram;

            // The selected object is taken as a BPD_Diagram; when it has no visual objects the
            // method stops before adding columns, so the table stays empty.
            ArrayList list = diagram.VisualObjects;
            if (list.Count <= 0) return;

            // We need to know a few values, so collect them
            MetricsManager managerTask = new MetricsManager();
            // Task, diagram, pool and lane each get their own MetricsManager, created with a
            // MetricsExtender over it and sent an update for a fresh prototype of that kind; the
            // task prototype's table is read only for its property list, and the other managers
            // are later queried with the real objects.
            MetricsExtender extenderTask = new MetricsExtender(null, managerTask);
            BPD_Task taskPrototype = new BPD_Task();
            managerTask.Fire_UpdateMetrics(new StructuredSelection(taskPrototype));
            PropertyTable propTask = managerTask.GetPropertyTable(taskPrototype);

            MetricsManager managerDiagram = new MetricsManager();
            MetricsExtender extenderDiagram = new MetricsExtender(null, managerDiagram);
            BPD_Diagram diagramPrototype = new BPD_Diagram();
            managerDiagram.Fire_UpdateMetrics(new StructuredSelection(diagramPrototype));

            MetricsManager managerPool = new MetricsManager();
            MetricsExtender extenderPool = new MetricsExtender(null, managerPool);
            BPD_Pool poolPrototype = new BPD_Pool();
            managerPool.Fire_UpdateMetrics(new StructuredSelection(poolPrototype));

            MetricsManager managerLane = new MetricsManager();
            MetricsExtender extenderLane = new MetricsExtender(null, managerLane);
            BPD_Swimlane lanePrototype = new BPD_Swimlane();
            managerLane.Fire_UpdateMetrics(new StructuredSelection(lanePrototype));

            // Create the column for the nubers
            TextColumn column = new TextColumn("No.", 30);
            column.Enabled = false;
            table.ColumnModel.Columns.Add(column);
            column = new TextColumn("Caption", 250);
            column.Editable = false; column.Sortable = false;
            table.ColumnModel.Columns.Add(column);
            nColumnCount = 2;

            foreach (PropertySpec ps in propTask.Properties)
            {
                nColumnCount++;
                column = new TextColumn(ps.Name);
                column.Editable = false; column.Sortable = false;
                table.ColumnModel.Columns.Add(column);
            }

            // Ok, go through the diagram of pools and tasks
            int nRow = 0;
            // Only pools at the top level produce rows. Numbering runs across all levels: one pool
            // with one lane of two tasks gives pool header 1, lane header 2, tasks 3 and 4, lane
            // total 5, pool total 6, diagram total 7.
            foreach (object o in list)
            {
                // First the pools
                if (o is BPD_Pool)
                {
                    BPD_Pool pool = o as BPD_Pool;

                    Row row = this.CreateEmptyRow();
                    row.Cells[0].Text = (++nRow).ToString();
                    row.Cells[1].Text = OrgHelper.GetMappedOrgUnitName(pool);
                    row.Cells[1].BackColor = Color.LightYellow;

                    this.table.TableModel.Rows.Add(row);

                    ArrayList plist = pool.VisualObjects;
                    // An empty pool keeps only its header and gets no total row.
                    if (plist == null || plist.Count <= 0) continue;

                    // Lane contents come first and tasks lying directly in the pool follow, since
                    // AddLanes takes only lanes from the list and AddTasks only tasks, events and
                    // subprocesses.
                    nRow = AddLanes(plist, managerLane, managerTask, nRow);
                    nRow = AddTasks(plist, managerTask, nRow);

                    PropertyTable table = managerPool.GetPropertyTable(pool);
                    row = this.CreateEmptyRow();
                    row.Cells[0].Text = (++nRow).ToString();
                    row.BackColor = Color.LightYellow;
                    row.Cells[wttcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[tbtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[vtcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[tfcColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[twtColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString();     
                    row.Cells[TotalCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[UnitCostColumn].Text = Convert.ToDouble(table["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", CultureInfo.InvariantCulture);
                    row.Cells[MaxVolumeColumn].Text = table["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(); 
                    row.Cells[TotalTimeColumn].Text = table["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString();

                    this.table.TableModel.Rows.Add(row);
                }
            }

            // Add the total for the diagram
            PropertyTable tableDiagram = managerDiagram.GetPropertyTable(diagram);
            // The light green diagram total is always the last row, and is added even when there
            // are no pools, in which case it is row 1.
            Row rowDiagram = this.CreateEmptyRow();
            rowDiagram.Cells[0].Text = (++nRow).ToString();
            rowDiagram.BackColor = Color.LightGreen;
            rowDiagram.Cells[wttcColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[tbtcColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[vtcColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[tfcColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[twtColumn].Text = tableDiagram["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString();     
            rowDiagram.Cells[TotalCostColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[UnitCostColumn].Text = Convert.ToDouble(tableDiagram["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", CultureInfo.InvariantCulture);
            rowDiagram.Cells[MaxVolumeColumn].Text = tableDiagram["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(); 
            rowDiagram.Cells[TotalTimeColumn].Text = tableDiagram["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString();

            this.table.TableModel.Rows.Add(rowDiagram);
        }

        #endregion implementation of IReportType
    }
}
