using System;
using System.Windows.Forms;
using System.Resources;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Metrics.Properties;
using LANRITEC.Metrics.Calculate;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Contributes metric properties to the display when metrics are updated.
	/// </summary>
	public class MetricsExtender
	{
		private string metricId;
		private MetricsManager metricsManager;

		/// <summary>
		/// Constructor for the extender.
		/// </summary>
		/// <param name="id">
		/// The identifier specified for the metric, as provided in the configuration file
		/// for metric extensions.
		/// </param>
		/// <param name="metricsManager">
		/// The managing interface to which updates should be reported.
		/// </param>
		public MetricsExtender(string id, MetricsManager metricsManager)
		{
			metricId = id;
			this.metricsManager = metricsManager;
			// The extender stays subscribed to the manager; Dispose does not unsubscribe.
			this.metricsManager.UpdateMetrics += new MetricsUpdateHandler(Metrics_Update);
		}

		/// <summary>
		/// Identifier provided in the configuration file for the extension.
		/// </summary>
		public string MetricId
		{
			get
			{
				return metricId;
			}
		}

		/// <summary>
		/// Adds object's metric properties for use in the display. 
		/// </summary>
		private void AddObjectProperties(IMetricsManager mgr, ISelection selection)
		{
			if(selection != null)
			{
				// The result of the contribution is ignored; properties are only contributed when
				// there is a selection.
				if(ObjectPropertyContributorManager.Manager.ContributeObjectProperties(mgr, selection))
				{
					// no direct action
				}
			}
		}

		/// <summary>
		/// Simple method to demonstrate exercising the metrics manager.  Here we test to see if a property
		/// named "Additions" has been added to our collection.
		/// </summary>
		private void TestForAdditions()
		{
			// The result of the lookup has no effect.
			if((metricsManager.Find("Additions")) == null)
			{
				// Additions marker was not found
			}
		}
		#region IDisposable Members

		public void Dispose(){}
        private void Metrics_Update(object sender, MetricsUpdateEventArgs args)
        {
            // Called on every update of the manager, before the selection's properties are
            // contributed.
            TestForAdditions();
            AddObjectProperties(metricsManager, args.Selection);

        }
		#endregion
	}
}
