using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event Handler for DF Controller Project
	/// </summary>
	public class DFControllerProjectEventHandler
	{
		/// <summary>
		/// Project notifications go to whichever controller is held when the event fires, and it
		/// can be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerProjectEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}                
		
		/// <summary>
		/// Basic HandleProjectEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleProjectEvent(BPProjectEventArgs e)
		{      
			// The event code is cast to int because the controller takes a plain integer. Unlike
			// the other handlers, no object is passed here.
			DFController.OnNotifyProject (e.Model, (int) e.Code);
		}
		
		/// <summary>
		/// Accessor to set and get the current DFcontroller
		/// </summary>
		public DFControllerBase DFController
		{
			get 
			{
				return fDFController;
			}
			set 
			{
				fDFController = value;
			}
		}
	}
}
