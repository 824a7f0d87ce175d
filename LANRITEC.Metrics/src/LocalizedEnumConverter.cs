using System;
using System.Resources;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Runtime.Globalization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Metrics{
	/// <summary>
	/// Enum converter that takes display names from the plugin's message resources.
	/// </summary>
	internal class LocalizedEnumConverter : ResourceEnumConverter{
		
		// Methods
		public LocalizedEnumConverter( Type type ) : base
			( type, MetricsPlugin.Message ){
		} // LocalizedEnumConverter(Type)
		
	} /// End of class LocalizedEnumConverter
} /// End of namespace LANRITEC.Metrics
