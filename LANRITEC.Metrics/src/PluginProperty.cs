using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics {
	/// <summary>
	/// PluginProperty represents a plugin defined property.
	/// </summary>
	public class PluginProperty : MetricsProperty,IDisposable {
		private IPropertyDelegate propertyDelegate;
		private IConfigurationElement configElement;
		private ISelection selection;


		/// <summary>
		/// Starts with an empty selection so enablement and visibility are evaluated before any
		/// real selection arrives.
		/// </summary>
		public PluginProperty(IConfigurationElement configElement) : base(configElement) {
			this.configElement = configElement;
			
			SelectionChanged(this,new SelectionChangedEventArgs(new StructuredSelection()));
		}

		/// <summary>
		/// Throws a CoreException with error severity when the object does not implement
		/// IPropertyDelegate.
		/// </summary>
		protected virtual IPropertyDelegate ValidateDelegate(object obj) {
			if(!(obj is IPropertyDelegate))
				throw new CoreException(new Status(StatusSeverities.Error,"LANRITEC.Metrics",
					0, "Property must implement IPropertyDelegate",null));
			return obj as IPropertyDelegate;
		}

		/// <summary>
		/// initializes the property delegate
		/// </summary>
		protected virtual void InitDelegate() {
			// Requires the delegate to be set first; a null delegate throws here.
			propertyDelegate.Init(this);
		}

		/// <summary>
		/// The property delegate associated with this property.
		/// </summary>
		public IPropertyDelegate Delegate {
			get {
				return propertyDelegate;
			}
		}

		/// <summary>
		/// Deny creation of object if the plugin containing the property's extension
		/// point is not activated.
		/// </summary>
		protected virtual bool IsOkToCreateDelegate {
			// Reads the activation state of the plugin that declares this property's extension.
			get {
				IPluginDescriptor descriptor = configElement.Extension.PluginDescriptor;
				return descriptor.IsActivated;
			}
		}
		
		/// <summary>
		/// Determines whether this property is enabled for the current selection.
		/// </summary>
		protected virtual void RefreshEnablement() {
			if(enablement != null)
				Enabled = enablement.IsEnabledForSelection(selection);

			// The delegate is notified from both refresh methods, so each selection change reaches
			// it twice.
			if(propertyDelegate != null)
				propertyDelegate.SelectionChanged(this,selection);
		}


		/// <summary>
		/// Determines whether an object's property should be visible based
		/// on the users current selection.
		/// </summary>
		protected virtual void RefreshVisibility() {
			if(visibility != null)
				Visible = visibility.IsEnabledForSelection(selection);

			if(propertyDelegate != null)
				propertyDelegate.SelectionChanged(this,selection);
		}

		/// <summary>
		/// A null selection is replaced by the empty selection, so the refresh methods never see
		/// null.
		/// </summary>
		internal virtual void SelectionChanged(object sender,SelectionChangedEventArgs args) {
			selection = args.Selection;

			if(selection == null)
				selection = StructuredSelection.Empty;

			RefreshEnablement();
			RefreshVisibility();
		}

		/// <summary>
		/// The base class overrides no property.
		/// </summary>
		public virtual string OverridePropertyId {
			get {
				return null;
			}
		}

		public virtual void Dispose() {

		}
	}
}
