using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event Handler for DF Controller Animate
	/// </summary>
	public class DFControllerAnimateEventHandler
	{
		/// <summary>
		/// Animation notifications go to whichever controller is held when the event fires, and it
		/// can be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerAnimateEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}                
		
		/// <summary>
		/// Basic HandleAnimateEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleAnimateEvent(BPEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// Throws NullReferenceException when no controller is set. Only the object to animate
			// is passed on from the event.
			DFController.OnNotifyAnimate (theObject);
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
