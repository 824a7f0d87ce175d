/*
 * Computes a time-based unit cost: the owner's UnitTime multiplied by a cost rate and divided by
 * the working hours that rate covers. FindCostingObjects supplies the rate and hours by climbing
 * from the owner to its organization unit through GetSemnificantParent, then up through
 * departments and roles. When no unit holds a positive rate, it falls back to project-level
 * defaults. GetValue reads single string fields from an object's metrics property table for all
 * these lookups. Execute writes the result into the owner's table but does not save it.
 */
using System;
using LANRITEC.GUI.Model;
using LANRITEC.Metrics.Properties.Cost;
using LANRITEC.Metrics.Properties.Time;
using LANRITEC.Metrics.Properties.Volume;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Time based unit cost
	/// </summary>
	public class TBUC:WrappedOperations
	{
		public TBUC()
		{
		}
		/// <summary>
		/// Returns the field as a string, or null when reading or casting it throws, so callers
		/// treat null as "not set".
		/// </summary>
		protected string GetValue(object objValue, string field)
		{
			MetricsManager mar = MetricsManagerHash.Instance.GetMetricsManager(objValue);
			ManagerOperations mo = new ManagerOperations();
			PropertyTable propertyTable = mar.GetPropertyTable(objValue);

			string hour = null;			
			try
			{
				hour = (string)propertyTable[field];
			}
			catch (Exception e)
			{
				string s = e.Message;
			}
			return hour;
		}

		/// <summary>
		/// Maps a time-period code to an hours field: 0 is month, 1 is week and 2 is day; code 3
		/// returns one hour, and 4 or any other code returns zero with no lookup. A missing or zero
		/// value is searched for upward: after one step to the parent, the search moves to the
		/// nearest swimlane or pool ancestor, or to the topmost BPD_Object parent when there is
		/// none, and reads again. It stops at a workspace node, or when no parent is left, and both
		/// cases give 0.
		/// </summary>
		protected double GetWorkingHours(int timePeriod, BPD_Object container)
		{
			string field = "";
			switch (timePeriod)
			{
				case 0:
					field = "LANRITEC.Metrics.Properties.General.Cost.Default.MonthHours";
					break;
				case 1:
					field = "LANRITEC.Metrics.Properties.General.Cost.Default.WeekHours";
					break;
				case 2:
					field = "LANRITEC.Metrics.Properties.General.Cost.Default.DayHours";
					break;
				case 3:
					return 1;
				case 4:
					return 0;
				default:
					return 0;
			}
			string hours = GetValue(container, field);
			while (hours == null || (hours!=null && Convert.ToDouble(hours)==0))
			{
				if (container is IWorkspaceNode)
				{
					hours = null;
					break;
				}
				container = (BPD_Object)container.Parent;
				if (container == null) return 0;

				while (container != null)
				{
					if (container is BPD_Swimlane || container is BPD_Pool) break;
					BPD_Object parent = container.Parent as BPD_Object;
					if (parent != null) container = parent;
					else break;
				}
				hours = GetValue(container, field);
			}
			
			// A null here means the search ended at a workspace node; a value that cannot be
			// parsed also gives 0 below.
			if (hours == null) return 0;
			
			try
			{
				return Convert.ToDouble(hours);
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				return 0;
			}			
		}
		/// <summary>
		/// Climbs from the object's parent, never the object itself, and asks the org-structure
		/// manager for the organization unit of each grouping it meets. The first unit that is a
		/// BPObject is returned, and null is returned when the root is passed without one.
		/// </summary>
		protected BPObject GetSemnificantParent(BPObject bpObject)
		{
			if (bpObject == null) return bpObject;
			bool ifDepRleFind = false;
			while (bpObject != null && !ifDepRleFind)
			{
				if (bpObject.Parent != null)
				{
					bpObject = bpObject.Parent;
					if (bpObject is BPD_Grouping)
					{
						OrgStructureManager orgManager = OrgStructureManager.GetManager(bpObject);
						if (orgManager != null)
						{
							object obj = orgManager.GetOrganizationUnit(bpObject as BPD_Grouping);
							if (obj as BPObject != null)
							{
								ifDepRleFind = true;
								bpObject = obj as BPObject;
							}
						}
					}
				}
				else
					bpObject = null;
			}
			return bpObject;
		}
		/// <summary>
		/// Builds a rate-and-hours pair, left at zero when the object is null or has no
		/// organization unit.
		/// </summary>
		protected CostingDefinition FindCostingObjects(BPD_Object bpObject)
		{
			CostingDefinition def = new CostingDefinition();

			if (bpObject == null) return def;
			BPObject semnificantObject = GetSemnificantParent(bpObject);
			BPObject BeginSemnObject = semnificantObject;
			if (BeginSemnObject == null) return def;
			
			bool ifFind = false;
			// The rate is the first positive Costing found from the organization unit upward
			// through departments and roles; the climb stops at the first ancestor of any other
			// type.
			while (semnificantObject != null && !ifFind && (semnificantObject is BP_Department || semnificantObject is BP_Role))
			{
				string costing = GetValue(semnificantObject, "LANRITEC.Metrics.Properties.General.Costing");
				if (costing != null)
				{
					
					double d = (double)new UnitCost().FromStoredData(costing, null);
					if (d > 0)
					{
						ifFind = true;
						def.Costing = d;						
					}
					else semnificantObject = semnificantObject.Parent;
				}
				else semnificantObject = semnificantObject.Parent;
			}
			if (ifFind)
			{
				// The costing unit and the hours are read starting again from the organization
				// unit itself, not from the ancestor that supplied the rate.
				semnificantObject = BeginSemnObject;

				string field = "";
				string unit = GetValue(semnificantObject, "LANRITEC.Metrics.Properties.General.CostingUnit");
				if (unit == null)
				{
					def.Costing = 0;
					return def;
				}
				// The unit code picks the hours field as GetWorkingHours does. Code 3 sets one
				// hour, so the rate counts per hour; code 4 (hours 0) and any unknown code (rate
				// 0) both make Execute store 0.
				switch ((int)new TimePeriod().FromStoredData(unit, null))
				{
					case 0:
						field = "LANRITEC.Metrics.Properties.General.Cost.Default.MonthHours";
						break;
					case 1:
						field = "LANRITEC.Metrics.Properties.General.Cost.Default.WeekHours";
						break;
					case 2:
						field = "LANRITEC.Metrics.Properties.General.Cost.Default.DayHours";
						break;
					case 3:
						def.Hours = 1;
						return def;
					case 4:
						def.Hours = 0;
						return def;
					default:
						def.Costing = 0;
						return def;
				}
				ifFind = false;
				// If no department or role holds a positive value in that field, Hours stays 0 and
				// the unit cost comes out as 0.
				while (semnificantObject != null && !ifFind && (semnificantObject is BP_Department || semnificantObject is BP_Role))
				{
					string hour = GetValue(semnificantObject, field);
					if (hour != null)
					{
						double d = (double)new UnitCost().FromStoredData(hour, null);
						if (d > 0)
						{
							ifFind = true;
							def.Hours = d;							
						}
						else semnificantObject = semnificantObject.Parent;
					}
					else semnificantObject = semnificantObject.Parent;

				}				
			}
			else
			{
				// Without a unit rate, workbench adapters are followed upward until a project or a
				// non-adaptable object is reached; an object without an adapter ends the walk with
				// null and a zero rate.
				object obj = BeginSemnObject;
				while (obj is IAdaptable && !(obj as IProject != null))
				{
					IWorkbenchAdapter adp = (obj as IAdaptable).GetAdapter(
						typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
					if (adp != null)
					{
						obj = adp.GetParent(obj);
					}
					else obj = null;
				}
				if (obj == null) def.Costing = 0;
				else
				{					
					string costing = GetValue(obj, "LANRITEC.Metrics.Properties.General.Cost.MedianHeadcountCost");					
					if (costing != null)
					{
						double d = (double)new UnitCost().FromStoredData(costing, null);						
						// A non-positive median cost returns at once with a zero rate; a missing
						// one leaves the rate at 0 but still reads the monthly hours, so the
						// result is 0 either way.
						if (d > 0)
						{
							def.Costing = d;
						}
						else return def;
					}					
					// The project fallback always reads monthly hours, so MedianHeadcountCost is
					// divided as a monthly rate.
					string hour = GetValue(obj, "LANRITEC.Metrics.Properties.General.Cost.Default.MonthHours");
					if (hour != null)
					{
						def.Hours = (double)new UnitCost().FromStoredData(hour, null);
					}					
				}
			}
			return def;
		}

		/// <summary>
		/// Leaves the table unchanged when the owner is null or not a BPD_Object, and always
		/// returns null.
		/// </summary>
		public override object Execute(PropertyTable table)
		{
			if (table != null)
			{
				if (table.Owner == null) return null;
				if (!(table.Owner is BPD_Object)) return null;
				CostingDefinition cd = FindCostingObjects(table.Owner as BPD_Object);
				// UnitTime is parsed through FormatedTime into a TimeSpan, and only its total
				// seconds are used.
				System.TimeSpan tm = (System.TimeSpan)new FormatedTime()
					.FromStoredData(table["LANRITEC.Metrics.Properties.Time.UnitTime"].ToString(), null);

				// A zero rate or zero hours stores the number 0, while other results are stored as strings.
				if (cd.Costing == 0 || cd.Hours == 0) table["LANRITEC.Metrics.Properties.Cost.UnitCost.TimeBased"] = 0;
				else
				{
					// Example: a unit time of 30 min (1800 s), a rate of 4000 and 160 hours give
					// 1800 × 4000 / (160 × 3600) = 12.5.
					double k = (tm.TotalSeconds * cd.Costing / (cd.Hours * 3600));
					table["LANRITEC.Metrics.Properties.Cost.UnitCost.TimeBased"] = k.ToString();
				}
			}

			return null;
		}
	}	
}
