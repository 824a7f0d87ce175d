using LANRITEC.Core.Runtime.Jobs.Internal;

namespace LANRITEC.Core.Runtime.Jobs
{
	/// <summary>
	/// A unit of background work. <see cref="Schedule"/> hands it to the job manager, which runs
	/// <see cref="Run"/> on a worker thread; a status that is neither OK nor Cancel is logged.
	/// </summary>
	public abstract class Job : InternalJob
	{
		protected Job(string name) : base(name)
		{
		}

		/// <summary>
		/// Does the work; called on a worker thread.
		/// </summary>
		public abstract IStatus Run(IProgressMonitor monitor);

		/// <summary>
		/// Queues the job; a job that is already waiting or running is not queued again.
		/// </summary>
		public void Schedule()
		{
			JobManager.Instance.Schedule(this);
		}

		internal override IStatus RunJob(IProgressMonitor monitor)
		{
			return Run(monitor);
		}
	}
}
