/*
 * Computes the flow volume of a sequence or message flow from its source element and writes it, as
 * a string, into the flow's own property table under the FlowVolume key. The base volume depends
 * on the source type. A task or event uses its extern plus intern volume. A gateway uses its
 * already stored FlowVolume. A subprocess sums its end events' volumes, or without end events
 * takes the largest unconnected task volume. The base is scaled by the flow's Percent.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Metrics.Properties.Volume;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Editors.BPMN.FlatModel;




namespace LANRITEC.Metrics.Calculate
{
    /// <summary>
    /// Summury for VF class of calculating flow volume
    /// </summary>
    public class VF : WrappedOperations
    {
        public VF()
            : base()
        {

        }

        ///<summary>
        ///Summury for Execute(PropertyTable table)
        ///</summary>
        public override Object Execute(PropertyTable table)
        {
            // Each early exit returns null without touching the table, so a null table, a missing
            // owner or an owner that is not a flow leaves nothing written.
            if (null == table)
                return null;

            Object connection = table.Owner;
            if ((null == connection) || ((!(connection is BPD_SequenceFlow))
                && (!(connection is BPD_MessageFlow))))
                return null;

            // The connection's source, not its target, decides which branch computes the base
            // volume.
            Object obj = ((BPD_Connection)connection).Source;

            if( null == obj )
                return null;

            double volume;
            double percent;
            // Stored values are strings and are parsed back to double through each property type's
            // FromStoredData.
            MetricsManager metricManager = MetricsManagerHash.Instance.GetMetricsManager(obj);
            PropertyTable srctable = metricManager.GetPropertyTable(obj);

            if ((obj is BPD_Task) || (obj is BPD_Event))
            {
                // For example, extern 30, intern 20 and percent 40 give 50 * 40 / 100 = 20, stored
                // as "20".
                volume = (double)(new ExternVolume()).FromStoredData(srctable["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
                volume += (double)(new InternVolume()).FromStoredData(srctable["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);

                percent = (double)(new Percent()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
                table["LANRITEC.Metrics.Properties.Volume.FlowVolume"] = (volume * percent / 100).ToString();
            }
            else if (obj is BPD_Gateway)
            {
                // The gateway's FlowVolume is read from its own table, so that value must already
                // be stored before a flow leaving the gateway is calculated.
                volume = (double)(new ExternVolume()).FromStoredData(srctable["LANRITEC.Metrics.Properties.Volume.FlowVolume"].ToString(), null);
                percent = (double)(new Percent()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);

                table["LANRITEC.Metrics.Properties.Volume.FlowVolume"] = (volume * percent / 100).ToString();
            }
            else if (obj is BPD_SubProcess)
            {
                // Volume starts at zero, so a subprocess with neither end events nor qualifying
                // tasks yields a flow volume of 0.
                volume = 0;

                TypeFilterEnumerator endEvents =
                    new TypeFilterEnumerator(
                    new SubProcessChildrenEnumerator(obj as BPD_SubProcess),
                        typeof(BPD_EndEvent));
                MetricsManager manager = null;
                int count = 0;

                while (endEvents.MoveNext())
                {
                    BPD_EndEvent ev = endEvents.Current as BPD_EndEvent;
                    if (null == ev)
                        continue;
                    
                    ++count;

                    // The manager comes from the first end event found and is reused for every
                    // later one.
                    if (null == manager)
                        manager = MetricsManagerHash.Instance.GetMetricsManager(ev);

                    PropertyTable tab = manager.GetPropertyTable(ev);

                    double evVolume = (double)(new ExternVolume()).FromStoredData(tab["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
                    evVolume += (double)(new InternVolume()).FromStoredData(tab["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
                    volume += evVolume;
                }
                // Reset so that the task pass looks up its manager from its own first task.
                manager = null;

                // The task fallback runs only when the subprocess yielded no end events at all.
                if (count == 0)
                {
                    TypeFilterEnumerator tasks =
                        new TypeFilterEnumerator(
                            new SubProcessChildrenEnumerator(obj as BPD_SubProcess),
                            typeof(BPD_Task));

                    while (tasks.MoveNext())
                    {
                        BPD_Task tsk = tasks.Current as BPD_Task;
                        if (null == tsk)
                            continue;
                        
                        Type[] tps = { typeof(BPD_SequenceFlow), typeof(BPD_MessageFlow) };
                        MultiTypeFilterEnumerator connections =
                            new MultiTypeFilterEnumerator(
                                (BPD_Object)tsk, tps);

                        // Any task for which the enumerator yields a sequence or message flow is
                        // skipped, so only tasks without such flows contribute.
                        if (connections.MoveNext())
                            continue;

                        if (null == manager)
                            manager = MetricsManagerHash.Instance.GetMetricsManager(tsk);

                        PropertyTable tab = manager.GetPropertyTable(tsk);

                        double tskVolume = (double)(new ExternVolume()).FromStoredData(tab["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
                        tskVolume += (double)(new InternVolume()).FromStoredData(tab["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);

                        // Tasks contribute a maximum, not a sum: volumes 10 and 25 give 25.
                        if (tskVolume > volume)
                            volume = tskVolume;
                    }
                }

                percent = (double)(new Percent()).FromStoredData(table["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
                table["LANRITEC.Metrics.Properties.Volume.FlowVolume"] = (volume * percent / 100).ToString();
            }
            // The result lives only in the table; a source of any other type writes nothing.
            return null;
        }
    }
}
