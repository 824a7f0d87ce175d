using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.Core.Runtime.Jobs.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Internal.Registry;


namespace LANRITEC.GUI.Internal.Progress {
	/**
	 * For handling DevProgress-specific model elements
	 * @since AM-1.1
	 * @date 26 May 2003
	 */
	public class JobInfo : IJobTreeElement, IComparable {
		/**
		 * @since AM-1.1
		 * @param job a DevProgress-specific model element
		 * @date 26 May 2003
		 */
		public JobInfo(Job job) {
			this.job = job;
		}
		/**
		 * @since AM-1.1
		 * @return true once a task of the job has begun
		 * @date 26 May 2003
		 */
		public virtual bool HasTaskInfo {
			get {
				return (taskInfo != null); 
			}
		}
		/**
		 * @since AM-1.1
		 * @return a DevProgress-specific job element
		 * @date 26 May 2003
		 */
		public virtual Job Job {
			get{
				return job;
			}
		}
		
		/**
		 * @since AM-1.1
		 * @param the error status of a job
		 * @date 26 May 2003
		 */
		internal virtual IStatus Error {
			set {
				this.errorStatus = value;
			}
		}
		
		/**
		 * @since AM-1.1
		 * @return the error status of the job
		 * @date 26 May 2003
		 */
		public virtual IStatus ErrorStatus {
			get{
				return errorStatus;
			}
		}

		/**
		 * @since AM-1.1
		 * @param the task of a job
		 * @date 26 May 2003
		 */
		public virtual string TaskName {
			set {	
				// Throws a NullReferenceException if BeginTask has not been called, because
				// taskInfo is only created there.
				this.taskInfo.TaskName = value;
			}
		}
		
		private string DisplayStringWithStatus {
			get {
				if (Canceled) {
					return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.Cancelled", new object[] { Job.Name }); 
				}
				if (Blocked) {
					return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.Blocked", new object[] { Job.Name, blockedStatus.Message }); 
				}
				if (errorStatus != null) {
					return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.Error", new object[] { Job.Name, errorStatus.Message }); 
				}
				// The order of checks sets precedence: cancelled beats blocked, blocked beats
				// error, and only a job with none of these shows its running, sleeping or waiting
				// text.
				if (Job.State == RUNNING_STATE) {
					// A running job that has not begun a task yet shows only its name; after
					// BeginTask it shows the task's own display string.
					return this.taskInfo == null ? Job.Name : taskInfo.DisplayString; 
				}
				if (Job.State == SLEEPING_STATE) {
					return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.Sleeping", new object[] { Job.Name }); 
				}
				return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.Waiting", new object[] { Job.Name }); 
			}
		}
		
		/**
		 * @since AM-1.1
		 * @return actual progress of job i.e not including work
		 * in progress of subtask
		 * @date 26 May 2003
		 */
		public virtual int PercentDone {
			get{
				// Returns -1 before BeginTask, so callers must treat negative as "unknown". The
				// cast applies to preWork before the multiply, so fractional work is dropped
				// first: preWork 2.7 of totalWork 10 gives 2*100/10 = 20.
				return HasTaskInfo ? (int) taskInfo.preWork * 100 / taskInfo.totalWork : - 1;
			} 
		}
		
		/**
		 * @since AM-1.1
		 * @return the blocked status of the job
		 * @date 26 May 2003
		 */
		public virtual IStatus BlockedStatus {
			get{
				return blockedStatus;
			} 
			set {	
				this.blockedStatus = value;
			}
		}
		
		/**
		 * @since AM-1.1
		 * @return the predefined status of a job:blocked 
		 * @date 26 May 2003
		 */
		public virtual bool Blocked {
			get {
				return (BlockedStatus != null); 
			}
		}
		
		/**
		 * @since AM-1.1
		 * @return the predefined status of a job:cancelled 
		 * @date 26 May 2003
		 */
		public virtual bool Canceled {
			get {
				return canceled; 
			}
		}
		
		/**
		 * @since AM-1.1
		 * @param the task of a job, initializes the number of work tick's in a job
		 * @date 26 May 2003
		 */
		public virtual void  BeginTask(string taskName, int work) {
			// Each call replaces any earlier task, discarding its accumulated work.
			this.taskInfo = new TaskInfo(this, taskName, work);
		}
		
		/**
		 * @since AM-1.1
		 * @param the sub-task of a job
		 * @date 26 May 2003
		 */
		public virtual void  AddSubTask(string subTaskName) {
			children.Add(new SubTaskInfo(this, subTaskName));
		}
		
		/**
		 * @since AM-1.1
		 * @param update the work status of a task
		 * @date 26 May 2003
		 */
		public virtual void  AddWork(double workIncrement) {
			// Work reported before BeginTask is dropped, not buffered.
			if (taskInfo != null) taskInfo.AddWork(workIncrement);
		}

		/**
		 * @since AM-1.1
		 * @date 26 May 2003
		 */
		protected virtual void  ClearChildren() {
			children.Clear();
		}

		/**
		 * @since AM-1.1
		 * @date 26 May 2003
		 */
		protected virtual void  ClearTaskInfo() {
			taskInfo = null;
		}
		
		/**
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual void  Cancel() {
			// The flag is set before the job is asked to cancel, so the cancelled text shows even
			// while the job is still stopping.
			canceled = true;
			this.job.Cancel();
		}

		/**
		 * @see IJobTreeElement#Parent
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual object Parent {
			get {
				// a job is not part of a tree
				return null;
			}
		}

		/**
		 * @see IJobTreeElement#Children
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual object[] Children {
			get { return children.ToArray(); }
		}

		/**
		 * @see IJobTreeElement#DisplayString
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual string DisplayString {
			get {
				string description = DisplayStringWithStatus;
				// System jobs always show the system text, hiding cancelled, blocked and error
				// states; the status text is still built first.
				if (job.IsSystem) {
					return GUIPlugin.Instance.MessageManager.Format("Progress.JobInfo.System", new object[] { Job.Name }); 
				}
				return description;
			}
		}
		
		/**
		 * @see IJobTreeElement#HasChildren
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual bool HasChildren {
			get {
				return children.Count > 0;
			}
		}

		/**
		 * @see IJobTreeElement#IsJobInfo
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual bool IsJobInfo {
			get {
				return true;
			}
		}
		
		/**
		 * @see IComparable#CompareTo
		 * @since AM-1.1
		 * @date 12 March 2003
		 */
		public virtual int CompareTo(object obj) {
			JobInfo other = obj as JobInfo;
			Assert.IsNotNull(other);
			// Jobs in the same state sort by name. Otherwise a running job sorts first and the
			// other one second. Two non-running jobs in different states each compare as greater
			// than the other, so the order among them is not consistent.
			if (other.Job.State == Job.State) {
				return Job.Name.CompareTo(other.Job.Name);
			} else  {
				return Job.State == RUNNING_STATE ? - 1 : 1;
			}
		}
		
		//Job state value of a running job
		private const int RUNNING_STATE = InternalJob.Running;
		
		//Job state value of a sleeping job
		private const int SLEEPING_STATE = InternalJob.Sleeping;
		
		//True if this JobInfo has been canceled
		private bool canceled = false;
		
		//The job object
		private Job job;

		//Progress information for the task. May be null.
		private TaskInfo taskInfo;
		
		//Cached JobInfo children
		private ArrayList children = new ArrayList();
		
		//The error status for the job
		private IStatus errorStatus;
		
		//The blocked status for the job
		private IStatus blockedStatus;
	}
}
