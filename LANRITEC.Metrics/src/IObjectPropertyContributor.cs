/*
 * Defines contributors that test whether they apply to an object, then add properties, metrics and
 * property-id overrides for a selection.
 */
using System.Collections;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	public interface IObjectPropertyContributor
	{
		bool IsApplicableTo(object obj);
		bool ContributeObjectProperties(IMetricsManager metricsManager, ISelection sel, ArrayList propertyIdOverrides);
		bool ContributeObjectMetrics(IMetricsManager menu, ISelection sel);
		void ContributeObjectPropertyIdOverrides(ArrayList propertyIdOverrides);
	}
}
