using System.IO;
using System.Text;

namespace LANRITEC.Core.VersionControl.Commands
{
	/// <summary>
	/// The message of the next commit, kept in a file of the plug-in's state folder that the
	/// client reads (commit -F).
	/// </summary>
	public sealed class CvsDefaults
	{
		public static readonly string LOG_FILE_PATH = CvsCorePlugin.Instance.StateLocation.Append("CommitMessage.txt").ToOSString();

		public static void FillLogMessage(string message)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(LOG_FILE_PATH));
			File.WriteAllText(LOG_FILE_PATH, message == null ? string.Empty : message, new UTF8Encoding(false));
		}

		/// <summary>
		/// The message FillLogMessage wrote last.
		/// </summary>
		public static string LogMessage
		{
			get { return File.Exists(LOG_FILE_PATH) ? File.ReadAllText(LOG_FILE_PATH) : string.Empty; }
		}
	}
}
