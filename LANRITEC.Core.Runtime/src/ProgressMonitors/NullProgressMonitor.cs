using System.Runtime.CompilerServices;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// A progress monitor that does nothing.  It is usually
	/// sufficient to subclass this monitor to monitor progress
	/// in an operation.
	/// </summary>
	public class NullProgressMonitor:IProgressMonitor
	{
		/// <summary>
		/// Only the cancellation and completion flags are kept; subclasses can read and set them
		/// directly.
		/// </summary>
		protected bool isCancelled;
		protected bool isDone;

		/// <summary>
		/// Constructor.
		/// </summary>
		public NullProgressMonitor()
		{
			isCancelled = false;
			isDone = false;
		}


		/*
		 * Accessor and modifier methods
		 */
		/// <summary>
		/// IsCancelled attribute accessor.
		/// </summary>
		public bool IsCancelled
		{
			get
			{
				return isCancelled;
			}
			set
			{
				isCancelled = value;
			}
		}

		/// <summary>
		/// IsDone attribute accessor.
		/// </summary>
		public bool IsDone
		{
			get
			{
				return isDone;
			}
			set
			{
				isDone = value;
			}
		}

		/// <summary>
		/// TaskName attribute accessor.
		/// </summary>
		public string TaskName
		{
			get
			{
				// Setters discard the value, so reads always return an empty string.
				return string.Empty;
			}

			set{}
		}

		/// <summary>
		/// SubTaskName attribute accessor.
		/// </summary>
		public string SubTaskName
		{
			get
			{
				return string.Empty;
			}

			set{}
		}

		/// <summary>
		/// TotalWork attribute accessor.
		/// </summary>
		public int TotalWork
		{
			get
			{
				// Always -1. Neither the setter nor BeginTask changes it.
				return -1;
			}

			set{}
		}

		/// <summary>
		/// Worked attribute accessor.
		/// </summary>
		public int Worked
		{
			get
			{
				return 0;
			}

			set{}
		}

		/// <summary>
		/// Implementation of IProgressMonitor::BeginTask.  Does nothing.
		/// </summary>
		public void BeginTask(string taskName, int totalWork)
		{
			// do nothing
		}

		/// <summary>
		/// Implementation of IProgressMonitor::AddWorked.  Does nothing.
		/// </summary>
		public void AddWorked(int work)
		{
			// do nothing
		}
	} // class NullProgressMonitor

}
