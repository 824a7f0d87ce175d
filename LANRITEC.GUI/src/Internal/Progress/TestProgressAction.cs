/*
 * Opens a progress dialog and runs Worker inside it. Worker counts up with a 5 ms pause per step
 * and reports the percentage as the subtask name whenever it changes.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Progress;
using LANRITEC.Core.Runtime;
using System.Threading;
using System.Windows.Forms;

namespace LANRITEC.GUI.Internal.Progress
{
	public class TestProgressAction : WorkbenchActionDelegate
	{
		public override void Run(IAction action)
		{
            
			LANRITEC.GUI.Dialogs.ProgressMonitorDialog dlg = new InheritedProgressDialog();
			dlg.Run(true, false, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(RunWorker)));
               
		}

		public void RunWorker(IProgressMonitor monitor)
		{
			Worker worker = new Worker();
			worker.Run(monitor);
		}
	}
    class Worker : IRunnableWithProgress
    {

        public Worker()
        {

        }

        public void Run(IProgressMonitor monitor)
        {

            // UnknownWork is passed as the total because the amount of work is not stated up front.
            monitor.BeginTask("Increment a:", ProgressMonitor.UnknownWork);
            Int32 value = 0;
            Int32 lastValue = -1;
            while (value < 9999 && !monitor.IsCancelled)
            {
                value++;
                // Integer division: value 150 gives 150*100/10000 = 1, so the subtask text changes
                // once per 100 steps.
                Int32 vcurrent = value * 100 / 10000;
                if (lastValue != vcurrent)
                {
                    lastValue = vcurrent;

                    monitor.SubTaskName = lastValue.ToString() + "% completed.";
                }
                // Setting IsCancelled at step 1500 ends the loop after this iteration, at "15%
                // completed.", roughly 7.5 seconds of sleeps.
                if (value == 1500) monitor.IsCancelled = true;
                Thread.Sleep(5);
                monitor.AddWorked(1);

            }


        }
    }
}
