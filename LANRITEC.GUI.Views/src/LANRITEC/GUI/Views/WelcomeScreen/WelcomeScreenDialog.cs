/*
 * A start-up dialog with three choices: run a separate start action, open the sample, or create a
 * named new project. Each action link closes the dialog and then calls the matching
 * WelcomeScreenStartup method. Closing also saves the checkbox state. The new-project link does
 * not act directly; it shows or hides an inline name row. The Create link and the Enter key both
 * finish through OnCreateNewProject.
 */
using System;
using System.Windows.Forms;
using LANRITEC.GUI.Plugin;
using System.Resources;

namespace LANRITEC.GUI.Views.WelcomeScreen
{
    /// <summary>
    /// Start-up choices. Every way of closing it saves the "show at startup" checkbox.
    /// </summary>
    public class WelcomeScreenDialog : Form
    {
        private PictureBox pictureBox1;
        private LinkLabel linkLabelOpenSample;
        private CheckBox checkBoxShowAtStartup;
        private LinkLabel linkLabelNewProject;
        private LinkLabel linkLabelStartObdevo;
        private TextBox textBoxDiagramName;
        private Label labelDiagramName;
        private LinkLabel linkLabelCreate;
        private System.ComponentModel.IContainer components = null;

        public WelcomeScreenDialog()
        {
            InitializeComponent();

            // Centres on the workbench. For example, workbench X=100 and width 800 with dialog
            // width 400 gives X=100+400-200=300. Any failure is ignored and leaves the designer
            // position.
            try
            {
                // If the workbench is not a Form, this cast throws, so the icon, position and
                // default name are all skipped.
                Form wb = (Form)GUIPlugin.Workbench;
                Icon = wb.Icon;
                Location = new System.Drawing.Point(
                    wb.Location.X + (wb.Size.Width / 2) - (Size.Width / 2),
                    wb.Location.Y + (wb.Size.Height / 2) - (Size.Height / 2));
                // This sits inside the same try, so a failure above leaves the name box with its
                // designer text.
                textBoxDiagramName.Text = ViewsPlugin.Message.GetString("WelcomeString.DefaultProjectName");
            }
            catch
            {}
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Runs on every close, including the link actions, since each of them calls Close
            // first.
            WelcomeScreenStartup.SaveShowAtStartup(checkBoxShowAtStartup.Checked);
        }

        private void linkLabelStartObdevo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
            WelcomeScreenStartup.StartObdevo();
        }

