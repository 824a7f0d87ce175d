/*
 * Computes the MaxVolume metric of a pool, swimlane, subprocess, diagram, measure point or event.
 * MaxVolume is the largest volume among the element's direct children, and it is stored in the
 * element's property table. Container children are first recomputed recursively through
 * ManagerOperations unless their "modified" property is false, and each then contributes its own
 * stored MaxVolume. Task and event children contribute the sum of ExternVolume and InternVolume.
 * The result is written as a string and saved through the MetricsManager found for the owner's
 * runtime type.
 */
namespace LANRITEC.Metrics.Calculate
{
	using System;
	using System.Collections;

	using LANRITEC.Metrics.Properties.Volume;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

	public class Process_Volume : WrappedOperations
	{
		public Process_Volume()
		{
		}

		public override object Execute(PropertyTable table)
		{
			if (table != null) 
			{
				object tNewObject = table.Owner;
				if (tNewObject != null && (tNewObject is BPD_Pool || tNewObject is BPD_Swimlane 
					|| tNewObject is BPD_SubProcess || tNewObject is BPD_Diagram 
					|| tNewObject is BPD_MeasurePoint || tNewObject is BPD_Event))
				{
					// The maximum starts at zero, so with no qualifying children, or only
					// non-positive volumes, the stored MaxVolume is 0.
					double maxVolume = 0.0;
					IEnumerator tEnumerator = null;
					// Embedded subprocesses are walked through their own children. Other
					// subprocesses are walked through the referenced process, or through the
					// referenced diagram when no process is set.
					if ((tNewObject is BPD_SubProcess) && ((tNewObject as BPD_SubProcess).SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded))
						tEnumerator = (IEnumerator)BPObjectCollection.Synchronized((tNewObject as BPD_Base).Children).GetEnumerator();
					else if (tNewObject is BPD_SubProcess)
					{
						BPObject tProcess = (tNewObject as BPD_SubProcess).ProcessRef;
						if (tProcess == null)
							tProcess = (tNewObject as BPD_SubProcess).DiagramRef;
						if (tProcess != null)
							tEnumerator = (IEnumerator)BPObjectCollection.Synchronized(tProcess.Children).GetEnumerator();
					}
					else
						tEnumerator = (IEnumerator)BPObjectCollection.Synchronized((tNewObject as BPD_Base).Children).GetEnumerator();

					// A non-embedded subprocess with neither ProcessRef nor DiagramRef leaves no
					// enumerator, and the method returns without writing MaxVolume.
					if (tEnumerator == null)
						return null;
					while(tEnumerator.MoveNext()) //Durchlaufen aller Kinder
					{
						// The synchronized collection enumerates DictionaryEntry items, and only
						// the entry's Value is the child object.
						BPObject tBPObject = ((DictionaryEntry)tEnumerator.Current).Value as BPObject;
						if (tBPObject != null && (tBPObject is BPD_Pool || tBPObject is BPD_Swimlane 
							|| tBPObject is BPD_SubProcess || tBPObject is BPD_Task || tBPObject is BPD_Diagram 
							|| tBPObject is BPD_MeasurePoint || tBPObject is BPD_Event))
						{
							MetricsManager tManager = MetricsManagerHash.Instance.GetMetricsManager(tBPObject);
							PropertyTable tTable = tManager.GetPropertyTable(tBPObject);
							// Owner is set before the nested run because Process_Volume.Execute
							// does nothing when table.Owner is null or of another type.
							tTable.Owner = tBPObject;
							if (tBPObject is BPD_Pool || tBPObject is BPD_Swimlane || tBPObject is BPD_SubProcess 
								|| tBPObject is BPD_Diagram || tBPObject is BPD_MeasurePoint)
							{
								BPD_Property isModified = null;
								BPD_Base tBaseObject = tBPObject as BPD_Base;
					
								if (tBaseObject != null && tBaseObject.Property.Contains("modified"))
									isModified = (tBaseObject.Property)["modified"];
								// A missing "modified" property counts as modified, so such
								// children are recomputed every time; the cast requires the
								// property's Value to be a bool.
								if (isModified == null || (bool)isModified.Value)
								{
									ManagerOperations mO = new ManagerOperations();
									mO.Execute(tTable, new Process_Volume());
								}
							}
							// BPD_Event is missing from this test even though it was accepted
							// above, so event children, like tasks, fall to the else branch and
							// add ExternVolume and InternVolume.
							if (tBPObject is BPD_Pool || tBPObject is BPD_Swimlane || tBPObject is BPD_SubProcess || tBPObject is BPD_Diagram 
								|| tBPObject is BPD_MeasurePoint)
							{
								// A container child without a stored MaxVolume is skipped rather
								// than counted as zero.
								if (tTable.Properties.Contains("LANRITEC.Metrics.Properties.Volume.MaxVolume"))
								{
									double tmpMaxVolume = (double)(new MaxVolume()).FromStoredData(tTable["LANRITEC.Metrics.Properties.Volume.MaxVolume"].ToString(), null);
									if (tmpMaxVolume > maxVolume) maxVolume = tmpMaxVolume;
								}
							}
							else
							{
								// Both volume entries must exist in the child's table. For
								// example, extern 3 plus intern 2 gives 5, which beats a sibling
								// subprocess whose MaxVolume is 4.
								double tmpMaxVolume = (double)(new ExternVolume()).FromStoredData(tTable["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
								tmpMaxVolume += (double)(new InternVolume()).FromStoredData(tTable["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
								if (tmpMaxVolume > maxVolume) maxVolume = tmpMaxVolume;
							}
						}
					}
					MetricsManager tManager1 = MetricsManagerHash.Instance.GetMetricsManager(tNewObject);
					table["LANRITEC.Metrics.Properties.Volume.MaxVolume"] = maxVolume.ToString();
					tManager1.SaveMetricsValues(tNewObject, table);
				}
			}
			return null;
		}
	}
}
