using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller;
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
	/// <summary>
	/// Event handler for DF Controller Iteration
	/// </summary>
	public class DFControllerIterationEventHandler
	{
		/// <summary>
		/// Iteration notifications go to whichever controller is held when the event fires, and it
		/// can be swapped through DFController.
		/// </summary>
		private DFControllerBase fDFController = null; 

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public DFControllerIterationEventHandler (DFControllerBase theController)
		{
			fDFController = theController;
		}                
		
		/// <summary>
		/// Basic HandleIterateEvent
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleIterateEvent(BPWalkEventArgs e)
		{            
			BPObject theObject = e.BPObj;
			// Called once per object walked. Throws NullReferenceException when no controller is
			// set, and only the object itself is passed on.
			DFController.OnNotifyIterate(theObject);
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
