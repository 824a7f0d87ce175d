/*
 * Sums the stored TotalCost of a container's children and saves the sum as the container's own
 * TotalCost. Only pools, swimlanes, sub-processes, diagrams and measure points are handled; a null
 * table or owner, or any other owner type, leaves everything untouched. Children are read from the
 * owner's synchronized collection, or, for an independent sub-process, from its referenced process
 * or diagram. Tasks and events whose "modified" flag is missing or true are first passed with a
 * new Process_TC to ManagerOperations.Execute, while container children are read as already
 * stored. Execute returns null in every case.
 */
using System;
using LANRITEC.GUI.Model;
using LANRITEC.Metrics.Properties.Cost;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using System.Collections;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Calculate Total Cost
	/// </summary>
	public class Process_TC : WrappedOperations
	{
		public Process_TC() { }
		
		public override object Execute(PropertyTable table)
		{
			if (table != null)
			{				
				//it's a process node
				double totalCost = 0;
				if (table.Owner != null)
				{
					if ((table.Owner is BPD_Pool) ||
						(table.Owner is BPD_Swimlane) ||
						(table.Owner is BPD_SubProcess) ||
						(table.Owner is BPD_Diagram)||
						(table.Owner is BPD_MeasurePoint))
					{
						double localCost;
                        IEnumerator items = null;
                        // An independent sub-process sums the children of its ProcessRef, or of its
                        // DiagramRef when that is null. With neither, it returns before any total
                        // is written.
                        if (!(table.Owner is BPD_SubProcess) || (table.Owner as BPD_SubProcess).SubProcessType != BPD_SubProcess.SubProcessTypes.Independent)
                            items = (IEnumerator)BPObjectCollection.Synchronized((table.Owner as BPD_Base).Children).GetEnumerator();
                        else
                        {
                            if (table.Owner is BPD_SubProcess)
                            {
                                BPObject b = (table.Owner as BPD_SubProcess).ProcessRef;

                                if (b == null) b = (table.Owner as BPD_SubProcess).DiagramRef;

                                if (b != null)
                                    items = (IEnumerator)BPObjectCollection.Synchronized(b.Children).GetEnumerator();
                            }
                            else items = (IEnumerator)BPObjectCollection.Synchronized((table.Owner as BPD_Base).Children).GetEnumerator();
                        }

                        if (items == null)
                            return null;
						BPObject child;
						while (items.MoveNext())
						{
							// The collection enumerates key/value pairs, and the child is the
							// entry's Value; a value that is not a BPObject becomes null and is
							// skipped.
							child = ((System.Collections.DictionaryEntry)(items.Current))
								.Value as BPObject;
							if ((child != null) && ((child is BPD_Pool) ||
								(child is BPD_Swimlane) ||
								(child is BPD_SubProcess) ||
								(child is BPD_Task) ||
								(child is BPD_Diagram) ||
								(child is BPD_MeasurePoint)||
								(child is BPD_Event)))
							{
								ManagerOperations mo = new ManagerOperations();
								MetricsManager mar = MetricsManagerHash.Instance.GetMetricsManager(child);
								PropertyTable propertyTable = mar.GetPropertyTable(child);
								// Owner is set on the child's table before it is passed on, since
								// Execute acts only through table.Owner.
								propertyTable.Owner = child;

								if (!(child is BPD_Pool) && !(child is BPD_Swimlane) 
										&& !(child is BPD_SubProcess) && !(child is BPD_Diagram) 
										&& !(child is BPD_MeasurePoint))
								{
									LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property prop = null;
									BPD_Base bpBase = child as BPD_Base;
									if (bpBase != null && bpBase.Property.Contains("modified"))
										prop = bpBase.Property["modified"];
									// A missing flag counts as modified; a flag that is present is
									// cast to bool, so only an explicit false skips the call.
									if (prop == null || (prop != null && ((bool)prop.Value == true)))
									{
										mo.Execute(propertyTable, new Process_TC());
									}
								}
								// Children with no stored TotalCost add nothing. Example: children
								// storing "10" and "2.5" give a total of 12.5.
								if (propertyTable.Properties.Contains("LANRITEC.Metrics.Properties.Cost.TotalCost"))
								{
									localCost = (double)(new TotalCost())
										.FromStoredData(propertyTable["LANRITEC.Metrics.Properties.Cost.TotalCost"].ToString(), null);
									totalCost += localCost;
								}
							}
						}
						MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(table.Owner);
						// The total is written with double.ToString() in the current culture, as 0
						// when no child contributes, and then saved through the owner's metrics
						// manager.
						table["LANRITEC.Metrics.Properties.Cost.TotalCost"] = totalCost.ToString();
						manager.SaveMetricsValues(table.Owner, table);
					}
				}
			}
			return null;
		}
	}	
}
