/*
 * Builds view actions from "viewContribution" elements in two ways: for a view's own bars through
 * ReadActionExtension and the ViewActions point, or for a viewer's popup menu through
 * ReadViewerContributions and the PopupMenus point. Each contribution captures the selection
 * provider current at read time. A contribution may carry a visibility test, which is checked
 * against that provider's selection when it contributes.
 */
namespace LANRITEC.GUI.Internal.Registry
{
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.GUI.Plugin;
	using LANRITEC.GUI.Resources;
	
	class ViewActionBuilder:ContributionActionBuilder
	{
		public const string tagViewContribution = "viewContribution";		

		class ViewContribution : BasicContribution 
		{
			private ISelectionProvider selProvider;
			private ActionExpression visibilityTest;
		
			public ViewContribution(ISelectionProvider selProvider) 
			{
				this.selProvider = selProvider;
			}
		
			public void SetVisibilityTest(IConfigurationElement element) 
			{
				visibilityTest = new ActionExpression(element);
			}
		
			/// <summary>
			/// Without a visibility test everything is contributed. Otherwise structured selections
			/// use the structured overload of IsEnabledFor, and any other selection uses the plain
			/// one.
			/// </summary>
			public override void Contribute(IMenuManager menu, bool menuAppendIfMissing,
                IToolBarManager toolbar, bool toolAppendIfMissing) 
			{
				bool shouldContribute = true;
				if (visibilityTest != null) 
				{
					ISelection sel = selProvider.Selection;
					if (sel is IStructuredSelection) 
					{
						shouldContribute = visibilityTest.IsEnabledFor((IStructuredSelection) sel);
					} 
					else 
					{
						shouldContribute = visibilityTest.IsEnabledFor(sel);
					}
				}
				if (shouldContribute)
					base.Contribute(menu, menuAppendIfMissing, toolbar, toolAppendIfMissing);
			}			
		}

		private IView targetView;
		private ISelectionProvider selProvider;
		private IWorkbenchPart part;
		
        public ViewActionBuilder()
        {
		}

		protected override Action CreateAction(IConfigurationElement element) 
		{
			return new ViewPluginAction(element, targetView);
		}

		public bool IsEmpty 
		{
			get {
				// True both before any read and when a read produced no contributions.
				if (cache != null)
					return cache.Count == 0;
				return true;
			}
		}

		public void ReadActionExtension(IView view) 
		{
			targetView = view;
            ReadContributions(view.Site.Identifier, tagViewContribution, "ViewActions");
		}

		protected override BasicContribution CreateContribution() 
		{
			return new ViewContribution(selProvider);
		}


        public bool ReadViewerContributions(string id, ISelectionProvider prov, IWorkbenchPart part)
        {
            selProvider = prov;
            this.part = part;
            ReadContributions(id, tagViewContribution, "PopupMenus");
            // Reports whether the read produced a contribution cache at all.
            return cache != null;
        }
    }
}
