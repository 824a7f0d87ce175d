/*
 * Sums the wait time of the objects directly inside a container and saves the result as that
 * container's total wait time. Execute first picks where the children come from, then recomputes
 * the total of any nested container whose modified flag is set or missing by running a fresh
 * instance through ManagerOperations. Next it adds each child's own wait time, scaled by volume
 * when charged per unit, or else the child's saved total. A child's total must be saved before its
 * parent reads it, and the recursion ensures this for modified children.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Metrics.Properties.Time;
using LANRITEC.Metrics.Properties.Volume;

namespace LANRITEC.Metrics.Calculate
{
	/// <summary>
	/// Calculates the total wait time of process-like objects.
	/// </summary>
	public class Process_WTT : WrappedOperations 
	{
		public Process_WTT() 
		{		
		}

		/// <summary>
		/// Processes any of the "process-like" objects.  This means a pool, swimlane,
		/// sub-process, diagram or measure point that has other objects contained within it.
		/// </summary>
		/// <param name="table">A table containing objects and values.</param>
        public override object Execute(PropertyTable table)
        {
			// Only containers get a total; a null table or any other kind of owner leaves
			// everything untouched.
			if(table != null && table.Owner != null &&
			   (table.Owner is BPD_Pool || 
				table.Owner is BPD_Swimlane || 
				table.Owner is BPD_SubProcess ||
				table.Owner is BPD_Diagram ||
				table.Owner is BPD_MeasurePoint ))
			{
				TimeSpan totalWaitTime = new TimeSpan(0);
				IEnumerator enumerator = null;
				// An embedded sub-process holds its children itself, while any other sub-process
				// takes them from its referenced process or, failing that, its referenced diagram.
				if(table.Owner is BPD_SubProcess  &&
				   ((table.Owner  as BPD_SubProcess).SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded ))
				   enumerator =  (IEnumerator)BPObjectCollection.Synchronized ((table.Owner as BPD_Base).Children ).GetEnumerator();
				else if(table.Owner is BPD_SubProcess )
				{
					BPObject ownerReference = (table.Owner as BPD_SubProcess).ProcessRef;
					if(ownerReference == null)
						ownerReference = (table.Owner as BPD_SubProcess).DiagramRef;
					if(ownerReference != null)
					   enumerator =  (IEnumerator)BPObjectCollection.Synchronized (ownerReference.Children ).GetEnumerator();
				}
				else
				   enumerator = (IEnumerator)BPObjectCollection.Synchronized ((table.Owner as BPD_Base).Children ).GetEnumerator();

				// A sub-process with neither reference returns here without storing any total.
				if(enumerator == null)
				   return null;

				while(enumerator.MoveNext())
				{
					// Each entry of the synchronized collection is a DictionaryEntry whose Value
					// is the child object.
					BPObject child = ((DictionaryEntry)enumerator.Current).Value as BPObject;
					if(child != null && 
						(child is BPD_Pool  || 
						child is BPD_Swimlane || 
						child is BPD_SubProcess || 
						child is BPD_Task ||
						child is BPD_Diagram ||
		                child is BPD_MeasurePoint ||
						child is BPD_Event))
					{
						MetricsManager mgr = MetricsManagerHash.Instance.GetMetricsManager(child);
						PropertyTable  t = mgr.GetPropertyTable(child);
						t.Owner = child;

						if(child is BPD_Pool ||
							child is BPD_Swimlane ||
							child is BPD_SubProcess ||
							child is BPD_Diagram ||
		                     child is BPD_MeasurePoint )
						{
							BPD_Property modified = null;
							BPD_Base bpdBase = child as BPD_Base;
							if(bpdBase != null && bpdBase.Property.Contains("modified"))
							   modified = bpdBase.Property["modified"];                          
							// A missing flag counts as modified, while an unmodified container
							// keeps the total it already has saved.
							if(modified == null || (bool)modified.Value)
							{
								ManagerOperations ex =  new ManagerOperations();
								ex.Execute(t, new  Process_WTT());
							}
						}

						if(t.Properties.Contains("LANRITEC.Metrics.Properties.Time.WaitTime"))
						{
							TimeSpan ts = (TimeSpan)(new FormatedTime()).FromStoredData(t["LANRITEC.Metrics.Properties.Time.WaitTime"].ToString(), null);
							double volume = 1;
							// Example: a WaitTime of 10m with WaitPerUnit true, ExternVolume 2 and
							// InternVolume 1 gives volume 3, so 30m is added; with WaitPerUnit
							// false the volume stays 1.
							bool volumeDependent = (bool)(new WaitPerUnit()).FromStoredData(t["LANRITEC.Metrics.Properties.Time.WaitPerUnit"].ToString(), null);
							if(volumeDependent)
							{
								volume = (double)(new ExternVolume()).FromStoredData(t["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
								volume += (double)(new InternVolume()).FromStoredData(t["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
							}
							totalWaitTime += new TimeSpan((long)(ts.Ticks * volume) );
						}
						else
						{
							// A child without its own wait time contributes the total saved for
							// it, such as one just recomputed above.
							if(t.Properties.Contains("LANRITEC.Metrics.Properties.Time.TotalWaitTime"))
							{
								TimeSpan ts = (TimeSpan)(new FormatedTime()).FromStoredData(t["LANRITEC.Metrics.Properties.Time.TotalWaitTime"].ToString(), null);
								totalWaitTime += ts;
							}
						}                   
					}
				}
				// The sum is written as text such as "1h 30m": days fold into hours, fractions of
				// a second are dropped, and a zero sum becomes "0m".
				FormatedTime time = new FormatedTime();
				time.Value = totalWaitTime;
				MetricsManager mqr = MetricsManagerHash.Instance.GetMetricsManager(table.Owner);
				table["LANRITEC.Metrics.Properties.Time.TotalWaitTime"] = time.ToStoredData(null);
				mqr.SaveMetricsValues(table.Owner, table);
			}

			
			return null;
		}
	}
}
