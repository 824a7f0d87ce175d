/*
 * Builds popup-menu contributions for one workbench part. ReadViewerContributions records the
 * selection provider and part, then reads "viewerContribution" elements from the "PopupMenus"
 * extension point. Each action becomes a view or editor plugin action subscribed to the provider's
 * SelectionChanged event. A contribution may carry a visibility test, which is checked against the
 * current selection each time it contributes. Dispose releases the action delegates and drops the
 * cache.
 */
using System;
using System.Collections;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

using LANRITEC.Core.Runtime.Registry;

using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Summary description for ViewerActionBuilder.
	/// </summary>
	internal class ViewerActionBuilder : ContributionActionBuilder, IDisposable
	{
		public const string tagViewerContribution = "viewerContribution";
		private IWorkbenchPart targetPart;
		private ISelectionProvider selProvider;
		
		public ViewerActionBuilder()
		{
		}
		
		public void Dispose()
		{
			if (cache != null)
			{
				foreach(BasicContribution cont in cache)
				{
					ArrayList actions = cont.actions;
					if (null != actions)
					{
						// Every action cached here was created by CreateAction as a PluginAction,
						// so the cast holds.
						foreach(PluginAction pa in actions)
						{
							if (null != pa.Delegate)
								pa.Delegate.Dispose();
						}
					}
				}
				cache = null;
			}
		}
		
		protected override Action CreateAction(IConfigurationElement element)
		{
			PluginAction action = null;
			// Any part that is not an IView, null included, produces an editor action.
			if (targetPart is IView)
				action = new ViewPluginAction(element, targetPart as IView);
			else
				action = new EditorPluginAction(element, targetPart as IEditor);
			
			
			if (selProvider != null)
			{
                // The subscription is made once, at creation, so the action tracks later selection
                // changes.
                selProvider.SelectionChanged += new SelectionChangedEventHandler(action.SelectionChanged);
			}
			return action;
		}
		
		protected override bool ReadElement(IConfigurationElement element)
		{
			
			string tagName = element.Name;
			if (tagName.Equals(tagVisibility))
			{
				((ViewerContribution)contribution).SetVisibilityTest(element);
				return true;
			}
			return base.ReadElement(element);
		}
		
		protected override BasicContribution CreateContribution()
		{
			return new ViewerContribution(selProvider);
		}
		
		public bool ReadViewerContributions(string id, ISelectionProvider prov, IWorkbenchPart part)
		{
			selProvider = prov;
			this.targetPart = part;
			ReadContributions(id, tagViewerContribution, "PopupMenus");
			// True only if at least one viewer contribution matched the id.
			return cache != null;
		}

		private class ViewerContribution : BasicContribution
		{
			private ISelectionProvider selProvider;
			private ActionExpression visibilityTest;
			
			public ViewerContribution(ISelectionProvider selProvider)
			{
				this.selProvider = selProvider;
			}
			
			public void SetVisibilityTest(IConfigurationElement element)
			{
				visibilityTest = new ActionExpression(element);
			}
			
			public override void Contribute(IMenuManager menu, bool menuAppendIfMissing, IToolBarManager toolbar, bool toolAppendIfMissing)
			{
				bool visible = true;
				if (visibilityTest != null)
				{
					ISelection selection = selProvider.Selection;
					// A structured selection goes to the IStructuredSelection overload. Any other
					// selection uses the general one.
					if (selection is IStructuredSelection)
					{
						visible = visibilityTest.IsEnabledFor(selection as IStructuredSelection);
					}
					else
					{
						visible = visibilityTest.IsEnabledFor(selection);
					}
				}
				
				// When the test fails, neither menus nor actions from this contribution are added.
				if (visible)
					base.Contribute(menu, menuAppendIfMissing, toolbar, toolAppendIfMissing);
			}
		}
	}
}
