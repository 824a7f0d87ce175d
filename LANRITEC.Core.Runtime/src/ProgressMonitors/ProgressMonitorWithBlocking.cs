using System;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// A progress monitor that can be blocked.
	/// </summary>
	public class ProgressMonitorWithBlocking : Runtime.ProgressMonitor, IProgressMonitorWithBlocking
	{
		/** Progress monitor blocked flag */
		protected bool isBlocked;

		/** Progress monitor blocked status */
		protected Runtime.IStatus blockedStatus;		

		/* Constructors  */
		public ProgressMonitorWithBlocking() : base()
		{
			// A new monitor starts unblocked, and a null status means none has been set.
			isBlocked     = false;
			blockedStatus = null;
		}

		/* Constructors  */
		public ProgressMonitorWithBlocking(String taskName, int totalWork) : this()
		{
			// this() runs first, so the defaults do not undo BeginTask.
			BeginTask(taskName, totalWork);
		}
		

		/* (non-Javadoc)
		 * @see Core.Runtime.IProgressMonitor.IsBlocked
		 */
		public virtual bool IsBlocked
		{
			// IsBlocked and BlockedStatus are set independently; changing one leaves the other as
			// it was.
			set 
			{
				isBlocked = value;
			}
			get
			{
				return isBlocked;
			}
		}


		/* (non-Javadoc)
		 * @see Core.Runtime.IProgressMonitor.BlockedStatus
		 */
		public virtual Runtime.IStatus BlockedStatus
		{
			set 
			{
				blockedStatus = value;			}
			get
			{
				return blockedStatus;
			}
		}
	}
}
