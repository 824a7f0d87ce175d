using System;
using System.Collections;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.Core.Runtime.Jobs.Internal
{
	/// <summary>
	/// Runs scheduled jobs on background worker threads, the lowest priority value first and in
	/// the order they came for equal priorities.
	/// </summary>
	public class JobManager
	{
		private const int MaxWorkers = 2;

		private static JobManager instance;
		private static readonly object instanceLock = new object();

		private readonly CustomQueue waiting = new CustomQueue(20, false);
		private readonly ArrayList running = new ArrayList();
		private readonly ArrayList workers = new ArrayList();
		private readonly LockManager lockManager = new LockManager();
		private int idleWorkers;
		private bool active = true;

		private JobManager()
		{
		}

		/// <summary>
		/// The job manager; a new one is made after <see cref="Shutdown"/>.
		/// </summary>
		public static JobManager Instance
		{
			get
			{
				lock (instanceLock)
				{
					if (instance == null)
						instance = new JobManager();
					return instance;
				}
			}
		}

		public LockManager LockManager
		{
			get { return lockManager; }
		}

		internal void Schedule(InternalJob job)
		{
			lock (this)
			{
				if (!active || job.State == InternalJob.Waiting || job.State == InternalJob.Running)
					return;
				job.SetState(InternalJob.Waiting, null);
				waiting.Enqueue(job);
				if (idleWorkers > 0)
					System.Threading.Monitor.Pulse(this);
				else if (workers.Count < MaxWorkers)
				{
					ThreadClass worker = new ThreadClass(new System.Threading.ThreadStart(WorkerLoop), "Worker-" + workers.Count);
					workers.Add(worker);
					worker.Start();
				}
			}
		}

		internal bool Cancel(InternalJob job)
		{
			lock (this)
			{
				if (job.State == InternalJob.Waiting)
				{
					waiting.Remove(job);
					job.SetState(InternalJob.None, null);
					return true;
				}
				if (job.State == InternalJob.Running && job.Monitor != null)
				{
					job.Monitor.IsCancelled = true;
					return false;
				}
				return true;
			}
		}

		private InternalJob NextJob()
		{
			InternalJob best = null;
			IEnumerator e = waiting.Elements;
			while (e.MoveNext())
			{
				InternalJob job = (InternalJob)e.Current;
				if (best == null || job.Priority < best.Priority)
					best = job;
			}
			if (best != null)
				waiting.Remove(best);
			return best;
		}

		private void WorkerLoop()
		{
			while (true)
			{
				InternalJob job;
				IProgressMonitor monitor = new NullProgressMonitor();
				lock (this)
				{
					while (active && waiting.IsEmpty)
					{
						idleWorkers++;
						System.Threading.Monitor.Wait(this);
						idleWorkers--;
					}
					if (!active)
						return;
					job = NextJob();
					if (job == null)
						continue;
					job.SetState(InternalJob.Running, monitor);
					running.Add(job);
				}
				IStatus result;
				try
				{
					result = job.RunJob(monitor);
				}
				catch (OperationCancelledException)
				{
					result = Status.Cancel;
				}
				catch (Exception e)
				{
					result = new Status(StatusSeverities.Error, RuntimePlugin.Identifier, 2, "Job \"" + job.Name + "\": " + e.Message, e);
				}
				lock (this)
				{
					running.Remove(job);
					if (job.State == InternalJob.Running)
						job.SetState(InternalJob.None, null);
				}
				if (result != null && !result.IsOK && result.Severity != StatusSeverities.Cancel)
					Platform.Log(result);
			}
		}

		/// <summary>
		/// Stops the workers: waiting jobs are dropped, running jobs are cancelled.
		/// </summary>
		public void Shutdown()
		{
			lock (this)
			{
				active = false;
				IEnumerator e = waiting.Elements;
				while (e.MoveNext())
					((InternalJob)e.Current).SetState(InternalJob.None, null);
				waiting.Clear();
				foreach (InternalJob job in running)
					if (job.Monitor != null)
						job.Monitor.IsCancelled = true;
				System.Threading.Monitor.PulseAll(this);
			}
			lock (instanceLock)
			{
				if (instance == this)
					instance = null;
			}
		}
	}

	/// <summary>
	/// Knows which threads own locks of the job manager. The jobs of this platform take no
	/// manager locks, so no thread owns one.
	/// </summary>
	public class LockManager
	{
		/// <summary>True when the current thread holds a lock of the job manager.</summary>
		public bool IsLockOwner
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A background thread of the job manager.
	/// </summary>
	public class ThreadClass
	{
		private readonly System.Threading.Thread thread;

		public ThreadClass(System.Threading.ThreadStart start, string name)
		{
			thread = new System.Threading.Thread(start);
			thread.Name = name;
			thread.IsBackground = true;
		}

		public void Start()
		{
			thread.Start();
		}
	}
}