        private void linkLabelOpenSample_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
            WelcomeScreenStartup.OpenTheSample();
        }

        private void linkLabelNewProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The new visibility is the opposite of the label's current one, so the label is the
            // single flag for the toggle state.
            bool showCtrls = ! labelDiagramName.Visible;
            // One row's spacing. Links move down one row when the name controls appear and back up
            // when they hide.
            int move = Math.Abs(linkLabelOpenSample.Location.Y - linkLabelStartObdevo.Location.Y);
            // Uses the visibility before the toggle below.
            int moveAmount = labelDiagramName.Visible ? -(move) : (move);

            // Move all the links up/down as necessary

            linkLabelStartObdevo.Location = new System.Drawing.Point(
                linkLabelStartObdevo.Location.X,
                linkLabelStartObdevo.Location.Y + moveAmount);
            // For example, links at Y=40 and Y=60 give move=20; showing the row puts them at 60
            // and 80, and hiding puts them back. Both links shift by the same amount, so their
            // spacing, and with it the next move, stays constant.
            linkLabelOpenSample.Location = new System.Drawing.Point(
                linkLabelOpenSample.Location.X,
                linkLabelOpenSample.Location.Y + moveAmount);

            // Turn on or off the new project controls

            labelDiagramName.Visible = showCtrls;
            // The Create link and text box follow the label, which keeps the three in step.
            linkLabelCreate.Visible = showCtrls;
            textBoxDiagramName.Visible = showCtrls;

            // Focus the text box and select the dlg name

            textBoxDiagramName.Focus();
            // Selecting the default name lets typing replace it.
            textBoxDiagramName.SelectAll();
        }

        private void linkLabelCreate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnCreateNewProject();
        }

        private void textBoxDiagramName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the name box acts like the Create link.
            if (e.KeyChar == '\r')
            {
                OnCreateNewProject();
            }
        }

        private void OnCreateNewProject()
        {
            // Read before Close so the name is captured before the dialog goes away.
            string dlgName = textBoxDiagramName.Text;
            Close();
            // The name is passed exactly as typed, including when it is empty.
            WelcomeScreenStartup.CreateANewProject(dlgName);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources through ApplyResources. The
        /// picture box is the parent of every other control, so their locations are relative to it.
        /// The checkbox starts checked, so closing without touching it saves true.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeScreenDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxShowAtStartup = new System.Windows.Forms.CheckBox();
            this.textBoxDiagramName = new System.Windows.Forms.TextBox();
            this.linkLabelOpenSample = new System.Windows.Forms.LinkLabel();
            this.linkLabelCreate = new System.Windows.Forms.LinkLabel();
            this.linkLabelNewProject = new System.Windows.Forms.LinkLabel();
            this.linkLabelStartObdevo = new System.Windows.Forms.LinkLabel();
            this.labelDiagramName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pictureBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Controls.Add(this.checkBoxShowAtStartup);
            this.pictureBox1.Controls.Add(this.textBoxDiagramName);
            this.pictureBox1.Controls.Add(this.linkLabelOpenSample);
            this.pictureBox1.Controls.Add(this.linkLabelCreate);
            this.pictureBox1.Controls.Add(this.linkLabelNewProject);
            this.pictureBox1.Controls.Add(this.linkLabelStartObdevo);
            this.pictureBox1.Controls.Add(this.labelDiagramName);
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxShowAtStartup
            // 
            resources.ApplyResources(this.checkBoxShowAtStartup, "checkBoxShowAtStartup");
            this.checkBoxShowAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowAtStartup.Checked = true;
            this.checkBoxShowAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowAtStartup.Name = "checkBoxShowAtStartup";
            this.checkBoxShowAtStartup.UseVisualStyleBackColor = false;
            // 
            // textBoxDiagramName
            // 
            resources.ApplyResources(this.textBoxDiagramName, "textBoxDiagramName");
            this.textBoxDiagramName.Name = "textBoxDiagramName";
            this.textBoxDiagramName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDiagramName_KeyPress);
            // 
            // linkLabelOpenSample
            // 
            resources.ApplyResources(this.linkLabelOpenSample, "linkLabelOpenSample");
            this.linkLabelOpenSample.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelOpenSample.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelOpenSample.Name = "linkLabelOpenSample";
            this.linkLabelOpenSample.TabStop = true;
            this.linkLabelOpenSample.UseCompatibleTextRendering = true;
            this.linkLabelOpenSample.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenSample_LinkClicked);
            // 
            // linkLabelCreate
            // 
            this.linkLabelCreate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linkLabelCreate, "linkLabelCreate");
            this.linkLabelCreate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreate.Name = "linkLabelCreate";
            this.linkLabelCreate.TabStop = true;
            this.linkLabelCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreate_LinkClicked);
            // 
            // linkLabelNewProject
            // 
            resources.ApplyResources(this.linkLabelNewProject, "linkLabelNewProject");
            this.linkLabelNewProject.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelNewProject.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelNewProject.Name = "linkLabelNewProject";
            this.linkLabelNewProject.TabStop = true;
            this.linkLabelNewProject.UseCompatibleTextRendering = true;
            this.linkLabelNewProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNewProject_LinkClicked);
            // 
            // linkLabelStartObdevo
            // 
            resources.ApplyResources(this.linkLabelStartObdevo, "linkLabelStartObdevo");
            this.linkLabelStartObdevo.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelStartObdevo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelStartObdevo.Name = "linkLabelStartObdevo";
            this.linkLabelStartObdevo.TabStop = true;
            this.linkLabelStartObdevo.UseCompatibleTextRendering = true;
            this.linkLabelStartObdevo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStartObdevo_LinkClicked);
            // 
            // labelDiagramName
            // 
            resources.ApplyResources(this.labelDiagramName, "labelDiagramName");
            this.labelDiagramName.BackColor = System.Drawing.Color.Transparent;
            this.labelDiagramName.Name = "labelDiagramName";
            // 
            // WelcomeScreenDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeScreenDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pictureBox1.ResumeLayout(false);
            this.pictureBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
