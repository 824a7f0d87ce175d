/*
 * Rolls a double metric up a process-model hierarchy. The table's owner must be a pool, swimlane,
 * subprocess, diagram or measure point. Its children are walked: for a non-embedded subprocess,
 * those of its referenced process, or else of its diagram. Container children are read under
 * container_id, and tasks and events under simple_entity_id. Each read value is parsed by the
 * metric and added to a running total. The total is written to the owner's table under
 * container_id and saved through the owner's metrics manager. Every path returns null.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;

namespace LANRITEC.Metrics.Calculate
{
	public class Process_SumDouble : WrappedOperations
	{
		protected string container_id = null;
		protected string simple_entity_id = null;
		protected WrappedMetrics metric = null;

		public Process_SumDouble(string container_id, string simple_entity_id, WrappedMetrics metric)
		{
			this.container_id = container_id;
			this.simple_entity_id = simple_entity_id;
			this.metric = metric;
		}

		#region IOperations Members

		public override object Execute(PropertyTable table) {
			// With any constructor argument null, nothing is computed or saved.
			if ( this.container_id == null || 
				this.simple_entity_id == null ||
				this.metric == null )
				return null;
			if (table != null)
			{
				object modelObject = table.Owner;
				if ( modelObject != null && 
					( modelObject is BPD_Pool ||
					modelObject is BPD_Swimlane ||
					modelObject is BPD_SubProcess  ||
					modelObject is BPD_Diagram ||
					modelObject is BPD_MeasurePoint
					)
					)
				{
					double total = 0;
					
					System.Collections.IEnumerator ide = null;
					// An embedded subprocess holds its steps as direct children; other
					// subprocesses use ProcessRef, then DiagramRef, and with neither the method
					// returns without saving.
					if ( modelObject is BPD_SubProcess && 
						((modelObject as BPD_SubProcess).SubProcessType==BPD_SubProcess.SubProcessTypes.Embedded ) )
						ide = (System.Collections.IEnumerator)BPObjectCollection.Synchronized((modelObject as BPD_Base).Children).GetEnumerator();
					else if ( modelObject is BPD_SubProcess )
					{
						BPObject bpo = ( modelObject as BPD_SubProcess ).ProcessRef;
						if (bpo==null)
							bpo = ( modelObject as BPD_SubProcess ).DiagramRef;
						if ( bpo!=null )
							ide = (System.Collections.IEnumerator)BPObjectCollection.Synchronized(bpo.Children).GetEnumerator();
					}
					else
						ide = (System.Collections.IEnumerator)BPObjectCollection.Synchronized((modelObject as BPD_Base).Children).GetEnumerator();

					if ( ide==null )
						return null;
					
					
					while(ide.MoveNext())
					{
						// The enumerator yields dictionary entries whose values are the children;
						// values that are not BPObjects become null and are skipped.
						BPObject bpo = ((System.Collections.DictionaryEntry)ide.Current).Value as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;
						
						string container_name_to_be_sum_up = null;

						if (bpo != null && 
							(bpo is BPD_Pool || 
							bpo is BPD_Swimlane ||
							bpo is BPD_SubProcess ||
							bpo is BPD_Task ||
							bpo is BPD_Diagram ||
							bpo is BPD_MeasurePoint ||
							bpo is BPD_Event
							)
							)
						{
							ManagerOperations mo = new ManagerOperations();

							MetricsManager mm = MetricsManagerHash.Instance.GetMetricsManager(bpo);
							
							PropertyTable pt = mm.GetPropertyTable(bpo);
							// Setting Owner lets the recursive Execute below treat this child as
							// its own container.
							pt.Owner = bpo;

							if ( (bpo is BPD_Pool || 
								bpo is BPD_Swimlane ||
								bpo is BPD_SubProcess ||
								bpo is BPD_Diagram ||
								bpo is BPD_MeasurePoint
								) )
							{
								// musi sa to zratat...

								container_name_to_be_sum_up = container_id;
								// najprv zisti, ci je modifikovany...
								BPD_Property modified_bpo = null;
								
								BPD_Base bpdb = bpo as BPD_Base;
								if ( bpdb != null && bpdb.Property.Contains("modified") )
									modified_bpo = bpdb.Property["modified"];
								// A container with no "modified" property, or with it true, is
								// summed first by recursion, so totals build bottom-up; false
								// keeps its stored total.
								if ( modified_bpo == null || (bool)modified_bpo.Value )
								{
									// zrataj...
									mo.Execute(pt, new Process_SumDouble(container_id, simple_entity_id, this.metric));
								}
							}
							else
								container_name_to_be_sum_up = simple_entity_id;
							
							
							if (container_name_to_be_sum_up == null)
								return null;
							
							// Children without the key add nothing; for example, stored values 2.5
							// and 4 give a total of 6.5.
							if (pt.Properties.Contains(container_name_to_be_sum_up))
							{
								double retnum = (double) this.metric.FromStoredData(pt[container_name_to_be_sum_up].ToString(), null);


								total += retnum;
							}
						}
					}
					MetricsManager mm2 = MetricsManagerHash.Instance.GetMetricsManager(modelObject);
					// The total is stored as text, replacing any earlier value under container_id.
					table[container_id] = total.ToString();
					mm2.SaveMetricsValues(modelObject, table );
				}
			}
			return null;
		}

		#endregion
	}
}
