using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.GUI.Update
{
	public partial class AvailableInstallersDialog
	{
		private System.Drawing.Font textFont;

		private const string AutomaticCheckForUpdatesEntry = "LANRITEC.GUI.Update.CheckForUpdateStartup";

		private System.ComponentModel.IContainer components = null;

		private Button buttonOK;
		private Label labelDescription;
		private CheckBox checkBoxAutomaticCheck;
		private ImageList imageListInstallers;

		XPTable.Models.Table tableUpdates;
		XPTable.Models.TableModel tableModel;
		XPTable.Models.ColumnModel columnModel;
		XPTable.Models.TextColumn columnName;
		XPTable.Models.TextColumn columnVersion;
		XPTable.Models.ImageColumn columnIcon;
		XPTable.Models.ButtonColumn columnDownload;



		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvailableInstallersDialog));
			XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
			XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelDescription = new System.Windows.Forms.Label();
			this.checkBoxAutomaticCheck = new System.Windows.Forms.CheckBox();
			this.imageListInstallers = new System.Windows.Forms.ImageList(this.components);
			this.tableUpdates = new XPTable.Models.Table();
			this.columnModel = new XPTable.Models.ColumnModel();
			this.columnIcon = new XPTable.Models.ImageColumn();
			this.columnName = new XPTable.Models.TextColumn();
			this.columnVersion = new XPTable.Models.TextColumn();
			this.columnDownload = new XPTable.Models.ButtonColumn();
			this.tableModel = new XPTable.Models.TableModel();
			((System.ComponentModel.ISupportInitialize)(this.tableUpdates)).BeginInit();
			this.SuspendLayout();

			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

			resources.ApplyResources(this.labelDescription, "labelDescription");
			this.labelDescription.Name = "labelDescription";

			resources.ApplyResources(this.checkBoxAutomaticCheck, "checkBoxAutomaticCheck");
			this.checkBoxAutomaticCheck.Name = "checkBoxAutomaticCheck";
			this.checkBoxAutomaticCheck.UseVisualStyleBackColor = true;

			this.imageListInstallers.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageListInstallers, "imageListInstallers");
			this.imageListInstallers.TransparentColor = System.Drawing.Color.Transparent;

			resources.ApplyResources(this.tableUpdates, "tableUpdates");
			this.tableUpdates.BorderColor = System.Drawing.Color.Black;
			this.tableUpdates.ColumnModel = this.columnModel;
			this.tableUpdates.DataMember = null;
			this.tableUpdates.DataSourceColumnBinder = dataSourceColumnBinder1;
			dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
			this.tableUpdates.DragDropRenderer = dragDropRenderer1;
			this.tableUpdates.EnableHeaderContextMenu = false;
			this.tableUpdates.EnableToolTips = true;
			this.tableUpdates.EnableWordWrap = true;
			this.tableUpdates.FamilyRowSelect = true;
			this.tableUpdates.FullRowSelect = true;
			this.tableUpdates.GridLines = XPTable.Models.GridLines.RowsOnlyParent;
			this.tableUpdates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.tableUpdates.HideSelection = true;
			this.tableUpdates.Name = "tableUpdates";
			this.tableUpdates.ShowSelectionRectangle = false;
			this.tableUpdates.TableModel = this.tableModel;
			this.tableUpdates.UnfocusedBorderColor = System.Drawing.Color.Black;
			this.tableUpdates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableUpdates_MouseDoubleClick);
			this.tableUpdates.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.tableUpdates_CellButtonClicked);

			this.columnModel.Columns.AddRange(new XPTable.Models.Column[] { this.columnIcon, this.columnName, this.columnVersion, this.columnDownload});
			this.columnIcon.DrawText = false;
			this.columnIcon.IsTextTrimmed = false;
			resources.ApplyResources(this.columnIcon, "columnIcon");
			this.columnName.Editable = false;
			this.columnName.IsTextTrimmed = false;
			resources.ApplyResources(this.columnName, "columnName");
			resources.ApplyResources(this.columnVersion, "columnVersion");
			this.columnVersion.Editable = false;
			this.columnVersion.HeaderAlignment = XPTable.Models.ColumnAlignment.Right;
			this.columnVersion.IsTextTrimmed = false;
			this.columnDownload.IsTextTrimmed = false;
			this.columnDownload.Resizable = false;
			this.columnDownload.Sortable = false;

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add(this.tableUpdates);
			this.Controls.Add(this.checkBoxAutomaticCheck);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.buttonOK);
			this.Name = "AvailableInstallersDialog";
			this.ShowInTaskbar = false;

			((System.ComponentModel.ISupportInitialize)(this.tableUpdates)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
