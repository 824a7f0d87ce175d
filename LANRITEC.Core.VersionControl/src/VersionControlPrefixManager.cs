/*
 * Resolves "VersionControl" properties of a file: its CVS version, whether it is in CVS, and its
 * change log. GetValue first asks the base manager and falls back to these names only when that
 * yields null; the source must be a file or adapt to one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.VersionControl
{
	public class VersionControlPrefixManager : PropertiesPrefixManager
	{
		#region STATIC MEMBERS

		public const string Prefix = "VersionControl";
		public const string PropNameVersion = "Version";
		public const string PropNameIsInCvs = "IsInCvs";
		public const string PropNameChangeLog = "ChangeLog";

		public const string FieldRevision = "Revision";
		public const string FieldDate = "Date";
		public const string FieldAuthor = "Author";
		public const string FieldLogMessage = "Log Message";
		/// <summary>
		/// The only prefix this manager answers for, returned by Prefixes.
		/// </summary>
		public static readonly string[] AllPrefixes = { Prefix };

		public const string FieldToValueSeparator = " : ";

		#endregion

		public override string[] Prefixes
		{
			get { return AllPrefixes; }
		}

		#region METHODS
		public override object GetValue(Dictionary<string, object> context, string propertyName, object source)
		{
			object value = base.GetValue(context, propertyName, source);
			if (value != null)
				return value;

			string prefix = GetPropertyPrefix(propertyName);
			string name = GetPropertyName(propertyName);

			if (prefix == Prefix)
			{
				IFile file = GetFile(context, source);
				if (file == null)
					return null;

				// Names are matched ignoring case, so "version" and "VERSION" both resolve here.
				if (name.Equals(PropNameVersion, StringComparison.InvariantCultureIgnoreCase))
				{
					string output = CvsManager.GetCvsVersion(file);
					// An empty version string becomes null, the same result as an unknown
					// property.
					return output != string.Empty ? output : null;
				}
				else if (name.Equals(PropNameIsInCvs, StringComparison.InvariantCultureIgnoreCase))
				{
					object isInCvsValue = file.GetSessionProperty(PropNameIsInCvs);
					// An unset session property counts as false, and the value is returned as the
					// string "True" or "False".
					bool isInCvs = isInCvsValue != null ? (bool)isInCvsValue : false;
					return isInCvs.ToString();
				}
				else if (name.Equals(PropNameChangeLog, StringComparison.CurrentCultureIgnoreCase))
				{
					CvsConnectionString cvsString = CvsManager.GetCvsString(file);
					if (!cvsString.IsValid)
						return null;
					LogCommand command = new LogCommand(cvsString, file);
					// The log is read with a null progress monitor; a failed status is logged and
					// yields null.
					IStatus status = command.Execute(null);
					CvsLogEntry[] entries = command.Entries;
					if (!status.IsOK)
					{
						CvsCorePlugin.Instance.Log(status);
						return null;
					}
					StringBuilder changeLog = new StringBuilder();
					for (int i = 0, count = entries.Length; i < count; i++)
					{
						CvsLogEntry entry = entries[i];

						string text = "";
						// Each entry becomes four lines, "Revision : ", "Date : " in local time,
						// "Author : " and "Log Message : " with its text, and AppendLine ends the
						// last one with a line break.
						text += "Revision : " + entry.Revision + Environment.NewLine;
						text += "Date : " + entry.Date.ToLocalTime() + Environment.NewLine;
						text += "Author : " + entry.Author + Environment.NewLine;
						text += "Log Message : " + entry.LogText;
						changeLog.AppendLine(text);
						if (i == count)
							changeLog.AppendLine();
					}
					return changeLog.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// The file the properties are asked for: the source itself, or the file it adapts to.
		/// </summary>
		private static IFile GetFile(Dictionary<string, object> context, object source)
		{
			IAdaptable adaptable = source as IAdaptable;
			// The as casts give null instead of throwing, so a source that is neither an IFile nor
			// an IAdaptable returning one ends in null, and GetValue then returns null.
			return source as IFile ?? (adaptable == null ? null : adaptable.GetAdapter(typeof(IFile)) as IFile);
		}

		#endregion

	}
}
