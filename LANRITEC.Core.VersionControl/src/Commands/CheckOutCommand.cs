/*
 * Checks out the connection's CVS module into ParentFolder, and runs only one command at a time by
 * holding CvsManager.CommandLockObject. Execute calls Init to hook handlers onto the shared Cvs
 * events, then runs Cvs.Checkout through a delegate's BeginInvoke. It waits for that call to end
 * and then for the Done event, and builds a Status from the error text that Cvs_Error collected.
 * Clear then removes the handlers.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// Command to retrieve a working directory of files
	/// from the CVS repository.
	/// </summary>
	public class CheckOutCommand:CvsCommandBase
	{
		private string parentFolder;
		private ArrayList listEntries = null;
		private bool error = false;
		private string errorString = String.Empty;
		private AutoResetEvent waitEvent = new AutoResetEvent (false);

		public CheckOutCommand(CvsConnectionString conn, string parentFolder):base (conn, null)
		{
			ParentFolder = parentFolder;
		}

		#region Properties

		public string ParentFolder
		{
			get { return parentFolder; }
			set { parentFolder = value; }
		}
		#endregion

		public override IStatus Execute(IProgressMonitor monitor)
		{
			UpdateMonitor (monitor);
			lock (CvsManager.CommandLockObject)
			{
				IStatus returnStatus = Status.OK;
				using (DisposableTask task = new DisposableTask (monitor,
					CvsCorePlugin.Message.Format ("Command.CheckOut.Progress", ConnectionString.ModuleName), -1))
				{
					string connectionPath = ConnectionString.ToCvsString ();
					// This return comes before Init, so no handlers are attached yet and none need
					// removing.
					if (!ConnectionString.IsValid)
						return new Status (StatusSeverities.ERROR, "LANRITEC.Core.VersionControl", 0,
							CvsCorePlugin.Message.GetString("Command.ConnectionString.Error"), null);
					// Resets the error fields from any earlier run on this instance before the
					// handlers are attached.
					Init ();
					Cvs.CvsRoot = connectionPath;
					try
					{
						Cvs.CheckoutDelegate caller = new Cvs.CheckoutDelegate(Cvs.Checkout);
						IAsyncResult asyncResult = caller.BeginInvoke(ConnectionString.ModuleName, ConnectionString.ModuleAlias,
							ParentFolder, String.Empty, true, null, null);
						asyncResult.AsyncWaitHandle.WaitOne();
						caller.EndInvoke(asyncResult);
						// The checkout call returning is not taken as completion; the result is
						// read only after Cvs_Done has set this event.
						waitEvent.WaitOne();
						returnStatus = new Status (this.error ? StatusSeverities.ERROR: StatusSeverities.OK, "LANRITEC.Core.VersionControl", 0,
							this.errorString, null);
					}
					catch (Exception e)
					{
						returnStatus = new Status (StatusSeverities.ERROR, "LANRITEC.Core.VersionControl", 0,
							e.Message, e);
					}
					// Clear runs after the catch too, so the handlers are removed when Checkout
					// throws.
					Clear ();
				}
				return returnStatus;
			}
		}

		private void Init ()
		{
			this.error = false;
			this.errorString = String.Empty;
			listEntries = new ArrayList();
			Cvs.Error += new ErrorEventHandler(Cvs_Error);
			Cvs.Done += new DoneEventHandler(Cvs_Done);
			Cvs.Action += new ActionEventHandler(Cvs_Action);
		}

		private void Clear ()
		{
			// Removal works because a new delegate with the same method and target compares equal
			// to the one added.
			Cvs.Error -= new ErrorEventHandler(Cvs_Error);
			Cvs.Done -= new DoneEventHandler(Cvs_Done);
			Cvs.Action -= new ActionEventHandler(Cvs_Action);
		}

		#region Event Handlers
		void Cvs_Error(string errorLine)
		{
			// Each error line is joined to the earlier ones by a newline, for example "a" then "b"
			// gives "a" + NewLine + "b".
			this.errorString += this.error? Environment.NewLine + errorLine: errorLine;
			this.error = true;
		}

		void Cvs_Done(bool aborted)
		{
			this.waitEvent.Set();
		}

		void Cvs_Action (CvsAction action)
		{
			AddWorked(10);
		}
		#endregion
	}
}
