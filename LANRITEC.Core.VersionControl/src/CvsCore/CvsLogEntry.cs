using System;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// A revision of a file in the repository's history.
	/// </summary>
	public interface ICvsLogEntry
	{
		string Revision { get; }
		DateTime Date { get; }
		string Author { get; }
		string LogText { get; }
	}

	/// <summary>
	/// One revision of a file as "cvs log" reports it.
	/// </summary>
	public class CvsLogEntry : ICvsLogEntry
	{
		/// <summary>
		/// The state that "cvs log" gives a revision that removed the file.
		/// </summary>
		public const string DeadState = "dead";

		private string file;
		private string revision;
		private DateTime date;
		private string author;
		private string logText;
		private string state;
		private string lines;

		public CvsLogEntry(string file, string revision, DateTime date, string author, string logText, string state, string lines)
		{
			this.file = file;
			this.revision = revision;
			this.date = date;
			this.author = author;
			this.logText = logText;
			this.state = state;
			this.lines = lines;
		}

		/// <summary>
		/// The working file, relative to where the command ran.
		/// </summary>
		public string File
		{
			get { return file; }
		}

		public string Revision
		{
			get { return revision; }
		}

		public DateTime Date
		{
			get { return date; }
		}

		public string Author
		{
			get { return author; }
		}

		public string LogText
		{
			get { return logText; }
		}

		public string State
		{
			get { return state; }
		}

		/// <summary>
		/// The lines added and removed ("+1 -0"); empty for a first revision.
		/// </summary>
		public string Lines
		{
			get { return lines; }
		}

		/// <summary>
		/// True for the revision that removed the file from the repository.
		/// </summary>
		public bool IsDeleted
		{
			get { return state == DeadState; }
		}

		public override string ToString()
		{
			return string.Format("{0}  {1}  {2}{3}{4}", revision, date, author, Environment.NewLine, logText.TrimEnd());
		}
	}

	public sealed class CvsConstants
	{
		/// <summary>
		/// The working revision "cvs status" gives a file that is added but not committed yet.
		/// </summary>
		public const string NewFileString = "New file!";
	}
}
