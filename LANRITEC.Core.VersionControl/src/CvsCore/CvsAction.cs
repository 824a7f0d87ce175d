using System;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// One line of the cvs client's report on what it did to a file ("U dir/file").
	/// </summary>
	public class CvsAction
	{
		private string fileName;
		private string directory;
		private CvsActionType action;

		public CvsAction(string fileName, string directory, CvsActionType action)
		{
			this.fileName = fileName;
			this.directory = directory;
			this.action = action;
		}

		public CvsActionType Action
		{
			get { return action; }
		}

		/// <summary>
		/// The folder of the file relative to where the command ran; empty for a file there.
		/// </summary>
		public string Directory
		{
			get { return directory; }
		}

		public string FileName
		{
			get { return fileName; }
		}

		public override string ToString()
		{
			return action + " " + System.IO.Path.Combine(directory, fileName);
		}
	}

	/// <summary>
	/// A message of the cvs client about a file during an update.
	/// </summary>
	public class CvsUpdateResult
	{
		private string file;
		private string file1;
		private CvsUpdateResultType resultType;

		public CvsUpdateResult(string file, CvsUpdateResultType resultType) : this(file, resultType, null)
		{
		}

		/// <summary>
		/// A result naming two files, e.g. a revision of the repository that went to another file.
		/// </summary>
		public CvsUpdateResult(string file, CvsUpdateResultType resultType, string file1)
		{
			this.file = file;
			this.resultType = resultType;
			this.file1 = file1;
		}

		public string File
		{
			get { return file; }
		}

		public string File1
		{
			get { return file1; }
		}

		public CvsUpdateResultType ResultType
		{
			get { return resultType; }
		}

		/// <summary>
		/// Makes the file name, which the client gives relative to where it ran, a full path. An
		/// invalid path leaves the name as it is.
		/// </summary>
		public void PrependPath(string path)
		{
			try
			{
				file = System.IO.Path.Combine(path, file);
			}
			catch (ArgumentException)
			{
			}
		}
	}
}
