/*
 * Declares a disposable helper that is initialized with a metrics property and told of selection
 * changes.
 */
using System;

using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	public interface IPropertyDelegate : IDisposable
	{
		void SelectionChanged(IMetricsProperty metricsProperty, ISelection selection);
		void Init(IMetricsProperty metricsProperty);
	}
}
