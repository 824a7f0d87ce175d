using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Viewers {
	/// <summary>
	/// Event class used to notify when the text in a <see cref="TextCellEditor"/>
	/// has changed.
	/// </summary>
	/// <seealso cref="TextCellEditor"/>
	/// <seealso cref="IFocusListener"/>
	/// <seealso cref="ITextChangedListener.TextChanged"/>
	/// <seealso cref="CancelEventArgs"/>
	public class TextCancelEventArgs : CancelEventArgs {
		/// <summary>
		/// Cancel state lives in the base CancelEventArgs; this class only adds the text and the
		/// error dialog settings.
		/// </summary>
		private string text;
		private string errorMessage;
		private MessageBoxButtons errorButtons;
		private DialogResult errorResultCancel;

		/// <summary>
		/// Default constructor with an empty text.
		/// </summary>
		public TextCancelEventArgs() : this(string.Empty, false) {
		}

		/// <summary>
		/// Constructor that accepts a text.
		/// </summary>
		/// <param name="text">The value before or after the change.</param>
		public TextCancelEventArgs(string text) : this(text, false) {
		}

		/// <summary>
		/// Constructor that accepts a text.
		/// </summary>
		/// <param name="text">The value before or after the change.</param>
		/// <param name="cancel">Indicates whether the the action that triggered the event
		///    should not occur. </param>
		public TextCancelEventArgs(string text, bool cancel) : base(cancel) {
			// Stored as given, so a null text is kept; only the parameterless constructor supplies
			// an empty string.
			this.text = text;
			// Error settings start as an empty message, a single OK button and Cancel as the
			// cancelling result, so a handler sets only what differs.
			this.errorMessage = string.Empty;
			this.errorButtons = MessageBoxButtons.OK;
			this.errorResultCancel = DialogResult.Cancel;
		}

		/// <summary>
		/// Property for getting and setting the text value.
		/// </summary>
		public string Text {
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Property for getting and setting the error message when the edited text is not valid.
		/// </summary>
		public string ErrorMessage {
			get { return this.errorMessage; }
			set { this.errorMessage = value; }
		}

		/// <summary>
		/// Property for getting and setting the MessageBoxButtons
		/// </summary>
		public MessageBoxButtons ErrorButtons {
			get { return this.errorButtons; }
			set { this.errorButtons = value; }
		}

		/// <summary>
		/// Property for getting and setting the error cancel DialogResult
		/// </summary>
		public DialogResult ErrorResultCancel {
			get { return this.errorResultCancel; }
			set { this.errorResultCancel = value; }
		}
	}	
}
