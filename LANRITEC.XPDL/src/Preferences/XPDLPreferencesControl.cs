/*
 * Shows XPDL preferences in a PropertyGrid that fills the control. UpdateUI puts the preferences
 * container into the grid through SelectedObject, and the grid then edits that object's properties
 * directly.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.XPDL.Preferences;
using LANRITEC.Core.Runtime;

namespace LANRITEC.XPDL.Preferences
{
  public class XPDLPreferencesControl : System.Windows.Forms.UserControl
  {
    #region controls
    private System.Windows.Forms.PropertyGrid propertyGrid1;
    #endregion
    public void UpdateUI(PreferencesContainer preferences)
    {
      SelectedObject = preferences;
    }
    /// <summary>
    /// The body is empty, because edits already land on the object given to UpdateUI: PropertyGrid
    /// writes changed values back to its SelectedObject.
    /// </summary>
    public void UpdateFromUI(ArrayList preferences)
    {
    }
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private XPDLPreferencesPage prefs = null;
    public XPDLPreferencesControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    public object SelectedObject
    {
      get
      {
        return this.propertyGrid1.SelectedObject;
      }
      set
      {
        this.propertyGrid1.SelectedObject = value;
      }
    }

    /// <summary>
    /// Keeps the owning preferences page in prefs; the grid setup is the same as in the
    /// parameterless constructor.
    /// </summary>
    public XPDLPreferencesControl(XPDLPreferencesPage p) 
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      prefs = p;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // components may be null, so it is checked before it is disposed.
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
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
      this.propertyGrid1.Size = new System.Drawing.Size(424, 240);
      this.propertyGrid1.TabIndex = 1;
      this.propertyGrid1.Text = "propertyGrid1";
      this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
      this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // XPDLPreferencesControl
      // 
      this.Controls.Add(this.propertyGrid1);
      this.Name = "XPDLPreferencesControl";
      this.Size = new System.Drawing.Size(424, 240);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
