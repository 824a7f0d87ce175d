using LANRITEC.Core.Runtime.Jobs.Internal;

namespace LANRITEC.Core.Runtime.Jobs
{
	/// <summary>
	/// A unit of background work. <see cref="Schedule"/> hands it to the job manager, which runs
	/// <see cref="Run"/> on a worker thread; a status that is neither OK nor Cancel is logged.
	/// </summary>
	public abstract class Job : InternalJob
	{
		/// <summary>Priority of short interactive work.</summary>
		public const int Interactive = 10;
		/// <summary>Priority of short work.</summary>
		public const int Short = 20;
		/// <summary>Priority of long work (the default).</summary>
		public const int Long = 30;
		/// <summary>Priority of build work.</summary>
		public const int Build = 40;
		/// <summary>Priority of decoration work.</summary>
		public const int Decorate = 50;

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
