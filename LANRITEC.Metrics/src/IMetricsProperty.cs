using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
	public interface IMetricsProperty
	{		      
		event Core.Runtime.PropertyChangedHandler PropertyChanged;

		bool Enabled {get;set;}
		bool Visible {get; set;}		
		/// <summary>
		/// The unique identifier for this instance</summary>
		/// <returns>
		/// a string </returns>
		string Identifier	{ get; set; }
		
		string Name {get; set;}

		string Description {get;}

		/// <summary>
		/// Here the default is a string, unlike the object-typed Default of IMetrics.
		/// </summary>
		string Default	{ get; }

		WrappedMetrics Metrics { get;}
	}
}
