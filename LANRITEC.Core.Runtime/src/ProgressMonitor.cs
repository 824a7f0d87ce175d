using LANRITEC.Core.Runtime.ProgressMonitors;
using System;
using System.IO;

namespace LANRITEC.Core.Runtime {
	/// <summary>
	/// The non UI version of a progress monitor.
	/// Clients see this interface and are thus guranteed not to 
	/// get funky toolkit stuff confusing across
	/// platforms.     
	/// </summary>    
	public class ProgressMonitor: IProgressMonitor
	{
        //
		// Special ticks values
        //
        public const int UnknownWork  = -1;
		/// <summary>
		/// Tick values form a 0 to 100 scale where FullWork is the whole task, so QuarterWork plus
		/// ThreeQuarterWork makes FullWork; UnknownWork above marks a total that is not known.
		/// </summary>
		public const int NoWork       =  0;
        public const int FullWork     =100;
		public const int AlmostNoWork =  1;
		public const int AlmostFullWork = 99;
		public const int QuarterWork  = 25;
		public const int HalfWork     = 50;
		public const int ThreeQuarterWork = 75;
		public const int OneThirdWork     = 33;
		public const int TwoThirdsWork    = 67;


		/** Progress monitor status flags */
		protected bool isCancelled;
		protected bool isDone;

        //
		// Task Details
        //		
		protected string taskName;
        protected string subTaskName;
        protected int totalWork;
        protected int worked;

		/** Main Constructor.
		 */
		public ProgressMonitor()
		{
			isCancelled  = false;
			taskName     = String.Empty;
			subTaskName  = String.Empty;
			// Both counts start at UnknownWork, and worked becomes 0 only when BeginTask runs.
			totalWork    = UnknownWork;
			worked       = UnknownWork;
			isDone       = false;
		}

        /// <summary>
        /// this() sets the defaults first, so they do not overwrite the name and total that
        /// BeginTask sets.
        /// </summary>
        public ProgressMonitor(String taskName, int totalWork) : this()
		{
			BeginTask(taskName, totalWork);
        }

		
        /**
		 * Utility to check wether the monitor is cancelled and 
		 * throw an exception if it was.
		 * 
		 * @monitor the progress monitor to check        
		 */
		static public void CheckCancelled(IProgressMonitor monitor) 
		{
			// The monitor must not be null here; pass it through MonitorFor first when it may be.
			if ( monitor.IsCancelled ) 
				throw new OperationCancelledException(); 
		}


		/**
		 * Utility to tell if a monitor is NoProgressMonitor or null.						 
		 * @monitor the progress monitor, may be null
		 * @return a non null progress monitor        
		 */
		static public IProgressMonitor MonitorFor(IProgressMonitor monitor)
		{
			// Never returns null: each call replaces a null monitor with a new do-nothing monitor.
			if (monitor == null)
				return new Runtime.ProgressMonitors.NullProgressMonitor();
			return monitor; 
		}


		/**
		 * Utility to extract the sub progress using progress monitor.
		 * @monitor the progress monitor, may be null
		 * @ticks how much progress is to be spent in the sub           
		 */
		static public IProgressMonitor SubMonitorFor(IProgressMonitor monitor, int ticks)
		{
			if (monitor == null) 
				return new Runtime.ProgressMonitors.NullProgressMonitor();
			// A do-nothing monitor is returned as is rather than wrapped, since a share of it
			// would report nothing either.
			if (monitor is Runtime.ProgressMonitors.NullProgressMonitor)
				return monitor;
			return new Runtime.ProgressMonitors.SubProgressMonitor(monitor, ticks); 
		}


		/**
		 * Utility to extract the sub progress using progress monitor.
		 * @monitor the progress monitor, may be null
		 * @ticks how much progress is to be spent in the sub
		 * @style how the task name is to be displayed           
		 */
        static public IProgressMonitor SubMonitorFor(IProgressMonitor monitor, int ticks, Runtime.ProgressMonitors.SubTaskNameStyle style)
		{
			if (monitor == null) 
				return new Runtime.ProgressMonitors.NullProgressMonitor();
			if (monitor is Runtime.ProgressMonitors.NullProgressMonitor)
				return monitor;
			return new Runtime.ProgressMonitors.SubProgressMonitor(monitor, ticks, style); 
		}


