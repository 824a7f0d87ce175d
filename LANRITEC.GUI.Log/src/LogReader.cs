using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Reads log files and generates log objects that are contained in a list.
	/// </summary>
	public sealed class LogReader
	{
		public LogReader()
		{

		}

		public const string tagSession = "sessionStart";
		public const string tagEntry = "entry";
		public const string tagSubEntry = "subentry";
		public const string tagMessage = "message";
		public const string tagException = "exception";
		public const string attTime = "time";
		public const string attCommandLine = "commandLine";
		public const string attDepth = "depth";
		public const string attPlugin = "plugin";
		public const string attSeverity = "severity";
		public const string attCode = "code";
		public const string attType = "type";

		/// <summary>
		/// Current session.
		/// </summary>
		private static LogSession currentSession = null;
		/// <summary>
		/// Number of entries stored in the log per severity.
		/// </summary>
		private static int[] entryCount = new int[3];

		/// <summary>
		/// Read a log file.
		/// </summary>
		/// <param name="fileName">the log file to read</param>
		/// <param name="entries">the log list to read it into</param>
		public static void ParseLogFile(String fileName, ArrayList entries)
		{
			// this is the parent tree heirarchy to assign child entries to, the list
			// index indicates tree depth, and the list item is the tree root or branch.
			ArrayList parents = new ArrayList();
			// Holds the last entry or sub entry read, so that message and exception nodes attach
			// to it; a message before any entry dereferences null and ends the parse through the
			// outer catch.
			LogEntry currentEntry = null;

			// Reset so that the newest session is chosen only from this file, not carried over
			// from an earlier parse.
			currentSession = null;
			LogSession session = null;

			XmlReader logReader = null;
			XmlReaderSettings logReaderSettings = new XmlReaderSettings();
			logReaderSettings.ConformanceLevel = ConformanceLevel.Auto;
			logReaderSettings.IgnoreComments = true;
			logReaderSettings.IgnoreProcessingInstructions = true;

			// always clear the count when parsing starts
			ClearCount();
			try
			{
				// read the log file into a string buffer, closing the file when complete.
				StringBuilder logFileBuffer = new StringBuilder();
				// The file is wrapped in a synthetic <log> root so that several top-level session
				// and entry nodes form one document.
				using (StreamReader readFile = new StreamReader(fileName, Encoding.UTF8))
				{
					// place file XML into buffer
					logFileBuffer.AppendLine("<log>" + Environment.NewLine);

					while (!readFile.EndOfStream)
					{
						String line = readFile.ReadLine();
						// Blank lines and lines starting with "<!---" are dropped before XML
						// parsing ever sees them.
						if (!String.IsNullOrEmpty(line) && !line.StartsWith("<!---"))
							logFileBuffer.Append(line + "\r\n");
					}

					// close root tag
					logFileBuffer.Append("</log>");

					// attempt to parse contents of file.  As nodes are sequentially read in, the XmlReader will throw an exception if an XML
					// unescaped character is encountered.
					logReader = XmlReader.Create(new StringReader(logFileBuffer.ToString()), logReaderSettings);
				}
				// file was successfully read, and is closed
				bool readValid = true;
				// False after ReadString, which already leaves the reader on the next node;
				// skipping Read on that pass keeps that node from being passed over.
				bool readNext = true;

				// used to suppress multiple reading of the same bad position
				int lastPosition = -1;
				int lastLine = -1;
				// Parsing stops at end of input or when Read reports failure.
				while (readValid && !logReader.EOF)
				{
					// a string read already advances the reader to the next node
					if (readNext)
					{
						try
						{
							// attempt to read the next XML node
							readValid = logReader.Read();
						}
						catch (XmlException e)
						{
							// an error has occurred reading the file, need to try and identify what caused it.
							readValid = !((lastPosition == e.LinePosition) && (lastLine == e.LineNumber));
							lastPosition = e.LinePosition;
							lastLine = e.LineNumber;
							continue;
						}

						// if file read failed, exit and let the error code handle this
						if (!readValid)
							continue;
					}

					// read the next node on the next pass
					readNext = true;

					// only process if it is an element
					if (logReader.NodeType != XmlNodeType.Element)
						continue;

					// grab the node's name to differenciate its type
					String name = logReader.Name;

					// A session element takes part in choosing the newest session, and it can
					// reset the list if it becomes the current one.
					if (name == tagSession)
					{
						// create a new session
						session = new LogSession();

						// set date of session
						session.SetDate(logReader.GetAttribute(attTime));

						// set command line used to launch application
						session.SetCommandLine(logReader.GetAttribute(attCommandLine));

						// store newly created session.  don't need to add since there will will always be a newer session when this
						// entry is used.
						UpdateCurrentSession(session);

						// Only clear the log if the session loaded is the current session, don't show other sessions.
						if ((currentSession == session) && !LogViewSettings.ShowAllSessions)
						{
							// Everything read before the newest session is discarded, so only that
							// session's entries remain unless all sessions are shown.
							entries.Clear();   // clear log
							ClearCount();      // clear counts
						}

						continue;
					}
					// log node info
					else if (name == tagEntry)
					{
						LogEntry entry = new LogEntry();

						// store session and associate with this entry
						entry.SetSession(session);

						// set date
						entry.SetDate(logReader.GetAttribute(attTime));

						// set plugin id
						entry.SetPluginId(logReader.GetAttribute(attPlugin));

						// set severity
						entry.SetSeverity(logReader.GetAttribute(attSeverity));

						// set code
						entry.SetCode(logReader.GetAttribute(attCode));

						// update parent hierarchy
						SetNewParent(parents, entry, 0);

						// store the new root entry
						currentEntry = entry;

						// add to the list
						AddEntry(currentEntry, entries, false);

						continue;
					}
					// log sub entry node info
					else if (name == tagSubEntry)
					{
						LogEntry entry = new LogEntry();

						// store session and associate with this entry
						entry.SetSession(session);

						// determine depth
						int depth = int.Parse(logReader.GetAttribute(attDepth));

						// set date
						entry.SetDate(logReader.GetAttribute(attTime));

						// set plugin id
						entry.SetPluginId(logReader.GetAttribute(attPlugin));

						// set severity
						entry.SetSeverity(logReader.GetAttribute(attSeverity));

						// set code
						entry.SetCode(logReader.GetAttribute(attCode));

						// update parent hierarchy
						SetNewParent(parents, entry, depth);

						// store the new branch
						currentEntry = entry;

						// add to parent
						LogEntry parent = parents[depth - 1] as LogEntry;
						// Sub entries go only into the parent's children, so they are never
						// counted or limited by AddEntry.
						parent.AddChild(entry);

						continue;
					}
					// log message node info
					else if (name == tagMessage)
					{
						String message = string.Empty;
						try
						{
							// If the text is malformed, the message stays empty and the reader
							// moves on normally on the next pass.
							message = logReader.ReadString();
							readNext = false;
						}
						catch (XmlException)
						{ }
						currentEntry.SetMessage(message);
					}
					// log error node info
					else if (name == tagException)
					{
						currentEntry.SetExceptionType(logReader.GetAttribute(attType));

						String errorStackTrace = string.Empty;
						try
						{
							errorStackTrace = logReader.ReadString();
							readNext = false;
						}
						catch (XmlException)
						{ }
						// Bare line feeds are widened to the platform newline for display.
						currentEntry.SetExceptionStack(errorStackTrace.Replace("\n", Environment.NewLine));
					}
				}
			}
			catch (Exception e)
			{
				// there was a problem reading the file
				LogPlugin.Instance.Log(new Status(StatusSeverities.Ok, LogPlugin.Identifier, 1, "An error was encounter while reading the log file.", e));
			}
			finally
			{
				// cleanup if needed.
				try
				{
					if (logReader != null)
						logReader.Close();
				}
				catch (Exception)
				{ }
			}
		}

		/// <summary>
		/// Update the current session and keep the latest session.
		/// </summary>
		/// <param name="session">the new session</param>
		private static void UpdateCurrentSession(LogSession session)
		{
			if (currentSession == null)
				currentSession = session;
			else
			{
				DateTime current = currentSession.Date;
				DateTime newOne = session.Date;
				// An undated session (MinValue) is always replaced by a dated one. As written, a
				// dated current session is also replaced by a later undated one. Between two dated
				// sessions, the later date wins, and an equal date keeps the first.
				if (current == DateTime.MinValue && newOne != DateTime.MinValue)
					currentSession = session;
				else if (current != DateTime.MinValue && newOne == DateTime.MinValue)
					currentSession = session;
				// both dates are valid
				else if ((current != DateTime.MinValue && newOne != DateTime.MinValue) && (newOne > current))
					currentSession = session;
			}
		}

		/// <summary>
		/// Add an entry into the log view.
		/// </summary>
		/// <param name="current">the entry to add</param>
		/// <param name="entries">container list to add log to</param>
		/// <param name="useCurrentSession">true to add entry to current session</param>
		public static void AddEntry(LogEntry current, ArrayList entries, bool useCurrentSession)
		{
			// determine whether the entry should be shown based on its severity
			bool showEntry = true;
			// Severities other than Warning and Error, including unknown values, follow the Info
			// setting.
			switch (current.Severity)
			{
				case StatusSeverities.Warning: showEntry = LogViewSettings.ShowWarnings; break;
				case StatusSeverities.Error: showEntry = LogViewSettings.ShowErrors; break;
				default: showEntry = LogViewSettings.ShowInfo; break;
			}

			// Hidden entries are neither counted nor added, so the counts reflect only what is
			// shown.
			if (showEntry)
			{
				// associate with current session
				if (useCurrentSession)
					current.SetSession(currentSession);

				// track log count
				CountEntries(current.Severity, 1);

				// add the new entry
				entries.Insert(0, current);

				// remove the oldest log
				if (LogViewSettings.UseLogLimit && (entries.Count > LogViewSettings.LogLimit))
				{
					// child entries update the same parent count, so just make sure the count was removed for the count total
					CountEntries((entries[entries.Count - 1] as LogEntry).Severity, -1);

					// finally remove the entry
					entries.RemoveAt(entries.Count - 1);
				}
			}
		}

		/// <summary>
		/// Return the correct parent entries for a new log entry.
		/// </summary>
		/// <param name="parents">parent branch list where index is the tree depth</param>
		/// <param name="entry">entry to be parented</param>
		/// <param name="depth">tree depth at which to place this entry</param>
		private static void SetNewParent(ArrayList parents, LogEntry entry, int depth)
		{
			// modify parent branch list
			if ((depth + 1) > parents.Count)
				parents.Add(entry);
			else
				parents[depth] = entry;
		}

		/// <summary>
		/// Clear the status counts.
		/// </summary>
		public static void ClearCount()
		{
			for (int i = 0; i < entryCount.Length; i++)
				entryCount[i] = 0;
		}

		/// <summary>
		/// Get the count of logged entries for a severity level.
		/// </summary>
		/// <param name="severity">the sverity to get the log count for</param>
		/// <returns>log count</returns>
		public static int CountEntries(StatusSeverities severity)
		{
			return entryCount[SeverityIndex(severity)];
		}

		/// <summary>
		/// Add to the entry count for the specified severity level.
		/// </summary>
		/// <param name="severity">the sverity to add the log count for</param>
		/// <param name="add">the log count to add (can be negative)</param>
		private static void CountEntries(StatusSeverities severity, int add)
		{
			entryCount[SeverityIndex(severity)] += add;
		}

		/// <summary>
		/// Convert severity to an index.
		/// </summary>
		/// <param name="severity">the severity level</param>
		/// <returns>the index value</returns>
		private static int SeverityIndex(StatusSeverities severity)
		{
			// Unknown severities share the Info slot, matching AddEntry's default branch.
			int index = 0;
			switch (severity)
			{
				case StatusSeverities.Info:
				default:
					index = 0;
					break;
				case StatusSeverities.Warning:
					index = 1;
					break;
				case StatusSeverities.Error:
					index = 2;
					break;
			}
			return index;
		}
	}
}
