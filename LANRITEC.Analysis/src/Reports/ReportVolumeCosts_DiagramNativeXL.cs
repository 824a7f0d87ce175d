/*
 * Builds a volumes-and-costs spreadsheet for a process diagram, with one row per pool, lane, task,
 * event or subprocess and the metric values in columns. The constructor prepares four metrics
 * managers: one for tasks, one for diagrams, one for pools and one for lanes. Do sizes the
 * progress monitor, then DoSub writes the header row and walks pools, then lanes, then tasks,
 * adding lane and pool subtotal rows and a closing diagram totals row. For each subprocess,
 * DrillDown writes a separate sheet by rerunning DoSub and links the caption to it. CurrentRow,
 * ColumnCount, Worksheet and the shared style objects are state that all these methods read and
 * change.
 */
using System;
using System.Net.Mail ;
using System.Collections;
using System.Drawing;
using xlsgen;
using LANRITEC.Metrics;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using Process = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using Event = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using Grouping = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using Document = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Analysis.Core.Reports
{
	public class ReportVolumeCosts_DiagramNativeXL : GeneralReportTypeNativeXL
	{
		/// <summary>
		/// Fixed columns for the aggregate metrics on subtotal, totals and subprocess rows. Task
		/// rows place values by property order starting at column 4, so the two only line up when
		/// the task property table lists these metrics at these positions.
		/// </summary>
		public const int wttcColumn = 6;
		public const int tbtcColumn = 7;
		public const int vtcColumn = 9;
		public const int tfcColumn = 10;
		public const int twtColumn = 17;
		public const int TotalCostColumn = 11;
		public const int UnitCostColumn = 8;
		public const int MaxVolumeColumn = 12;
		public const int TotalTimeColumn = 16;

		/// <summary>
		/// Each manager is primed in the constructor and then asked for property tables of elements
		/// of its own kind.
		/// </summary>
		private MetricsManager taskManager = null;
		private MetricsManager diagramManager = null;
		private MetricsManager poolManager = null;
		private MetricsManager laneManager = null;
		private JobCalculate m_job = null;
		public enum Cols {ID = 1, No = 2, Caption = 3}

		/// <summary>
		/// Each manager gets an extender and an update fired on a blank element of its kind. Later
		/// GetPropertyTable calls then have a table to return.
		/// </summary>
		public ReportVolumeCosts_DiagramNativeXL( object selectedObject ) : base(selectedObject, AnalysisPlugin.Message.GetString("AnalysisType.VolumesAndCosts"))
		{
			taskManager = new MetricsManager();
			MetricsExtender taskExtender = new MetricsExtender(null, this.taskManager);
			BPD_Task bpdTask = new BPD_Task();
			taskManager.Fire_UpdateMetrics(new StructuredSelection(bpdTask));

			PropertyTable taskTable = taskManager.GetPropertyTable(bpdTask);

			diagramManager = new MetricsManager();
			MetricsExtender diagramExtender = new MetricsExtender(null, this.diagramManager);
			BPD_Diagram bpdDiagram = new BPD_Diagram();
			diagramManager.Fire_UpdateMetrics(new StructuredSelection(bpdDiagram));

			poolManager =new MetricsManager();
			MetricsExtender poolExtender = new MetricsExtender(null, this.poolManager);
			BPD_Pool bpdPool = new BPD_Pool();
			poolManager.Fire_UpdateMetrics(new StructuredSelection(bpdPool));

			laneManager = new MetricsManager();
			MetricsExtender laneExtender = new MetricsExtender(null, this.laneManager);
			BPD_Swimlane bpdLane = new BPD_Swimlane();
			laneManager.Fire_UpdateMetrics(new StructuredSelection(bpdLane));
		}

		/// <summary>
		/// Blocks until the calculation job has finished and then releases it, so the metric values
		/// read while composing come from the completed job.
		/// </summary>
		public ReportVolumeCosts_DiagramNativeXL( object selectedObject, JobCalculate job) : this(selectedObject)
		{
			m_job = job;
			job.Wait();
			job.Release();
		}

		/// <summary>
		/// Returns the existing sheet if one is found for this element, so an element reached twice
		/// gets only one sheet. Otherwise it pushes the current sheet as the parent and starts a
		/// new sheet at row 1 with no columns. It fills the sheet through DoSub and pops back, so
		/// the caller keeps writing to its own sheet.
		/// </summary>
		public IXlsWorksheet DrillDown( BPD_Base selected )
		{
			IXlsWorksheet retval = null;
			this.SelectedObject = selected;
			retval = FindExistingSheet(selected);
			if (retval == null)
			{
				//The parent for the new sheet will be the sheet we've just leaved
				Push(Worksheet);

				retval = NewSheet(this.SafeName(selected.Name));
				this.CurrentRow = 1;
				this.ColumnCount = 0;
				this.DoSub(progressmonitor);
				Pop();
			}
			return retval;
		}


		// tasks are sorted by their position on the diagram
		protected int AddTasks(ArrayList tasks, MetricsManager taskManager, int nRow)
		{
			// The nRow argument is replaced by the rows this method writes. The return value is
			// CurrentRow after the last row.
			tasks = SortTasks(tasks);

			foreach (object obj in tasks)
			{
				// Only tasks, subprocesses and events get a row; lanes, pools and other objects in
				// the list are passed over. Only tasks advance the progress monitor, which matches
				// the task count that Do passes to BeginTask.
				if (obj is BPD_Task || obj is BPD_SubProcess || obj is BPD_Event)
				{
					if (obj is BPD_Task)
						this.progressmonitor.AddWorked(1);

					BPD_Base bpdBaseObj = obj as BPD_Base;
					PropertyTable taskTable = taskManager.GetPropertyTable(obj);

					CreateEmptyRow();

					// Row 1 holds the header, so the displayed number is one less than the sheet
					// row: sheet row 5 shows No. 4.
					int ord = this.CurrentRow - 1;
					SetCellText(this.CurrentRow, (int)Cols.ID, bpdBaseObj.ID, DefaultStyle);
					SetCellInt(this.CurrentRow, (int)Cols.No, ord.ToString(), NumberStyle);
					SetCellText(this.CurrentRow, (int)Cols.Caption, bpdBaseObj.Name, DefaultStyle);
					SetTextWrap(this.CurrentRow, (int)Cols.Caption);

					if (obj is BPD_SubProcess)
					{
						// The subprocess sheet is built before this row's metric cells are
						// written. After DrillDown returns, Worksheet again refers to this sheet,
						// so the hyperlink lands here and points to cell 1,1 of the subprocess
						// sheet.
						IXlsWorksheet sheet = DrillDown(bpdBaseObj);
						if (sheet != null)
						{
							IXlsHyperlink link = Worksheet.NewHyperlink();
							link.Label = bpdBaseObj.Name;
							link.RenderAsHyperlink = 1;
							link.CellAnchor(SafeName(sheet.Name), 1, 1);
							Worksheet.set_Hyperlink(this.CurrentRow, (int)Cols.Caption, link);
						}
					}
					// starting from the 4th column
					int nCol = 4;

					if (obj is BPD_SubProcess )
					{
						// LaneBreakStyle is a shared style object whose alignment other methods
						// also change, so it is set to right before each use.
						this.LaneBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haRight;

						// A subprocess uses the metrics manager registered for it, not the task
						// manager, so the row shows its aggregated values in the fixed subtotal
						// columns.
						MetricsManager m = MetricsManagerHash.Instance.GetMetricsManager(obj);
						taskTable = m.GetPropertyTable(obj);

						SetCellFloat(this.CurrentRow, wttcColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
						SetCellFloat(this.CurrentRow, tbtcColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);

						SetCellFloat(this.CurrentRow, vtcColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
						SetCellFloat(this.CurrentRow, tfcColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);

						SetCellText(this.CurrentRow, twtColumn, taskTable["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString(), this.LaneBreakStyle);
						SetCellFloat(this.CurrentRow, TotalCostColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
						SetCellFloat(this.CurrentRow, UnitCostColumn, Convert.ToDouble(taskTable["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
						SetCellFloat(this.CurrentRow, MaxVolumeColumn, taskTable["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), this.LaneBreakStyle);
						SetCellText(this.CurrentRow, TotalTimeColumn, taskTable["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), this.LaneBreakStyle);
					}
					else
					{
						// Values are written in the order of the element's property table, one
						// column per property from column 4, matching the header order that
						// CreateColumns takes from the prototype task table.
						foreach (PropertySpec prop in taskTable.Properties)
						{
							if (prop.TypeName.StartsWith("System.Double"))
							{
								// "0.##" keeps at most two decimals and drops trailing zeros. For
								// example, 12.345 becomes "12.35" and 3.0 becomes "3", using the
								// current culture's decimal separator.
								SetCellFloat(this.CurrentRow, nCol, Convert.ToDouble(taskTable[prop.Identifier]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.DefaultRightStyle);
								nCol++;
							}
							else
							{
								// The time period is not a double, but it is still written as a
								// number cell; other non-double values go in as text.
								if (prop.Identifier == "LANRITEC.Metrics.Properties.Volume.TimePeriod")
									SetCellFloat(this.CurrentRow, nCol, taskTable[prop.Identifier].ToString(), this.DefaultRightStyle);
								else
									SetCellText(this.CurrentRow, nCol, taskTable[prop.Identifier].ToString(), this.DefaultRightStyle);
								nCol++;
							}

						}
					}
				}
			}
			         
			return this.CurrentRow;
		}

		/// <summary>
		/// Orders elements in reading order by the centre of their drawn bounds: top to bottom,
		/// then left to right. Centres (100,50) and (20,80) sort as (100,50) first because its Y is
		/// smaller.
		/// </summary>
		public static ArrayList SortTasks(ArrayList tasks)
		{
			Point[] coords = new Point[tasks.Count];
			int[] indexs = new int[tasks.Count];
			for (int i = 0; i < tasks.Count; i++)
			{
				indexs[i] = i;
				Object obj = tasks[i];
				IAdaptable adapter = obj as IAdaptable;
				// Elements without a drawing adapter keep the default point (0,0), so they sort
				// ahead of any element with positive coordinates.
				if (adapter == null)
					continue;
				IDrawingAdapter drawingAdapter = (IDrawingAdapter) adapter.GetAdapter(typeof(IDrawingAdapter));
				if (drawingAdapter == null)
					continue;
				Rectangle taskBounds = drawingAdapter.Bounds;
				coords[i] = new Point(taskBounds.X + taskBounds.Width / 2, taskBounds.Y + taskBounds.Height / 2);
			}
			// Sorting the index array alongside the coordinates gives the new order of the
			// original list. Array.Sort is not stable, so elements with equal centres may come out
			// in either order.
			Array.Sort(coords, indexs, TasksComparer);

			ArrayList retval = new ArrayList(tasks.Count);
			for (int i = 0; i < tasks.Count; i++)
				retval.Add(tasks[indexs[i]]);

			return retval;
		}

		/// <summary>
		/// Each call returns a new comparer instance.
		/// </summary>
		public static IComparer TasksComparer
		{
			get
			{
				return new TasksPointComparer();
			}
		}

		private class TasksPointComparer : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Compares points by Y, then by X. For two points at Y 40 with X 10 and X 30, it
			/// returns -20, so the left one comes first.
			/// </summary>
			public int Compare(object x, object y)
			{
				Point point0 = (Point) x;
				Point point1 = (Point) y;
				if (point0.Y == point1.Y)
					return point0.X - point1.X;
				return point0.Y - point1.Y;
			}

			#endregion
		}

		protected int AddLanes(ArrayList lanes, MetricsManager laneManager, MetricsManager taskManager, int nRow)
		{
			// Lanes are sorted the same way as tasks. Objects in the list that are not swimlanes
			// are left for AddTasks, which the caller runs on the same list.
			lanes = SortTasks(lanes);

			foreach (object obj in lanes)
			{		
				if (obj is BPD_Swimlane)
				{	
					BPD_Swimlane lane = obj as BPD_Swimlane;
					CreateEmptyRow();
					
					int ord = this.CurrentRow - 1;
					SetCellInt(this.CurrentRow, (int)Cols.No, ord.ToString(), this.DefaultRightStyle);
					SetCellText(this.CurrentRow, (int)Cols.ID, lane.ID, this.DefaultStyle);
					this.LaneBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haLeft;
					// The caption shows the organisational unit mapped to the lane, not the lane's
					// own name.
					SetCellText(this.CurrentRow, (int)Cols.Caption, OrgHelper.GetMappedOrgUnitName(lane), this.LaneBreakStyle);
					SetTextWrap(this.CurrentRow, (int)Cols.Caption);

					ArrayList tasksInLane = lane.VisualObjects;
					// A lane with no objects keeps its heading row but gets no task rows and no
					// subtotal row.
					if (tasksInLane == null || tasksInLane.Count <= 0)
						continue;
					nRow = AddTasks(tasksInLane, taskManager, nRow);

					PropertyTable laneTable = laneManager.GetPropertyTable(lane);

					// After the lane's task rows comes a subtotal row from the lane manager, using
					// the same fixed columns as pool and diagram totals.
					CreateEmptyRow();

					ord = this.CurrentRow - 1;
					this.LaneBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haRight;

					SetCellInt(this.CurrentRow, (int)Cols.No, ord.ToString(), this.LaneBreakStyle);

					SetCellFloat(this.CurrentRow, wttcColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, tbtcColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, vtcColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, tfcColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellText(this.CurrentRow, twtColumn, laneTable["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString(), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, TotalCostColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, UnitCostColumn, Convert.ToDouble(laneTable["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.LaneBreakStyle);
					SetCellFloat(this.CurrentRow, MaxVolumeColumn, laneTable["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), this.LaneBreakStyle);
					SetCellText(this.CurrentRow, TotalTimeColumn, laneTable["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), this.LaneBreakStyle);
				}
			}

			return this.CurrentRow;
		}

		public int CreateColumns(PropertyTable taskTable)
		{
			// The header always goes on row 1; the data rows derive their No. from this.
			int nRow = 1;

			GetDefaultSettings();
			SetCellText(nRow, (int)Cols.ID, "ID", this.HeaderStyle);
			SetColumnWidth((int)Cols.No, 5);
			SetCellText(nRow, (int)Cols.No, "No.", this.HeaderStyle);
			SetCellText(nRow, (int)Cols.Caption, "Caption", this.HeaderStyle);
			SetColumnWidth((int)Cols.Caption, 30);
			ColumnCount = 3;

			// One narrow column is added per task property, so ColumnCount ends at 3 plus the
			// number of properties. The vertical header style suits these narrow columns, and
			// DoSub later raises row 1 to 66 points to fit it.
			foreach (PropertySpec prop in taskTable.Properties)
			{
				ColumnCount++;
				SetColumnWidth(ColumnCount, 6);
				SetCellText(nRow, ColumnCount, prop.Name, this.HeaderVerticalStyle);
			}

			// The ID column is filled for every element but kept hidden from view.
			HideColumn((int) Cols.ID, true);
			return ColumnCount;
		}

		public void ReportOnPools(ArrayList pools)
		{
			int nRow = 0;
			// Holds the parent diagram of the last pool seen. The totals row is read from it, and
			// it stays null if the list contains no pool.
			BPD_Diagram bigestDiagram = null;
			pools = SortTasks(pools);

			foreach (object obj in pools)
			{
				if (obj is BPD_Pool)
				{
					BPD_Pool pool = obj as BPD_Pool;
					bigestDiagram = pool.ParentDiagram;
					CreateEmptyRow();

					int ord = this.CurrentRow - 1;
					this.PoolBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haRight;
					SetCellInt(this.CurrentRow, (int)Cols.No, ord.ToString(), this.PoolBreakStyle);
					this.PoolBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haLeft;
					SetCellText(this.CurrentRow, (int)Cols.Caption, OrgHelper.GetMappedOrgUnitName(pool), this.PoolBreakStyle);
					SetTextWrap(this.CurrentRow, (int)Cols.Caption);
					SetCellText(this.CurrentRow, (int)Cols.ID, pool.ID, this.PoolBreakStyle);
				
					ArrayList objs = pool.VisualObjects;
					if (objs == null || objs.Count <= 0)
						continue;
					// AddLanes and AddTasks both take the pool's full object list. Each picks only
					// its own element types, so lane contents come first, then tasks placed
					// directly in the pool.
					nRow = AddLanes(objs, this.laneManager, this.taskManager, this.CurrentRow);
					nRow = AddTasks(objs, this.taskManager, this.CurrentRow);

					// Each pool ends with a subtotal row from the pool manager.
					PropertyTable poolTable = poolManager.GetPropertyTable(pool);

					CreateEmptyRow();
					ord = this.CurrentRow - 1;
					SetCellInt(this.CurrentRow, (int)Cols.No, ord.ToString(), this.SubtotalsStyle);

					this.LaneBreakStyle.Alignment.Horizontal = enumHorizontalAlignment.haRight;
					SetCellFloat(this.CurrentRow, wttcColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellFloat(this.CurrentRow, tbtcColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellFloat(this.CurrentRow, vtcColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellFloat(this.CurrentRow, tfcColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellText(this.CurrentRow, twtColumn, poolTable["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString(), this.SubtotalsStyle);
					this.SubtotalsStyle.Alignment.Horizontal = enumHorizontalAlignment.haRight;
					SetCellFloat(this.CurrentRow, TotalCostColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellFloat(this.CurrentRow, UnitCostColumn, Convert.ToDouble(poolTable["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.SubtotalsStyle);
					SetCellFloat(this.CurrentRow, MaxVolumeColumn, poolTable["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), this.SubtotalsStyle);
					SetCellText(this.CurrentRow, TotalTimeColumn, poolTable["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), this.SubtotalsStyle);
				}
			}

			// Without any pool there is no diagram to total, so objects outside pools produce no
			// rows here.
			if (bigestDiagram == null)
				return;
			PropertyTable diagramTable = diagramManager.GetPropertyTable(bigestDiagram);

			CreateEmptyRow();
			int ord1 = this.CurrentRow - 1;
			SetCellInt(this.CurrentRow, (int)Cols.No, ord1.ToString(), this.TotalsStyle);
			// The fill covers every column from ID to the last header column, so the totals row is
			// shaded across the full table width.
			ColorFill(this.CurrentRow, (int)Cols.ID, ColumnCount, this.totalscolor);
			SetCellFloat(this.CurrentRow, wttcColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellFloat(this.CurrentRow, tbtcColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellFloat(this.CurrentRow, vtcColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.TotalCost.Variable"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellFloat(this.CurrentRow, tfcColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.Cost.TotalFixedCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellText(this.CurrentRow, twtColumn, diagramTable["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString(), this.TotalsStyle);

			SetCellFloat(this.CurrentRow, TotalCostColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.Cost.TotalCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellFloat(this.CurrentRow, UnitCostColumn, Convert.ToDouble(diagramTable["LANRITEC.Metrics.Properties.Cost.UnitCost"]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture), this.TotalsStyle);
			SetCellFloat(this.CurrentRow, MaxVolumeColumn, diagramTable["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), this.TotalsStyle);
			SetCellText(this.CurrentRow, TotalTimeColumn, diagramTable["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), this.TotalsStyle);
		}

		public void DoSub(IProgressMonitor monitor)
		{
			// Nothing is written when no element is selected.
			if (selectedObject == null)
				return;

			this.progressmonitor = monitor;

			BPD_Diagram diag = null;
			// An embedded subprocess is reported through its referenced diagram. A diagram is
			// reported as itself, a measure point through its first child diagram, and any other
			// element through its parent diagram.
			if (selectedObject is BPD_SubProcess)
			{
				BPD_SubProcess sp = selectedObject as BPD_SubProcess;
				if (sp.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
					diag = sp.DiagramRef;
			}
			else if (selectedObject is BPD_Diagram)
				diag = selectedObject as BPD_Diagram;
			else if (selectedObject is BPD_MeasurePoint)
			{
				ArrayList diagrams = (selectedObject as BPD_MeasurePoint).DiagramChildren();
				if (diagrams.Count > 0)
					diag = diagrams[0] as BPD_Diagram;
			}
			else
				diag = (selectedObject as BPD_Base).ParentDiagram;

			if(diag != null)
				monitor.SubTaskName = diag.Name;

			// Columns come from a blank task's property table, so every sheet has the same header
			// whatever was selected.
			PropertyTable taskTable = taskManager.GetPropertyTable(new BPD_Task());
			CreateColumns(taskTable);

			ArrayList objToAnalysis;
			if (diag != null)
			{
				objToAnalysis = diag.VisualObjects;
				// A diagram with no objects returns after the header and leaves the header row
				// height unchanged.
				if (!(objToAnalysis.Count > 0))
					return;

				ReportOnPools(objToAnalysis);
			}
			else
			{
				// A subprocess that is not embedded has no diagram here, so its own objects are
				// listed as a flat set of task rows without pool or lane grouping.
				if (selectedObject is BPD_SubProcess)
				{
					objToAnalysis = (selectedObject as BPD_Base).VisualObjects; 
					this.AddTasks(objToAnalysis, this.taskManager, this.CurrentRow);
				}
			}

			// The row 1 height fits the vertical header text set by CreateColumns.
			this.Worksheet.set_RowHeight(1, 66d);
		}

		public override void Do(IProgressMonitor monitor)
		{
			// The selection and all its descendants are collected only to count tasks for the
			// progress total; composing itself starts from DoSub.
			ArrayList objects = new ArrayList();
			objects.Add(selectedObject);
			BPMNTree.ConcordantCollectBPDChildren(objects, selectedObject as BPD_Base, true);
			int taskcount = this.TaskCount(objects);

			monitor.BeginTask(AnalysisPlugin.Message.GetString("Composing"), taskcount);

			DoSub(monitor);

			// Marks the monitor done and then calls Close once the report has been composed.
			monitor.IsDone = true;
			Close();
		}
	}
}
