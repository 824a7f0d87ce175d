using System;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// A progress monitor class that can be used to report progress on a subtask as
	/// progress on another parenttask.
	/// <p>
	/// Example: setting <see cref="SubProgressMonitor.IsDone">IsDone</see> is
	/// redirected as an <see cref="SubProgressMonitor.AddWorked">AddWorked</see> call
	/// on the parenttask that works the ticks allocated to the subtask which have not
	/// been reported yet.
	/// </p>
	/// <p>
	/// Example: Assume that a task PARENTTASK with totalWork of 100 ticks is worked
	/// on and that the 50 first ticks are over (ie. parenttask.worked(50) has been
	/// called) then progress reported on a SubProgressMonitor will appear as
	/// progress in the range [50, 100] on the parenttask - ie. a subtask calling
	/// beginTask(..., 90); worked(45); will move the progress ticker on the parent
	/// to 50 + 25.
	/// </p>
	/// <p>
	/// This class is not intended to be subclassed by clients but
	/// may be instantiated.
	/// </p>
	/// </summary>
	public class SubProgressMonitor : ProgressMonitorWrapper
	{
		/// <summary>
		/// The format used to compose the subtask name and the old task name
		/// for a hierarchical subtask name.
		/// <p>
		/// It is rendered as
		/// <code>
		/// "{oldMessage} {subTaskName}"
		/// </code>
		/// </p>
		/// </summary>
		public const string
		ComposedSubTaskNameFormat = "{0} {1}";

		protected int
			parentTicks = 0;

		protected double
			sentToParent = 0;

		protected double
			scale = 0;

		/// <summary>
		/// Sometimes tasks or monitors get reused, and their beginTask, etc messages
		/// can end up being called multiple times.  This should not break the
		/// progress monitor, or make it move backwards.
		///
		/// This is the number of nested BeginTask calls for which we have still not
		/// received an equivalent number of Done calls.
		/// </summary>
		protected int
			nestedBeginTasks = 0;
		protected bool
			usedUp = false;
		protected SubTaskNameStyle
			style;
		protected string
			taskName;
		protected string
			subTaskName;

		/// <summary>
		/// Creates a SubProgressMonitor instance with the SubTaskNameStyle.Default style.
		/// <see cref="SubTaskNameStyle"/>.
		/// </summary>
		/// <param name="monitor">the progress monitor to forward the request to.</param>
		/// <param name="ticks">
		/// the number of work ticks allocated from the parent monitor
		/// </param>
		public SubProgressMonitor
		(IProgressMonitor monitor, int ticks)
			: this(monitor, ticks, SubTaskNameStyle.Default)
		{
		}

		/// <summary>
		/// Creates a SubProgressMonitor instance.
		/// <see cref="SubTaskNameStyle"/>.
		/// </summary>
		/// <param name="monitor">the progress monitor to forward the request to.</param>
		/// <param name="ticks">
		/// the number of work ticks allocated from the parent monitor
		/// </param>
		/// <param name="style">
		/// a logical OR of SubTaskNameStyle constants that determine the style by which
		/// task and sub task names are passed to the parent monitor.
		/// </param>
		public SubProgressMonitor(IProgressMonitor monitor,
			int ticks,
			SubTaskNameStyle style
			)
			: base(monitor)
		{
			parentTicks = ticks;
			this.style = style;
		}

		public override bool
		IsDone
		{
			get
			{
				return base.IsDone;
			}
			set
			{
				if (value)
				{
					// A Done with no open BeginTask is ignored, and so is every Done except the
					// one matching the outermost BeginTask. For example, after two BeginTask calls
					// the first Done takes the count from 2 to 1 and returns, and the second takes
					// it to 0 and settles the ticks.
					if (nestedBeginTasks == 0 || --nestedBeginTasks > 0)
					{
						return; // the work is already done from the sub task's point of view.
					}
					// Work the remaining number of ticks so that the parent progress monitor looks accurate. e.g.
					// this method hasn't been called with all of the work, or has been double counted.
					//
					int tickDifference = parentTicks - (int)sentToParent;
					// Only the whole part of sentToParent counts. With parentTicks 10 and
					// sentToParent 7.6, the parent is sent 3 more. If more than parentTicks was
					// sent, the difference is negative and the parent moves back.
					if (tickDifference != 0)
					{
						base.AddWorked(tickDifference);
					}
					// Do not do anything else - this method is not for signalling done() for the SubProgressMonitor's
					// parent, but for signalling that the task that the monitor has been given has been completed.
					// SubProgressMonitor.done() causing done() calls on the parent monitor is generally a bug
					// in its usage.
					SubTaskName = string.Empty;
					// The next BeginTask starts reporting from zero. usedUp is not cleared here,
					// so once the allocation has been reached, later AddWorked calls stay ignored.
					sentToParent = 0;
				}
			}
		}


		/// <summary>
		/// Sets the task name to the given value and passes it to the parent
		/// monitor as its sub task name.
		/// Has no effect if SubTaskNameStyle.NoChange is in effect.
		/// </summary>
		/// <value>the task name (or null if none)</value>
		public override string
		TaskName
		{
			get
			{
				return taskName != null ? taskName : string.Empty;
			}
			set
			{
				// Under NoChange the stored name is left as it was, so the getter keeps returning
				// the earlier name, or empty.
				if ((style & SubTaskNameStyle.NoChange) == 0)
				{
					taskName = value;
					base.SubTaskName = taskName;
				}
			}
		}

		/// <summary>
		/// Sets the subTask name to the given value. Has no effect if
		/// SubTaskNameStyle.NoChange is in effect. If the style is not composed, it
		/// ignores the given sub-task name. Otherwise, it passes the sub task name,
		/// composed with the task name if there is one, to the parent monitor.
		/// </summary>
		/// <value>the sub task name (or null if none)</value>
		public override string SubTaskName
		{
			get
			{
				return subTaskName != null ? subTaskName : string.Empty;
			}
			set
			{
				if ((style & SubTaskNameStyle.NoChange) == 0)
				{
					// Without Composed the value is dropped entirely, and the getter keeps its
					// previous value.
					if ((style & SubTaskNameStyle.Composed) != 0)
					{
						subTaskName = value;
						if (taskName != null)
							base.SubTaskName = string.Format(ComposedSubTaskNameFormat, taskName, subTaskName);
						else
							base.SubTaskName = subTaskName;
					}
				}
			}
		}

		/// <summary>
		/// Sets the amount of work allocated to this SubProgressMonitor.
		/// </summary>
		/// <param name="work">the amount of work allocated to this monitor.</param>
		public override int
		TotalWork
		{
			get
			{
				// This inverts the scale. With parentTicks 50 and totalWork 90, scale is 50/90 and
				// the result rounds back to 90.
				return scale == 0 ? 0 : (int)System.Math.Round(parentTicks / scale);
			}
			set
			{
				// A totalWork of zero or less gives scale 0. All work then maps to zero parent
				// ticks, and the Done path sends the whole allocation at once.
				scale = value <= 0 ? 0 : (double)parentTicks / value;
			}
		}

		/// <summary>
		/// Sets the amount of work done, within the scale set for this subProgressMonitor.
		/// This call is translated into an incremental AddWorked call on the parent monitor
		/// so that progress is reported in the parent's scale.
		/// </summary>
		/// <param name="work">the amount of work done so far by this SubProgressMonitor before
		/// the completion of this task (ie. not incremental)</param>
		public override int
		Worked
		{
			get
			{
				return (scale == 0) ? 0 : (int)System.Math.Round(sentToParent / scale);
			}
			set
			{
				double
				scaledWork = scale * value;
				// translate from SubProgressMonitor scale to the scale of the parent monitor
				int amountOfWorkForParent = (int)scaledWork - (int)sentToParent;
				// Worked is absolute, not incremental. Both values are truncated before
				// subtracting so fractions carry over. With scale 0.5, Worked 3 sends 1 and Worked
				// 4 then sends 1 more. A smaller value sends negative work. Unlike AddWorked, this
				// setter does not check usedUp or nesting.
				if (amountOfWorkForParent != 0)
				{
					base.AddWorked(amountOfWorkForParent);
				}
				sentToParent = scaledWork;
				if (sentToParent >= parentTicks)
					usedUp = true;
			}
		}

		/// <summary>
		/// Starts a new main task for this progress monitor.
		/// Only the outermost of nested BeginTask calls has an effect.
		/// This method resets the TotalWork and sets the
		/// <see cref="TaskName"/>.
		///
		/// This method also alters the viewable amount of work that has been
		/// allocated to this progress monitor by changing its scale. Child monitors that
		/// request work should only ask for work within their allocated scale.
		/// </summary>
		/// <param name="taskName">the user displayable name of the task.</param>
		/// <param name="totalWork">the total amount of work in this monitor's scale.</param>
		public override void
		BeginTask
		(string taskName, int totalWork)
		{
			nestedBeginTasks++;
			// A nested BeginTask is only counted. Scale and name stay as set by the outermost
			// call.
			if (nestedBeginTasks > 1)
				return;

			TotalWork = totalWork;

			TaskName = taskName;
		}

		/// <summary>
		/// The work we report here is in sub-scale (see BeginTask) We need to translate it to the scale of the
		/// parent progress monitor as we send it.
		/// </summary>
		/// <param name="work">the amount of work done since the last report</param>
		public override void
		AddWorked
		(int work)
		{
			// Work is ignored before BeginTask, inside nested tasks, and once the allocation has
			// been sent.
			if (usedUp || nestedBeginTasks != 1)
				return;

			double
			scaledWork = scale * work;

			// translate from SubProgressMonitor scale to the scale of the parent monitor
			int amountOfWorkForParent = (int)(sentToParent + scaledWork) - (int)sentToParent;
			// sentToParent keeps the fractional part, so small steps still add up. With scale 0.5,
			// four AddWorked(1) calls send 0, 1, 0, 1. In the class example, 45 of 90 on a 50-tick
			// allocation sends 25.
			if (amountOfWorkForParent != 0)
			{
				base.AddWorked(amountOfWorkForParent);
			}

			sentToParent += scaledWork;

			// From here on AddWorked is ignored, so the parent never receives more than this
			// monitor's share through AddWorked.
			if (sentToParent >= parentTicks)
				usedUp = true;
		}
	}
}