		/**
		 * Utility to extract or create a progress monitor that is stream wrapping aware.
		 * @monitor the progress monitor, may be null
		 * @ticks how much progress is to be spent in the sub          
		 */
        static public IProgressMonitor StreamSubMonitorFor(IProgressMonitor monitor, int ticks, 
		                                                   Stream stream)
		{
			if (monitor == null) 
				return new Runtime.ProgressMonitors.NullProgressMonitor();
			if (monitor is Runtime.ProgressMonitors.NullProgressMonitor)
				return monitor;
			// An already stream-aware monitor is returned unchanged, so ticks and stream are not
			// applied and wrappers never nest.
			if (monitor is Runtime.ProgressMonitors.StreamSubProgressMonitor)
				return monitor;
			return new Runtime.ProgressMonitors.StreamSubProgressMonitor(stream, monitor, ticks); 
		}	
		

		/**
		 * Utility to extract or create a progress monitor that is stream wrapping aware.
		 * @monitor the progress monitor, may be null
		 * @ticks how much progress is to be spent in the sub          
		 */
		static public IProgressMonitor StreamSubMonitorFor(IProgressMonitor monitor, 
			int ticks, Runtime.ProgressMonitors.SubTaskNameStyle style, 
			Stream stream)
		{
			if (monitor == null) 
				return new Runtime.ProgressMonitors.NullProgressMonitor();
			if (monitor is Runtime.ProgressMonitors.NullProgressMonitor)
				return monitor;
			// Same rule as the overload above: a stream-aware monitor is not wrapped again, and
			// style, ticks and stream go unused.
			if (monitor is Runtime.ProgressMonitors.StreamSubProgressMonitor)
				return monitor;
			return new Runtime.ProgressMonitors.StreamSubProgressMonitor(stream, monitor, ticks, style); 
		}	


		/**
		 * Returns and progress monitor associated with the element
         * if any. Otherwise, returns a NullProgressMonitor that is, 
         * one that does absolutely nothing. 
		 */
        static public IProgressMonitor Associated(Object element)
		{
			// Only an IAdaptable element whose adapter yields an IProgressManager gets an
			// associated monitor; anything else, including null, gets a do-nothing one.
			if (element is IAdaptable) 
			{
				Runtime.ProgressMonitors.IProgressManager manager = ((IAdaptable)element).GetAdapter(typeof(Runtime.ProgressMonitors.IProgressManager)) as Runtime.ProgressMonitors.IProgressManager;
				if (manager != null) 
					return manager.CreateAssociated(element);
			}
			return new Runtime.ProgressMonitors.NullProgressMonitor(); 
		}


		/**
		 * Returns a convenient wrapper for the monitor
         * for easier usage. 
		 */
		static public Runtime.ProgressMonitors.DisposableTask Task(IProgressMonitor monitor, String taskName, int totalWork) 
		{
			return new Runtime.ProgressMonitors.DisposableTask(monitor, taskName, totalWork);
		}	


		/**
		 * Returns a convenient wrapper for the monitor
         * for easier usage. 
		 */
		static public Runtime.ProgressMonitors.DisposableTask Task(IProgressMonitor monitor, String taskName)
		{
			// UnknownWork (-1) as the total means the task has no known amount of work.
			return Task(monitor, taskName, UnknownWork);
		}	


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#IsCancelled
		 */
        public virtual bool IsCancelled
		{
			set 
			{
				isCancelled = value;
			}
			get
			{
				return isCancelled;
			}
		}


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#IsDone
		 */
		public virtual bool IsDone
		{
			set 
			{
				isDone = value;
			}
			get
			{
				return isDone;
			}
		}


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#TaskName
		 */
		public virtual string TaskName
		{
			set 
			{
				taskName = value;
			}
			get
			{
				return taskName;
			}
		}


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#SubTaskName
		 */
		public virtual string SubTaskName
		{
			set 
			{
				subTaskName = value;
			}
			get
			{
				return subTaskName;
			}
		}


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#TotalWork
		 */
		public virtual int TotalWork
		{
			set 
			{
				totalWork = value;
			}
			get
			{
				return totalWork;
			}
		}


		/* (non-Javadoc)
		 * @see Runtime.IProgressMonitor#Worked
		 */
		public virtual int Worked
		{
			set 
			{
				worked = value;
			}
			get
			{
				return worked;
			}
		}
		

		        
		/* (non-Javadoc)
		 * @see IProgressMonitor.IProgressMonitor.BeginTask
		 */
		public virtual void BeginTask(string taskName, int totalWork) 
		{
			// Starts a new count at 0; the sub-task name and the cancel and done flags keep their
			// values.
			this.taskName  = taskName;
			this.totalWork = totalWork;
			this.worked    = 0;
		}


		/* (non-Javadoc)
		 * @see IProgressMonitor.IProgressMonitor.Worked
		 */
		public virtual void AddWorked(int worked) 
		{
			// The delta is added as given, and nothing caps the sum at totalWork: 60 then 50 on a
			// total of 100 gives 110.
			this.worked += worked;
		}
	}
}
