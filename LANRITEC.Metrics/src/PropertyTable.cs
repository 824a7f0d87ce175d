using System;
using System.Collections;

namespace LANRITEC.Metrics
{
	public class PropertyTable : PropertyBag {
		private Hashtable propValues = null;
		private object owner = null;
		private object previousValue = null;

		public PropertyTable() {
			propValues = new Hashtable();
		}
		
		/// <summary>
		/// The object (model element, workspace node, department or role) whose metrics the
		/// table holds.
		/// </summary>
		public object Owner {
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// The value the last set through the grid replaced; the inspector puts it back when it
		/// refuses an edit (Mono's PropertyGrid hands the new value as OldValue).
		/// </summary>
		public object PreviousValue {
			get { return previousValue; }
		}

		public object this[string key] {
			get {
				return propValues[key];
			}
			set {
				propValues[key] = value;
			}
		}

		/// <summary>
		/// Double-typed properties are shown rounded to at most two decimals in the current
		/// culture, e.g. 3.14159 shows as 3.14; other types pass through unchanged.
		/// </summary>
		protected override void OnGetValue(PropertySpecEventArgs e) {
			if(e.Property.TypeName.StartsWith(typeof(double).FullName))
				e.Value = Convert.ToDouble(propValues[e.Property.Identifier]).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture);
			else	
				e.Value = propValues[e.Property.Identifier];
			base.OnGetValue(e);
		}
		
		protected override void OnSetValue(PropertySpecEventArgs e) {
			previousValue = propValues[e.Property.Identifier];
			propValues[e.Property.Identifier] = e.Value;
			base.OnSetValue(e);
		}
	}
}
