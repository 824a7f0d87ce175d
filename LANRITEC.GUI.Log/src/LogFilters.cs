/*
 * A fixed-size dialog for choosing which log entry kinds to show (info, warnings, errors), whether
 * to cap the log at a numeric limit, and whether to show every session or only the current one.
 * LoadFromLogSettings copies the static LogViewSettings values into the controls, and
 * SaveToLogSettings writes the control states back. Between the two, textBoxLimit_Validating holds
 * focus in the limit box and shows an error icon until its text parses and lies within
 * minLimit..maxLimit.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace LANRITEC.GUI.Log
{
	public class LogFilters : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxType;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxInfo;
		private System.Windows.Forms.CheckBox checkBoxWarning;
		private System.Windows.Forms.CheckBox checkBoxError;
		private System.Windows.Forms.CheckBox checkBoxLimit;
		/// <summary>
		/// Shown when the limit text cannot be parsed as a number; read once from LogPlugin.Message
		/// and shared by every instance.
		/// </summary>
		private static readonly string formatErrorString =
		LogPlugin.Message.GetString("Action.Filters.LogLimit.FormatError");
		/// <summary>
		/// Inclusive bounds for the limit, used by the range check in textBoxLimit_Validating and
		/// baked into errorString.
		/// </summary>
		private const int minLimit = 1;
		private const int maxLimit = 99;
		/// <summary>
		/// Built once with the bounds, so the message always matches minLimit and maxLimit.
		/// </summary>
		private static readonly string errorString =
		LogPlugin.Message.Format("Action.Filters.LogLimit.LimitError", minLimit, maxLimit);
		private System.Windows.Forms.GroupBox groupBoxShowSessions;
		private System.Windows.Forms.RadioButton radioButtonAllSessions;
		private System.Windows.Forms.RadioButton radioButtonCurrentSession;
		private System.Windows.Forms.TextBox textBoxLimit;
		private System.Windows.Forms.ErrorProvider errorProvider;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public LogFilters()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFilters));
			this.groupBoxType = new System.Windows.Forms.GroupBox();
			this.checkBoxError = new System.Windows.Forms.CheckBox();
			this.checkBoxInfo = new System.Windows.Forms.CheckBox();
			this.checkBoxWarning = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxLimit = new System.Windows.Forms.TextBox();
			this.checkBoxLimit = new System.Windows.Forms.CheckBox();
			this.groupBoxShowSessions = new System.Windows.Forms.GroupBox();
			this.radioButtonCurrentSession = new System.Windows.Forms.RadioButton();
			this.radioButtonAllSessions = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBoxType.SuspendLayout();
			this.groupBoxShowSessions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxType
			// 
			this.groupBoxType.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.checkBoxError,
																					   this.checkBoxInfo,
																					   this.checkBoxWarning});
			this.groupBoxType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxType, "groupBoxType");
			this.groupBoxType.Name = "groupBoxType";
			this.groupBoxType.TabStop = false;
			// 
			// checkBoxError
			// 
			resources.ApplyResources(this.checkBoxError, "checkBoxError");
			this.checkBoxError.Name = "checkBoxError";
			// 
			// checkBoxInfo
			// 
			resources.ApplyResources(this.checkBoxInfo, "checkBoxInfo");
			this.checkBoxInfo.Name = "checkBoxInfo";
			// 
			// checkBoxWarning
			// 
			resources.ApplyResources(this.checkBoxWarning, "checkBoxWarning");
			this.checkBoxWarning.Name = "checkBoxWarning";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// textBoxLimit
			// 
			this.textBoxLimit.HideSelection = false;
			resources.ApplyResources(this.textBoxLimit, "textBoxLimit");
			this.textBoxLimit.Name = "textBoxLimit";
			this.textBoxLimit.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLimit_Validating);
			// 
			// checkBoxLimit
			// 
			resources.ApplyResources(this.checkBoxLimit, "checkBoxLimit");
			this.checkBoxLimit.Name = "checkBoxLimit";
			this.checkBoxLimit.CheckedChanged += new System.EventHandler(this.checkBoxLimit_CheckedChanged);
			// 
			// groupBoxShowSessions
			// 
			this.groupBoxShowSessions.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.radioButtonCurrentSession,
																							   this.radioButtonAllSessions});
			this.groupBoxShowSessions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxShowSessions, "groupBoxShowSessions");
			this.groupBoxShowSessions.Name = "groupBoxShowSessions";
			this.groupBoxShowSessions.TabStop = false;
			// 
			// radioButtonCurrentSession
			// 
			resources.ApplyResources(this.radioButtonCurrentSession, "radioButtonCurrentSession");
			this.radioButtonCurrentSession.Name = "radioButtonCurrentSession";
			// 
			// radioButtonAllSessions
			// 
			resources.ApplyResources(this.radioButtonAllSessions, "radioButtonAllSessions");
			this.radioButtonAllSessions.Name = "radioButtonAllSessions";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// LogFilters
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxShowSessions,
																		  this.checkBoxLimit,
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.groupBoxType,
																		  this.textBoxLimit});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogFilters";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.groupBoxType.ResumeLayout(false);
			this.groupBoxShowSessions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The limit box is editable only while the limit is switched on.
		/// </summary>
		private void checkBoxLimit_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxLimit.Enabled = this.checkBoxLimit.Checked;
		}

		public void LoadFromLogSettings()
		{
			this.checkBoxInfo.Checked = LogViewSettings.ShowInfo;
			this.checkBoxWarning.Checked = LogViewSettings.ShowWarnings;
			this.checkBoxError.Checked = LogViewSettings.ShowErrors;
			// The number is loaded whatever the checkbox state, so a disabled box still shows the
			// stored limit.
			this.textBoxLimit.Text = LogViewSettings.LogLimit.ToString();
			this.checkBoxLimit.Checked = LogViewSettings.UseLogLimit;
			this.radioButtonAllSessions.Checked = LogViewSettings.ShowAllSessions;
			// Both buttons are set, because setting one to false does not check the other; this
			// way exactly one is checked.
			this.radioButtonCurrentSession.Checked = !LogViewSettings.ShowAllSessions;
			// Set explicitly because CheckedChanged does not fire when the loaded value equals the
			// box's current state, so the handler alone could leave the limit box out of step.
			this.textBoxLimit.Enabled = this.checkBoxLimit.Checked;
		}

		public void SaveToLogSettings()
		{
			LogViewSettings.ShowInfo = checkBoxInfo.Checked;
			LogViewSettings.ShowWarnings = checkBoxWarning.Checked;
			LogViewSettings.ShowErrors = checkBoxError.Checked;
			// The text is parsed as a decimal and then cast to int, which drops any fraction:
			// "42.9" is saved as 42.
			LogViewSettings.LogLimit = (int)Convert.ToDecimal(this.textBoxLimit.Text);
			LogViewSettings.UseLogLimit = checkBoxLimit.Checked;
			LogViewSettings.ShowAllSessions = this.radioButtonAllSessions.Checked;
		}

		/// <summary>
		/// Runs when focus leaves the limit box. It sets or clears the error icon and cancels the
		/// focus change when the text is out of range or not a number.
		/// </summary>
		private void textBoxLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				decimal value = Convert.ToDecimal(this.textBoxLimit.Text);
				// The range is checked as a decimal, so "0" and "100" are rejected, and so is
				// "99.5".
				e.Cancel = (value < minLimit) || (value > maxLimit);
				// A valid value clears any icon left by an earlier failed check.
				this.errorProvider.SetError(this.textBoxLimit, e.Cancel ? errorString : null);
			}
			catch (FormatException)
			{
				// Text that cannot be parsed gets the format message rather than the range
				// message.
				this.errorProvider.SetError(this.textBoxLimit, formatErrorString);
				// Cancelling keeps focus in the box until the text parses and lies in range.
				e.Cancel = true;
			}
			// The whole text is selected so the next keystroke replaces it.
			if( e.Cancel ) this.textBoxLimit.SelectAll();
		}
	}
}
