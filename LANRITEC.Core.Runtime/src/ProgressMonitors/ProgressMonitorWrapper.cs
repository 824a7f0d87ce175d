using System.Diagnostics;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// This class can be used to wrap an IProgressMonitor.  All methods in the
	/// class call through to the corresponding method in the wrapped IProgressMonitor.
	/// Sub-classes can override methods in order to extend the functionality in a
	/// systematic way, especially when used with a composite pattern.
	/// </summary>
	public abstract class ProgressMonitorWrapper : IProgressMonitorWithBlocking
	{
		protected IProgressMonitor wrappedMonitor;

		/// <summary>
		/// Creates a new progress monitor wrapper.
		/// </summary>
		/// <param name="wrappedMonitor">
		/// the progress monitor to be wrapped by this object.
		/// </param>
		protected
		ProgressMonitorWrapper (IProgressMonitor wrappedMonitor)
		{
			// The assertion runs only in debug builds. In a release build a null monitor is stored
			// anyway, and the first pass-through call throws NullReferenceException.
			Debug.Assert(wrappedMonitor != null, "ProgressMonitorWrapper instantiated with a null monitor.");
			this.wrappedMonitor = wrappedMonitor;
		}

		/// <summary>
		/// Returns the wrapped IProgressMonitor.
		/// </summary>
		public virtual IProgressMonitor
		WrappedProgressMonitor {
			get
			{
				return wrappedMonitor;
			}
		}

		public virtual bool
		IsCancelled {
			get
			{
				return wrappedMonitor.IsCancelled;
			}
			set
			{
				wrappedMonitor.IsCancelled = value;
			}
		}

		public virtual bool
			IsDone {
			get
			{
				return wrappedMonitor.IsDone;
			}
			set
			{
				wrappedMonitor.IsDone = value;
			}
		}

		public virtual string
		TaskName {
			get
			{
				return wrappedMonitor.TaskName;
			}
			set
			{
				wrappedMonitor.TaskName = value;
			}
		}

		public virtual string
		SubTaskName {
			get
			{
				return wrappedMonitor.SubTaskName;
			}
			set
			{
				wrappedMonitor.SubTaskName = value;
			}
		}

		public virtual int
		TotalWork {
			get
			{
				return wrappedMonitor.TotalWork;
			}
			set
			{
				wrappedMonitor.TotalWork = value;
			}
		}

		public virtual int
		Worked {
			get
			{
				return wrappedMonitor.Worked;
			}
			set
			{
				wrappedMonitor.Worked = value;
			}
		}

		public virtual void
		BeginTask
		(string taskName, int totalWork)
		{
			wrappedMonitor.BeginTask(taskName, totalWork);
		}

		public virtual void
		AddWorked
		(int work)
		{
			wrappedMonitor.AddWorked(work);
		}

		public virtual bool
		IsBlocked {
			get
			{
				// The wrapped monitor may implement only IProgressMonitor. In that case reads
				// report not blocked and a null status, and writes are dropped without error.
				IProgressMonitorWithBlocking progressMonitorWithBlocking = wrappedMonitor as IProgressMonitorWithBlocking;
				return progressMonitorWithBlocking != null ? progressMonitorWithBlocking.IsBlocked : false;
			}
			set
			{
				IProgressMonitorWithBlocking progressMonitorWithBlocking = wrappedMonitor as IProgressMonitorWithBlocking;
				if (progressMonitorWithBlocking != null)
					progressMonitorWithBlocking.IsBlocked = value;
			}
		}

		public virtual IStatus
		BlockedStatus {
			get
			{
				IProgressMonitorWithBlocking progressMonitorWithBlocking = wrappedMonitor as IProgressMonitorWithBlocking;
				return progressMonitorWithBlocking != null ? progressMonitorWithBlocking.BlockedStatus : null;
			}
			set
			{
				IProgressMonitorWithBlocking progressMonitorWithBlocking = wrappedMonitor as IProgressMonitorWithBlocking;
				if (progressMonitorWithBlocking != null)
					progressMonitorWithBlocking.BlockedStatus = value;
			}
		}
	}
}
