using System;

namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// How a <see cref="SubProgressMonitor"/> shows its task names on the parent monitor.
	/// </summary>
	[Flags]
	public enum SubTaskNameStyle
	{
		/// <summary>The sub task name goes to the parent's sub task name.</summary>
		Default = 0,
		/// <summary>Task and sub task names are not passed to the parent.</summary>
		NoChange = 0x01,
		/// <summary>The parent shows the task name followed by the sub task name.</summary>
		Composed = 0x02
	}
}
