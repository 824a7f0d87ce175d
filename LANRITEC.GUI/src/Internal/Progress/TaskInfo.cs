using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Internal.Progress
{
	/// <summary>
	/// An element of the progress tree: a job or one of its tasks.
	/// </summary>
	public interface IJobTreeElement
	{
		object Parent { get; }
		object[] Children { get; }
		string DisplayString { get; }
		bool HasChildren { get; }
		bool IsJobInfo { get; }
	}

	/// <summary>
	/// The main task of a job: its name and how much of its work is done.
	/// </summary>
	public class TaskInfo : SubTaskInfo
	{
		internal double preWork = 0;
		internal int totalWork = 0;

		public TaskInfo(JobInfo parentJob, string taskName, int totalWork) : base(parentJob, taskName)
		{
			this.totalWork = totalWork;
		}

		/// <summary>
		/// Adds done work; nothing is counted while the total is unknown.
		/// </summary>
		public virtual void AddWork(double workIncrement)
		{
			if (totalWork == ProgressMonitor.UnknownWork)
				return;
			preWork += workIncrement;
		}

		/// <summary>
		/// The task name with the share of work done, e.g. "Saving (40%)".
		/// </summary>
		public override string DisplayString
		{
			get
			{
				string name = base.DisplayString;
				if (totalWork <= 0)
					return name;
				int percent = (int)(preWork * 100 / totalWork);
				return name + " (" + percent + "%)";
			}
		}
	}
}
