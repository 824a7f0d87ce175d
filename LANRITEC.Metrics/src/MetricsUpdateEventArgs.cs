/*
 * Event data that carries the metrics manager and the selection an update refers to. Both are set
 * once in the constructor and are read-only afterwards.
 */
namespace LANRITEC.Metrics
{
	using System;
	using LANRITEC.GUI.Viewers;

	public class MetricsUpdateEventArgs : EventArgs
	{
		private IMetricsManager metricsManager;

		private ISelection  selection;

		public MetricsUpdateEventArgs(IMetricsManager metricsManager, ISelection  selection)
		{
			this.metricsManager = metricsManager;
			this.selection = selection;
		}

		public IMetricsManager MetricsManager
		{
			get { return metricsManager; }
		}

		public ISelection Selection
		{
			get { return selection; }
		}
	}
}
