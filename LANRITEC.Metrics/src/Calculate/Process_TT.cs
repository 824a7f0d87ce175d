/*
 * Sums the stored TotalTime of a container's children into a TimeSpan and saves it as the
 * container's own TotalTime. Only pools, swimlanes, sub-processes, diagrams and measure points are
 * handled; a null table or owner, or any other owner type, writes nothing. Children come from the
 * owner's synchronized collection, or, for an independent sub-process, from its referenced process
 * or diagram. Tasks and events are read as stored, so a nested tree is totalled from the bottom
 * up. Execute returns null in every case.
 */
using System;
using LANRITEC.GUI.Model;
using LANRITEC.Metrics.Properties.Time;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using System.Collections;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Calculate Total Time
	/// </summary>
	public class Process_TT:WrappedOperations
	{
		public Process_TT() { }
		
		public override object Execute(PropertyTable table)
		{
			if (table != null)
			{
				//it's a process node
				TimeSpan totalTime = new TimeSpan(0);		
				if (table.Owner != null)
				{
					if ((table.Owner is BPD_Pool) ||
						(table.Owner is BPD_Swimlane) ||
						(table.Owner is BPD_SubProcess) ||
						(table.Owner is BPD_Diagram) ||
						(table.Owner is BPD_MeasurePoint))
					{
						TimeSpan localTime;
                        IEnumerator items =null;
                        // An independent sub-process sums the children of its ProcessRef, or of its
                        // DiagramRef when that is null. With neither, it returns without writing a
                        // total.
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
							// Each enumerated item is a key/value pair whose Value is the child;
							// values that are not BPObjects become null and are skipped.
							child = ((System.Collections.DictionaryEntry)(items.Current))
								.Value as BPObject;
							if ((child != null) && ((child is BPD_Pool) ||
								(child is BPD_Swimlane) ||
								(child is BPD_SubProcess) ||
								(child is BPD_Task) ||
								(child is BPD_Diagram) ||
								(child is BPD_MeasurePoint) ||
								(child is BPD_Event)))
							{
								MetricsManager mar = MetricsManagerHash.Instance.GetMetricsManager(child);
								PropertyTable propertyTable = mar.GetPropertyTable(child);
								// Owner is set on the child's table because Process_TT reaches the
								// object only through table.Owner.
								propertyTable.Owner = child;
								// Container children are recomputed first, recursively, so their
								// TotalTime is current before it is added here.
								if ((child is BPD_Pool) || (child is BPD_Swimlane) 
									|| (child is BPD_SubProcess) || (child is BPD_Diagram)
									|| (child is BPD_MeasurePoint))
								{
									BPD_Property prop = null;
									BPD_Base bpBase = child as BPD_Base;
									if (bpBase != null && bpBase.Property.Contains("modified"))
										prop = bpBase.Property["modified"];
									// A missing "modified" flag counts as modified; a present flag
									// is cast to bool, so only an explicit false leaves the
									// child's stored total as it is.
									if (prop == null || (prop != null && ((bool)prop.Value == true)))
									{
										ManagerOperations mo = new ManagerOperations();
										mo.Execute(propertyTable, new Process_TT());
									}
								}
								if (propertyTable.Properties.Contains("LANRITEC.Metrics.Properties.Time.TotalTime"))
								{
									// Stored times are parsed back through FormatedTime, the same
									// type that writes them below; children without a TotalTime
									// add nothing.
									localTime = (TimeSpan)(new FormatedTime())
										.FromStoredData(propertyTable["LANRITEC.Metrics.Properties.Time.TotalTime"].ToString(), null);
									// Example: children storing 1 h 30 min and 45 min give 2 h 15
									// min.
									totalTime += localTime;
								}
							}
						}
						FormatedTime t = new FormatedTime();
						t.Value = totalTime;
						MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(table.Owner);							
						// The sum is stored through FormatedTime.ToStoredData with no culture, so
						// the parsing step above can read it back when this container is itself a
						// child; a zero TimeSpan is written when nothing contributes.
						table["LANRITEC.Metrics.Properties.Time.TotalTime"] = t.ToStoredData(null);
						manager.SaveMetricsValues(table.Owner, table);
						
					}
				}
			}
			return null;
		}
	}
}
