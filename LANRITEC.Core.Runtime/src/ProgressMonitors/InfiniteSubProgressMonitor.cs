namespace LANRITEC.Core.Runtime.ProgressMonitors
{
	/// <summary>
	/// A sub progress monitor for work whose amount is not known in advance. The total given to
	/// BeginTask is only an estimate: the first half of it advances one tick per unit of work,
	/// after that every further quarter, eighth, ... of the estimate takes twice as many units per
	/// tick, so the bar keeps moving but never reaches the end before the task is done.
	/// </summary>
	public class InfiniteSubProgressMonitor : SubProgressMonitor
	{
		private int estimate;
		private int ticksSent;
		private int nextStep;
		private int unitsPerTick;
		private int unitsLeft;

		public InfiniteSubProgressMonitor(IProgressMonitor monitor, int ticks)
			: base(monitor, ticks)
		{
		}

		public InfiniteSubProgressMonitor(IProgressMonitor monitor, int ticks, SubTaskNameStyle style)
			: base(monitor, ticks, style)
		{
		}

		public override void BeginTask(string taskName, int totalWork)
		{
			base.BeginTask(taskName, totalWork);
			estimate = totalWork;
			ticksSent = 0;
			nextStep = totalWork / 2;
			unitsPerTick = 1;
			unitsLeft = 1;
		}

		public override void AddWorked(int work)
		{
			for (int i = 0; i < work && ticksSent < estimate; i++)
			{
				if (--unitsLeft > 0)
					continue;
				base.AddWorked(1);
				ticksSent++;
				if (ticksSent >= nextStep)
				{
					unitsPerTick *= 2;
					nextStep += (estimate - nextStep) / 2;
				}
				unitsLeft = unitsPerTick;
			}
		}
	}
}
