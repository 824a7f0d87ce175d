/*
 * Runs one metrics step for a selected process object as a background job, with the work chosen by
 * a job type code set before scheduling. The caller fills the write-only properties (object,
 * table, managers, grid, flags), sets JobType and schedules the job. Run then fires an inspector
 * change, executes the overall calculation, spreads volume flow, refreshes a diagram or refreshes
 * rate-dependent metrics. An inspector change whose Fire returns 1 schedules a second, flow-type
 * job for the same object and table. All instances share one static semaphore, which only a
 * recalculating diagram refresh creates; until then Wait and Release do nothing.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Metrics;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

using LANRITEC.Metrics.Properties.General;
using LANRITEC.Metrics.Properties.Cost;

using LANRITEC.Core.OrgStructure;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Summary description for JobCalculate.
	/// </summary>
	public class JobCalculate : Job
	{
		/// <summary>
		/// Optional callback queued on the workbench after Run finishes its case; when null,
		/// nothing is queued.
		/// </summary>
		protected IRunnable runnable = null;
		
		// Operations for the object we're processing.
		protected IOperations             operation = null;
		protected PropertyTable           table = null;

		// Locator and caller to object agents.
		protected ManagerOperations       managerOperations = null;
		
		// Object this job is processing.
		protected object                  selected = null;
		/// <summary>
		/// Handed to DistributeSequenceFlow after a flow job, and only when RedistributeFlow is
		/// true.
		/// </summary>
		protected object                  redistributionObject = null;
		/// <summary>
		/// Passed to Fire in an inspector change; no other case reads it.
		/// </summary>
		protected System.Windows.Forms.PropertyGrid grid = null;
		
		// Metrics Manager
		protected MetricsManager		  metricsManager = null;
		
		/// <summary>
		/// While this stays at JobType_NONE, Run matches no case and only queues the runnable.
		/// </summary>
		protected int jobType = JobType_NONE;
		/// <summary>
		/// Flow jobs pass this to VolumeFlow.Flow, while refresh jobs use it to create the shared
		/// semaphore and release it afterwards.
		/// </summary>
		protected bool bRecalculate = false;
		protected bool bRedistributeFlow = false;
		/// <summary>
		/// Name of the property that changed: inspector changes pass it to Fire, and rate jobs
		/// compare it with property names in the table.
		/// </summary>
		protected string selectedLabel = null;
		
		// Job Types
		public const int JobType_NONE            = -1;
		public const int JobType_INSPECTOR_CHANGE = 0;
		public const int JobType_CALCULATE        = 1;
		public const int JobType_FLOW			  = 2;
		public const int JobType_CONNECTION_CHANGE = 3;
		public const int JobType_REFRESH_DIAGRAM  = 4;
		public const int JobType_RATE_CALCULATE = 5;

		// Mutex's
		private static System.Threading.SemaphoreSlim m_semaphore = null;
		
		public string SelectedLabel
		{
			set { selectedLabel = value; }
		}
		public bool RedistributeFlow
		{
			set { bRedistributeFlow = value; }
		}
		public bool Recalculate
		{
			set { bRecalculate = value; }
		}
		public MetricsManager ManagerMetrics
		{
			set { metricsManager = value; }
		}
		public System.Windows.Forms.PropertyGrid Grid
		{
			set { grid = value; }
		}
		public object SelectedObject
		{
			set { selected = value; }
		}
		public object RedistributionObject
		{
			set { redistributionObject = value; }
		}

		public ManagerOperations ManagerOp
		{
			set { managerOperations = value; }
		}
		public IOperations Operation
		{
			set { operation = value; }
		}
		public PropertyTable Table
		{
			set { table = value; }
		}
		public int JobType
		{
			set { jobType = value; }
		}


		/// <summary>
		/// Every instance gets priority 40; runnable may be null.
		/// </summary>
		public JobCalculate(IRunnable runnable, String name) : base(name)
		{
			this.runnable = runnable;
			Priority = 40;
		}

		/// <summary>
		/// Blocks until the shared semaphore has a free slot, and returns at once if no refresh job
		/// has created it yet.
		/// </summary>
		public void Wait()
		{
			if(m_semaphore == null)
				return;
			m_semaphore.Wait();
			
		}
		/// <summary>
		/// Gives a slot back to the shared semaphore, and has no effect before the semaphore
		/// exists.
		/// </summary>
		public void Release()
		{
			if(m_semaphore == null)
				return ;
			m_semaphore.Release();
		}

		public override IStatus Run(IProgressMonitor monitor)
		{
			int retVal;
			
			// The jobType determines the operation for the operation.
			switch (jobType)
			{
					
					// A change in focusvfor a Target in the inspector
				case (JobCalculate.JobType_INSPECTOR_CHANGE):
					// Fire's result decides whether a follow-up flow job is needed; the values are
					// saved to the table whatever it returns.
					retVal = managerOperations.Fire(selected, grid, selectedLabel);
					// SAVE THE CALCULATED VALUES
					metricsManager.SaveMetricsValues(selected, table);
					if (retVal == 1)
					{
						// The follow-up job carries only the object and the table, with no
						// runnable, grid or managers, because the flow case reads none of them.
						JobCalculate flow = new JobCalculate(null,selected.ToString());
						flow.ManagerOp = null;
						flow.SelectedObject = selected;
						flow.Grid = null;
						flow.Table = table;
						flow.ManagerMetrics = null;
						// Sequence and message flows get a recalculating flow job, and other
						// objects a plain one.
						if ((selected is BPD_SequenceFlow) || (selected is BPD_MessageFlow))
							flow.Recalculate = true;
						flow.JobType = JobCalculate.JobType_FLOW;
						// Schedule the job for execution now.
						flow.Schedule();
					}
					break;
					
					// A change in focus for the inspector
				case (JobCalculate.JobType_CALCULATE):
					// overall calculation operations
					managerOperations.Execute(table);
					managerOperations.SetModified(selected, false);
					break;
					
				case (JobCalculate.JobType_FLOW):
					VolumeFlow flowCalculator = new VolumeFlow();
					flowCalculator.Flow(selected, bRecalculate);
					// Redistribution runs after Flow and works on the separate redistribution
					// object.
					if(bRedistributeFlow)
						flowCalculator.DistributeSequenceFlow(redistributionObject);
					break;
					
				case (JobCalculate.JobType_CONNECTION_CHANGE):
					// Reuses the local declared in the flow case, since C# scopes it to the whole
					// switch.
					flowCalculator = new VolumeFlow();
					// redistribute the volume flow
					// of the first selected.
					flowCalculator.DistributeSequenceFlow(selected);
					break;
					
				case (JobCalculate.JobType_REFRESH_DIAGRAM):
					if(bRecalculate)
					{
						// Each recalculating refresh puts a new one-slot semaphore into the static
						// field shared by all instances.
						m_semaphore = new System.Threading.SemaphoreSlim(1);
					}
					// The manager is created on demand, so refresh and rate jobs work without
					// ManagerOp being set.
					if (managerOperations == null)
						managerOperations = new ManagerOperations();
					// The as cast yields null for an object that is not a BPD_Diagram.
					managerOperations.RefreshMetrics(selected as BPD_Diagram);
					if(bRecalculate)
						this.Release();
					break;
				case (JobCalculate.JobType_RATE_CALCULATE) :
					if (managerOperations == null)
						managerOperations = new ManagerOperations();
					// Replaces any manager set through ManagerMetrics with the one the shared hash
					// returns for this object.
					metricsManager = MetricsManagerHash.Instance.GetMetricsManager(selected);
					PropertyTable pTable = metricsManager.GetPropertyTable(selected);
					// Each property is looked up by its full identifier, and its Name is compared
					// with selectedLabel; a property that is absent counts as no match. A change
					// to the month, week or day hours refreshes the hour-based metrics.
					if((pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.MonthHours") != null
						&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.MonthHours").Name.Equals(selectedLabel))
						|| (pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.WeekHours") != null
						&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.WeekHours").Name.Equals(selectedLabel))
						|| (pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.DayHours") != null
						&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.Default.DayHours").Name.Equals(selectedLabel)))
					{
						// Projects use the project-hours rate, and every other object uses plain
						// hours.
						if(selected is IProject)
							managerOperations.RefreshMetricsFor(selected,ManagerOperations.Rates.ProjectHours);
						else
							managerOperations.RefreshMetricsFor(selected,ManagerOperations.Rates.Hours);
					}
					else
					{
						// Reached only when no hours property matched; a change to Costing or
						// CostingUnit leads to the rates refresh.
						if((	   pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Costing") != null
								&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Costing").Name.Equals(selectedLabel))
								|| (pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.CostingUnit") != null
								&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.CostingUnit").Name.Equals(selectedLabel)))
						{
							if(pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.CostingUnit") != null
								&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.CostingUnit").Name.Equals(selectedLabel))
							{
								// When the unit changed, the stored Costing text is parsed by
								// UnitCost with no culture. A cost of 0 breaks out of the switch,
								// so the rates are not refreshed, but the runnable below is still
								// queued.
								double unitCosting = 
									(double)new UnitCost().FromStoredData((string)pTable["LANRITEC.Metrics.Properties.General.Costing"],null);
								if(unitCosting == 0)
									break;
							}
							managerOperations.RefreshMetricsFor(selected, ManagerOperations.Rates.Rates);
						}
						else
						{
							// In the remaining case only a change to the median headcount cost
							// refreshes metrics; any other label does nothing.
							if(pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.MedianHeadcountCost") != null
								&& pTable.Properties.GetItemByName("LANRITEC.Metrics.Properties.General.Cost.MedianHeadcountCost").Name.Equals(selectedLabel))
							{
								managerOperations.RefreshMetricsFor(selected, ManagerOperations.Rates.ProjectHeadcount);
							}
						}
					}
					break;
			}
		
			// The job's runnable runs on the workbench's thread once the job's work is done.
			if (runnable != null)
				LANRITEC.GUI.Plugin.GUIPlugin.Workbench.AsyncExecute(runnable);
			// Return a successful status for now.
			return Status.OK_STATUS;


			
		}


	}
}
