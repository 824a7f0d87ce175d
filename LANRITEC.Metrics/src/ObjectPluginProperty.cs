/*
 * Extends PluginProperty with an override property id that is read from the "overridePropertyId"
 * attribute of its configuration element during construction. OverridePropertyId then returns that
 * value instead of the base class's null.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Metrics {
	/// <summary>
	/// ObjectPluginProperty represents a plugin defined property.
	/// </summary>
	public class ObjectPluginProperty : PluginProperty {
		private const string attOverridePropertyId = "overridePropertyId";
		private string overridePropertyId;
	
		public ObjectPluginProperty(IConfigurationElement configElement) : base(configElement) {	
			overridePropertyId = configElement.GetAttribute(attOverridePropertyId);
		}

		/// <summary>
		/// Adds nothing beyond the base initialisation.
		/// </summary>
		protected override void InitDelegate() {
			base.InitDelegate();
		}

		public override string OverridePropertyId {
			get {
				return overridePropertyId;
			}
		}
	
	}
}
