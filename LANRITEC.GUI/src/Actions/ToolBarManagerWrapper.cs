/*
 * Wraps a toolbar manager and hands each Update call straight to that parent, so refreshing the
 * wrapper refreshes the shared toolbar.
 */
namespace LANRITEC.GUI.Actions		
{
	public class ToolBarManagerWrapper : ContributionManagerWrapper, IToolBarManager
	{
		public ToolBarManagerWrapper (IToolBarManager manager) : base (manager) {}

		protected IToolBarManager ParentToolBarManager 
		{
			get { return (IToolBarManager)Parent; }
		}
			
		public override void Update(bool force) 
		{
			ParentToolBarManager.Update (force);
		}

	}
}
