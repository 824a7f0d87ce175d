/*
 * Gathers, into a caller-supplied list that is only appended to, the diagrams reachable from a
 * model object. A diagram's pools are scanned for independent subprocesses that reference a
 * diagram, descending through swimlanes. A measure point yields only its direct diagram children.
 */
using System.Collections;

namespace LANRITEC.Analysis.Core.Actions
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

	/// <summary>
	/// Summary description for ActionsHelper.
	/// </summary>
	public class ActionsHelper
	{
		public static void DiagramChildren(BPD_Grouping grp, ArrayList list) //...in diag like: Pools/Subprocesses(one level only!) holds: Swimlanes
		{
			foreach (DictionaryEntry entry in grp.Children)
			{
				BPObject obj = entry.Value as BPObject;
				if (obj == null)
					continue;

				// Only swimlanes are searched recursively, through the grouping overload; no other
				// child is descended into.
				if (obj is BPD_Swimlane)
					ActionsHelper.DiagramChildren(obj as BPD_Grouping, list);

				if ( obj is BPD_SubProcess )
				{
					BPD_SubProcess bpd_sp = obj as BPD_SubProcess;
					// Embedded subprocesses, and independent ones whose DiagramRef is null, are
					// skipped.
					if (bpd_sp.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent && bpd_sp.DiagramRef != null)
						list.Add (bpd_sp);
				}
			}
		}

		public static void DiagramChildren(BPD_MeasurePoint mp, ArrayList list)
		{
			foreach (DictionaryEntry entry in mp.Children)
			{
				if ( entry.Value is BPD_Diagram)
					list.Add(entry.Value);
			}
		}

		public static void DiagramChildren(BPD_Diagram diag, ArrayList list) 
		{
			foreach (BPD_Grouping grp in diag.Pools)
			{
				if (grp == null)
					continue;

				// Groupings in Pools that are not BPD_Pool instances are ignored.
				if (grp is BPD_Pool)
					ActionsHelper.DiagramChildren(grp as BPD_Grouping, list);
			}
		}
	}
}
