using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	/// <summary>
	/// The progress dialog the version control actions run their cvs commands in.
	/// </summary>
	public class CvsProgressDialog : ProgressMonitorDialog
	{
		public CvsProgressDialog()
		{
			Icon = DialogHelper.WorkbenchForm.Icon;
			ShowInTaskbar = false;
		}
	}
}
