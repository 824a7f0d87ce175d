using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.Analysis.Core.Preferences
{
	/// <summary>
	/// Summary description for ReportPreferencesControl.
	/// </summary>
	public class ReportPreferencesControl : System.Windows.Forms.UserControl
	{
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PropertyGrid propertyGrid1;

		/// <summary>
		/// Set only by the parameterised constructor; stays null when the designer's constructor is
		/// used.
		/// </summary>
		private ReportPreferencesPage prefs=null;

		public ReportPreferencesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ReportPreferencesControl(ReportPreferencesPage p)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// parent object
			prefs = p;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Update this control's UI from preference values
		/// </summary>
		public void UpdateUI(PreferencesContainer preferences)
		{
			// Edits in the grid go straight into the given container, so there is nothing to copy
			// back afterwards.
			SelectedObject = preferences;
		}

		public void UpdateFromUI(ArrayList preferences)
		{
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(424, 296);
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// ReportPreferencesControl
			// 
			this.Controls.Add(this.propertyGrid1);
			this.Name = "ReportPreferencesControl";
			this.Size = new System.Drawing.Size(424, 296);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Exposes the grid's selected object so callers can hand any object to the grid, whose
		/// public properties are then shown and edited in place.
		/// </summary>
		public object SelectedObject
		{
			get { return propertyGrid1.SelectedObject; }
			set { propertyGrid1.SelectedObject = value; }
		}
		
	}
}
