using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Dialogs {
	/// <summary>
	/// Summary description for InputBox.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form {
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TextBox inputText;
		private System.Windows.Forms.Label descLabel;
		private System.ComponentModel.Container components = null;

		public InputBox() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code to display an inputbox and retrieve whats been inputted

		public string Description {
			get {
				return this.descLabel.Text;
			}
			set {
				this.descLabel.Text = value;
			}
		}
		
		public string NewName {
			get {
				return this.nameLabel.Text;
			}
			set {
				this.nameLabel.Text = value;
			}
		}
		
		public string Input {
			get {
				return this.inputText.Text;
			}
			set {
				this.inputText.Text = value;
			}
		}

		/// <summary>
		/// Displays the Input Text Box with just a label...
		/// </summary>
		/// <param name="title">Title of Form</param>
		/// <param name="label">Already Existing Name</param>
		/// <returns>The Input</returns>
		public static string Show(string title, string label) {
			// With no description this prompt always uses the compact layout.
			return Show(title, null, label, null);
		}

		/// <summary>
		/// Displays the Input Text Box with a Description about what it does plus a label
		/// </summary>
		/// <param name="title">Title of Form</param>
		/// <param name="label">Already Existing Name</param>
		public static string Show(string title, string description, string label) {
			return Show(title, description, label, null);
		}

		/// <summary>
		/// Null arguments leave the resource text in place, and a null or empty description
		/// switches to the compact layout. Returns the typed text on OK and null on Cancel, so
		/// callers can tell a cancelled prompt from an empty entry.
		/// </summary>
		public static string Show(string title, string description, string label, string input) {
			InputBox ib = new InputBox();
			if(title != null) ib.Text = title;
			if(description != null) ib.Description = description;
			if(label != null) ib.NewName = label;
			if(input != null) ib.Input = input;
			
			if(description == null || description.Length == 0) {
				ib.NoDescriptionLayout();
			}
			// The workbench owns the dialog, so it stays above the workbench and blocks it until
			// closed.
			if(ib.ShowDialog(Workbench.DefaultWorkbench.Instance) == DialogResult.OK)
				return ib.Input;
			else
				return null;
		}
		
		/// <summary>
		/// Moves the label, text box and buttons up into the space the description would take and
		/// shrinks the client area to 304 by 78. Layout is suspended so the moves apply as one
		/// step.
		/// </summary>
		private void NoDescriptionLayout() {
			SuspendLayout();
			nameLabel.Location = new Point(8, 18);
			inputText.Location = new Point(75, 16);
			okButton.Location = new Point(75, 48);
			cancelButton.Location = new Point(155, 48);
			descLabel.Visible = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(304, 78);
			ResumeLayout(false);
		}

		#endregion
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
			this.nameLabel = new System.Windows.Forms.Label();
			this.inputText = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.descLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.Name = "nameLabel";
			// 
			// inputText
			// 
			resources.ApplyResources(this.inputText, "inputText");
			this.inputText.Name = "inputText";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// descLabel
			// 
			resources.ApplyResources(this.descLabel, "descLabel");
			this.descLabel.Name = "descLabel";
			// 
			// InputBox
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.inputText);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.descLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
