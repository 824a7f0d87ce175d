using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Summary description for Inspector PropertyItem.
	/// </summary>
	public class PropertyItem : ContributionPropertyItem
	{
		protected IMetricsProperty metricsProperty = null;

		//
		// Duplicate the Workbench.Manager.CommandItem methods.
		//
		public PropertyItem(string identifier) : base()
		{
			// Items built from an identifier alone have no wrapped property, so they report
			// disabled and hidden.
			Identifier = identifier;
		}
		
		public PropertyItem(IMetricsProperty p_metricsProperty) : base()
		{
			// A null property is rejected here because the getters below would fall back to base
			// state and hide the item.
			if (p_metricsProperty == null)
				throw new CoreException(new Status(StatusSeverities.ERROR,
					"LANRITEC.Metrics", 0,
					"Atempting to create an PropertyItem with a null IMetricsProperty argument.", null));
                    
			metricsProperty = p_metricsProperty;
		}
		
		/// <summary>
		/// Unique identifier for this item.
		/// </summary>
		public override string Identifier
		{
			get
			{
				// A wrapped property's identifier overrides any identifier set on the base.
				if (metricsProperty != null)
				return metricsProperty.Identifier;
				return base.Identifier;
			}
		}

		/// <summary>
		/// Update any state information.
		/// </summary>
		public override void Update()
		{
			return;
		}

		// Any disposal operations
		private void CommandItemDisposed(object sender, EventArgs e)
		{	
		}

		private void PropertyPropertyChanged(object sender, PropertyChangedArgs pca)
		{
			// Check for no corresponding property.
			if (metricsProperty == null)
				return;

			Update();

		}
		/// <summary>
		/// Gets/Sets the enabled status.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled is read from the wrapped property; the setter writes base state that
				// this getter never returns.
				return ((metricsProperty != null) && (metricsProperty.Enabled));
			}
			set
			{
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Gets/Sets the visibility status.
		/// </summary>
		public override bool Visible
		{
			get
			{
				// Visibility follows the wrapped property in the same way, ignoring values set
				// through the setter.
				return ((metricsProperty != null) && (metricsProperty.Visible));
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// This item's parent overrides dictate if the property
		/// itself can be enabled.
		/// </summary>
		protected virtual bool IsEnabledAllowed
		{
			get
			{
				if (Parent == null)
					return true;

				// Only an explicit Disabled override blocks enabling; any other override state
				// allows it.
				return !(Parent.Overrides.GetEnabledState(this) == OverridesEnableState.Disabled);
			}
		}
		
		public virtual IMetricsProperty WrappedProperty
		{
			get
			{
				return metricsProperty;
			}
		}
	}
}
