/*
 * Describes one metrics property read from a plugin configuration element, keeping its identity,
 * description, default value, type and menu placement. The configuration constructor checks the
 * required attributes, parses the rest, and keeps the plugin descriptor that the Metrics getter
 * later uses to create the implementing object by class name. Changes to the Enabled and Visible
 * flags are reported to PropertyChanged listeners through FirePropertyChanged.
 */
namespace LANRITEC.Metrics {
	using System;
	using System.ComponentModel;
	using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI;
	using LANRITEC.GUI.Editors;
	using LANRITEC.GUI.Actions;

	public abstract class MetricsProperty : IMetricsProperty {

        public const string ENABLED     = "Enabled";
		public const string VISIBLE     = "Visible";
		public const string TYPE        = "Type";

		public event PropertyChangedHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when a handler is attached; the Enabled and Visible setters call
		/// it only after the stored value has really changed, passing the old and new values.
		/// </summary>
		protected void FirePropertyChanged(string name, object oldValue, object newValue) {
			if ( PropertyChanged != null ) PropertyChanged(this, new PropertyChangedArgs(name, oldValue, newValue));
		}

		public static string trueValue = "true";

		public const string attId        = "id";
		public const string attName      = "name";
		public const string attType      = "type";
		public const string attDefault   = "default";
		public const string attDescription = "description";
		public const string attClass     = "class";
		public const string attGroup     = "group";

		public const string attEnabled   = "enabled";

		protected string     identifier       = null;
		protected string     name             = null;
		protected string     className        = null;
		protected string     description      = null;
		protected bool       enabled          = true;
		protected bool       visible          = true;
		protected string     menuPath         = null;
		protected string     menuGroup        = null;

		protected Type       type             = null;

		protected IPluginDescriptor plgDescriptor = null;

		protected string     defaultValue     = null;

		protected SelectionEnabler  enablement   = null;
		protected SelectionEnabler  visibility   = null;

		public MetricsProperty() {
		}

		/// <summary>
		/// Identifier, name and class are required: an attribute that is null or empty throws a
		/// CoreException whose message carries the identifier read so far. The others are optional
		/// and stay null when absent.
		/// </summary>
		public MetricsProperty(IConfigurationElement configElement) {
			plgDescriptor       = configElement.Extension.PluginDescriptor;
			identifier   = configElement.GetAttribute(attId);
			if ( identifier == null || identifier == String.Empty )
				throw new CoreException(new Status(StatusSeverities.ERROR, "LANRITEC.Metrics", 0, "Invalid extension (missing identifier): " + identifier, null));
			name         = configElement.GetAttribute(attName);
			if ( name == null || name == String.Empty )
				throw new CoreException(new Status(StatusSeverities.ERROR, "LANRITEC.Metrics", 0, "Invalid extension (missing name): " + identifier, null));
			className    = configElement.GetAttribute(attClass);
			if ( className == null || className == String.Empty )
				throw new CoreException(new Status(StatusSeverities.ERROR, "LANRITEC.Metrics", 0, "Invalid extension (missing className): " + identifier, null));
			description  = configElement.GetAttribute(attDescription);
			defaultValue = configElement.GetAttribute(attDefault);
			string  enabledAttr = configElement.GetAttribute(attEnabled);
			// Convert.ToBoolean accepts "true" or "false" in any letter case and throws
			// FormatException for other text, which would end construction here.
			if ( enabledAttr != null ) enabled = Convert.ToBoolean(enabledAttr);
			string typeName = configElement.GetAttribute(attType);
			// A missing or unresolvable type name leaves the type null; Type.GetType returns null
			// for an unresolvable one.
			type = (typeName != null) ? Type.GetType(typeName) : null;
			string group = configElement.GetAttribute(attGroup);
			string gr   = null;
			// The group is split at its last slash: "a/b/c" gives menu path "a/b" and menu group
			// "c", while "x" with no slash gives a null path and group "x".
			if ( group != null ) {
				int pos = group.LastIndexOf("/");
				if ( pos != -1 ) {
					gr    = group.Substring(pos+1);
					group = group.Substring(0, pos);
				}
				else {
					gr    = group;
					group = null;
				}
			}
			if ( group != null && gr == null ) gr = "Additions";
			menuPath  = group;
			menuGroup = gr;
		}

		/// <summary>
		/// No plugin descriptor is set on this path, so Metrics returns null for objects built this
		/// way.
		/// </summary>
		public MetricsProperty(string strClassName) {
			className = strClassName;
		}

		internal string ClassName {
			get { return className; }
			set { className = value; }
		}

		internal string MenuPath {
			get { return menuPath; }
		}

		internal string MenuGroup {
			get { return menuGroup; }
		}

		public virtual string Identifier {
			get { return identifier; }
			set { identifier = value; }
		}

		public virtual string Name {
			get { return name; }
			set { name = value; }
		}

		public virtual string Description {
			get { return description; }
		}

		public virtual string Default {
			get { return defaultValue; }
		}

		public virtual bool Enabled {
			get { return enabled; }
			set {
				// Comparing first means assigning the current value again raises no event.
				if ( enabled != value ) {
					bool oldValue = enabled;
					enabled = value;
					FirePropertyChanged(ENABLED, oldValue, value);
				}
			}
		}

		public virtual bool Visible {
			get { return visible; }
			set {
				if ( visible != value ) {
					bool oldValue = visible;
					visible = value;
					FirePropertyChanged(VISIBLE, oldValue, value);
				}
			}
		}

		public virtual WrappedMetrics Metrics {
			// Every read calls CreateObject again. The cast throws InvalidCastException if the
			// created object is not a WrappedMetrics.
			get { return (plgDescriptor != null) ? (WrappedMetrics) plgDescriptor.Plugin.CreateObject(className) : null; }
		}
	}
}
