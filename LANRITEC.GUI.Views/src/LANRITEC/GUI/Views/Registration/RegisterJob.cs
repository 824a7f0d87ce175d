/*
 * Background job at priority 40 that shows the registration dialog modally, writes the
 * registration file if the user agreed, installs any licence key entered, and reports OK in every
 * case.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;

namespace LANRITEC.GUI.Views.Registration
{
	public class RegisterJob : LANRITEC.Core.Runtime.Jobs.Job
	{
		protected IRunnable runnable = null;

		public RegisterJob(IRunnable runnable,string name) : base(name)
		{
			this.runnable = runnable;
			this.Priority = 40;
		}

		public override IStatus Run(IProgressMonitor monitor)
		{
			RegoDialog dlg = new RegoDialog();
			dlg.ShowDialog();
			if( dlg.OkToRegister )
				IsolatedRegistration.MakeRegoFile();
			
			if( dlg.LicenceKey!=null )
				ResourcesPlugin.Instance.InstallKey(dlg.LicenceKey);
				
			return Status.OK_STATUS;
		}
	}
}
