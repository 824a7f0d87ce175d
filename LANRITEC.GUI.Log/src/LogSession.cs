using System;

namespace LANRITEC.GUI.Log
{
	public class LogSession
	{
		// data string to show to user
		private string sessionData = string.Empty;

		// actual time of session start
		private DateTime date = DateTime.MinValue;

		// command line used to launch the application
		private string commandLine = string.Empty;

		public LogSession()
		{
			// The display text is the creation time of this object, not the session's parsed date.
			SetSessionData(DateTime.Now.ToString("MMM dd, yyyy HH:mm:ss"));
		}

		/// <summary>
		/// Get the date the session was created.
		/// </summary>
		public virtual DateTime Date
		{
			get
			{
				return date;
			}
		}

		/// <summary>
		/// Sets the time that this session was created.
		/// </summary>
		internal virtual void SetDate(String dateString)
		{
			try
			{
				date = DateTime.Parse(dateString);
			}
			catch (Exception)
			{
				// no good, ignore.
			}
		}

		/// <summary>
		/// Get the command line string used to launch this session.
		/// </summary>
		public virtual string CommandLine
		{
			get
			{
				return commandLine;
			}
		}

		/// <summary>
		/// Sets the command line that launched the application.
		/// </summary>
		internal virtual void SetCommandLine(string commandLine)
		{
			this.commandLine = commandLine;
		}

		/// <summary>
		/// Get session data to show to user.
		/// </summary>
		public virtual string SessionData
		{
			get
			{
				return sessionData;
			}
		}

		/// <summary>
		/// Sets the session data to show the user.
		/// </summary>
		internal virtual void SetSessionData(String data)
		{
			sessionData = data;
		}
	}
}
