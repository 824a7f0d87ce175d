using System.Threading;

namespace LANRITEC.Core.Runtime.Jobs.Internal
{
	/// <summary>
	/// The state the job manager keeps of a job: name, priority, state and the monitor of the
	/// current run.
	/// </summary>
	public abstract class InternalJob
	{
		/// <summary>Not scheduled.</summary>
		public const int None = 0;
		/// <summary>Scheduled but put to sleep.</summary>
		public const int Sleeping = 1;
		/// <summary>Waiting in the queue.</summary>
		public const int Waiting = 2;
		/// <summary>Running on a worker.</summary>
		public const int Running = 4;

		private string name;
		private int priority = 30;
		private int state = None;
		private bool isSystem;
		private IProgressMonitor monitor;

		protected InternalJob(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>Lower values run first.</summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>One of None, Sleeping, Waiting, Running.</summary>
		public int State
		{
			get { return state; }
		}

		/// <summary>A job of the system, not shown as the user's work.</summary>
		public bool IsSystem
		{
			get { return isSystem; }
			set { isSystem = value; }
		}

		internal void SetState(int newState, IProgressMonitor runMonitor)
		{
			state = newState;
			monitor = runMonitor;
		}

		/// <summary>
		/// Cancels the job: a waiting job leaves the queue, a running job's monitor is cancelled.
		/// </summary>
		public bool Cancel()
		{
			return JobManager.Instance.Cancel(this);
		}

		internal IProgressMonitor Monitor
		{
			get { return monitor; }
		}

		internal abstract IStatus RunJob(IProgressMonitor monitor);

		public override string ToString()
		{
			return name;
		}
	}
}
