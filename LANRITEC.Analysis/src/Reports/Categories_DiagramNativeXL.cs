/*
 * Builds a spreadsheet report with one row for each task and event of a process diagram. Each row
 * carries its diagram, pool, lane and sub-process names, one column per category set holding the
 * entity's category, and its metric values. Do writes the header columns, works out which diagram
 * to report from the selected object, and walks pools, then lanes, then tasks, descending into
 * linked sub-process diagrams. The context names live in shared fields that each level sets before
 * writing rows and clears or restores afterwards, so a row picks up whatever level it was written
 * under. The column layout fixed in CreateColumns is reused by AddTasks, which depends on the same
 * categCount and property order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Categories;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

using LANRITEC.Metrics;
using LANRITEC.Metrics.Calculate;

namespace LANRITEC.Analysis.Core.Reports
{
	/// <summary>
	/// Categories report (BPD).
	/// </summary>
	public class Categories_DiagramNativeXL : GeneralReportTypeNativeXL
	{
		/// <summary>
		/// Job passed to the second constructor; in this class it is only stored.
		/// </summary>
		private JobCalculate m_job=null;

		/// <summary>
		/// The diagrams being reported, from the selected one down through the linked sub-processes.
		/// </summary>
		private ArrayList reportPath = new ArrayList();

		/// <summary>
		/// Fixed report columns
		/// </summary>
		public enum Cols
		{
			// invisible
			ID=1,
			/// <summary>
			/// Columns are numbered from 1, so Subprocess is column 7 and category and metric
			/// columns start at 8.
			/// </summary>
			No,
			Caption,
			Diagram,
			Pool,
			Swimlane,
			Subprocess,
		}

		/// <summary>
		/// Context names written into every task row; the walk sets them per diagram, pool, lane
		/// and sub-process as it descends.
		/// </summary>
		protected string nameDiagram=null;
		protected string namePool=null;
		protected string nameSwimlane=null;
		protected string nameSubprocess=null;

		/// <summary>
		/// Maps a category set name to its column number; it is assigned only when at least one
		/// category set exists, and while it is null AddCategories does nothing.
		/// </summary>
		protected Hashtable categoryHash=null; // Categories Sets
		/// <summary>
		/// Number of category columns; AddTasks shifts every metric column right by this count.
		/// </summary>
		protected int categCount=0;

		/// <summary>
		/// Adds one header cell per category set after column ColumnCount and returns the last
		/// column used; e.g. ColumnCount 7 with two sets writes columns 8 and 9 and returns 9.
		/// Every set gets a column, whether or not it has categories, and two sets with the same
		/// name take two columns while the name maps to the later one. Without the categories
		/// plugin the count comes back unchanged; an exception stops the loop, keeping the columns
		/// written so far.
		/// </summary>
		protected int AddCategoriesColumns(int ColumnCount, int row)
		{
			categCount=0;
			IPluginDescriptor pd = Platform.PluginRegistry.GetPluginDescriptor("LANRITEC.Core.Categories");
			if (pd != null)
			{
				try
				{
					Plugin plugin = pd.Plugin;
					CategoriesManager mgr = CategoriesManager.GetManager(SelectedObject);
					CategorySet[] categorySets = mgr.CategorySets;
					if (categorySets.Length > 0)
					{
						categoryHash = new Hashtable();
						xlsgen.IXlsStyle headerstyle =  this.HeaderVerticalStyle.Duplicate();
						headerstyle.Pattern.BackgroundColor = RGB(subtotalscolor); // light green
						headerstyle.Font.Color = this.RGB(subtotalsfontcolor);

						for (int i=0; i<categorySets.Length; i++)
						{
							SetCellText(row, ++ColumnCount, categorySets[i].Name, headerstyle);
							// including sets with no category
							categoryHash[categorySets[i].Name] = ColumnCount;
							categCount++;
						}
					}
				}
				catch (Exception ex)
				{
					string exMesType = ex.Message;
				}
			}
			return ColumnCount;
		}

		/// <summary>
		/// Writes each category of the entity into its set's column on the current row, skipping
		/// categories whose set has no column. The cell is colored only when the set's definition
		/// declares a backgroundColor attribute and the category's value for it is not Color.Empty.
		/// </summary>
		protected void AddCategories(object entity)
		{
			if (categoryHash != null)
			{
				// categories
				CategoriesManager mgr = CategoriesManager.GetManager(SelectedObject);
				Category[] cat = mgr.GetCategories(entity);
				if (cat.Length > 0)
				{
					for (Int32 i=0; i<cat.Length; i++)
					{
						if (categoryHash.ContainsKey(cat[i].CategorySet.Name))
						{
							SetCellText(this.CurrentRow, (Int32)categoryHash[cat[i].CategorySet.Name], cat[i].Name, this.DefaultStyle);
							Color colorClr = cat[i].CategorySet.Definition.GetAttribute("backgroundColor") != null ?
								cat[i].GetAttributeValue("backgroundColor", Color.Empty) : Color.Empty;
							if (colorClr != Color.Empty)
								SetCellColor(this.CurrentRow, (Int32)categoryHash[cat[i].CategorySet.Name], colorClr);
							SetTextWrap(this.CurrentRow, (Int32)categoryHash[cat[i].CategorySet.Name]);
						} 
					}
				}
			}
		}

		public Categories_DiagramNativeXL (object selectedObject) : base( selectedObject, AnalysisPlugin.Message.GetString("AnalyzisType.Categories") )
		{
		}

		/// <summary>
		/// Calls Wait and then Release on the job before returning, so construction blocks for as
		/// long as Wait does.
		/// </summary>
		public Categories_DiagramNativeXL( object selectedObject, JobCalculate job ) : base( selectedObject, AnalysisPlugin.Message.GetString("AnalyzisType.Categories") )
		{
			m_job=job;
			job.Wait();
			job.Release();
		}

		/// <summary>
		/// Reruns the whole report for a child object starting again at row 1, then puts the
		/// previous selection back; the restore matters because Do reads SelectedObject throughout.
		/// </summary>
		public void DrillDown(BPD_Base selected)
		{
			// Before making a new calculation, we schould remember the current SelectedObject
			object oldSelectedObject = this.SelectedObject;
			// then the drill down is performed to the child object
			this.SelectedObject = selected;
			this.CurrentRow = 1;
			this.Do(this.progressmonitor);
			// so we can restore the object
			this.SelectedObject = oldSelectedObject;
		}

		/// <summary>
		/// Sorts the list and writes a row for each task and event, then in a second pass reports
		/// each sub-process. A sub-process's rows therefore come after all task and event rows of
		/// this list, and other objects such as lanes are ignored. Only tasks advance the progress
		/// monitor.
		/// </summary>
		protected int AddTasks(ArrayList tasks, int nRow)
		{
			tasks = ReportVolumeCosts_DiagramNativeXL.SortTasks(tasks);
			foreach (object visObject in tasks)
			{
				MetricsManager mgr = MetricsManagerHash.Instance.GetMetricsManager(visObject);
				if (visObject is BPD_Task || visObject is BPD_Event)
				{
					if (visObject is BPD_Task)
						this.progressmonitor.AddWorked(1);
					BPD_Base cell = visObject as BPD_Base;
					PropertyTable table;
					table = mgr.GetPropertyTable(visObject);
					CreateEmptyRow();

					// Running number for the No. column: the row index less one, so the header row
					// is not counted.
					int nt = CurrentRow-1;
					SetCellText(CurrentRow, (Int32)Cols.ID, cell.ID, DefaultStyle);
					SetCellInt(CurrentRow, (Int32)Cols.No, nt.ToString(), NumberStyle);
					SetCellText(CurrentRow, (Int32)Cols.Caption, cell.Name, DefaultStyle); // task name
					SetTextWrap(CurrentRow, (Int32)Cols.Caption);
					SetCellText(CurrentRow, (Int32)Cols.Diagram, this.nameDiagram, DiagramBreakStyle); // diagram Level 1
					SetTextWrap(CurrentRow, (Int32)Cols.Diagram);
					SetCellText(CurrentRow, (Int32)Cols.Pool, this.namePool, PoolBreakStyle);
					SetTextWrap(CurrentRow, (Int32)Cols.Pool);
					SetCellText(CurrentRow, (Int32)Cols.Swimlane, this.nameSwimlane, SubtotalsStyle);
					SetTextWrap(CurrentRow, (Int32)Cols.Swimlane);
					SetCellText(CurrentRow, (Int32)Cols.Subprocess, this.nameSubprocess, TotalsStyle);
					SetTextWrap(CurrentRow, (Int32)Cols.Subprocess);

					// Categories
					AddCategories(visObject);

					// Metric columns follow the category columns: with Subprocess at 7 and two
					// category sets, the first property lands in column 10, matching the header
					// order CreateColumns wrote from a task's property table.
					Int32 nColumn = (Int32)Cols.Subprocess; // 7+
					foreach (PropertySpec ps in table.Properties)
					{
						// Doubles are written with at most two decimals in the current culture,
						// e.g. 3.14159 gives 3.14 and 2.0 gives 2; any other value is written as
						// right-aligned text.
						if(ps.TypeName.StartsWith("System.Double"))  
						{  
							SetCellFloat(CurrentRow, this.categCount + ++nColumn, 
								//!!! For extra decimals pass 0.###, 0.####, 0.#####, etc as needed
								Convert.ToDouble (table[ps.Identifier]).ToString("0.##", 
								CultureInfo.CurrentCulture), NumberStyle);
						}
						else
						{ 
							SetCellText(CurrentRow, this.categCount + ++nColumn, table[ps.Identifier].ToString(), DefaultRightStyle);
						}			
					}
				}
			}
			foreach (object visObject in tasks)
			{
				MetricsManager mgr = MetricsManagerHash.Instance.GetMetricsManager(visObject);
				if (visObject is BPD_SubProcess)
				{
					ReportSubprocesses(visObject as BPD_SubProcess);
				}
			}
			return CurrentRow;
		}

		/// <summary>
		/// For each lane in sorted order, sets the swimlane name to the lane's mapped org unit name
		/// and writes its contents through AddTasks; items that are not lanes are skipped.
		/// </summary>
		protected int AddLanes(ArrayList lanes, int nRow)
		{
			lanes = ReportVolumeCosts_DiagramNativeXL.SortTasks(lanes);
			foreach (object visObject in lanes)
			{
				if (visObject is BPD_Swimlane)
				{
					BPD_Swimlane lane = visObject as BPD_Swimlane;
					this.nameSwimlane = OrgHelper.GetMappedOrgUnitName(lane);
					Int32 nt = CurrentRow-1;
					ArrayList cells = lane.VisualObjects;
					if (cells != null && cells.Count > 0)
					{
						nRow = AddTasks(cells, nRow);
					}
				}
			}
			// Cleared so the objects placed directly in the pool, which ReportOnPools writes next,
			// carry no lane name.
			this.nameSwimlane = null;
			return CurrentRow;
		}

		/// <summary>
		/// Writes header row 1: the seven fixed columns, then the category columns, then one column
		/// per property of taskTable, and returns the last column number. It also names the
		/// worksheet after the selected object, which it expects to be a BPD_Base.
		/// </summary>
		public int CreateColumns (PropertyTable taskTable)
		{
			///// ID
			int nRow = 1;
			Worksheet.Name = SafeName( (SelectedObject as BPD_Base).Name);
			GetDefaultSettings();
			SetCellText(nRow, (int)Cols.ID, "ID", HeaderStyle);
			/// No
			SetCellText(nRow, (int)Cols.No, "No.", HeaderStyle);
			SetColumnWidth((int)Cols.No, 5); 
			SetCellText(nRow, (int)Cols.Caption, AnalysisPlugin.Message.GetString("Analysis.Caption.Name"), HeaderStyle); 
			SetColumnWidth((int)Cols.Caption, 30);  
			SetCellText(nRow, (int)Cols.Diagram, AnalysisPlugin.Message.GetString("Analysis.Diagram.Name"), HeaderStyle); 
			SetColumnWidth((int)Cols.Diagram, 16); 
			SetCellText(nRow, (int)Cols.Pool, AnalysisPlugin.Message.GetString("Analysis.Pool.Name"), HeaderStyle); 
			SetColumnWidth((int)Cols.Pool, 16); 
			SetCellText(nRow, (int)Cols.Swimlane, AnalysisPlugin.Message.GetString("Analysis.Lane.Name"), HeaderStyle); 
			SetColumnWidth((int)Cols.Swimlane, 16);  
			SetCellText(nRow, (int)Cols.Subprocess, AnalysisPlugin.Message.GetString("Analysis.Subprocess.Name"), HeaderStyle);  
			SetColumnWidth((int)Cols.Subprocess, 16);
			ColumnCount = (int)Cols.Subprocess;

			// insert category names here
			ColumnCount = AddCategoriesColumns(ColumnCount, nRow);
			xlsgen.IXlsStyle headerstyle =  HeaderVerticalStyle.Duplicate();
			headerstyle.Pattern.BackgroundColor = RGB(subtotalscolor); // light green
			headerstyle.Font.Color = RGB(subtotalsfontcolor);

			foreach (PropertySpec p in taskTable.Properties)
			{
				SetCellText(nRow, ++ColumnCount, p.Name,  headerstyle);
			}

			// Hide 1st column
			HideColumn((int)Cols.ID, true);

			// Align + Set Row height
			SetRowAlignment(1, xlsgen.enumVerticalAlignment.vaCenter, xlsgen.enumHorizontalAlignment.haCenter, this.headerrowheight, this.wraptext);
			return ColumnCount;
		}

		/// <summary>
		/// For each pool in sorted order, sets the pool name, then writes its lanes first and the
		/// objects placed directly in the pool after them; items that are not pools are skipped.
		/// </summary>
		public void ReportOnPools(ArrayList pools)
		{
			int nRow = 0;
			BPD_Diagram pd = null;
			string oldPool = this.namePool;
			pools = ReportVolumeCosts_DiagramNativeXL.SortTasks(pools);
			foreach (object visObject in pools)
			{
				if (visObject is BPD_Pool)
				{
					BPD_Pool pool = visObject as BPD_Pool;
					pd = pool.ParentDiagram;
					this.namePool = OrgHelper.GetMappedOrgUnitName(pool);
					
					Int32 nt = CurrentRow-1;
					ArrayList cells = pool.VisualObjects;
					if (cells != null && cells.Count > 0)
					{
						nRow = AddLanes(cells, CurrentRow);
						// AddTasks receives the same list as AddLanes; it passes over the lanes
						// and picks out the tasks, events and sub-processes lying in the pool
						// itself.
						nRow = AddTasks(cells, CurrentRow);
					}
				}
			}
			// Restored so rows outside this pass do not carry the previous pool name.
			this.namePool = oldPool;
		}

		/// <summary>
		/// An independent sub-process with a referenced diagram is reported through that diagram's
		/// pools, with the diagram name switched to it and put back afterwards. Any other
		/// sub-process has its own visual objects written as tasks. The sub-process name is
		/// cleared, not restored, on the way out.
		/// </summary>
		public void ReportSubprocesses(BPD_SubProcess subProcess)
		{
			if (subProcess == null)
				return;
			BPD_Diagram diagram = null;
			string nm = null;

			if (subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
			{
				diagram = subProcess.DiagramRef;

				nm = this.nameDiagram;
				if (diagram != null)
					this.nameDiagram = diagram.Name;
			}

			this.nameSubprocess = subProcess.Name;
			if (diagram != null)
			{
				// A diagram that is being reported on this path (a call back into a caller) is not
				// reported again, so diagrams that link to each other end.
				ArrayList visuals = diagram.VisualObjects;
				// E.g. diagram A holds a sub-process linked to B, and B holds one linked back to
				// A: A is still on the path, so the second visit to A is skipped.
				if (visuals.Count > 0 && !reportPath.Contains(diagram))
				{
					reportPath.Add(diagram);
					ReportOnPools(visuals);
					reportPath.Remove(diagram);
				}
			}
			else
			{
				ArrayList visuals = subProcess.VisualObjects;
				AddTasks(visuals, CurrentRow);
			}
			this.nameSubprocess = null;
			if (nm != null)
				this.nameDiagram = nm;
		}

		/// <summary>
		/// Runs the same diagram walk as Do for a given diagram, clearing the sub-process name
		/// first, without writing header columns or resetting the row.
		/// </summary>
		public void DoSub(IProgressMonitor monitor, BPD_Base diagram)
		{
			if (diagram == null)
				return;
			this.nameDiagram = diagram.Name;
			this.nameSubprocess = null;
			monitor.SubTaskName = diagram.Name;

			if ( diagram != null )
			{
				ArrayList visuals = diagram.VisualObjects;
				if (visuals.Count > 0)
				{
					reportPath.Add(diagram);
					ReportOnPools(visuals);
					reportPath.Remove(diagram);
				}
			}
		}

		/// <summary>
		/// Counts the tasks under the selection to size the progress monitor and builds the header
		/// from a fresh task's property table. It then works out which diagram to walk, writes the
		/// rows, sets the column widths and finishes the sheet, with Freeze and UnFreeze around the
		/// writing.
		/// </summary>
		public override void Do(IProgressMonitor monitor)
		{
			if (selectedObject == null)
				return; 
			ArrayList tasks = new ArrayList();
			tasks.Add(selectedObject);

			// Temporary build hierarchical list of objects 
			BPMNTree.ConcordantCollectBPDChildren(tasks, selectedObject as BPD_Base, true); // required for Categories Report

			// Total work for the progress monitor, counted over the selection and its collected
			// children.
			int ta = TaskCount(tasks);

			progressmonitor = monitor;
			progressmonitor.BeginTask( AnalysisPlugin.Message.GetString("Composing") , ta);
			Freeze();
			BPD_Task visObject = new BPD_Task();
			MetricsManager mgr = MetricsManagerHash.Instance.GetMetricsManager(visObject);
			PropertyTable taskTable = mgr.GetPropertyTable (visObject);
			CreateColumns(taskTable);
			BPD_Diagram diagram = null;
			// We shouldn't find Pools and Lanes even if a Simple one has been selected!
			if (selectedObject is BPD_SubProcess)
			{
				// A selected independent sub-process is reported through its referenced diagram;
				// that diagram's name goes in the sub-process column and the diagram column stays
				// unset.
				BPD_SubProcess subProcess= selectedObject as BPD_SubProcess;
				if (subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
					diagram = subProcess.DiagramRef;
				nameDiagram = null;
				nameSubprocess = diagram != null ? diagram.Name : subProcess.Name;
			}
			else
			{
				// Otherwise use the selection if it is a diagram, else its parent diagram, else
				// the first diagram among a measure point's diagram children.
				diagram = selectedObject as BPD_Diagram;
				if(diagram == null && selectedObject is BPD_Base)
					diagram = (selectedObject as BPD_Base).ParentDiagram;
				if (diagram == null && selectedObject is BPD_MeasurePoint)
				{
					ArrayList dcl = (selectedObject as BPD_MeasurePoint).DiagramChildren();
					if (dcl.Count > 0)
						diagram = dcl[0] as BPD_Diagram;
				}
				if ( diagram != null )
				{
					nameDiagram = diagram.Name;
					nameSubprocess = null;
				}
			}

			if ( diagram != null )
			{
				ArrayList visuals = diagram.VisualObjects;
				if (visuals.Count > 0)
				{
					reportPath.Add(diagram);
					ReportOnPools(visuals);
					reportPath.Remove(diagram);
				}
			}
			else
			{
				// With no diagram, only a sub-process selection produces rows, from its own visual
				// objects; any other selection leaves just the header.
				if (selectedObject is BPD_SubProcess)
				{
					ArrayList visuals = (selectedObject as BPD_Base).VisualObjects;
					AddTasks(visuals, CurrentRow);
				}
			}
			this.nameDiagram = null;
			// Sets width 6 from column Subprocess+2 (9) up to but not including ColumnCount; e.g.
			// ColumnCount 15 gives columns 9 to 14.
			for (int i=(int)Cols.Subprocess+2; i<this.ColumnCount; i++)
			{
				SetColumnWidth(i, 6);
			}

			// adjust the look
			Worksheet.Zoom = 92;
			// Taller first row to fit the header titles.
			Worksheet.set_RowHeight(1, 66);

			UnFreeze();
			Close();
		} // Do
		/// <summary>
		/// Left-aligns the two styles used by the swimlane and sub-process columns.
		/// </summary>
		public override void CreateDefaultStyles()
		{
			base.CreateDefaultStyles();
			SubtotalsStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft;
			TotalsStyle.Alignment.Horizontal = xlsgen.enumHorizontalAlignment.haLeft;
		}
	} // class Categories_DiagramNativeXL
}
