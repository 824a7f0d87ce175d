using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// This is main interface for contribution&metrics helpers.
	/// The main functionality is to invoke properties contribution mechanizm
	/// </summary>

	public delegate void MetricsUpdateHandler (object sender, MetricsUpdateEventArgs args);	   

	/// <summary>
	/// A manager is also an item, so managers can be added to other managers.
	/// </summary>
	public interface IMetricsManager : IContributionPropertyManager, IContributionPropertyItem
	{		
		string Name { get; set; }
		IContributionPropertyItem FindUsingPath(string path);
		IMetricsManager FindMenuUsingPath(string path);
		PropertyTable GetPropertyTable(object selectionObject);
		string ExportPropertiesToXMLString(PropertyTable bag);
		/// <summary>
		/// Process_SumDouble calls this with the container after writing its rolled-up total into
		/// the table.
		/// </summary>
		void SaveMetricsValues(object selectionObject, PropertyTable bag);
		void UpdateAll(bool force);
		void ClearProperties(PropertyTable bag);
		void Fire_UpdateMetrics(ISelection selection);

		event MetricsUpdateHandler UpdateMetrics;
	}	
}
