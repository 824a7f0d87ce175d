using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Update;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Progress;

namespace LANRITEC.GUI.Update
{
	/// <summary>
	/// Asks every installer publisher (InstallerPublisher extensions) for its installer list
	/// (<c>{publisher}/{id}.xml</c>) and keeps the lists that offer plug-ins newer than the
	/// installed ones or not installed yet. A publisher that does not answer sets
	/// <see cref="NetworkError"/>.
	/// </summary>
	public class CheckForUpdateWorker : IRunnableWithProgress
	{
		private List<InstallerList> newInstallers = new List<InstallerList>();
		private bool networkError;
		private bool canceled;

		public CheckForUpdateWorker()
		{
		}

		/// <summary>
		/// Whether the user cancelled the check.
		/// </summary>
		public bool IsCanceled
		{
			get { return canceled; }
		}

		/// <summary>
		/// Whether a publisher could not be reached or sent no readable list.
		/// </summary>
		public bool NetworkError
		{
			get { return networkError; }
		}

		/// <summary>
		/// The installer lists that offer new plug-ins.
		/// </summary>
		public InstallerList[] GetNewInstallers()
		{
			return newInstallers.ToArray();
		}

		public void Run(IProgressMonitor monitor)
		{
			InstallerPublisher[] publishers = InstallerRegistry.TheRegistry.Publishers;
			monitor.BeginTask(GUIPlugin.Message.GetString("Actions.CheckForUpdate.Name"), publishers.Length);
			try
			{
				foreach (InstallerPublisher publisher in publishers)
				{
					if (monitor.IsCancelled)
					{
						canceled = true;
						return;
					}
					monitor.SubTaskName = publisher.Name;
					if (publisher.IsValid)
					{
						InstallerList list = publisher.FromHttp();
						if (list == null)
							networkError = true;
						else if (InstallerRegistry.GetNewPlugins(list).Length > 0)
						{
							list.ThePublisher = publisher;
							newInstallers.Add(list);
						}
					}
					monitor.AddWorked(1);
				}
				canceled = monitor.IsCancelled;
			}
			finally
			{
				monitor.IsDone = true;
			}
		}
	}
}
