using System;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Labels of the log table: the severity icon, the message, the plug-in and the date of a
	/// <see cref="LogEntry"/>.
	/// </summary>
	public class LogEntryLabelProvider : LabelProvider, ITableLabelProvider
	{
		/// <summary>
		/// The icon of a severity: errors and warnings their own, everything else information.
		/// </summary>
		public static ImageDescriptor GetSeverityImage(StatusSeverities severity)
		{
			switch (severity)
			{
				case StatusSeverities.Error: return SystemImageDescriptor.Error;
				case StatusSeverities.Warning: return SystemImageDescriptor.Warning;
				default: return SystemImageDescriptor.Information;
			}
		}

		public string GetColumnText(object element, int columnIndex)
		{
			LogEntry entry = element as LogEntry;
			if (entry == null)
				return string.Empty;
			switch (columnIndex)
			{
				case 1: return entry.Message;
				case 2: return entry.PluginId;
				case 3: return entry.Date.ToString(LogView.DateTimeFormat);
				default: return string.Empty;
			}
		}

		public ImageDescriptor GetColumnImage(object element, int columnIndex)
		{
			LogEntry entry = element as LogEntry;
			return columnIndex == 0 && entry != null ? GetSeverityImage(entry.Severity) : null;
		}
	}
}
