/*
 * Lazily created single instance that caches one MetricsManager per runtime type name, so all
 * objects of the same class share one manager.
 */
namespace LANRITEC.Metrics
{
	using System;
	using System.Collections;

	public class MetricsManagerHash
	{
		private static MetricsManagerHash instance = null; 

		private MetricsManagerHash()
		{
			htMetricsManager = new Hashtable();
		}

		public static MetricsManagerHash Instance
		{
			get { 
				if (instance == null) instance = new MetricsManagerHash();
				return instance; }
		}

		private Hashtable htMetricsManager = null;
		
		public MetricsManager GetMetricsManager(object newObject)
		{
			if (newObject == null) return null;
			string tClassname = newObject.GetType().ToString();
			MetricsManager tmpMM = null;

			if (htMetricsManager.Contains(tClassname))
			{
				tmpMM = (MetricsManager)htMetricsManager[tClassname];
			}
			else
			{
				// On first use for a type, the new manager gets a MetricsExtender for that type
				// name and fires an update for the requesting object before it is cached. A null
				// object returns null.
				tmpMM = new MetricsManager();
				MetricsExtender tmpExtend = new MetricsExtender(tClassname, tmpMM);
				tmpMM.Fire_UpdateMetrics(new LANRITEC.GUI.Viewers.StructuredSelection(newObject));
				htMetricsManager[tClassname] = tmpMM;
			}
			return tmpMM;
		}
	}
}
