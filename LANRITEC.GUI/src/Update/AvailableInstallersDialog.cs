/*
 * Lists installer lists in an XPTable, each as a main row plus a child row. The main row holds an
 * icon, a bold name, the version and a download button; the child row carries the description.
 * Double-clicking a row or pressing its button opens the list's download location, but only for
 * absolute http or https addresses. The automatic update check box is read from the workbench
 * preferences on construction and written back when OK is clicked.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Update;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;
using XPTable.Renderers;
using System.Diagnostics;

namespace LANRITEC.GUI.Update
{
	public partial class AvailableInstallersDialog : Form
	{
		public AvailableInstallersDialog()
			: this(new InstallerList[0])
		{
		}
		public AvailableInstallersDialog(IEnumerable<InstallerList> installers)
		{
			InitializeComponent();

			// When no value is stored yet, the check box starts checked.
			checkBoxAutomaticCheck.Checked = GUIPlugin.Workbench.Preferences.GetValue("LANRITEC.GUI.Workbench.General.Preferences", AutomaticCheckForUpdatesEntry, true);

			Icon = GUIPlugin.Workbench.Icon;
			// One point larger than the table font and bold; it is used for title cells and for
			// measuring row heights.
			textFont = new Font(tableUpdates.Font.FontFamily,tableUpdates.Font.SizeInPoints + 1,FontStyle.Bold);

			int heightFirstLine = tableModel.RowHeight;
			int heightSecondLine = heightFirstLine;
			try
			{
				using(Graphics g = tableUpdates.CreateGraphics())
				{
					// Main rows get one and a half text lines, rounded up and then truncated; for
					// example, a 14.2 pixel line gives 15 * 1.5 = 22.5, stored as 22. Child rows
					// get one line. If measuring fails, both keep the model's row height.
					heightFirstLine = (int)(Math.Ceiling(g.MeasureString("SOXCOSO",textFont).Height) * 1.5);
					heightSecondLine = (int)Math.Ceiling(g.MeasureString("My String",textFont).Height);
					
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}

			foreach(InstallerList installerList in installers)
			{
			Image installListIcon = null;
			if(installerList.ThePublisher != null && !string.IsNullOrEmpty(installerList.ThePublisher.IconLocation))
			{
						ImageDescriptor id = ImageDescriptor.FromXmlAttribute(installerList.ThePublisher.DeclarationPlugin.Identifier, installerList.ThePublisher.IconLocation);

						// Compared by reference with the shared missing descriptor, so an
						// unresolvable icon leaves the cell empty instead of showing the
						// placeholder.
						if (id != ImageDescriptor.MissingImageDescriptor)
							installListIcon = id.CreateImage();
			}

			string tooltip = string.Format("{0}: {1}", installerList.Description,installerList.Version);

				Cell iconCell = new Cell();
				iconCell.Image = installListIcon;

				Cell titleCell = new Cell(installerList.Name);
			titleCell.ToolTipText = tooltip;

			titleCell.Font = textFont;
				titleCell.Tag = installerList.DownloadLocation;

				Cell versioncell = new Cell(installerList.Version);
			versioncell.ToolTipText = tooltip;

			Cell descriptionCell = new Cell(GUIPlugin.Message.GetString("Update.Check.DownloadButton"));
				
				Row mainRow = new Row(new Cell[] { iconCell, titleCell, versioncell,descriptionCell});
				// Both handlers find the installer list through the row's Tag; rows whose Tag is
				// not an InstallerList are ignored.
				mainRow.Tag = installerList;
				mainRow.Height = heightFirstLine;
				tableModel.Rows.Add(mainRow);

				Cell descriptionCell2 = new Cell(installerList.Description);
				// Placed after an empty cell under the icon column, the description spans the
				// name, version and download columns.
				descriptionCell2.ColSpan = 3;
				descriptionCell2.WordWrap = true;
				descriptionCell2.ForeColor = SystemColors.GrayText;
				descriptionCell2.ToolTipText = tooltip;
				Row childRow = new Row(new Cell[] { new Cell(), descriptionCell2 });
				childRow.Height = heightSecondLine;

				mainRow.SubRows.Add(childRow);
			}
			
		}


		/// <summary>
		/// Only the OK button stores the check box, so closing the dialog any other way discards a
		/// change.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			GUIPlugin.Workbench.Preferences.SetValue(
				"LANRITEC.GUI.Workbench.General.Preferences",
				AutomaticCheckForUpdatesEntry, 
				checkBoxAutomaticCheck.Checked);
		}


		private void tableUpdates_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			int rowIndex = tableUpdates.RowIndexAt(e.X,e.Y);
			if (rowIndex < 0)
				return;

			InstallerList list = tableUpdates.TableModel.Rows[rowIndex].Tag as InstallerList;

			if (list != null)
				OpenDownloadLocation(list.DownloadLocation);
		}
		internal static void OpenDownloadLocation(string httpLocation)
		{
			if(string.IsNullOrEmpty(httpLocation))
                return;

			Uri location;
			// Anything that is not an absolute http or https URI, such as a file path, returns
			// here before reaching Process.Start.
			if (!Uri.TryCreate(httpLocation, UriKind.Absolute, out location)
				|| (location.Scheme != Uri.UriSchemeHttp && location.Scheme != Uri.UriSchemeHttps))
				return;
			
			try
			{
				System.Diagnostics.Process.Start(location.AbsoluteUri);
			}
			catch(Exception e)
			{
				e.ToString();
			}
		}

		private void tableUpdates_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			InstallerList list = tableUpdates.TableModel.Rows[e.Row].Tag as InstallerList;

			if (list != null)
				OpenDownloadLocation(list.DownloadLocation);
		}
	}
}
