using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event Handler for DF Controller Move
	/// </summary>
	public class DFControllerMoveEventHandler
	{
		/// <summary>
		/// Move notifications go to whichever controller is held when the event fires, and it can
		/// be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerMoveEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}   
    
		/// <summary>
		/// Basic HandleMoveEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleMoveEvent(BPMoveEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// Only the moved object reaches the controller, so any other move details in the event
			// are not forwarded.
			DFController.OnNotifyMove (theObject);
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
