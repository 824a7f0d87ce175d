using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Metrics;
using xpdl = LANRITEC.XPDL.WfMC.Liquid.xpdl;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Writes the metrics of exported objects (through the metrics plug-in's manager of the object's
	/// type) into their XPDL activities, when the Metrics preference is set.
	/// </summary>
	public class MetricsHelper
	{
		/// <summary>
		/// The activities given metrics in this run; an activity may be handed in more than once.
		/// </summary>
		private static Hashtable done = new Hashtable();

		public MetricsHelper()
		{
		}

		/// <summary>
		/// Starts a new export run.
		/// </summary>
		public static void Reset()
		{
			done.Clear();
		}

		/// <summary>
		/// Adds an extended attribute named after the metrics plug-in to the activity, whose value is
		/// the object's metric values as the metrics manager stores them.
		/// </summary>
		public static void MetricsOf(BPD_Base o, xpdl.Activity act)
		{
			if (!Preferences.UseMetrics || o == null || done.ContainsKey(act))
				return;
			done.Add(act, o);
			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(o);
			PropertyTable table = manager.GetPropertyTable(o);
			if (act.ExtendedAttributes == null)
				act.ExtendedAttributes = new xpdl.ExtendedAttributes();
			xpdl.ExtendedAttribute ea = act.ExtendedAttributes.ExtendedAttribute.Add();
			ea.Name = MetricsPlugin.Identifier;
			ea.Value = manager.ExportPropertiesToXMLString(table);
		}
	}
}
