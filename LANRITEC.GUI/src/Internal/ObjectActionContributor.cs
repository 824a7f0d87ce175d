/*
 * Contributes the actions and menus defined by one configuration element to context menus for
 * structured selections, building its contribution lazily. Every public entry point first calls
 * ReadConfigElement when it has not yet run; that method creates an ObjectContribution through the
 * overridden factory and walks the element's children. Visibility and filter children become tests
 * on that contribution, and all other children go to the base builder. ContributeObjectActions
 * skips any action whose identifier appears in the override list that
 * ContributeObjectActionIdOverrides fills.
 */
using System;
using System.Collections;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Internal 
{
	class ObjectActionContributor : ContributionActionBuilder, IObjectActionContributor
	{
		#region Fields
		private IConfigurationElement configElement;
		/// <summary>
		/// Becomes true once ReadConfigElement has run; until then contribution has not been built
		/// for this element, which is why each public method checks this flag first.
		/// </summary>
		private bool configRead = false;
		#endregion

		#region Constructor
		public ObjectActionContributor(IConfigurationElement configElement) : base()
		{
			this.configElement = configElement;
		}
		#endregion

		#region IObjectActionContributor implementation
		public bool IsApplicableTo(Object obj)
		{ 
			if( !configRead ) ReadConfigElement();

			// The cast holds because ReadConfigElement obtains contribution from
			// CreateContribution, which returns an ObjectContribution.
			return ((ObjectContribution)contribution).IsApplicableTo(obj); 
		}

		public bool ContributeObjectActions( IWorkbenchPart part, IMenuManager menu, ISelection sel, ArrayList actionIdOverrides) 
		{
			if( !configRead ) ReadConfigElement();

			if (contribution.actions == null)
				return false;

			// Only structured selections are handled; a null selection, or any other kind,
			// contributes nothing and returns false.
			if (sel == null || !( sel is IStructuredSelection ))
				return false;

			IStructuredSelection ssel = (IStructuredSelection) sel;

			foreach( PluginAction action in contribution.actions )
			{
				// An action is left out when another action names its identifier as an override;
				// for example, if the list holds "copy", an action whose Identifier is "copy" is
				// skipped. actionIdOverrides must not be null.
				if( actionIdOverrides.IndexOf( action.Identifier ) < 0 )
				{
					contribution.ContributeMenuAction(action, menu, true);
					// Once an object action has been added to the menu, it is given the active
					// part and a selection-changed event that carries the current structured
					// selection.
					if( action is ObjectPluginAction )
					{
						((ObjectPluginAction)action).SetActivePart(part);
						((ObjectPluginAction)action).SelectionChanged(this, new SelectionChangedEventArgs( ssel ));
					}
				}
			}

			// True means the contribution had actions and the selection was structured, even if
			// every action was skipped as overridden.
			return true;
		}

		public bool ContributeObjectMenus( IMenuManager menu, ISelection sel ) 
		{
			if( !configRead ) ReadConfigElement();

			// Same guards as for actions: with no menu definitions, or with a selection that is
			// not structured, nothing is added.
			if (contribution.menus == null)	return false;

			if (sel == null || !( sel is IStructuredSelection )) return false;

			// if we found explicit menu definitions, add them to the menu
			foreach( IConfigurationElement menuElement in contribution.menus )
			{			
				contribution.ContributeMenu( menuElement, menu, true );
			}
			return true;
		}

		/// <summary>
		/// Appends each non-null OverrideActionId from this contribution's actions; duplicates
		/// already in the list are not filtered.
		/// </summary>
		public void ContributeObjectActionIdOverrides(ArrayList actionIdOverrides) 
		{
			if( !configRead ) ReadConfigElement();

			if (contribution.actions != null) 
			{
				foreach( PluginAction action in contribution.actions )
				{
					String overrideId = action.OverrideActionId;

					if (overrideId != null) 
						actionIdOverrides.Add(overrideId);
				}
			}
		}

		/// <summary>
		/// Reads the config element's children
		/// </summary>
		private void ReadConfigElement()
		{
			// The contribution must exist before the children are read, because ReadElement stores
			// the visibility and filter tests on it.
			contribution = CreateContribution();
			ReadElementChildren( configElement );
			configRead = true;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Returns true for the visibility and filter tags handled here; every other tag is passed
		/// to the base builder.
		/// </summary>
		protected override bool ReadElement(IConfigurationElement element) 
		{
			String tag = element.Name;

			// filter handling
			if( tag.Equals(tagVisibility) )
			{
				((ObjectContribution)contribution).SetVisibilityTest(element);
				return true;
			}

			if( tag.Equals(tagFilter) )
			{
				((ObjectContribution)contribution).AddFilterTest(element);
				return true;
			}

			return base.ReadElement(element);
		}
		#endregion

		#region Protected classes

		/// <summary>
		/// Extends the basic contribution with object tests: repeated filter elements accumulate in
		/// one ObjectFilterTest, while a later visibility element replaces an earlier one.
		/// </summary>
		protected class ObjectContribution : BasicContribution
		{
			private ObjectFilterTest filterTest;
			private ActionExpression visibilityTest;

			public void AddFilterTest(IConfigurationElement element)
			{
				if (filterTest == null)
					filterTest = new ObjectFilterTest();
				filterTest.AddFilterElement(element);
			}
			
			public void SetVisibilityTest(IConfigurationElement element)
			{
				visibilityTest = new ActionExpression(element);
			}

			/// <summary>
			/// A visibility test takes precedence, and the filter is then ignored; with neither
			/// test, every object is applicable.
			/// </summary>
			public bool IsApplicableTo(Object obj)
			{
				if (visibilityTest != null)
					return visibilityTest.IsEnabledFor(obj); 
				else if (filterTest != null)
					return filterTest.Matches(obj);
				
				return true;
			}
		};

		#endregion

		/// <summary>
		/// Elements read by this contributor become ObjectPluginActions, which
		/// ContributeObjectActions then hands the part and the selection.
		/// </summary>
		protected override LANRITEC.GUI.Actions.Action CreateAction(IConfigurationElement element) 
		{
			return new ObjectPluginAction(element);
		}
		
		protected override ContributionActionBuilder.BasicContribution CreateContribution() 
		{
			return new ObjectContribution();
		}
	};
}
