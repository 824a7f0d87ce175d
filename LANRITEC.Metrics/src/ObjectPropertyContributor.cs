using System;
using System.Collections;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// ObjectPropertyContributor accumulates property information about its
	/// configElement and will create a ObjectContribution class that will
	/// perform the dispatching functions necessary for loading and contributing
	/// information into the Workspace.
	/// </summary>
	internal class ObjectPropertyContributor : ContributionPropertyBuilder, IObjectPropertyContributor
	{
		private IConfigurationElement configElement;
		
		// Contribution Configured Flag
		bool configRead = false;

		public ObjectPropertyContributor(IConfigurationElement configElement)
		{
			this.configElement = configElement;
		}

		public bool IsApplicableTo(object obj)
		{
			// Configuration is read lazily on first use by any public entry, so contribution is
			// null until one of them runs.
			if (!configRead)
				ReadConfigElement();
			return (contribution as ObjectContribution).IsApplicableTo(obj);
		}

		public bool ContributeObjectProperties(IMetricsManager metricsManager, ISelection sel, ArrayList propertyIdOverrides)
		{
			// If necessary then contribute the object that we 
			// represent.
			if (!configRead)
				ReadConfigElement();

			// Make sure we have something to contribute...
			if (contribution.properties == null)
				return false;

			// Check for a valid selection of the correct type.
			if (sel == null || !(sel is IStructuredSelection))
				return false;

			IStructuredSelection selection = sel as IStructuredSelection;

			foreach (PluginProperty p in contribution.properties)
			{
				// Properties another contributor has overridden are skipped; a null override list
				// throws here.
				if (propertyIdOverrides.IndexOf(p.Identifier) < 0)
				{
					contribution.ContributeMenuProperty(p, metricsManager);
					if(p is ObjectPluginProperty)
					{
						ObjectPluginProperty objProperty = p as ObjectPluginProperty;
						// Object properties are handed the current selection right after being
						// contributed so their values reflect it.
						objProperty.SelectionChanged(this, new SelectionChangedEventArgs(selection));
					}
				}
			}
			
			return true;
		}

		public bool ContributeObjectMetrics(IMetricsManager metricsManager, ISelection sel)
		{
			// If necessary then contribute the object that we 
			// represent.
			if (!configRead)
				ReadConfigElement();

			// Make sure we have something to contribute...
			if (contribution.properties == null)
				return false;
			
			// Check for a valid selection of the correct type.
			if (sel == null || !(sel is IStructuredSelection))
				return false;
			
			// ArrayList of valid metrics get popped into the metrics manager.
			foreach (IConfigurationElement e in contribution.categories)
			{
				contribution.ContributeMetrics(e, metricsManager);
			}
			return true;
		}
		
		public void ContributeObjectPropertyIdOverrides(ArrayList propertyIdOverrides)
		{
			// If necessary then contribute the object that we 
			// represent.
			if (!configRead)
				ReadConfigElement();
			
			// Nothing to do if we have no properties.
			if (contribution.properties != null)
			{
				foreach (PluginProperty p in contribution.properties)
				{
					string overrideId = p.OverridePropertyId;
					// Only properties that name an override add ids; the list may collect
					// duplicates.
					if (overrideId != null)
						propertyIdOverrides.Add(overrideId);
				}
			}
		}

		private void ReadConfigElement()
		{
			// A fresh contribution replaces any earlier one before the children are read into it.
			contribution = CreateContribution(); 
            
			ReadElementChildren(configElement);
			
			configRead = true;            
		}

		/// <summary>
		/// Reads the visibility element; any other element is left
		/// to the base builder.
		/// </summary>
		protected override bool ReadElement(IConfigurationElement element)
		{
			String tag = element.Name;
            
			// The visibility element sets the applicability test; without one, the contribution
			// applies to every object.
			if (tag.Equals(tagVisibility))
			{
				((ObjectContribution) contribution).SetVisibilityTest(element);
				return true;
			}
			else return base.ReadElement(element);
		}

		/// <summary>
		/// Creates the property for the element.
		/// </summary>
		protected override MetricsProperty CreateProperty(IConfigurationElement element)
		{
			return new ObjectPluginProperty(element);
		}
		
		protected override ContributionPropertyBuilder.BasicContribution CreateContribution()
		{
			return new ObjectContribution();
		}

		/// <summary>
		/// The local class acts as a struct through which we can access the
		/// visibility test as part of the contribution information.
		/// </summary>
		protected class ObjectContribution : ContributionPropertyBuilder.BasicContribution
		{
			private ActionExpression visibilityTest;

			public void SetVisibilityTest(IConfigurationElement element)
			{
				visibilityTest = new ActionExpression(element);
			}
            
			public bool IsApplicableTo(object obj)
			{
				if (visibilityTest != null)
					return visibilityTest.IsEnabledFor(obj);
				return true;
			}
		}
	}
}
