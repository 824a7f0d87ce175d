/*
 * Lists every registered installer publisher, with its icon when one loads, and lets the user edit
 * and export installer descriptions. On open, one InstallerList per publisher is built from
 * registry data plus values remembered in preferences under an "Installers.<id>" section. The
 * property boxes show the entry for the selected row. Edits are copied back into that entry
 * whenever the selection moves or OK is pressed, using previousPublisher to know which entry the
 * boxes belong to. On OK, each checked publisher's entry gets its plugin list from the installer
 * registry, is serialized as <id>.xml into a folder the user picks, and has its description and
 * download fields saved to preferences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime.Update;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Update
{
    internal partial class InstallerPublisherSelectionDialog : Form
    {
        /// <summary>
        /// Publisher whose values the property boxes currently hold, or null when they are empty.
        /// SaveSelection writes the boxes back into this entry.
        /// </summary>
        private InstallerPublisher previousPublisher =null;

        public InstallerPublisherSelectionDialog()
        {
            InitializeComponent();
            Icon = GUIPlugin.Workbench.Icon;
            FillTheInstallers();
            // Starts with the property group cleared and disabled until a row is selected.
            UpdateSelection(null);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            
            // Commits pending edits for the shown row first, because otherwise only a selection
            // change would copy them into the entry before export.
            SaveSelection(previousPublisher);
            SaveCheckedInstallers();
        }
        private void SaveCheckedInstallers()
        {
            
            List<InstallerPublisher> installers=GetCheckedList();
            // With nothing checked, no folder prompt is shown and nothing is written.
            if (installers.Count == 0)
                return;

            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
            
            // Cancelling the folder prompt skips both the export and the preference saving. Edits
            // already committed stay in memory only.
            if (folderBrowserDlg.ShowDialog(GUIPlugin.Workbench) != DialogResult.OK) return;
            string path = folderBrowserDlg.SelectedPath;
            foreach (InstallerPublisher installerPublisher in installers)
            {
                InstallerList installer = installerList[installerPublisher];
                //fill all Plugins
                IPluginDescriptor[] descriptors = InstallerRegistry.TheRegistry.GetPluginsFromInstaller(installer.Identifier);
                List<InstallerPluginEntry> entries = new List<InstallerPluginEntry>();
                foreach (IPluginDescriptor descriptor in descriptors)
                {
                    entries.Add(new InstallerPluginEntry(descriptor));
                }
                // The plugin list is rebuilt from the registry on every export, replacing whatever
                // the entry held.
                installer.Plugins=entries.ToArray();
                // An installer with identifier "core" is written to <chosen folder>\core.xml.
                installer.Serialize(System.IO.Path.Combine(path, installer.Identifier+".xml"));

                //save preferences
                SavePreferences(installer);

           }
        }

        private List<InstallerPublisher> GetCheckedList()
        {

            List<InstallerPublisher> checkedInstallers = new List<InstallerPublisher>();
            foreach (ListViewItem item in listViewInstallers.CheckedItems)
            {
                if (item.Tag is InstallerPublisher)

                    checkedInstallers.Add(item.Tag as InstallerPublisher);
            }
            return checkedInstallers;
        }

        /// <summary>
        /// Saves the prefernces Description, Download Location and Download mirrores.
        /// </summary>
        /// <param name="installer"></param>
        private void SavePreferences(InstallerList installer)
        {
            // These keys are the same ones FillTheInstallers reads back when the dialog next
            // opens.
            GUIPlugin.Instance.Preferences.SetValue("Installers." + installer.Identifier, "Description", installer.Description);
            GUIPlugin.Instance.Preferences.SetValue("Installers." + installer.Identifier, "DownloadLocation", installer.DownloadLocation);
            GUIPlugin.Instance.Preferences.SetValue("Installers." + installer.Identifier, "DownloadMirrors", installer.DownloadMirrors);
        }

        /// <summary>
        /// Fill the installers list with all available installers.
        /// </summary>
        private void FillTheInstallers()
        {
            listViewInstallers.Items.Clear();
            installerList = new Dictionary<InstallerPublisher, InstallerList>();
            foreach (InstallerPublisher publisher in InstallerRegistry.TheRegistry.Publishers)
            {
                // -1 leaves the list item without an icon. Loaded icons are appended, so the new
                // one is at Count - 1.
                int index = -1;
                if (!string.IsNullOrEmpty(publisher.IconLocation))
                {
                    Resources.ImageDescriptor imageDescriptor = Resources.ImageDescriptor.FromXmlAttribute(publisher.DeclarationPlugin.Identifier, publisher.IconLocation);
                    if (imageDescriptor != null)
                    {
                        Image image = imageDescriptor.CreateImage();
                        if (image != null)
                        {
                            imageList.Images.Add(image);
                            index = imageList.Images.Count - 1;
                        }
                    }

                }
                // The description comes from the publisher when it has one, otherwise from
                // preferences. The download fields always come from preferences, defaulting to "".
                // The version is the declaring plugin's.
                installerList[publisher] = new InstallerList()
                                         {
                                             Identifier = publisher.Identifier,
                                             Name = publisher.Name,
                                             Version = publisher.DeclarationPlugin.Version.ToString(),
                                             Description = string.IsNullOrEmpty(publisher.Description) ? GUIPlugin.Instance.Preferences.GetValue<string>("Installers." + publisher.Identifier, "Description", "") : publisher.Description,
                                             DownloadLocation = GUIPlugin.Instance.Preferences.GetValue<string>("Installers." + publisher.Identifier, "DownloadLocation", ""),
                                             DownloadMirrors = GUIPlugin.Instance.Preferences.GetValue<string>("Installers." + publisher.Identifier, "DownloadMirrors", "")

                                         };
                ListViewItem item = new ListViewItem(publisher.Name, index) { Tag = publisher };

                listViewInstallers.Items.Add(item);
            }
        }

        private void listViewInstallers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits edits for the row being left before loading the newly selected row. A
            // cleared selection loads null and disables the group.
            SaveSelection(previousPublisher);
            UpdateSelection(listViewInstallers.SelectedItems.Count > 0 ? listViewInstallers.SelectedItems[0].Tag as InstallerPublisher : null);
        }

        private void UpdateSelection(InstallerPublisher publisher)
        {
            // Every listed publisher was added to installerList when the dialog was filled, so the
            // lookup finds it.
            InstallerList installer = publisher == null ? null : installerList[publisher];
            groupBoxInstallerProperties.Enabled = installer != null;
            textBoxID.Text = installer == null ? "" : installer.Identifier;
            maskedTextBoxVersion.Text = installer == null ? "" : installer.Version;
            textBoxName.Text = installer == null ? "" : installer.Name;
            textBoxDownloadLocation.Text = installer == null ? "" : installer.DownloadLocation;
            textBoxDownloadMirrors.Text = installer == null ? "" : installer.DownloadMirrors;
            // Descriptions are stored with '\n' separators. "a\nb" shows as two lines, and
            // SaveSelection joins them back with '\n'.
            textBoxDescription.Lines = installer == null ? new string[] { } : installer.Description.Split('\n');

            previousPublisher = publisher;

        }

        private void SaveSelection(InstallerPublisher publisher)
        {
            InstallerList installer = publisher == null ? null : installerList[publisher];
            if (installer == null)
                return;

            // A partly filled version mask leaves the stored version unchanged, while the other
            // fields are always copied.
            if (maskedTextBoxVersion.MaskCompleted)
                installer.Version = maskedTextBoxVersion.Text;
            installer.Name = textBoxName.Text;
            installer.DownloadLocation = textBoxDownloadLocation.Text;
            installer.DownloadMirrors = textBoxDownloadMirrors.Text;
            installer.Description = string.Join("\n",textBoxDescription.Lines);
        }
    }
}
