/*
 * Builds the plugin's About window: the designer setup lays out the tabs, logo and close button,
 * then the constructor fills in the runtime content. InitializeComponent must run before the
 * constructor fills the two HTML viewers from plugin resource strings. The constructor then loads
 * and centres the logo, fills the tab image list from the workbench icon, an image registry and a
 * plugin resource, and docks the four page controls into their tab pages. Closing the dialog
 * returns OK through the accept button.
 */
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Plugin;
namespace LANRITEC.GUI.Dialogs
{
	/// <summary>
	/// Provides details of this plugin.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		#region Authors and about window members.
		/// <summary>
		/// Tab control.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// The picture box.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox;
		/// <summary>
		/// The components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The about html viewer.
		/// </summary>
		private LANRITEC.GUI.Controls.HtmlWebControl.HtmlViewerControl about;
		/// <summary>
		/// OK close button.
		/// </summary>
		private System.Windows.Forms.Button buttonClose;
		/// <summary>
		/// The about page.
		/// </summary>
		private System.Windows.Forms.TabPage aboutPage;
		/// <summary>
		/// The authors page.
		/// </summary>
		private System.Windows.Forms.TabPage authorsPage;
		/// <summary>
		/// The version page.
		/// </summary>
		private System.Windows.Forms.TabPage versionPage;
		/// <summary>
		/// The authors html viewer.
		/// </summary>
		private LANRITEC.GUI.Controls.HtmlWebControl.HtmlViewerControl authors;
		/// <summary>
		/// The tab page images list.
		/// </summary>
		private System.Windows.Forms.ImageList tabPagesImageList;
		/// <summary>
		/// The license page.
		/// </summary>
		private System.Windows.Forms.TabPage licensePage;
		#endregion

		/// <summary>
		/// The version tab page.
		/// </summary>
		VersionInformationTabPage versionInfo = new VersionInformationTabPage();
		/// <summary>
		/// The license tab page.
		/// </summary>
		LicenseInformationTabPage licenseInfo = new LicenseInformationTabPage();

		/// <summary>
		/// Initializes a new about dialog.
		/// </summary>
		public AboutDialog()
		{
			// This creates every designer field used below, so any line moved above it would see
			// null controls.
			InitializeComponent();
			// Layout is held from here to ResumeLayout at the end, so the many docking and control
			// changes are applied in one pass.
			this.SuspendLayout();
			this.authors.Html = GUIPlugin.Plugin.GetResourceString("Actions.About.Authors");
			this.about.Html = GUIPlugin.Plugin.GetResourceString("Actions.About.About");

			// The logo must be embedded in this assembly under exactly this manifest resource
			// name.
			pictureBox.Image = new Bitmap(GetType().Assembly.GetManifestResourceStream("Logo.bmp"));
			// Centres the logo horizontally: a 400-pixel client width and a 100-pixel picture give
			// Left = (400 - 100) / 2 = 150.
			pictureBox.Left = (ClientSize.Width - pictureBox.Width) / 2;
			LANRITEC.GUI.Resources.ImageRegistry bpImages = GUIPlugin.Instance.GetImageRegistry("BPIcons");
			// Initializes every image of the tabs.
			tabPagesImageList.Images.Add((GUIPlugin.Workbench as Form).Icon);
			// The order of these four adds sets each image's index in the list, from 0 for the
			// workbench icon to 3 for the license icon.
			tabPagesImageList.Images.Add(bpImages.GetImage("Department"));
			tabPagesImageList.Images.Add(bpImages.GetImage("Property"));
			// The as cast yields null when the resource is not an Icon.
			Icon licenseIcon = GUIPlugin.Plugin.GetResourceObject("license.ico") as Icon;
			tabPagesImageList.Images.Add(licenseIcon);
			// Affects those images to tabs.
			this.about.Dock = System.Windows.Forms.DockStyle.Fill;
			// Each page control is docked Fill, so it takes up the whole tab page and resizes with
			// it.
			this.aboutPage.Controls.Add(this.about);
			this.authors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.authorsPage.Controls.Add(this.authors);
			// The version and license controls come from field initializers, so they exist before
			// the constructor runs.
			this.versionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.versionPage.Controls.Add(this.versionInfo);
			this.licenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.licensePage.Controls.Add(this.licenseInfo);
			this.ResumeLayout();
		}
		/// <summary>
		/// Disposes some unnecessary allocations.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The components container, which owns the tab image list, is released only on an
			// explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Initializes the components of this dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.aboutPage = new System.Windows.Forms.TabPage();
			this.licensePage = new System.Windows.Forms.TabPage();
			this.versionPage = new System.Windows.Forms.TabPage();
			this.tabPagesImageList = new System.Windows.Forms.ImageList(this.components);
			this.authorsPage = new System.Windows.Forms.TabPage();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.about = new LANRITEC.GUI.Controls.HtmlWebControl.HtmlViewerControl();
			this.authors = new LANRITEC.GUI.Controls.HtmlWebControl.HtmlViewerControl();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.about)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authors)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			//
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.aboutPage);
			this.tabControl.Controls.Add(this.licensePage);
			this.tabControl.Controls.Add(this.versionPage);
			this.tabControl.ImageList = this.tabPagesImageList;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// aboutPage
			//
			resources.ApplyResources(this.aboutPage, "aboutPage");
			this.aboutPage.Name = "aboutPage";
			this.aboutPage.UseVisualStyleBackColor = true;
			// 
			// licensePage
			//
			resources.ApplyResources(this.licensePage, "licensePage");
			this.licensePage.Name = "licensePage";
			this.licensePage.UseVisualStyleBackColor = true;
			// 
			// versionPage
			//
			resources.ApplyResources(this.versionPage, "versionPage");	
			this.versionPage.Name = "versionPage";
			this.versionPage.UseVisualStyleBackColor = true;
			// 
			// tabPagesImageList
			//
			this.tabPagesImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.tabPagesImageList, "tabPagesImageList");
			this.tabPagesImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// authorsPage
			//
			resources.ApplyResources(this.authorsPage, "authorsPage");
			this.authorsPage.Name = "authorsPage";
			this.authorsPage.UseVisualStyleBackColor = true;
			// 
			// pictureBox
			//
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// buttonClose
			//
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Name = "buttonClose";
			// 
			// about
			//
			this.about.CascadingStyleSheet = "";
			resources.ApplyResources(this.about, "about");
			this.about.Name = "about";
			this.about.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("about.OcxState")));
			// 
			// authors
			//
			this.authors.CascadingStyleSheet = "";
			resources.ApplyResources(this.authors, "authors");
			this.authors.Name = "authors";
			this.authors.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("authors.OcxState")));
			// 
			// AboutDialog
			//
			this.AcceptButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.about)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authors)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
