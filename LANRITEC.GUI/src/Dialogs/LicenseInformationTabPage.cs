/*
 * Lists every registered plugin whose Plugin object implements ILic, showing its product name, its
 * license text or TRIAL, and its serial number, and lets the user install a key for the selected
 * row. FillListView builds the rows from Platform.PluginRegistry and stores each plugin descriptor
 * in the row's Tag. buttonEnterKey_Click reads that descriptor back, installs a key through the
 * plugin, and then refills the list. CreateClipboardString walks the same registry for the copy
 * button. The control also implements IAuthentificatedLicenseContext and passes itself to
 * IAuthentificatedProductLic plugins as the context whose AuthentificateLicense opens the install
 * dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.GUI.Licensing;
using LANRITEC.GUI.Plugin;
using LANRITEC.Util;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.GUI.Dialogs
{
    internal class LicenseInformationTabPage : System.Windows.Forms.UserControl, IAuthentificatedLicenseContext
    {
        #region Designer Code

        /// <summary>
        /// The columns hold the product name, the license text and the serial number, in the order
        /// FillListView adds sub-items. Rows are sorted ascending by the first column.
        /// </summary>
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonCopyInfo;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonEnterKey;
        private System.Windows.Forms.ColumnHeader columnHeader0;
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseInformationTabPage));
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonCopyInfo = new System.Windows.Forms.Button();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonEnterKey = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Name = "listView";
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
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
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelVersion.Name = "labelVersion";
            // 
            // buttonEnterKey
            // 
            resources.ApplyResources(this.buttonEnterKey, "buttonEnterKey");
            this.buttonEnterKey.Name = "buttonEnterKey";
            this.buttonEnterKey.UseVisualStyleBackColor = true;
            this.buttonEnterKey.Click += new System.EventHandler(this.buttonEnterKey_Click);
            // 
            // LicenseInformationTabPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonEnterKey);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonCopyInfo);
            this.Controls.Add(this.listView);
            this.Name = "LicenseInformationTabPage";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructors and Methods
        public LicenseInformationTabPage()
        {
            InitializeComponent();
            // FillListView must run after InitializeComponent, because it fills the listView that
            // InitializeComponent creates.
            FillListView();

            IPluginDescriptor v = Platform.PluginRegistry.GetPluginDescriptor("LANRITEC.Core.Runtime");
            // This label text also becomes the first line of the clipboard text built by
            // CreateClipboardString.
            this.labelVersion.Text = String.Format("ActiveModeler Obdevo {0} {1}", v.Version.ToString(), Platform.UICulture.DisplayName);
        }

        /// <summary>Creates the clipboard string.</summary>
        /// <returns>The clip board string.</returns>
        public string CreateClipboardString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}{1}",
                this.labelVersion.Text, Environment.NewLine);
            IPluginRegistry reg = Platform.PluginRegistry;
            IPluginDescriptor[] descriptors = reg.PluginDescriptors;
            int end = descriptors.Length;
            for (int i = 0; i < end; i++)
            {
                if (descriptors[i].Plugin is ILic)
                {
                    ILic plugin = (ILic)descriptors[i].Plugin;
                    IProductLic product = plugin as IProductLic;
                    // Only plugins with a non-null license are written, so rows shown as TRIAL in
                    // the list do not appear in the copied text.
                    EncryptedLicense license = plugin.GetInfo();
                    if (license != null)
                    {
                        String productName = (plugin is IProductLic ? ((IProductLic)plugin).ProductName : descriptors[i].Name);
                        // Each plugin record ends with "\n", while the header line ends with
                        // Environment.NewLine.
                        sb.AppendFormat("ID: {0},'{1}', Licensee: {2},Serial#: {3}\n",
                            descriptors[i].Identifier,
                            productName,
                            license.ProductInfo,
                            license.SerialNo);
                    }
                }
            }
            return sb.ToString();
        }

        private void FillListView()
        {
            // The list is cleared before it is filled, so a refill after a key install replaces
            // the rows instead of duplicating them. BeginUpdate and EndUpdate bracket the batch.
            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            IPluginRegistry contributions = Platform.PluginRegistry;

            IPluginDescriptor[] descriptors = contributions.PluginDescriptors;

            int end = descriptors.Length;

            for (int i = 0; i < end; i++)
            {
                try
                {
                    EncryptedLicense lic = null;
                    ILic plugin = descriptors[i].Plugin as ILic;

                    // skip plugins without license
                    if (plugin == null) continue;


                    lic = plugin.GetInfo();

                    String productName = (plugin is IProductLic ? ((IProductLic)plugin).ProductName : descriptors[i].Name);

                    ListViewItem item = new ListViewItem(productName);
                    // buttonEnterKey_Click reads the descriptor back from this Tag to find the
                    // plugin that gets the key.
                    item.Tag = descriptors[i];
                    // With no license, the row still gets two sub-items, TRIAL and an empty
                    // serial, so all three columns are filled.
                    if (lic == null)
                    {
                        item.SubItems.Add("TRIAL");
                        item.SubItems.Add("");
                    }
                    else
                    {
                        char[] delimiterChars = { '|' };
                        // The first two '|' fields of ProductInfo are shown. For example,
                        // "Licensee|Company|Extra" is shown as "Licensee, Company", and "Licensee"
                        // alone stays "Licensee".
                        String[] splitted = lic.ProductInfo.Split(delimiterChars);
                        String vs = splitted[0];
                        if (splitted.Length > 1) vs = vs + ", " + splitted[1];
                        item.SubItems.Add(vs);
                        item.SubItems.Add(lic.SerialNo.ToString());
                    }
                    this.listView.Items.Add(item);

                }
                catch (Exception) { };
            }
            this.listView.EndUpdate();
        }
        #endregion

        #region Event Handlers
        private void buttonCopyInfo_Click(object sender, System.EventArgs e)
        {
            using (new WaitOperation())
            {
                String data = CreateClipboardString();

                // Create a DataObject and put the text into it (for use in inter process copy/paste)
                Clipboard.SetDataObject(new DataObject(DataFormats.Text, data), true);
            }
        }

        private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any selection enables the button, but the click handler acts only when exactly one
            // row is selected.
            this.buttonEnterKey.Enabled = this.listView.SelectedIndices.Count > 0;
        }

        private void buttonEnterKey_Click(object sender, System.EventArgs e)
        {
            if (this.listView.SelectedItems.Count != 1) return;
            IPluginDescriptor descriptor = this.listView.SelectedItems[0].Tag as IPluginDescriptor;
            ILic plugin = descriptor != null ? (ILic)descriptor.Plugin : null;
            if (plugin == null) return;

            String title = (plugin is IProductLic ? ((IProductLic)plugin).ProductName : descriptor.Name);

            String pluginId = descriptor.Identifier;

            // Authenticated products handle key entry themselves, receiving this page as their
            // context, so the InputBox path is skipped.
            if (plugin is IAuthentificatedProductLic)
            {
                IAuthentificatedProductLic product = plugin as IAuthentificatedProductLic;
                product.InstallAuthentificatedKey(this);
            }
            else
            {
                String caption = GUIPlugin.Message.Format(
                    "LicenseInfo.EnterKey.Caption", title, pluginId);
                String msg = GUIPlugin.Message.Format(
                    "LicenseInfo.EnterKey.Message", title, pluginId);
                String label = GUIPlugin.Message.GetString("LicenseInfo.EnterKey.Label");
                String text = InputBox.Show(caption, msg, label);
                // A null from InputBox is treated as cancel and returns without refreshing the
                // list.
                if (text == null) return;
                // When InstallKey returns false, the error message is formatted with the entered
                // text as well as the title and identifier.
                if (!plugin.InstallKey(text))
                {
                    caption = GUIPlugin.Message.Format("LicenseInfo.WrongKey.Caption", title, pluginId, text);
                    msg = GUIPlugin.Message.Format("LicenseInfo.WrongKey.Message", title, pluginId, text);
                    MessageBox.Show(msg, caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The list is refilled so the row shows the license state after the install attempt.
            FillListView();
        }

        private void listView_ItemActivate(object sender, System.EventArgs e)
        {
            // Activating a row runs the same path as the Enter Key button.
            buttonEnterKey_Click(this, EventArgs.Empty);
        }

        #endregion

        #region IAuthentificatedLicenseContext Members

        public AuthenticatedLicense AuthentificateLicense(string licenseDescription, string licensePath, AuthenticatedLicense licenseToAuthenticate)
        {
            AuthenticatedLicenseInstallForm dlg = new AuthenticatedLicenseInstallForm();
            // The authenticated license returned is whatever the install dialog's ShowDialog
            // yields for the given description, path and license.
            return dlg.ShowDialog(licenseDescription, licensePath, licenseToAuthenticate);
        }
        #endregion
    }
}
