/*
 * Shows a user control that lists every plugin in the platform registry by name, version and
 * identifier. Above the list, a label combines a fixed product caption with the runtime plugin's
 * version and the UI culture's display name. The constructor fills the list once, so plugins
 * registered later do not appear until a new page is built. A copy button turns the same registry
 * data, plus each plugin's libraries, into plain text on the clipboard. Ctrl+X toggles a second
 * button that opens a modal selection dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text;

using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime;

using LANRITEC.Util;

namespace LANRITEC.GUI.Dialogs
{
    internal class VersionInformationTabPage : System.Windows.Forms.UserControl
    {
	    private System.Windows.Forms.ListView listView;
	    private System.Windows.Forms.ColumnHeader columnHeader2;
	    private System.Windows.Forms.ColumnHeader columnHeader1;
	    private System.Windows.Forms.Button buttonCopyInfo;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button buttonXmlInfo;
		private System.Windows.Forms.ColumnHeader columnHeader0;
	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.Container components = null;
	    public VersionInformationTabPage()
	    {
		    // This call is required by the Windows.Forms Designer.
		    InitializeComponent();
		
		    // The list is filled once here, and its ascending sort orders the rows by the name
		    // column.
		    FillListView();
		    
		    IPluginDescriptor descriptor = Platform.PluginRegistry.GetPluginDescriptor ("LANRITEC.Core.Runtime");
		    // This label text is reused as the first line of both text reports built below.
		    labelVersion.Text = string.Format ("ActiveModeler Obdevo {0} {1}", descriptor.Version.ToString(), Platform.UICulture.DisplayName);
	    }
        
	    /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer,
            // and the base class is called in both cases.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInformationTabPage));
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.buttonCopyInfo = new System.Windows.Forms.Button();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonXmlInfo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				this.columnHeader0,
																				this.columnHeader1,
																				this.columnHeader2});
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader0
			// 
			resources.ApplyResources(this.columnHeader0, "columnHeader0");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// buttonCopyInfo
			// 
			resources.ApplyResources(this.buttonCopyInfo, "buttonCopyInfo");
			this.buttonCopyInfo.Name = "buttonCopyInfo";
			this.buttonCopyInfo.Click += new System.EventHandler(this.buttonCopyInfo_Click);
			// 
			// labelVersion
			// 
			this.labelVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// buttonXmlInfo
			// 
			resources.ApplyResources(this.buttonXmlInfo, "buttonXmlInfo");
			this.buttonXmlInfo.Name = "buttonXmlInfo";
			this.buttonXmlInfo.UseVisualStyleBackColor = true;
			this.buttonXmlInfo.Click += new System.EventHandler(this.buttonXmlInfo_Click);
			// 
			// VersionInformationTabPage
			// 
			this.Controls.Add(this.buttonXmlInfo);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonCopyInfo);
			this.Controls.Add(this.listView);
			this.Name = "VersionInformationTabPage";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds a plain-text report. It starts with the version label, then gives one line per
		/// plugin as identifier - name - version - install path, each followed by tab-indented
		/// lines for its libraries as file name - file version - resolved path. For example, a
		/// plugin with two libraries yields three lines.
		/// </summary>
		public string CreateClipboardString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.AppendFormat ("{0}{1}", labelVersion.Text, Environment.NewLine);

			IPluginRegistry registry = Platform.PluginRegistry;
			IPluginDescriptor[] descriptors = registry.PluginDescriptors;
			for (int i = 0, n = descriptors.Length; i < n; ++i) 
			{
				s.AppendFormat ("{0} - {1} - {2} - {3}{4}", 
					descriptors[i].Identifier,
					descriptors[i].Name,
					descriptors[i].Version.ToString(),
					descriptors[i].InstallLocation.ToOSString(),
					Environment.NewLine);
				
				int m = descriptors[i].Libraries.Length;

				for (int j = 0; j < m; ++j) 
				{
					// A failure on one library is written into the report as the exception's full
					// text, and the loop goes on with the next library and plugin.
					try 
					{
						string runtimeName = descriptors[i].Libraries[j].FileName;
						// The file name is resolved against its plugin, so the path shown is the
						// one Platform.Find returns, not the raw file name.
						string actualPath = Platform.Find (descriptors[i], new Path (descriptors[i].Libraries[j].FileName)).ToOSString();
						string version    = descriptors[i].Libraries[j].FileVersion.ToString();

						s.AppendFormat ("\t {0} - {1} - {2}{3}", 
							runtimeName,
							version,
							actualPath,
							Environment.NewLine);
					}
					catch (Exception exc) 
					{
						s.AppendFormat ("\t{0}{1}", exc.ToString(), Environment.NewLine);
					}
				}
			}

			return s.ToString();
		}

	    private void FillListView()
	    {
		    // Redrawing is held off until EndUpdate, and the per-row catch below keeps an
		    // exception from skipping that call.
		    listView.BeginUpdate();

		    IPluginRegistry registry = Platform.PluginRegistry;
		    IPluginDescriptor[] descriptors = registry.PluginDescriptors;
		    for (int i = 0, n = descriptors.Length; i < n; ++i) 
		    {
			    // An exception while reading one descriptor skips only that plugin's row; the rest
			    // are still added.
			    try 
			    {
				    ListViewItem item = new ListViewItem (descriptors[i].Name);
				    item.SubItems.Add (descriptors[i].Version.ToString());
				    item.SubItems.Add (descriptors[i].Identifier);
			
				    listView.Items.Add (item);
			    } 
			    catch (Exception) 
			    {
			    }
		    }

		    listView.EndUpdate();
	    }

	    private void buttonCopyInfo_Click(object sender, System.EventArgs e)
	    {
		    string data = null;
		    // Building the text and setting the clipboard run inside a WaitOperation scope that is
		    // disposed even if either step throws; passing true keeps the text on the clipboard
		    // after the application exits.
		    using (WaitOperation op = new WaitOperation())
		    {
			    // try to get the clipboard data from the current installation
			    data = CreateClipboardString();

			    // put that on the clipboard
			    Clipboard.SetDataObject (new DataObject (DataFormats.Text, data), true);
		    }
	    }

	    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	    {
		    // Ctrl plus X, with or without other modifiers, flips the XML button between hidden
		    // and shown on each press, and the key still goes on to the base handling.
		    if ((keyData & Keys.KeyCode) == Keys.X && (keyData & Keys.Control) == Keys.Control)
			    buttonXmlInfo.Visible = !buttonXmlInfo.Visible;
		    return base.ProcessCmdKey (ref msg, keyData);
	    }

	    /// <summary>
	    /// Produces the same text as CreateClipboardString from the same registry walk; here it is
	    /// only returned, not placed anywhere.
	    /// </summary>
	    public string CreateXmlInfo()
	    {
		    System.Text.StringBuilder s = new System.Text.StringBuilder();
		    s.AppendFormat ("{0}{1}", labelVersion.Text, Environment.NewLine);

		    IPluginRegistry registry = Platform.PluginRegistry;
		    IPluginDescriptor[] descriptors = registry.PluginDescriptors;
		    for (int i = 0, n = descriptors.Length; i < n; ++i) 
		    {
			    s.AppendFormat ("{0} - {1} - {2} - {3}{4}", 
				    descriptors[i].Identifier,
				    descriptors[i].Name,
				    descriptors[i].Version.ToString(),
				    descriptors[i].InstallLocation.ToOSString(),
				    Environment.NewLine);
			
			    int m = descriptors[i].Libraries.Length;

			    for (int j = 0; j < m; ++j) 
			    {
				    try 
				    {
					    string runtimeName = descriptors[i].Libraries[j].FileName;
					    string actualPath = Platform.Find (descriptors[i], new Path (descriptors[i].Libraries[j].FileName)).ToOSString();
					    string version    = descriptors[i].Libraries[j].FileVersion.ToString();

					    s.AppendFormat ("\t {0} - {1} - {2}{3}", 
						    runtimeName,
						    version,
						    actualPath,
						    Environment.NewLine);
				    }
				    catch (Exception exc) 
				    {
					    s.AppendFormat ("\t{0}{1}", exc.ToString(), Environment.NewLine);
				    }
			    }
		    }

		    return s.ToString();
	    }

	    /// <summary>
	    /// Opens the installer publisher selection dialog modally, owned by this page; its result
	    /// is not used.
	    /// </summary>
	    private void buttonXmlInfo_Click(object sender, System.EventArgs e)
	    {
		    LANRITEC.GUI.Update.InstallerPublisherSelectionDialog dlg = new LANRITEC.GUI.Update.InstallerPublisherSelectionDialog();
		    dlg.ShowDialog(this);
	    }
    }
}
