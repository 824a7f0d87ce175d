using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// LogViewAction
	/// </summary>
	public abstract class LogViewAction : Action
	{
		private LogView view;

		/// <summary>
		/// Override to update state
		/// </summary>
		public abstract void UpdateState();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view"></param>
		public LogViewAction(LogView view) : base()
		{
			this.view = view;
		}

		/// <summary>
		/// The log view
		/// </summary>
		public LogView TheLogView
		{
			get
			{
				return this.view;
			}
		}
	}

	/// <summary>
	/// LogView filters action
	/// </summary>
	public class LogFiltersAction : LogViewAction
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view"></param>
		public LogFiltersAction(LogView view) : base(view)
		{
			this.Identifier = GetType().FullName;
			this.Text = LogPlugin.Message.GetString("Action.Filters.Name");
			this.Description = LogPlugin.Message.GetString("Action.Filters.Description");
			this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Page-white-wrench");
			this.Enabled = true;
		}

		/// <summary>
		/// Shows the filter dialog and applies the chosen settings.
		/// </summary>
		public override void Run()
		{
			LogFilters dialog = new LogFilters();
			// The dialog is loaded from the stored settings, so a cancelled dialog leaves them
			// untouched.
			dialog.LoadFromLogSettings();
			if (dialog.ShowDialog(GUIPlugin.Workbench as System.Windows.Forms.Form) == System.Windows.Forms.DialogResult.OK)
			{
				// Settings are saved only on OK, and the view is reloaded so that the new filters
				// take effect.
				dialog.SaveToLogSettings();
				TheLogView.ForceRefresh();
			}
		}

		/// <summary>
		/// Nothing to update.
		/// </summary>
		public override void UpdateState()
		{
		}
	}

	/// <summary>
	/// Restore LogView after status cleared
	/// </summary>
	public class LogRestoreAction : LogViewAction
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view"></param>
		public LogRestoreAction(LogView view) : base(view)
		{
			this.Identifier = GetType().FullName;
			this.Text = LogPlugin.Message.GetString("Action.Restore.Name");
			this.Description = LogPlugin.Message.GetString("Action.Restore.Description");
			this.Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Arrow-refresh");
			this.Enabled = true;
		}

		/// <summary>
		/// Refresh the view
		/// </summary>
		public override void Run()
		{
			// This rereads the log file, so entries removed by Clear come back.
			TheLogView.ForceRefresh();
		}

		/// <summary>
		/// Nothing to update.
		/// </summary>
		public override void UpdateState()
		{
		}
	}

	/// <summary>
	/// Clears the log
	/// </summary>
	public class LogClearAction : LogViewAction
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view"></param>
		public LogClearAction(LogView view) : base(view)
		{
			this.Identifier = GetType().FullName;
			this.Text = LogPlugin.Message.GetString("Action.Clear.Name");
			this.Description = LogPlugin.Message.GetString("Action.Clear.Description");
			this.Enabled = true;
		}

		/// <summary>
		/// Clears the status
		/// </summary>
		public override void Run()
		{
			// This empties the in-memory list and the counts; it does not touch the log file.
			TheLogView.ClearLogs();
		}

		/// <summary>
		/// Nothing to update.
		/// </summary>
		public override void UpdateState()
		{
		}
	}

	/// <summary>
	/// Filter a severity from the table.
	/// </summary>
	public class LogEntryFilterAction : LogViewAction
	{
		private StatusSeverities severity;

		/// <summary>
		/// Returns an image descriptor by severity
		/// </summary>
		/// <param name="severity"></param>
		/// <returns></returns>
		public static ImageDescriptor GetStatusImage(StatusSeverities severity)
		{
			ImageDescriptor iconDescriptor = SystemImageDescriptor.Information;
			switch (severity)
			{
				// Only Cancel and Error get their own icons; every other severity shows the
				// information icon.
				case StatusSeverities.Cancel: iconDescriptor = SystemImageDescriptor.Warning; break;
				case StatusSeverities.Error: iconDescriptor = SystemImageDescriptor.Error; break;
				case StatusSeverities.Information: 
				default:
					iconDescriptor = SystemImageDescriptor.Information;
					break;
			}
			return iconDescriptor;
		}

		/// <summary>
		/// Filter constructor
		/// </summary>
		/// <param name="view"></param>
		/// <param name="severity"></param>
		public LogEntryFilterAction(LogView view, StatusSeverities severity) : base(view)
		{
			this.severity = severity;
			// Each severity gets its own identifier, so the three filter actions can coexist in
			// one tool bar without clashing.
			this.Identifier = this.GetType().FullName + "." + severity.ToString();
			this.Icon = GetStatusImage(severity);
			this.Style = ActionStyles.CheckBox;
			this.Enabled = true;
			// Starts checked; UpdateState later replaces this with the stored setting.
			this.Checked = true;
			// Checked must already be set here, because UpdateTitle reads it to decide whether to
			// add the count.
			UpdateTitle();
		}

		/// <summary>
		/// Toggles the filter for the severity.
		/// </summary>
		public override void Run()
		{
			switch(severity)
			{
				// Cancel is mapped to the warnings setting, which matches the warning icon chosen
				// in GetStatusImage.
				case StatusSeverities.Cancel: LogViewSettings.ShowWarnings = !LogViewSettings.ShowWarnings;break;
				case StatusSeverities.Error: LogViewSettings.ShowErrors = !LogViewSettings.ShowErrors; break;
				case StatusSeverities.Information: 
				// Any severity other than Cancel or Error falls through to the info setting, so an
				// unknown value toggles the information filter.
				default:
					LogViewSettings.ShowInfo = !LogViewSettings.ShowInfo;
					break;
			}
			// The setting is written first, so the refresh and the following UpdateState read the
			// new value.
			TheLogView.ForceRefresh();
		}

		/// <summary>
		/// Updates the checked state and title from the settings.
		/// </summary>
		public override void UpdateState()
		{
			bool check = true;
			switch(severity)
			{
				case StatusSeverities.Cancel: check = LogViewSettings.ShowWarnings; break;
				case StatusSeverities.Error: check = LogViewSettings.ShowErrors; break;
				case StatusSeverities.Information: 
				default:
					check = LogViewSettings.ShowInfo; break;
			}
			// Checked is assigned before UpdateTitle, since the title depends on it.
			Checked = check;
			UpdateTitle();
		}

		private void UpdateTitle()
		{
			// The key is named here: the severity's ToString may give another of the names of its value.
			string text = LogPlugin.Message.GetString(string.Format("Severity.{0}", severity == StatusSeverities.Error ? "Error" : severity == StatusSeverities.Cancel ? "Cancel" : "Information"));
			// The count is shown only while the severity is visible. For example, with five errors
			// logged a checked filter reads "Error (5)", and an unchecked one reads just "Error".
			Text = Checked ? string.Format("{1} ({0})", LogReader.CountEntries(severity == StatusSeverities.Cancel ? StatusSeverities.Warning : severity), text) : text;
			Description = Text;
		}
	}
}
