/*
 * A status tagged with this plugin's identifier that can refer to a CVS adapter; when that adapter
 * has a target, the message is prefixed with the target's name, as in "Name: message".
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl
{
	public class CvsStatus : Status
	{
		private ICvsAdapter commandRoot;
		
		public CvsStatus(StatusSeverities severity, int code, string message, Exception e) :
		base(severity, CvsCorePlugin.Identifier, code, message, e)
		{
		}
		
		public CvsStatus(StatusSeverities severity, int code, string message) : this(severity, code, message, null)
		{
		}
		
		public CvsStatus(StatusSeverities severity, int code, ICvsAdapter commandRoot, string message) : this(severity, code, message, null)
		{
			this.commandRoot = commandRoot;
		}
		
		public CvsStatus(StatusSeverities severity, string message, Exception e) : this(severity, 0, message, e)
		{
		}
		
		/// <summary>
		/// The numeric value of severity doubles as the status code.
		/// </summary>
		public CvsStatus(StatusSeverities severity, string message) : this (severity, (int)severity, message)
		{
		}

		/// <summary>
		/// Without an adapter, or an adapter without a target, the base message is returned
		/// unchanged.
		/// </summary>
		public override string Message
		{
			get
			{
				string message = base.Message;
				
				if(commandRoot != null && commandRoot.Target != null)
					message = CvsCorePlugin.Message.Format("{0}: {1}", commandRoot.Target.Name, message);
					
				return message;
			}
		}
	}
}
