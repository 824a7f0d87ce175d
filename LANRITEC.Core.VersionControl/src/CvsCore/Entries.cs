using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// A file or folder of the repository, as a listing gives it.
	/// </summary>
	public interface ICvsEntry
	{
		string Name { get; }
		string Version { get; }
		/// <summary>The folder holding the entry, relative to the repository root ("" at the top).</summary>
		string RelativePath { get; }
		bool IsDirectory { get; }
	}

	/// <summary>
	/// Gives the workspace node a cvs command or status is about.
	/// </summary>
	public interface ICvsAdapter
	{
		IWorkspaceNode Target { get; }
	}

	/// <summary>
	/// An entry of a repository listing ("cvs rls -e"), in the form of a line of CVS/Entries:
	/// "/name/revision/date/options/tag" for a file, "D/name////" for a folder.
	/// </summary>
	public class SimpleCvsEntry : ICvsEntry
	{
		private string name;
		private string relativePath;
		private string version;
		private string date;
		private string options;
		private string tag;
		private bool isDirectory;

		public SimpleCvsEntry(string name, string relativePath, string version, string date, string options, string tag, bool isDirectory)
		{
			this.name = name;
			this.relativePath = relativePath;
			this.version = version;
			this.date = date;
			this.options = options;
			this.tag = tag;
			this.isDirectory = isDirectory;
		}

		/// <summary>
		/// The entry of a listing line in the folder <paramref name="remotePath"/>; null for a line
		/// of another form.
		/// </summary>
		public static SimpleCvsEntry Parse(string line, string remotePath)
		{
			bool isDirectory = line.StartsWith("D/");
			if (!isDirectory && !line.StartsWith("/"))
				return null;
			string[] fields = line.Substring(isDirectory ? 2 : 1).Split('/');
			if (fields.Length < 5 || fields[0].Length == 0)
				return null;
			return new SimpleCvsEntry(fields[0], remotePath, fields[1], fields[2], fields[3], fields[4], isDirectory);
		}

		public string Name
		{
			get { return name; }
		}

		public string RelativePath
		{
			get { return relativePath; }
		}

		public string Version
		{
			get { return version; }
		}

		public string Date
		{
			get { return date; }
		}

		public string Options
		{
			get { return options; }
		}

		public string Tag
		{
			get { return tag; }
		}

		public bool IsDirectory
		{
			get { return isDirectory; }
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(relativePath) ? name : relativePath + "/" + name;
		}
	}

	/// <summary>
	/// A line of CVS/Entries: a file with its working revision and the time it had when the client
	/// last wrote it, or a folder.
	/// </summary>
	public class FileEntry
	{
		private string fullPath;
		private string version;
		private DateTime timeStamp;
		private bool isDirectory;

		internal FileEntry(string fullPath, string version, DateTime timeStamp, bool isDirectory)
		{
			this.fullPath = fullPath;
			this.version = version;
			this.timeStamp = timeStamp;
			this.isDirectory = isDirectory;
		}

		/// <summary>
		/// The entry of an Entries line in <paramref name="folder"/>; null for a line of another form.
		/// </summary>
		internal static FileEntry Parse(string line, string folder)
		{
			SimpleCvsEntry entry = SimpleCvsEntry.Parse(line, folder);
			return entry == null ? null : new FileEntry(System.IO.Path.Combine(folder, entry.Name), entry.Version, ParseTimeStamp(entry.Date), entry.IsDirectory);
		}

		/// <summary>
		/// The client writes the time in UTC, as "Mon Dec  4 03:41:17 2026". Other texts ("Result
		/// of merge", "dummy timestamp" of an added file) match no file time.
		/// </summary>
		private static DateTime ParseTimeStamp(string text)
		{
			DateTime time;
			string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 5 && DateTime.TryParseExact(string.Join(" ", parts), "ddd MMM d HH:mm:ss yyyy",
				CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time))
				return time;
			return DateTime.MinValue;
		}

		public string FullPath
		{
			get { return fullPath; }
		}

		public string Name
		{
			get { return System.IO.Path.GetFileName(fullPath); }
		}

		/// <summary>
		/// The working revision: "0" for an added file, "-1.2" for a removed one.
		/// </summary>
		public string Version
		{
			get { return version; }
		}

		public DateTime TimeStamp
		{
			get { return timeStamp; }
		}

		public bool IsUtcTimeStamp
		{
			get { return true; }
		}

		public bool IsDirectory
		{
			get { return isDirectory; }
		}
	}

	/// <summary>
	/// The entries of a working folder (CVS/Entries with the changes CVS/Entries.Log still holds),
	/// by full path.
	/// </summary>
	public class FileEntries : IEnumerable
	{
		private const string EntriesFile = "Entries";
		private const string LogFile = "Entries.Log";

		private Hashtable entries = new Hashtable(StringComparer.OrdinalIgnoreCase);

		private FileEntries()
		{
		}

		/// <summary>
		/// The entries of <paramref name="folder"/>; null when it is no working folder.
		/// </summary>
		public static FileEntries Load(DirectoryInfo folder)
		{
			string cvsFolder = System.IO.Path.Combine(folder.FullName, "CVS");
			string entriesFile = System.IO.Path.Combine(cvsFolder, EntriesFile);
			if (!File.Exists(entriesFile))
				return null;
			FileEntries result = new FileEntries();
			foreach (string line in File.ReadAllLines(entriesFile))
				result.Add(FileEntry.Parse(line, folder.FullName));
			string logFile = System.IO.Path.Combine(cvsFolder, LogFile);
			if (File.Exists(logFile))
			{
				foreach (string line in File.ReadAllLines(logFile))
				{
					FileEntry entry = line.Length > 2 ? FileEntry.Parse(line.Substring(2), folder.FullName) : null;
					if (entry != null && line[0] == 'A')
						result.Add(entry);
					else if (entry != null && line[0] == 'R')
						result.entries.Remove(entry.FullPath);
				}
			}
			return result;
		}

		private void Add(FileEntry entry)
		{
			if (entry != null)
				entries[entry.FullPath] = entry;
		}

		public FileEntry this[string fullPath]
		{
			get { return fullPath == null ? null : entries[System.IO.Path.GetFullPath(fullPath)] as FileEntry; }
		}

		public IEnumerator GetEnumerator()
		{
			return entries.GetEnumerator();
		}

		/// <summary>
		/// Removes the entry of <paramref name="fullPath"/> from the Entries files of
		/// <paramref name="folder"/>, so that the client no longer knows it.
		/// </summary>
		public static void RemoveEntry(DirectoryInfo folder, string fullPath)
		{
			string name = System.IO.Path.GetFileName(System.IO.Path.GetFullPath(fullPath).TrimEnd(System.IO.Path.DirectorySeparatorChar));
			string cvsFolder = System.IO.Path.Combine(folder.FullName, "CVS");
			foreach (string file in new string[] { EntriesFile, LogFile })
			{
				string path = System.IO.Path.Combine(cvsFolder, file);
				if (!File.Exists(path))
					continue;
				StringBuilder kept = new StringBuilder();
				foreach (string line in File.ReadAllLines(path))
				{
					FileEntry entry = FileEntry.Parse(file == LogFile && line.Length > 2 ? line.Substring(2) : line, folder.FullName);
					if (entry == null || !string.Equals(entry.Name, name, StringComparison.OrdinalIgnoreCase))
						kept.AppendLine(line);
				}
				File.WriteAllText(path, kept.ToString());
			}
		}
	}

	/// <summary>
	/// The place of a working folder in the repository (CVS/Repository).
	/// </summary>
	public class RepositoryEntry
	{
		private string modulePath;

		private RepositoryEntry(string modulePath)
		{
			this.modulePath = modulePath;
		}

		/// <summary>
		/// The place of <paramref name="folder"/>; null when it is no working folder.
		/// </summary>
		public static RepositoryEntry Load(DirectoryInfo folder)
		{
			string path = System.IO.Path.Combine(System.IO.Path.Combine(folder.FullName, "CVS"), "Repository");
			if (!File.Exists(path))
				return null;
			return new RepositoryEntry(File.ReadAllText(path).Trim());
		}

		/// <summary>
		/// The folder's path in the repository ("Alpha/sub").
		/// </summary>
		public string ModulePath
		{
			get { return modulePath; }
		}

		/// <summary>
		/// The folder's name in the repository ("sub").
		/// </summary>
		public string ModuleName
		{
			get { return modulePath.Substring(modulePath.LastIndexOf('/') + 1); }
		}
	}
}
