using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event handler for DF Controller Delete
	/// </summary>
	public class DFControllerDeleteEventHandler
	{
		/// <summary>
		/// Delete notifications go to whichever controller is held when the event fires, and it can
		/// be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerDeleteEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}           
    
		/// <summary>
		/// Basic HandledDeleteEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleDeleteEvent(BPDeletionEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// Throws NullReferenceException when no controller is set. Only the deleted object is
			// passed on from the deletion event.
			DFController.OnNotifyDelete (theObject);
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
