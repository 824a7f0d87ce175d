/*
 * Shows an object in a PropertyGrid that fills the whole control. UpdateUI and the SelectedObject
 * property both route the object straight to that grid, and the grid handles editing. Dispose
 * releases the designer component container before the base disposal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using XPTable.Models;
using XPTable.Editors;

namespace LANRITEC.Import.ExcelAutoShapes.Preferences
{
	public class PreferencesControl : System.Windows.Forms.UserControl
	{
		private PreferencesPage prefs=null;
		private PropertyGrid propertyGrid1;
		private System.ComponentModel.Container components = null;

		public PreferencesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the supplied page in prefs; the grid starts with no selected object until UpdateUI
		/// or SelectedObject assigns one.
		/// </summary>
		public PreferencesControl(PreferencesPage p)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			prefs=p;
		}

	

		public void UpdateUI(PreferencesContainer preferences)
		{
			SelectedObject=preferences;
		}

		/// <summary>
		/// Reads and writes the grid's own SelectedObject, so no separate copy of the object is
		/// kept.
		/// </summary>
		public Object SelectedObject
		{
			get {return propertyGrid1.SelectedObject;}
			set
			{
				propertyGrid1.SelectedObject=value;
			}
		}
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(352, 256);
            this.propertyGrid1.TabIndex = 2;
            this.propertyGrid1.Text = "propertyGrid1";
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.Click += new System.EventHandler(this.propertyGrid1_Click);
            // 
            // PreferencesControl
            // 
            this.Controls.Add(this.propertyGrid1);
            this.Name = "PreferencesControl";
            this.Size = new System.Drawing.Size(352, 256);
            this.ResumeLayout(false);

		}
		#endregion

        private void propertyGrid1_Click(object sender, System.EventArgs e)
        {

        }
	}
}
