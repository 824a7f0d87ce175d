/*
 * Turns the text that a CVS client writes to its output and error streams into typed objects and
 * hands them to caller-supplied delegates. Each parser reads its stream line by line until the
 * end, calls its per-item delegate for every recognised record, and then calls its done delegate
 * once. Lines are read through ReadNextOutputLine, which also reports them to the shared static
 * LineRead hook unless the caller turns that off. Error parsers first rewrite GNU-style "cvs
 * <command>:" prefixes into the "cvs server:" form with ServerForm, so a single set of message
 * patterns covers both client styles.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// Handles parsing all possible output that can be received from the CVS client in a typed matter.
	/// </summary>
	internal class CvsParser
	{
		/// <summary>
		/// Shared by every parser and every thread using this class; ReadNextOutputLine raises it
		/// for each non-null line when logging is on. ParseStatus, ParseList, ParseLogEntry and
		/// DumpFile never raise it.
		/// </summary>
		public static LineReadDelegate LineRead;
		
		#region Utility Parsing Functions
		#region ReadOutputLine

		/// <summary>
		/// Represents a CvsAction from a given output line.
		/// </summary>
		/// <param name="line">Line from CVS (e.g. M filename)</param>
		/// <returns></returns>
		protected static CvsAction ParseOutputLine(string line)
		{
			CvsActionType action;
			// The first character picks the action type; 'Q', '?' and any letter not listed all
			// map to Unknown.
			char actionChar = line[0];
			switch (actionChar)
			{
				case 'M':
					action = CvsActionType.Modified;
					break;
				case 'A':
					action = CvsActionType.Added;
					break;
				case 'C':
					action = CvsActionType.Conflict;
					break;
				case 'U':
					action = CvsActionType.Updated;
					break;
				case 'P':
					action = CvsActionType.Patched;
					break;
				case 'R':
					action = CvsActionType.Removed;
					break;
				case 'Q':
					action = CvsActionType.Unknown;
					break;
				case '?':
					action = CvsActionType.Unknown;
					break;
				default:
					action = CvsActionType.Unknown;
					break;
			}

			// The action letter and its separator take the first two characters, so the rest is
			// the path. For example, "M src/a.c" gives Modified, file name "a.c" and directory
			// "src".
			line = line.Substring(2);

			return new CvsAction(Path.GetFileName(line), Path.GetDirectoryName(line), action);
		}

		/// <summary>
		/// Reads the next line from the output.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private static string ReadNextOutputLine(StreamReader s)
		{
			// Defaults to logging, so the overload below raises LineRead for the returned line.
			return ReadNextOutputLine(s, true);
		}

		/// <summary>
		/// Reads the next line from the output.
		/// </summary>
		/// <param name="s"></param>
		/// <param name="log">Determines whether to trigger LineRead events or not.</param>
		/// <returns></returns>
		private static string ReadNextOutputLine(StreamReader s, bool log)
		{
			string line = s.ReadLine();
			// At the end of the stream ReadLine returns null; no event is raised then, and callers
			// use the null as their loop end.
			if (LineRead != null && line != null && log)
				LineRead(line);
			return line;
		}
		#endregion
		#endregion
		#region Useful Parsers

		#region ParseStatus

		/// <summary>
		/// Handles the commands given to it and averts them to the appropriate delegate passed to in the delegate handlers.
		/// </summary>
		/// <param name="cwd"></param>
		/// <param name="status"></param>
		/// <param name="done"></param>
		internal static void ParseStatus(StreamReader stdout, string cwd, StatusEventHandler status, PipeDoneEventHandler done)
		{
			// Expects a series of blocks: either a single "? name" line for an unknown file, or a
			// separator line followed by the "File: ... Status: ..." line, an empty line, the
			// working revision line and further detail lines up to the next separator.
			string line = ReadNextOutputLine(stdout, false);
			while (line != null)
			{
				System.Diagnostics.Debug.Assert(line == "===================================================================" || line.StartsWith("? "),
					"Malformed CVS output. (Message: Line is not status separator or an unknown identifier.)");
				
				string file;
				if (line.StartsWith("? "))
				{
					//UNKNOWN
					file = line.Substring("? ".Length);
					status(new CvsFile(file, cwd, CvsFileStatus.Unknown));
					
					// A "? " entry is one line long, so the next line is already the head of the
					// next block.
					line = ReadNextOutputLine(stdout, false);
				}
				else
				{
					line = ReadNextOutputLine(stdout, false);
					// The status text follows the tab-led "Status: " marker and the file name
					// precedes it. For "File: a.c      \tStatus: Up-to-date" this gives status
					// "Up-to-date" and, after trimming and dropping "File: ", the name "a.c".
					int indexOfStatus = line.IndexOf("\tStatus: ");
					CvsFileStatus fileStatus = CvsFile.Parse(line.Substring(indexOfStatus + "\tStatus: ".Length));
					file = line.Substring(0, indexOfStatus).Trim().Substring("File: ".Length);

					bool found = false;
					switch (fileStatus)
					{
						case CvsFileStatus.UnresolvedConflict:
						case CvsFileStatus.NeedsCheckout:
						case CvsFileStatus.LocallyRemoved:
						case CvsFileStatus.Unknown:
							// For these statuses the name may be written as "no file <name>";
							// found is false in that case, and the prefix is removed so only the
							// name remains.
							found = !file.StartsWith("no file ");
							break;
						default:
							found = true;
							break;
					}
					if (!found)
						file = file.Substring("no file ".Length);

					ReadNextOutputLine(stdout, false); // SKIP EMPTY LINE


					// READ ACTIVE VERSION
					line = ReadNextOutputLine(stdout, false);

					// Text after the fixed label is the revision. "No entry for" yields null, a
					// line starting with the new-file marker collapses to that marker, and
					// otherwise the value is cut at the first space or tab, so "1.4\tsome note"
					// becomes "1.4".
					string activeVersion = line.Substring("   Working revision:\t".Length);
					if (activeVersion.StartsWith("No entry for"))
						activeVersion = null;
					else if (activeVersion.StartsWith(CvsConstants.NewFileString))
					{
						activeVersion = CvsConstants.NewFileString;
					}
					else
					{
						int versionEndIndex;
						if ((versionEndIndex = activeVersion.IndexOfAny(new char[] { ' ', '\t' })) > -1)
							activeVersion = activeVersion.Substring(0, versionEndIndex);
					}

					// Skips the remaining detail lines. The loop stops on a separator and leaves
					// it in line, so the outer loop reads it as the head of the next block; on end
					// of stream line becomes null and the outer loop ends.
					do
					{
						line = ReadNextOutputLine(stdout, false);
					} while (line != null && line != "===================================================================");


					System.Diagnostics.Debug.Assert(line == "===================================================================" || line == null, "Line is not status separator");

					// ADD NEW FILE WITH STATUS
					CvsFile f = new CvsFile(file, cwd, fileStatus);
					f.WorkingRevision = activeVersion;
					status(f);
				}
			}
			done();
		}

		#endregion

		#region ParseAction

		/// <summary>
		/// Handles the commands given to it and averts them to the appropriate delegate passed to in the delegate handlers.
		/// </summary>
		/// <param name="action"></param>
		/// <param name="done"></param>
		internal static void ParseAction(StreamReader stdout, ActionEventHandler action, PipeDoneEventHandler done)
		{
			// Every output line becomes one CvsAction through ParseOutputLine, and LineRead is
			// raised for each one.
			string line = null;
			while ((line = ReadNextOutputLine(stdout)) != null)
			{
				action(ParseOutputLine(line));
			}
			done();
		}

		#endregion

		#region DumpFile

		/// <summary>
		/// Copies the output stream into a file as UTF-8; FileMode.Create replaces any existing
		/// file. WriteLine ends each copied line with the writer's own newline, whatever ending the
		/// source used.
		/// </summary>
		internal static void DumpFile(StreamReader stdout, string filePath, PipeDoneEventHandler done)
		{
			using (StreamWriter sw = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write), Encoding.UTF8))
			{
				string line = null;
				while ((line = stdout.ReadLine()) != null)
				{
					sw.WriteLine(line);
					// Stops straight after the last line has been written, without another read
					// attempt.
					if (stdout.EndOfStream)
						break;
				}
				sw.Flush();
				sw.Close();
			}
			// The input stream is closed here, so callers must not read from it after this method
			// returns.
			stdout.Close();

			done();
		}

		#endregion

		#region ParseAddError

		internal static void ParseAddError(StreamReader stderr, ErrorEventHandler error, PipeDoneEventHandler done)
		{
			string errorLine;
			// Every stderr line is reported unless it matches one of the three benign endings
			// below.
			while ((errorLine = ReadNextOutputLine(stderr)) != null)
			{
				if (!errorLine.EndsWith("already exists") && // All modules already exist, so we ignore this line
					!errorLine.EndsWith("added independently by second party") && // Used if file was added by another user
					(errorLine.IndexOf("there is a version in ") < 0 || !errorLine.EndsWith(" already"))) // Also used if file was added by another user
					error(errorLine);
			}

			done();
		}

		#endregion

		#region ParseList

		/// <summary>
		/// Keeps two pieces of state between lines: currentModule, set from "Listing module: "
		/// headers, and currentRemotePath, the folder the next entry lines belong to. Both are set
		/// only by header lines and stay in force for the entry lines after them.
		/// </summary>
		internal static void ParseList(StreamReader stdout, string module, ListEventHandler list, PipeDoneEventHandler done)
		{
			string currentModule = string.Empty;
			string line;
			string currentRemotePath = string.Empty;
			while ((line = ReadNextOutputLine(stdout, false)) != null)
			{
				if (line.Length == 0)
					continue;

				if (line.StartsWith("Listing modules on server"))
				{
					currentModule = string.Empty;
					continue;
				}

				if (line.StartsWith("Listing module: "))
				{
					currentModule = line.Substring("Listing module: ".Length);
					continue;
				}

				// GNU cvs 1.12 ("rls -e -R") heads the entries of each folder with "path:" ("." for
				// the top) instead of "Directory path".
				if (line.EndsWith(":") && !line.StartsWith("/") && !line.StartsWith("D/"))
				{
					currentRemotePath = line == ".:" ? string.Empty : line.Substring(0, line.Length - 1);
					continue;
				}

				ICvsEntry entry = null;
				if (line.StartsWith("Directory "))
				{
					// For "Directory mod/src/lib" under module "mod", the module name and its
					// slash are cut off, giving "src/lib". The text after the last slash is the
					// name "lib" and the text before it is the path "src".
					currentRemotePath = line.Substring("Directory ".Length);
					if (!string.IsNullOrEmpty(currentModule))
						currentRemotePath = currentRemotePath.Substring(currentModule.Length + 1);
					int lastPathSeperator = currentRemotePath.LastIndexOf("/");
					string rname = lastPathSeperator < 0 ? currentRemotePath : currentRemotePath.Substring(lastPathSeperator + 1);
					string rpath = lastPathSeperator < 0 ? string.Empty : currentRemotePath.Substring(0, lastPathSeperator);
					if ("CVSROOT" == rname)
						continue;
					// A directory line becomes a directory entry whose other fields are empty
					// strings.
					entry = new SimpleCvsEntry(rname, rpath, "", "", "", "", true);
				}
				else
				{
					// Entries inside CVSROOT or any of its subfolders are dropped.
					if (currentRemotePath == "CVSROOT" || currentRemotePath.StartsWith("CVSROOT/"))
						continue;
					entry = SimpleCvsEntry.Parse(line, currentRemotePath);
					// GNU cvs lists a folder as an entry of its parent ("D/name////"); the
					// administrative CVSROOT folder is left out as above.
					if (entry != null && entry.IsDirectory && entry.Name == "CVSROOT" && currentRemotePath.Length == 0)
						continue;
				}

				// SimpleCvsEntry.Parse may return null for a line it cannot read; such lines are
				// skipped without a callback.
				if (entry != null)
					list(entry);
			}

			done();
		}

		#endregion

		#region ParseCommit
		internal static void ParseCommit(StreamReader stdout, string module, CommitActionEventHandler action, PipeDoneEventHandler done)
		{
			string line = ReadNextOutputLine(stdout);
			while (line != null)
			{
				string newRevision = "?.?";
				string oldRevision = "?.?";

				bool isDelete = false;
				// GNU cvs 1.12 heads a record with "<repository file>,v  <--  dir/a.c" and ends it
				// with the revision line, without "done".
				const string gnuHeader = ",v  <--  ";
				bool isGnuRecord = false;

				// Scans forward to a header. The assignment inside the condition records whether
				// the GNU form matched; IndexOf must be above zero, so the marker cannot open the
				// line.
				for (; line != null; line = ReadNextOutputLine(stdout))
				{
					if (line.StartsWith("Checking in "))
						break;
					if (line.StartsWith("Removing "))
					{
						isDelete = true;
						break;
					}
					if (isGnuRecord = line.IndexOf(gnuHeader) > 0)
						break;
				}
				// No further header before the end of the stream ends parsing.
				if (line == null)
					break;

				// The file path is taken from the header. "/root/mod/dir/a.c,v  <--  dir/a.c"
				// gives "dir/a.c", and "Checking in dir/a.c;" gives "dir/a.c" because the prefix
				// and the trailing semicolon are both removed.
				if (isGnuRecord)
					line = line.Substring(line.IndexOf(gnuHeader) + gnuHeader.Length);
				else if (isDelete)
					line = line.Substring("Removing ".Length, line.Length - "Removing ".Length - ";".Length);
				else
					line = line.Substring("Checking in ".Length, line.Length - "Checking in ".Length - ";".Length);

				string path = Path.GetDirectoryName(line);
				string fileName = Path.GetFileName(line);

				// Advances to the "new revision: " or "initial revision: " line, which may be the
				// header line itself if neither is found before it.
				for (; line != null && !line.StartsWith("new revision: ") && !line.StartsWith("initial revision: "); line = ReadNextOutputLine(stdout))
				{
				}

				int semiIndex;

				CvsCommitAction cvsCommitAction = null;
				// An initial revision is reported as Added, with "N/A" as the previous revision.
				if (line != null && line.StartsWith("initial revision: "))
				{
					newRevision = line.Substring("initial revision: ".Length);
					cvsCommitAction = new CvsCommitAction(Path.Combine(module, path), fileName, "N/A", newRevision, CvsCommitActionType.Added);
				}
				else if (line != null && line.Length > "new revision: ".Length + "previous revision: ".Length + "; ".Length)
				{
					semiIndex = line.IndexOf("; previous revision: ");
					newRevision = line.Substring("new revision: ".Length, semiIndex - "new revision: ".Length);
					oldRevision = line.Substring(semiIndex + "; ".Length + "previous revision: ".Length);
					// GNU cvs reports a removal as "new revision: delete; previous revision: 1.4".
					if (isGnuRecord && newRevision == "delete")
						isDelete = true;
					cvsCommitAction = new CvsCommitAction(Path.Combine(module, path), fileName, oldRevision, newRevision, isDelete ? CvsCommitActionType.Deleted : CvsCommitActionType.Modified);
				}

				System.Diagnostics.Debug.Assert(cvsCommitAction != null,
					"Commit action was null where it shouldn't be.", "Read: " + line);

				// Classic records end with a "done" line, which is skipped here. GNU records end
				// at the revision line, so nothing is skipped. The next outer pass starts by
				// checking the current line, which matches no header, and then reads on.
				for (; !isGnuRecord && line != null && line != "done"; line = ReadNextOutputLine(stdout))
				{
				}

				// A record whose revision line was not found or was too short produces no
				// callback.
				if (cvsCommitAction != null)
				{
					action(cvsCommitAction);
				}
			}
			done();
		}
		#endregion

		#region ParseLogEntry

		/// <summary>
		/// The output is read as per-file sections: a "Working file: " line, header lines up to the
		/// first dashed separator, and then revisions, each followed by a dashed line or, after the
		/// last one, the line of equals signs.
		/// </summary>
		internal static void ParseLogEntry(StreamReader stdout, LogEntryEventHandler logentry, PipeDoneEventHandler done)
		{
			// BOM characters to strip
			string[] BOMChars = new string[] { "\xEF\xBB\xBF", "・ｿ" };

			string line = string.Empty;
			string currentFile = string.Empty;
			string currentRevision = string.Empty;
			string currentAuthor = string.Empty;
			string currentMessage = string.Empty;
			string currentState = string.Empty;
			string currentLines = string.Empty;
			// Author and state carry over from the previous revision when a date line does not set
			// them, and the date starts at the current time. Only the lines value is reset for
			// each revision.
			DateTime currentDate = DateTime.Now;

			do
			{
				// Lines before the next "Working file: " are skipped. If the stream ends first,
				// currentFile stays null and parsing stops.
				for (currentFile = null; (line = ReadNextOutputLine(stdout, false)) != null; )
					if (line.StartsWith("Working file: "))
					{
						currentFile = line.Substring("Working file: ".Length);
						break;
					}
				if (currentFile == null)
					break;

				// skip the file header
				for (; (line = ReadNextOutputLine(stdout, false)) != null && line != "----------------------------"; )
				{
				}

				// Parse remaining log text
				do
				{
					// Parse the revision number
					line = ReadNextOutputLine(stdout, false);

					System.Diagnostics.Debug.Assert(line.StartsWith("revision "),
						"The line does not start with the revision number.", "Read: " + line);

					currentRevision = line.Substring("revision ".Length);


					// read the revision branch line, date;author;state;lines
					line = ReadNextOutputLine(stdout, false);

					System.Diagnostics.Debug.Assert(line.StartsWith("date"),
						"The line does not start with a date.", "Read: " + line);

					currentLines = string.Empty;
					// Each ';'-separated part is split at its first colon only, so a date value
					// that contains time colons stays whole. Unknown keys are ignored.
					foreach (string s in line.Split(';'))
					{
						int pos = s.IndexOf(':');
						if (pos == -1)
							continue;
						string key = s.Substring(0, pos).Trim();
						string value = s.Substring(pos + 1).Trim();
						switch (key)
						{
							case "date":
								currentDate = DateTime.Parse(value);
								break;
							case "author":
								currentAuthor = value;
								break;
							case "state":
								currentState = value;
								break;
							case "lines":
								currentLines = value;
								break;
						}
					}

					// log message
					StringBuilder sb = new StringBuilder();
					// Message lines are gathered until a dashed line (next revision), an equals
					// line (end of this file) or the end of the stream. Each line is kept with a
					// trailing newline.
					for (bool stripBOM = true; (line = ReadNextOutputLine(stdout, false)) != null &&
						line != "----------------------------" &&
						line != "=============================================================================";)
					{
						// Only the first message line is checked against the listed prefixes, and
						// at most one prefix is removed.
						if (stripBOM)
						{
							foreach (string BOM in BOMChars)
							{
								if (line.StartsWith(BOM))
								{
									line = line.Substring(BOM.Length);
									break;
								}
							}
							stripBOM = false;
						}

						sb.Append(line);
						sb.Append(Environment.NewLine);
					}
					logentry(new CvsLogEntry(currentFile, currentRevision, currentDate, currentAuthor, sb.ToString(), currentState, currentLines));

					// At the end of a file's revisions one more line is read and the inner loop is
					// left. The outer loop then searches from the line after that for the next
					// "Working file: ".
					if (line == "=============================================================================")
					{
						line = ReadNextOutputLine(stdout, false);
						break;
					}
				} while (line != null);
			} while (line != null);

			done();
		}
		#endregion

		#region ParseError

		internal static void ParseError(StreamReader stderr, ErrorEventHandler error, PipeDoneEventHandler done)
		{
			string[] ignoreLines = new string[] {
				"cvs checkout: cwd=",
				"Listing modules on server"
			};

			string errorLine, ignoreString;
			bool found;
			// Empty lines are dropped. A line whose trimmed text starts with one of the listed
			// prefixes is ignored, and any other line is passed to error unchanged.
			for (int i, len = ignoreLines.Length; (errorLine = ReadNextOutputLine(stderr)) != null; )
			{
				if (errorLine.Length == 0)
					continue;

				found = false;
				for (i = 0; i < len && !found; i++)
					found = errorLine.Trim().StartsWith(ignoreLines[i]);

				if (found)
					continue;

				error(errorLine);
			}

			done();
		}
		#endregion

		#region ParseCommitError
		internal static void ParseCommitError(StreamReader stderr, CommitResultEventHandler commitDelegate, NeedUpdateEventHandler needupdate, ErrorEventHandler error, PipeDoneEventHandler done)
		{
			string[] ignoreLines = new string[] {
				"cvs server: warning:",
				"correct above errors first!"
			};

			string errorLine, file;
			bool found;
			for (int i, len = ignoreLines.Length; (errorLine = ReadNextOutputLine(stderr)) != null; )
			{
				if (errorLine.Length == 0)
					continue;
				// The untouched line is kept so that reported errors show the client's own
				// wording, while matching is done on the rewritten server form.
				string rawLine = errorLine;
				errorLine = ServerForm(errorLine, "commit", false);

				// Each pattern takes the name between a fixed prefix and a fixed suffix. For "cvs
				// server: file `a.c' had a conflict and has not been modified", the name is "a.c".
				if (errorLine.StartsWith("cvs server: warning: file `") &&
					errorLine.EndsWith("' seems to still contain conflict indicators"))
				{
					int position = errorLine.Length - "cvs server: warning: file `".Length - "' seems to still contain conflict indicators".Length;
					file = errorLine.Substring("cvs server: warning: file `".Length, position);
					commitDelegate(new CvsCommitResult(file, CvsCommitResultType.FileConflictIndicators));
					continue;
				}
				else if (errorLine.StartsWith("Up-to-date check failed for '") &&
					errorLine.EndsWith("'"))
				{
					int position = errorLine.Length - "Up-to-date check failed for '".Length - "'".Length;
					file = errorLine.Substring("Up-to-date check failed for '".Length, position);
					needupdate(file);
					continue;
				}
				// GNU cvs: "cvs commit: Up-to-date check failed for `dir/a.c'".
				else if (errorLine.StartsWith("cvs server: Up-to-date check failed for `") &&
					errorLine.EndsWith("'"))
				{
					int position = errorLine.Length - "cvs server: Up-to-date check failed for `".Length - "'".Length;
					file = errorLine.Substring("cvs server: Up-to-date check failed for `".Length, position);
					needupdate(file);
					continue;
				}
				else if (errorLine.StartsWith("cvs server: file `") &&
					errorLine.EndsWith("' had a conflict and has not been modified"))
				{
					int position = errorLine.Length - "cvs server: file `".Length - "' had a conflict and has not been modified".Length;
					file = errorLine.Substring("cvs server: file `".Length, position);
					commitDelegate(new CvsCommitResult(file, CvsCommitResultType.FileConflict));
					continue;
				}

				found = false;
				// Unlike ParseError, here an ignore text anywhere in the trimmed line suppresses
				// it, not only at its start.
				for (i = 0; i < len && !found; i++)
					found = errorLine.Trim().IndexOf(ignoreLines[i]) >= 0;

				if (found)
					continue;

				error(rawLine);
			}

			done();
		}
		#endregion

		#region ParseUpdateError
		internal static void ParseUpdateError(StreamReader stderr, UpdateResultEventHandler updateDelegate, ErrorEventHandler error, PipeDoneEventHandler done)
		{
			string[] ignoreLines = new string[] {
				"rcsmerge: warning: conflicts during merge",
				"cvs server: nonmergeable file needs merge",
				"cvs server: file from",
				"cvs server: revision ",
				"cvs server: warning:"
			};

			string errorLine, file, file1;
			int position, position2;
			while ((errorLine = ReadNextOutputLine(stderr)) != null)
			{
				if (errorLine.Length == 0)
					continue;
				string rawLine = errorLine;
				// Unquoting is on, so GNU names such as `./a.c' have become plain a.c before the
				// patterns below are tried.
				errorLine = ServerForm(errorLine, "update", true);

				// The branches are tried in order and the first match wins. Every matching line is
				// turned into a result with the name between the matched prefix and suffix.
				if (errorLine.StartsWith("cvs server: ") &&
					errorLine.EndsWith(" is no longer in the repository"))
				{
					position = errorLine.Length - "cvs server: ".Length - " is no longer in the repository".Length;
					file = errorLine.Substring("cvs server: ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileDeleted));
				}
				else if (errorLine.StartsWith("cvs server: conflicts found in ") &&
					errorLine.EndsWith(""))
				{
					position = errorLine.Length - "cvs server: conflicts found in ".Length - "".Length;
					file = errorLine.Substring("cvs server: conflicts found in ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileMerge));
				}
				else if (errorLine.StartsWith("cvs server: cannot remove ") &&
					errorLine.EndsWith(": Directory not empty"))
				{
					position = errorLine.Length - "cvs server: cannot remove ".Length - ": Directory not empty".Length;
					file = errorLine.Substring("cvs server: cannot remove ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.DirectoryNotEmpty));
				}
				else if (errorLine.StartsWith("cvs server: move away ") &&
					errorLine.EndsWith("; it is in the way"))
				{
					position = errorLine.Length - "cvs server: move away ".Length - "; it is in the way".Length;
					file = errorLine.Substring("cvs server: move away ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileInTheWay));
				}
				else if (errorLine.StartsWith("cvs server: conflict: ") &&
					errorLine.EndsWith(" is modified but no longer in the repository"))
				{
					position = errorLine.Length - "cvs server: conflict: ".Length - " is modified but no longer in the repository".Length;
					file = errorLine.Substring("cvs server: conflict: ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileDeleteConflict));
				}
				else if (errorLine.StartsWith("cvs server: warning: ") &&
					errorLine.EndsWith(" is not (any longer) pertinent"))
				{
					position = errorLine.Length - "cvs server: warning: ".Length - " is not (any longer) pertinent".Length;
					file = errorLine.Substring("cvs server: warning: ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileNotPertinent));
				}
				else if (errorLine.StartsWith("cvs server: warning: new-born ") &&
					errorLine.EndsWith(" has disappeared"))
				{
					position = errorLine.Length - "cvs server: warning: new-born ".Length - " has disappeared".Length;
					file = errorLine.Substring("cvs server: warning: new-born ".Length, position);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.DirectoryDeleted));
				}
				else if (errorLine.StartsWith("cvs server: revision ") &&
					errorLine.IndexOf(" from repository is now in ") > 0)
				{
					// The text between the fixed prefix and " from repository is now in " becomes
					// the extra value, and the text after the marker becomes the file.
					position2 = errorLine.IndexOf(" from repository is now in ");
					position = position2 - "cvs server: revision ".Length;
					file1 = errorLine.Substring("cvs server: revision ".Length, position);
					file = errorLine.Substring(position2 + " from repository is now in ".Length);
					updateDelegate(new CvsUpdateResult(file, CvsUpdateResultType.FileNonMergeable, file1));
				}
				else
				{
					// Unmatched lines are dropped if they start with an ignore prefix; otherwise
					// the original line is reported.
					bool report = true;
					foreach (string ignore in ignoreLines)
					{
						if (errorLine.StartsWith(ignore))
						{
							report = false;
							break;
						}
					}
					if (!report)
						continue;

					error(rawLine);
				}
			}

			done();
		}
		#endregion

		#region ServerForm

		/// <summary>
		/// GNU cvs 1.12 names the command where the messages read below name the server ("cvs
		/// update: conflicts found in a.c" for "cvs server: conflicts found in a.c"), also for the
		/// messages of the client itself ("cvs update: move away a.c; it is in the way"), and its
		/// update messages quote file names as `./a.c'. Gives the line in the form read below.
		/// </summary>
		private static string ServerForm(string line, string command, bool unquote)
		{
			// For command "update", a line starting with "cvs update: " becomes "cvs server: "
			// plus the rest; lines without that prefix are returned unchanged, with no unquoting.
			string prefix = "cvs " + command + ": ";
			if (!line.StartsWith(prefix))
				return line;
			line = "cvs server: " + line.Substring(prefix.Length);
			// The pattern removes the backquote, an optional leading "./" and the closing quote.
			// "cvs server: conflicts found in `./a.c'" becomes "cvs server: conflicts found in
			// a.c".
			return unquote ? Regex.Replace(line, @"`(\./)?([^']*)'", "$2") : line;
		}

		#endregion

		#region ParseNothing

		internal static void ParseNothing(StreamReader stdout, PipeDoneEventHandler done)
		{
			string line;
			do
			{
				// Reads and discards the output, but still raises LineRead for each line before
				// done is called.
				line = ReadNextOutputLine(stdout);
			} while (line != null);
			done();
		}

		#endregion
		#endregion
	}
}
