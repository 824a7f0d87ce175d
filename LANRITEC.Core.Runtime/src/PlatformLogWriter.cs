using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Writes logged statuses as XML fragments, to a file (appended) or a text writer:
	/// a <c>&lt;sessionStart time commandLine/&gt;</c> when it is created, then per status an
	/// <c>&lt;entry time plugin severity code&gt;</c> with <c>&lt;message&gt;</c>, an optional
	/// <c>&lt;exception type&gt;</c> holding the stack trace and, for the children of a
	/// multi-status, <c>&lt;subentry depth&gt;</c> elements of the same form. The log view
	/// (LANRITEC.GUI.Log) reads this format.
	/// </summary>
	public class PlatformLogWriter
	{
		public const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

		private readonly string logFilePath;
		private readonly TextWriter writer;
		private readonly object sync = new object();

		public PlatformLogWriter(string file)
		{
			logFilePath = file;
			try
			{
				string dir = System.IO.Path.GetDirectoryName(file);
				if (dir != null && dir.Length > 0 && !Directory.Exists(dir))
					Directory.CreateDirectory(dir);
			}
			catch { }
			WriteSessionStart();
		}

		public PlatformLogWriter(TextWriter writer)
		{
			this.writer = writer;
			WriteSessionStart();
		}

		/// <summary>
		/// The log file, or null for a writer on a text writer.
		/// </summary>
		public string LogFilePath
		{
			get { return logFilePath; }
		}

		/// <summary>
		/// Handler for <see cref="Platform.Logging"/>: writes the status of the event.
		/// </summary>
		public void Platform_Logging(object sender, LoggingEventArgs e)
		{
			if (e == null || e.Status == null)
				return;
			Write(delegate(XmlWriter xw) { WriteStatus(xw, e.Status, 0); });
		}

		private void WriteSessionStart()
		{
			Write(delegate(XmlWriter xw)
			{
				xw.WriteStartElement("sessionStart");
				xw.WriteAttributeString("time", Now());
				xw.WriteAttributeString("commandLine", Environment.CommandLine);
				xw.WriteEndElement();
			});
		}

		private static string Now()
		{
			return DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);
		}

		private static void WriteStatus(XmlWriter xw, IStatus status, int depth)
		{
			xw.WriteStartElement(depth == 0 ? "entry" : "subentry");
			if (depth > 0)
				xw.WriteAttributeString("depth", depth.ToString(CultureInfo.InvariantCulture));
			xw.WriteAttributeString("time", Now());
			xw.WriteAttributeString("plugin", status.PluginId != null ? status.PluginId : String.Empty);
			xw.WriteAttributeString("severity", ((int)status.Severity).ToString(CultureInfo.InvariantCulture));
			xw.WriteAttributeString("code", status.Code.ToString(CultureInfo.InvariantCulture));
			xw.WriteElementString("message", status.Message != null ? status.Message : String.Empty);
			if (status.Exception != null)
			{
				xw.WriteStartElement("exception");
				xw.WriteAttributeString("type", status.Exception.GetType().FullName);
				xw.WriteString(status.Exception.ToString());
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			foreach (IStatus child in status.Children)
				WriteStatus(xw, child, depth + 1);
		}

		private delegate void XmlPart(XmlWriter xw);

		private void Write(XmlPart part)
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xw = XmlWriter.Create(sb, settings))
				part(xw);
			sb.Append(Environment.NewLine);
			lock (sync)
			{
				try
				{
					if (writer != null)
					{
						writer.Write(sb.ToString());
						writer.Flush();
					}
					else if (logFilePath != null)
						File.AppendAllText(logFilePath, sb.ToString(), new UTF8Encoding(false));
				}
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
			}
		}
	}
}
