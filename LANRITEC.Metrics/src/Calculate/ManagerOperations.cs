/*
 * Recalculates business-process metrics by running calculation objects against a PropertyTable,
 * the property set a MetricsManager hands out for each model object. RefreshMetrics walks a
 * diagram: it computes its tasks and events and saves their values through their managers,
 * descends into independent sub-process diagrams, and then runs the diagram-level sums on the
 * diagram's own table. Fire handles a single grid edit: the edited row's label selects which chain
 * of calculations runs, and the object's ancestors are then flagged as modified. Two hidden
 * properties on model objects, "modified" and "last_accessed", carry state between calls, and the
 * thread-local executing list keeps nested Execute calls from rerunning an operation on the same
 * owner.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.Metrics.Properties.General;
using LANRITEC.Metrics.Properties.Cost;
using LANRITEC.Metrics.Properties.Volume;
using LANRITEC.Metrics.Properties.Time;
using System.Windows.Forms;

namespace LANRITEC.Metrics.Calculate
{
	public class ManagerOperations
	{
		/// <summary>
		/// The diagrams that RefreshMetrics is working on, from the root diagram down.
		/// </summary>
		private ArrayList refreshPath = new ArrayList();

		/// <summary>
		/// The owners and operation types that Execute is running on this thread, from the first
		/// call down.
		/// </summary>
		[ThreadStatic]
		private static ArrayList executing;

		#region Enums
		
		public enum Rates
		{
			ProjectHeadcount,
			ProjectHours,
			Hours,
			Rates
		};
		
		#endregion

		#region Public Constants

		/// <summary>
		/// Key of a hidden bool property that SetModified puts on a BPD_Base; NotifyChangesToParent
		/// sets it to true on each ancestor of an edited object.
		/// </summary>
		public const string MODIFIED = "modified";
		/// <summary>
		/// Key of a hidden int property holding LAST__UNIT_TIME or LAST__TOTAL_TIME, set by Fire
		/// when the unit time or the total time row is edited.
		/// </summary>
		public const string LAST_ACCESSED = "last_accessed";
		/// <summary>
		/// Also what GetLastAccessed returns when nothing is stored; while it is in force,
		/// RefreshMetrics and volume edits in Fire run TT rather than UT.
		/// </summary>
		public const int LAST__UNIT_TIME = 1;
		/// <summary>
		/// While this is stored for an object, RefreshMetrics and volume edits in Fire run UT
		/// instead of TT.
		/// </summary>
		public const int LAST__TOTAL_TIME = 2;

		#endregion

		#region Protected Variables
		
		/// <summary>
		/// Run in insertion order by Execute(PropertyTable) and filled by Add and
		/// CreateOperationsList; Fire clears it before each task, event or flow edit so entries
		/// from an earlier edit do not run again.
		/// </summary>
		protected ArrayList operations = null;

		#endregion

		#region Constructors

		public ManagerOperations ()
		{
			operations = new ArrayList();
		}

		#endregion

		#region Public Methods

		public void Clear ()
		{
			if (operations != null)
				operations.Clear ();
		}

		/// <summary>
		/// Delegates to FormatedTime.Validate and passes its code back unchanged.
		/// </summary>
		public int TimeValidation (string time) 
		{
			FormatedTime formatTime = new FormatedTime();
			return formatTime.Validate(time);
		}

		/// <summary>
		/// Checks a new percent for a sequence or message flow: 3 when the object is not such a
		/// flow, 1 when the value alone exceeds 100, 2 when it plus the percents stored on the
		/// source's other flows exceeds 100, and 0 otherwise, including when the flow has no
		/// source. Example: siblings at 30 and 50 with a new 25 give 105, so 2; a new 20 gives
		/// exactly 100, so 0.
		/// </summary>
		public int PercentValidation (object inputObject, double newPercent) 
		{
			if (!((inputObject is BPD_SequenceFlow) ||(inputObject is BPD_MessageFlow))) 
				return (3);
			
			BPD_Connection selectedConnection = inputObject as BPD_Connection;
			if (selectedConnection == null) 
				return (3);
			if (newPercent > 100) 
				return (1);
			BPD_Object source = selectedConnection.Source;
			if (source == null) 
				return (0);

			Type[] types = {
				typeof (BPD_SequenceFlow),
				typeof (BPD_MessageFlow)
			};
			// Enumerates the flows of both kinds that the filter yields for the source object; if
			// the edited flow is among them it is skipped at the check below, so its old percent
			// does not count against the new one.
			MultiTypeFilterEnumerator connectionEnum = 
				new MultiTypeFilterEnumerator (source, types);

			if (connectionEnum == null) 
				return (0);

			//calculate the sum of the percents
			double sumPercent = (double)0;
			MetricsManager manager = null;
			PropertyTable bag = null;
			BPD_Connection currentConn;

			while (connectionEnum.MoveNext()) {
				currentConn = connectionEnum.Current as BPD_Connection;
				if (currentConn == null)
					break;
				if (currentConn != selectedConnection) {
					manager = MetricsManagerHash.Instance.GetMetricsManager(currentConn);
					bag = manager.GetPropertyTable(currentConn);
					// Summing stops at the first sibling flow whose table has no Percent property,
					// and at the first item that is not a BPD_Connection, so flows after it are
					// not counted.
					if (bag.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent") != null) {
						sumPercent = sumPercent + Convert.ToDouble(bag["LANRITEC.Metrics.Properties.Volume.Percent"]);
					} else {
						break;
					}
				}
			}

			manager = MetricsManagerHash.Instance.GetMetricsManager(inputObject);
			bag = manager.GetPropertyTable(inputObject);

			if (sumPercent + newPercent  > 100) 
				return (2);

			return (0);
		}

		public void Add(WrappedOperations operation)
		{
			if ( this.operations == null )
				this.operations = new ArrayList();
			this.operations.Add(operation);
		}

		/// <summary>
		/// Climbs Parent from the object, marking each BPD_Base ancestor as modified, and stops at
		/// null or at the first parent that is not a BPD_Base; the object itself is left unmarked.
		/// </summary>
		public void NotifyChangesToParent (object selectedObject) 
		{
			if (!(selectedObject is BPD_Base))
				return;

			object parent = (selectedObject as BPD_Base).Parent;
			while (parent != null && parent is BPD_Base) {
				SetModified(parent, true);
				parent = (parent as BPD_Base).Parent;
			}
		}

		public void RefreshMetricsFor(object parentObject, Rates rates)
		{
			IProcessModel model;

			switch (rates)
			{
				case (Rates.Rates):
				case (Rates.Hours):
					model = (parentObject as BPObject).Model;
					break;
			}
		}

		/// <param name="diagram">Root diagram</param>
		public void RefreshMetrics (BPD_Diagram diagram) 
		{
			//make sure all tasks get calculated before anything else gets recalculated
			Type[] types = {
				typeof (BPD_Task),
				typeof (BPD_Event)
			};

			MultiTypeFilterEnumerator enu = 
				new MultiTypeFilterEnumerator (diagram, types);

			if (enu == null) 
				return;
			// Added before the sub-processes are visited, so a sub-process diagram that leads back
			// to this one is recognised by the Contains check below.
			refreshPath.Add(diagram);

			while (enu.MoveNext()) {
				MetricsManager manager = null;
				object activityObject = null;
				// A boundary event is not computed on its own: its parent activity's table is
				// computed and saved instead, so one activity may be computed more than once in a
				// single refresh.
				if (enu.Current != null && enu.Current is BPD_Event && (enu.Current as BPD_Event).IsBoundaryEvent) {
					BPD_Event be = enu.Current as BPD_Event;
					BPD_Object parentActivity = be.Parent as BPD_Object;
					activityObject = parentActivity;
					manager = MetricsManagerHash.Instance.GetMetricsManager(activityObject);
				} else {
					activityObject = enu.Current;
					manager = MetricsManagerHash.Instance.GetMetricsManager(activityObject);
				}
				PropertyTable bag = manager.GetPropertyTable(activityObject);
				// Owner is set before the chain because GetLastAccessed reads the object through
				// it and Execute keys its reentrancy check on it; for a boundary event this is the
				// activity.
				bag.Owner = activityObject;

				// The time entered last stays fixed: if total time was the last one edited UT
				// runs, otherwise (also when nothing is stored) TT runs. The rest of the chain
				// follows in a fixed order ending with TC, and only then are the values saved.
				if(this.GetLastAccessed(bag.Owner) == ManagerOperations.LAST__TOTAL_TIME)
					this.Execute(bag, new UT());
				else
					this.Execute(bag, new TT());
				
				this.Execute(bag, new VTC());
				this.Execute(bag, new TBUC());
				this.Execute(bag, new WTTC());
				this.Execute(bag, new TBTC());
				this.Execute(bag, new TC());
				manager.SaveMetricsValues(activityObject, bag);
			}
			
			// Calculate how the subprocess
			types = new Type[1];
			types[0] = typeof (BPD_SubProcess);

			// The recursion completes each subprocess's own diagram sums before this diagram's
			// sums are taken. A diagram whose refresh is under way on this path (a call back into
			// a caller) is not refreshed again, so diagrams that link to each other end.
			enu = new MultiTypeFilterEnumerator (diagram, types);

			if (enu != null) {
				// The sub-processes are listed before any is refreshed, since a refresh down such a
				// call back saves values on this diagram's objects.
				ArrayList subProcesses = new ArrayList();
				while (enu.MoveNext())
					subProcesses.Add(enu.Current);
				foreach (object current in subProcesses) {
					BPD_SubProcess subp = current as BPD_SubProcess;
					if (subp != null) {
						// Only independent sub-processes are refreshed through their DiagramRef;
						// other sub-process types are left alone in this pass.
						if (subp.SubProcessType == LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_SubProcess.SubProcessTypes.Independent
							&& !refreshPath.Contains(subp.DiagramRef))
							this.RefreshMetrics(subp.DiagramRef);
					}
				}
			}
			// Taken off the path before the sums, so a later refresh from another branch still
			// runs: if two sub-processes of one diagram both refer to diagram X, X is refreshed
			// once for each.
			refreshPath.Remove(diagram);

			types = new Type[2];
			types [0] = typeof (BPD_Swimlane);
			types [1] = typeof (BPD_Pool);
			//calculate sums for the diagram

			enu = new MultiTypeFilterEnumerator (diagram, types);

			if (enu == null) 
				return;


			// The sums below run on the diagram's own table in this order, each Process_SumDouble
			// being given two property names and a metric instance; these diagram values are not
			// saved through diagramManager here.
			MetricsManager diagramManager = MetricsManagerHash.Instance.GetMetricsManager(diagram);
			PropertyTable diagramBag = diagramManager.GetPropertyTable(diagram);
			diagramBag.Owner = diagram;

			this.Execute(diagramBag, new Process_SumDouble("LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime",
				"LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime", new TotalCost()));

			this.Execute(diagramBag, new Process_SumDouble("LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased",
				"LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased", new TotalCost()));

			this.Execute(diagramBag, new Process_SumDouble("LANRITEC.Metrics.Properties.TotalCost.Variable",
				"LANRITEC.Metrics.Properties.TotalCost.Variable", new VariableTotalCost()));

			this.Execute(diagramBag, new Process_WTT());

			this.Execute(diagramBag, new Process_SumDouble("LANRITEC.Metrics.Properties.Cost.TotalCost",
				"LANRITEC.Metrics.Properties.Cost.TotalCost", new TotalCost()));

			// Unlike the other sums, the two names given here differ: TotalFixedCost and
			// FixedCost.
			this.Execute(diagramBag, new Process_SumDouble("LANRITEC.Metrics.Properties.Cost.TotalFixedCost",
				"LANRITEC.Metrics.Properties.Cost.FixedCost", new TotalCost()));

			this.Execute(diagramBag, new Process_Volume());

			this.Execute(diagramBag, new Process_TT());

			this.Execute(diagramBag, new Process_UC());
		}

		/// <summary>
		/// Recalculates after a grid edit. The label of the edited row, taken at the edit, picks the
		/// chain to run (the grid's selected row may have moved by the time the job runs: Mono's grid
		/// selects its first row again when it is refreshed).
		/// Returns 1 when a volume or percent edit changes figures that other objects may depend
		/// on, 0 otherwise, and -1 when the grid does not show a PropertyTable.
		/// </summary>
		public int Fire(object selectedObject, PropertyGrid grid, string modifiedLabel)
		{
			// Stays 0 in every branch except a volume edit on a task or event and a percent edit
			// on a flow.
			int result = 0;
			if (!(grid.SelectedObject is PropertyTable))
				return -1;
			PropertyTable table = grid.SelectedObject as PropertyTable;
			if (table == null)
				return -1;

			// Each test compares the edited row's label with a property's Name; the first branch
			// that matches runs its chain on the grid's table and refreshes the grid. An edit that
			// matches no branch runs nothing but still marks the ancestors modified.
			if ((selectedObject is BPD_Task) ||  (selectedObject is BPD_Event))
			{
				operations.Clear();
				// An edit of the variable unit cost reruns VTC and then TC.
				if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.UnitCost.Variable") != null &&
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.UnitCost.Variable").Name.Equals(modifiedLabel))
				{
					this.Execute(table, new VTC());
					this.Execute(table, new TC());

					grid.Refresh();

				}
				else if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Cost.FixedCost") != null &&
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Cost.FixedCost").Name.Equals(modifiedLabel))
				{
					this.Execute(table, new TC());		

					grid.Refresh();

				}
				else if (((table.Properties.Contains("LANRITEC.Metrics.Properties.Cost.UnitCost.WaitTime") && 
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Cost.UnitCost.WaitTime").Name.Equals(modifiedLabel)) ||
					(table.Properties.Contains("LANRITEC.Metrics.Properties.Volume.ExternVolume") && 
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.ExternVolume").Name.Equals(modifiedLabel)) ||
					(table.Properties.Contains("LANRITEC.Metrics.Properties.Volume.InternVolume") &&
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.InternVolume").Name.Equals(grid.SelectedGridItem.Label))))
				{
					
					// Volume edits also set result to 1 and rerun UT or TT, chosen by the stored
					// last-accessed value, and VTC before the shared tail; a unit wait-time cost
					// edit runs only TBUC, WTTC, TBTC and TC.
					if ((table.Properties.Contains("LANRITEC.Metrics.Properties.Volume.ExternVolume") && 
						table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.ExternVolume").Name.Equals(modifiedLabel)) ||
						(table.Properties.Contains("LANRITEC.Metrics.Properties.Volume.InternVolume") && 
						table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.InternVolume").Name.Equals(modifiedLabel)))
					{
						result = 1;
						if (this.GetLastAccessed(selectedObject) == ManagerOperations.LAST__TOTAL_TIME)
							this.Execute(table, new UT());
						else
							this.Execute(table, new TT());
						this.Execute(table, new VTC());
						
					}
					this.Execute(table, new TBUC());
					this.Execute(table, new WTTC());
					this.Execute(table, new TBTC());
					this.Execute(table, new TC());
					
					grid.Refresh();
				}
				else if ((table.Properties.Contains("LANRITEC.Metrics.Properties.Time.WaitTime") && 
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime").Name.Equals(modifiedLabel)) ||
					(table.Properties.Contains("LANRITEC.Metrics.Properties.Time.WaitPerUnit") && 
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitPerUnit").Name.Equals(modifiedLabel)))
				{
					// An edit of the wait time or of the WaitPerUnit flag reruns the same four
					// operations as a unit wait-time cost edit.
					this.Execute(table, new TBUC());
					this.Execute(table, new WTTC());
					this.Execute(table, new TBTC());
					this.Execute(table, new TC());
					grid.Refresh();
					
				}
				else if (table.Properties.Contains("LANRITEC.Metrics.Properties.Time.UnitTime") && 
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime").Name.Equals(modifiedLabel))
				{
					// Records unit time as the value entered last, so later RefreshMetrics calls
					// and volume edits also run TT for this object, as this branch does.
					this.SetLastAccessed(selectedObject, ManagerOperations.LAST__UNIT_TIME);
					this.Execute(table, new TT());
					this.Execute(table, new TBUC());
					this.Execute(table, new TBTC());
					this.Execute(table, new TC());
					grid.Refresh();
				}
				else if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime") != null &&
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime").Name.Equals(modifiedLabel))
				{
					// Records total time as the value entered last, so later RefreshMetrics calls
					// and volume edits also run UT for this object, as this branch does.
					this.SetLastAccessed(selectedObject, ManagerOperations.LAST__TOTAL_TIME);
					this.Execute(table, new UT());
					this.Execute(table, new TBUC());
					this.Execute(table, new TBTC());
					this.Execute(table, new TC());
					grid.Refresh();

				}
				else if (table.Properties.Contains("LANRITEC.Metrics.Properties.TotalCost.Variable") && 
						 table.Properties.GetItemByName("LANRITEC.Metrics.Properties.TotalCost.Variable").Name.Equals(modifiedLabel))
				{				
					// An edit of the total variable cost runs UVC and then TC.
					this.Execute(table, new UVC());
					this.Execute(table, new TC());

					grid.Refresh();
				}

				this.NotifyChangesToParent(selectedObject);
			}
			else if ((selectedObject is BPD_SequenceFlow) || (selectedObject is BPD_MessageFlow)) 
			{
				operations.Clear();
				// For flows the list is rebuilt from scratch: CreateOperationsList adds only VF
				// for a flow, and Execute(table) runs it only when the Percent row was edited.
				this.CreateOperationsList(selectedObject, table);

				if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent") != null &&
					table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent").Name.Equals(modifiedLabel)) 
				{
					result = 1;
					this.Execute(table);
					grid.Refresh();
				}

				this.NotifyChangesToParent(selectedObject);
			} 
			else if (selectedObject is BP_Role || selectedObject is BP_Department || selectedObject is IProject) 
			{
				// Roles, departments and projects are not computed here but handed to a scheduled
				// JobCalculate of the rate-calculation type; the job gets only the object and the
				// edited label, with no grid, table or managers, and result stays 0.
				JobCalculate job = new JobCalculate(null, selectedObject.ToString());
				job.SelectedLabel = modifiedLabel;
				job.ManagerOp = null;
				job.SelectedObject = selectedObject;
				job.Grid = null;
				job.Table = null;
				job.Recalculate = false;
				job.ManagerMetrics = null;
				job.JobType = JobCalculate.JobType_RATE_CALCULATE;
				job.Schedule();
			}
			return result;
		}

		/// <summary>
		/// Returns the stored value for a BPD_Base, or LAST__UNIT_TIME for any other object or when
		/// none is stored. The stored value is unboxed as int, the type that SetLastAccessed
		/// writes.
		/// </summary>
		public int GetLastAccessed (object selectedObject)
		{
			if (selectedObject != null && selectedObject is BPD_Base) {
				BPD_Property bpdLastAccessedProperty = null;
				BPD_Base sObject = selectedObject as BPD_Base;
				if (sObject != null && sObject.Property.Contains(LAST_ACCESSED)) 
					bpdLastAccessedProperty = sObject.Property[LAST_ACCESSED];
				
				if (bpdLastAccessedProperty != null) {
					return ((int) bpdLastAccessedProperty.Value);
				}
			}
			return ManagerOperations.LAST__UNIT_TIME;
		}

		/// <summary>
		/// Creates the hidden property (VisibleInTree false) on first use and overwrites its value
		/// on later calls; objects that are not BPD_Base are ignored.
		/// </summary>
		public void SetLastAccessed (object selectedObject, int lastAccessed)
		{
			if (selectedObject != null && selectedObject is BPD_Base) {
				BPD_Property bpdLastAccessedProperty = null;
				BPD_Base sObject = selectedObject as BPD_Base;
				if (sObject != null && sObject.Property.Contains(LAST_ACCESSED)) 
					bpdLastAccessedProperty = sObject.Property[LAST_ACCESSED];
				
				if (bpdLastAccessedProperty == null) {
					bpdLastAccessedProperty = new BPD_Property();
					bpdLastAccessedProperty.VisibleInTree = false;
					bpdLastAccessedProperty.Value = lastAccessed;
					sObject.Property[LAST_ACCESSED] = bpdLastAccessedProperty;
				} else {
					bpdLastAccessedProperty.Value = lastAccessed;
				}
			}
		}

		/// <summary>
		/// Same pattern as SetLastAccessed, with a bool under the MODIFIED key.
		/// </summary>
		public void SetModified(object selectedObject, bool modified) 
		{
			if (selectedObject != null && selectedObject is BPD_Base) 
			{
				BPD_Property bpdModifiedProperty = null;
				BPD_Base sObject = selectedObject as BPD_Base;
				if (sObject != null && sObject.Property.Contains(MODIFIED)) 
					bpdModifiedProperty = sObject.Property[MODIFIED];
				
				if (bpdModifiedProperty == null) 
				{
					bpdModifiedProperty = new BPD_Property();
					bpdModifiedProperty.VisibleInTree = false;
					bpdModifiedProperty.Value = modified;
					sObject.Property[MODIFIED] = bpdModifiedProperty;
				}
				else 
				{
					bpdModifiedProperty.Value = modified;
				}
			}
		}

		#endregion

		#region Domain operations
		/// <summary>
		/// A single try spans the whole loop, so an exception is logged once and the operations
		/// after the failing one do not run; this overload has no reentrancy check.
		/// </summary>
		public void Execute(PropertyTable table)
		{
			try
			{
				if (operations != null)
				{
					foreach (WrappedOperations operation in operations)
					{
						operation.Execute (table);
					}
				}
			}
			catch (CoreException ce)
			{
				MetricsPlugin.Log (ce.Status);
			}
			catch(Exception e)
			{
				MetricsPlugin.Log (new LANRITEC.Core.Runtime.Status (StatusSeverities.IStatus_ERROR, "LANRITEC.Metrics", 0, "Could not calculate data for this entity", e));
			}
		}

		/// <summary>
		/// Failures are logged rather than rethrown, so a failed step leaves its target values as
		/// they were and the chain carries on. An operation already running for the same owner
		/// further up (diagrams that link to each other) is not run again, so the sums end and that
		/// owner keeps its stored values.
		/// </summary>
		public void Execute(PropertyTable table, IOperations operation)
		{
			// DictionaryEntry is a struct, so Contains compares by value: the same owner object
			// with the same operation type. The key holds the type, not the instance, so a nested
			// Process_SumDouble on the same owner is skipped even when its property names differ
			// from those of the running one.
			DictionaryEntry running = new DictionaryEntry(table == null ? null : table.Owner, operation == null ? null : operation.GetType());
			// A ThreadStatic field is null on every thread until first use there, so it is created
			// lazily.
			if (executing == null)
				executing = new ArrayList();
			if (executing.Contains(running))
				return;
			executing.Add(running);
			try
			{
				if (operation != null)
				{
					operation.Execute (table);
				}
			}
			catch (CoreException ce)
			{
				MetricsPlugin.Log (ce.Status);
			}
			catch(Exception e)
			{
				MetricsPlugin.Log (new LANRITEC.Core.Runtime.Status (StatusSeverities.IStatus_ERROR, "LANRITEC.Metrics", 0, "Could not calculate data for this entity", e));
			}
			finally
			{
				// Removed in finally, so the key is released even after an exception and the same
				// operation can run on the next call.
				executing.Remove(running);
			}
		}

		/// <summary>
		/// Appends to the list rather than replacing it, so callers clear it first. The three type
		/// groups are tested separately, and an object matching more than one gets the operations
		/// of each.
		/// </summary>
		public void CreateOperationsList(object parent, PropertyTable bag)
		{
			if (parent is BPD_Task || parent is BPD_EndEvent ) 
			{
				VTC variableTotalCost = new VTC ();
				this.Add (variableTotalCost);
				TC totalCost = new TC ();
				this.Add (totalCost);

				// A stored total time of zero ticks selects TT and any other value selects UT; for
				// example "00:00:00" gives TT and "01:30:00" gives UT. Either one is queued after
				// VTC and TC.
				TimeSpan totalTime = (TimeSpan) new FormatedTime().FromStoredData (bag["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), null);
				TimeSpan unitTime = (TimeSpan) new FormatedTime().FromStoredData (bag["LANRITEC.Metrics.Properties.Time.UnitTime"].ToString(), null);

				if (totalTime.Ticks == 0) {
					TT time = new TT ();
					this.Add (time);
				} else {
					UT time = new UT ();
					this.Add (time);
				}
			}

			if (parent is BPD_MessageFlow || parent is BPD_SequenceFlow) 
			{
				VF percent = new VF ();
				this.Add (percent);
			}


			// Container objects get the diagram-level sums that RefreshMetrics runs, but here
			// Process_TT is queued before Process_Volume.
			if (parent is BPD_Pool || parent is BPD_Swimlane || parent is BPD_SubProcess || parent is BPD_Diagram || parent is BPD_MeasurePoint ) 
			{

				Process_SumDouble operation1 = new Process_SumDouble ("LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime",
					"LANRITEC.Metrics.Properties.Cost.TotalCost.WaitTime", new TotalCost ());
				this.Add (operation1);

				Process_SumDouble operation2 = new Process_SumDouble ("LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased",
					"LANRITEC.Metrics.Properties.Cost.TotalCost.TimeBased", new TotalCost ()); 
				this.Add (operation2);

				Process_SumDouble operationVTC = new Process_SumDouble ("LANRITEC.Metrics.Properties.TotalCost.Variable",
					"LANRITEC.Metrics.Properties.TotalCost.Variable", new VariableTotalCost ());
				this.Add (operationVTC);

				Process_WTT operationWTT = new Process_WTT ();
				this.Add (operationWTT);

				Process_SumDouble operation3 = new Process_SumDouble ("LANRITEC.Metrics.Properties.Cost.TotalCost",
					"LANRITEC.Metrics.Properties.Cost.TotalCost", new TotalCost ());
				this.Add (operation3);

				Process_SumDouble operation4 = new Process_SumDouble ("LANRITEC.Metrics.Properties.Cost.TotalFixedCost",
					"LANRITEC.Metrics.Properties.Cost.FixedCost", new TotalCost ());
				this.Add (operation4);

				Process_TT operationTT = new Process_TT ();
				this.Add (operationTT);

				Process_Volume operationVT = new Process_Volume ();
				this.Add (operationVT);

				Process_UC operationUC = new Process_UC ();
				this.Add (operationUC);
			}
		}
		#endregion
	}
}
