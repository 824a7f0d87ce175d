using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// Runs the cvs client (Debian's GNU cvs 1.12) for the commands and hands its output to
	/// CvsParser. Each command runs to its end on the calling thread: the parsers raise the typed
	/// events while they read, Done follows when both pipes are read. The events and the root
	/// are shared by all instances; CvsManager.CommandLockObject keeps commands from overlapping.
	/// </summary>
	public class Cvs
	{
		/// <summary>
		/// How a file is kept in the repository.
		/// </summary>
		public enum FileType
		{
			Binary,
			Text,
			TextUnicode,
			AutoMerge
		}

		public delegate void CheckoutDelegate(string module, string alias, string parentDir, string revision, bool pruneEmptyDirectories);
		public delegate void UpdateDelegate(string dir, bool recurse, bool createDirectories, bool cleanCopy, string revision, string date, bool useLastCheckInTime, string[] files);
		public delegate void RemoveDelegate(string dir, string[] files, bool removeLocalFiles);
		public delegate void CommitDelegate(string dir, string logFile, bool recurse, bool force, string[] files);

		/// <summary>
		/// The client program; found on the PATH.
		/// </summary>
		public static string Executable = "cvs";

		/// <summary>
		/// A repository root of the form ":pserver:user:password@host:port:/path" (the port form
		/// of the connection strings); GNU cvs takes the port as "host:port/path".
		/// </summary>
		private static readonly Regex portForm = new Regex(@"^(:[^:@]*:[^@]*@[^:@]+:\d+):(/.*)$");

		private static string cvsRoot = string.Empty;

		public static event ErrorEventHandler Error;
		public static event DoneEventHandler Done;
		public static event ActionEventHandler Action;
		public static event UpdateResultEventHandler UpdateResult;
		public static event RawLineEventHandler RawLine;
		public static event ListEventHandler List;
		public static event LogEntryEventHandler LogEntry;
		public static event CommitActionEventHandler CommitAction;
		public static event CommitResultEventHandler CommitResult;
		public static event NeedUpdateEventHandler NeedUpdate;

		static Cvs()
		{
			CvsParser.LineRead = OnRawLine;
		}

		/// <summary>
		/// The repository of the following commands, as a connection string's ToCvsString gives it.
		/// </summary>
		public static string CvsRoot
		{
			get { return cvsRoot; }
			set { cvsRoot = value == null ? string.Empty : value; }
		}

		#region Commands

		/// <summary>
		/// Checks a module out into <paramref name="parentDir"/>, in a folder named
		/// <paramref name="alias"/> (the module's name when empty).
		/// </summary>
		public void Checkout(string module, string alias, string parentDir, string revision, bool pruneEmptyDirectories)
		{
			List<string> args = Command("-q", "checkout");
			if (pruneEmptyDirectories)
				args.Add("-P");
			Option(args, "-r", revision);
			Option(args, "-d", alias);
			args.Add(module);
			Run(parentDir, args, ParseActions, ParseErrors);
		}

		/// <summary>
		/// Updates the files of <paramref name="dir"/> (all of them when <paramref name="files"/> is
		/// empty) to a revision, a date or, with neither, the newest revisions. GNU cvs has no
		/// option to give files their check-in time, so <paramref name="useLastCheckInTime"/> is not
		/// passed on.
		/// </summary>
		public void Update(string dir, bool recurse, bool createDirectories, bool cleanCopy, string revision, string date, bool useLastCheckInTime, string[] files)
		{
			List<string> args = Command("-q", "update");
			if (!recurse)
				args.Add("-l");
			if (createDirectories)
				args.Add("-d");
			if (cleanCopy)
				args.Add("-C");
			if (string.IsNullOrEmpty(revision) && string.IsNullOrEmpty(date))
				args.Add("-A");
			Option(args, "-r", revision);
			Option(args, "-D", date);
			args.AddRange(files);
			Run(dir, args, ParseActions, delegate (StreamReader stderr, PipeDoneEventHandler done)
			{
				CvsParser.ParseUpdateError(stderr, OnUpdateResult, OnError, done);
			});
		}

		/// <summary>
		/// Schedules files of <paramref name="dir"/> for removal; with
		/// <paramref name="removeLocalFiles"/> the files are deleted first.
		/// </summary>
		public void Remove(string dir, string[] files, bool removeLocalFiles)
		{
			List<string> args = Command("-Q", "remove");
			if (removeLocalFiles)
				args.Add("-f");
			args.AddRange(files);
			Run(dir, args, ParseNothing, ParseErrors);
		}

		/// <summary>
		/// Commits files of <paramref name="dir"/> (all changed ones when <paramref name="files"/>
		/// is empty) with the message in <paramref name="logFile"/>; <paramref name="force"/>
		/// commits unchanged files too.
		/// </summary>
		public void Commit(string dir, string logFile, bool recurse, bool force, string[] files)
		{
			List<string> args = Command("-q", "commit");
			Option(args, "-F", logFile);
			if (!recurse)
				args.Add("-l");
			if (force)
				args.Add("-f");
			args.AddRange(files);
			Run(dir, args, delegate (StreamReader stdout, PipeDoneEventHandler done)
			{
				CvsParser.ParseCommit(stdout, string.Empty, OnCommitAction, done);
			}, delegate (StreamReader stderr, PipeDoneEventHandler done)
			{
				CvsParser.ParseCommitError(stderr, OnCommitResult, OnNeedUpdate, OnError, done);
			});
		}

		/// <summary>
		/// Schedules files and folders of <paramref name="dir"/> for addition, kept as
		/// <paramref name="fileType"/> says (binary and unicode files without keyword expansion).
		/// </summary>
		public void Add(string dir, string[] files, FileType fileType)
		{
			List<string> args = Command("-Q", "add");
			if (fileType == FileType.Binary || fileType == FileType.TextUnicode)
				args.Add("-kb");
			args.AddRange(files);
			Run(dir, args, ParseNothing, delegate (StreamReader stderr, PipeDoneEventHandler done)
			{
				CvsParser.ParseAddError(stderr, OnError, done);
			});
		}

		/// <summary>
		/// Imports the files of <paramref name="dir"/> as <paramref name="module"/>.
		/// </summary>
		public void Import(string dir, string module, string message, string vendorTag, string releaseTag)
		{
			List<string> args = Command("-Q", "import");
			// Without -m cvs waits for the message in an editor, which has no terminal here.
			args.Add("-m");
			args.Add(message ?? string.Empty);
			args.Add(module);
			args.Add(vendorTag);
			args.Add(releaseTag);
			Run(dir, args, ParseNothing, ParseErrors);
		}

		/// <summary>
		/// Lists the files and folders of <paramref name="remotePath"/> in the repository (its top
		/// when empty), with their subfolders when <paramref name="recurse"/>.
		/// </summary>
		public void Rls(string remotePath, bool recurse)
		{
			List<string> args = Command("-q", "rls");
			args.Add("-e");
			if (recurse)
				args.Add("-R");
			if (!string.IsNullOrEmpty(remotePath))
				args.Add(remotePath);
			Run(System.IO.Path.GetTempPath(), args, delegate (StreamReader stdout, PipeDoneEventHandler done)
			{
				CvsParser.ParseList(stdout, remotePath, OnList, done);
			}, ParseErrors);
		}

		/// <summary>
		/// The history of files of <paramref name="dir"/> (all of them when <paramref name="files"/>
		/// is empty); with <paramref name="headOnly"/> only the newest revision of each.
		/// </summary>
		public void Log(string dir, bool recurse, bool headOnly, string[] files)
		{
			List<string> args = Command("-q", "log");
			if (!recurse)
				args.Add("-l");
			if (headOnly)
				args.Add("-r");
			args.AddRange(files);
			Run(dir, args, delegate (StreamReader stdout, PipeDoneEventHandler done)
			{
				CvsParser.ParseLogEntry(stdout, OnLogEntry, done);
			}, ParseErrors);
		}

		#endregion

		#region Running the client

		private static List<string> Command(string quiet, string command)
		{
			List<string> args = new List<string>();
			args.Add(quiet);
			args.Add("-d");
			args.Add(ClientRoot(cvsRoot));
			args.Add(command);
			return args;
		}

		private static void Option(List<string> args, string option, string value)
		{
			if (string.IsNullOrEmpty(value))
				return;
			args.Add(option);
			args.Add(value);
		}

		/// <summary>
		/// The root in the form GNU cvs takes: a port stands before the path without a colon.
		/// </summary>
		internal static string ClientRoot(string root)
		{
			Match match = portForm.Match(root);
			return match.Success ? match.Groups[1].Value + match.Groups[2].Value : root;
		}

		/// <summary>
		/// Runs the client in <paramref name="dir"/>; <paramref name="output"/> reads its standard
		/// output on this thread, <paramref name="errors"/> its error output on another. A client
		/// that cannot be started is reported through Error, and Done says it was aborted.
		/// </summary>
		private void Run(string dir, List<string> args, Action<StreamReader, PipeDoneEventHandler> output, Action<StreamReader, PipeDoneEventHandler> errors)
		{
			bool aborted = false;
			try
			{
				StringBuilder line = new StringBuilder();
				foreach (string arg in args)
					line.Append(line.Length == 0 ? string.Empty : " ").Append(Quote(arg));
				OnRawLine(Executable + " " + line.ToString().Replace(ClientRoot(cvsRoot), Quote(CvsConnectionString.FromCvsString(cvsRoot).DisplayString())));

				ProcessStartInfo info = new ProcessStartInfo(Executable, line.ToString());
				info.WorkingDirectory = dir;
				info.UseShellExecute = false;
				info.CreateNoWindow = true;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				info.StandardOutputEncoding = Encoding.UTF8;
				info.StandardErrorEncoding = Encoding.UTF8;
				using (Process process = Process.Start(info))
				{
					Thread errorReader = new Thread(delegate () { errors(process.StandardError, delegate { }); });
					errorReader.IsBackground = true;
					errorReader.Start();
					output(process.StandardOutput, delegate { });
					errorReader.Join();
					process.WaitForExit();
				}
			}
			catch (Exception e)
			{
				aborted = true;
				OnError(e.Message);
			}
			Done?.Invoke(aborted);
		}

		private static string Quote(string arg)
		{
			return arg.Length > 0 && arg.IndexOfAny(new char[] { ' ', '"', '\'', '\t' }) < 0 ? arg : "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		private void ParseErrors(StreamReader stderr, PipeDoneEventHandler done)
		{
			CvsParser.ParseError(stderr, OnError, done);
		}

		private void ParseNothing(StreamReader stdout, PipeDoneEventHandler done)
		{
			CvsParser.ParseNothing(stdout, done);
		}

		/// <summary>
		/// Hands the parser only the lines that report what was done to a file ("U name"): with a
		/// merge the client also writes "RCS file:", "retrieving revision" and "Merging
		/// differences" lines, which go to the raw output alone.
		/// </summary>
		private void ParseActions(StreamReader stdout, PipeDoneEventHandler done)
		{
			MemoryStream actions = new MemoryStream();
			StreamWriter writer = new StreamWriter(actions, new UTF8Encoding(false));
			string line;
			while ((line = stdout.ReadLine()) != null)
			{
				if (line.Length > 2 && line[1] == ' ')
					writer.WriteLine(line);
				else
					OnRawLine(line);
			}
			writer.Flush();
			actions.Position = 0;
			CvsParser.ParseAction(new StreamReader(actions, Encoding.UTF8), OnAction, done);
		}

		#endregion

		#region Events

		private static void OnRawLine(string line)
		{
			RawLine?.Invoke(line);
		}

		private static void OnError(string errorLine)
		{
			Error?.Invoke(errorLine);
		}

		private static void OnAction(CvsAction action)
		{
			Action?.Invoke(action);
		}

		private static void OnUpdateResult(CvsUpdateResult result)
		{
			UpdateResult?.Invoke(result);
		}

		private static void OnList(ICvsEntry entry)
		{
			List?.Invoke(entry);
		}

		private static void OnLogEntry(CvsLogEntry entry)
		{
			LogEntry?.Invoke(entry);
		}

		private static void OnCommitAction(CvsCommitAction action)
		{
			CommitAction?.Invoke(action);
		}

		private static void OnCommitResult(CvsCommitResult result)
		{
			CommitResult?.Invoke(result);
		}

		private static void OnNeedUpdate(string file)
		{
			NeedUpdate?.Invoke(file);
		}

		#endregion
	}
}
