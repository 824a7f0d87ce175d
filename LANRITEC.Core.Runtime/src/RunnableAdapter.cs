/*
 * Lets a RunnableDelegate be run through IRunnable, and the delegate can be replaced after
 * construction.
 */
using LANRITEC.Core.Runtime.Jobs;

namespace LANRITEC.Core.Runtime
{
	public sealed class RunnableAdapter : IRunnable
	{
        private RunnableDelegate runnable = null;

		public RunnableAdapter(RunnableDelegate runnable)
		{
			this.runnable = runnable;
		}

        public RunnableDelegate RunnableDelegate
        {
            get { return runnable; }
            set { runnable = value; }
        }

        public void Run()
		{
			// A null delegate makes Run do nothing rather than throw.
			if (runnable != null)
				runnable();
		}
    }
}
