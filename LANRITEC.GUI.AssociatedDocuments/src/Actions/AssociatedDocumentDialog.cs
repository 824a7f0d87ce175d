/*
 * A modal form that collects one associated document as typed text, as a file picked with the
 * Browse button, or as a node picked in a collapsible project tree. The tree exists only when the
 * target maps to a project. Picking an adaptable node copies its label into the combo box, and
 * reading AssociatedDocument prefers the selected node's XPath over the text. OnFormClosed
 * captures the answer into closedDocument, so callers read it after the dialog closes. Showing or
 * hiding the tree resizes the form by the tree's height and swaps the "<< " and " >>" markers on
 * the toggle button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Controls;

namespace LANRITEC.GUI.AssociatedDocuments.Actions
{
	public class AssociatedDocumentDialog : Form
	{
		// Operations
		public AssociatedDocumentDialog(string associatedDocument) :
			this(associatedDocument, null) 
		{
		}

		/// <summary>
		/// When target maps to no project, as with the one-argument constructor's null, the tree
		/// viewer is never built, viewer stays null and the toggle button is not made visible here.
		/// </summary>
		public AssociatedDocumentDialog(string associatedDocument, object target)
		{
			InitializeComponent();
			// The text is set before InitializeProjectTree because that method evaluates this same
			// text as an XPath to preselect a tree node.
			cmbDocumentName.Text = associatedDocument;

			IProject project = ResourcesPlugin.Workspace.FindProject(target);
			if (project != null)
			{
				InitializeProjectTree(project);
				showProjectTreeButton.Visible = true;
			}
		}

		// Properties
		public string AssociatedDocument
		{
			// Precedence: the value captured on close, then the XPath of the first selected tree
			// element, then the combo box text. The tree path is used only when the provider's
			// first root element is a project and GetXPath returns non-null.
			get
			{
				if (closedDocument != null)
					return closedDocument;
				if (viewer != null && !viewer.Selection.IsEmpty)
				{
					StructuredSelection selection = viewer.Selection as StructuredSelection;
					object selectedObject = (selection != null) ? selection.FirstElement : null;

					BaseWorkbenchContentProvider provider = (viewer.ContentProvider as SelectedWorkbenchContentProvider); 

					// The first root element is the project the SelectedWorkbenchContentProvider
					// was built around in InitializeProjectTree.
					IProject project = provider.GetElements(viewer.Input)[0] as IProject;
					string xpath = selectedObject != null && project != null ? project.GetXPath(selectedObject) : null;

					if (xpath != null)
						return xpath;
				}

				return cmbDocumentName.Text;
			}

			// With a tree, value is evaluated as an XPath in the project, and if it resolves to
			// nothing neither the selection nor the text changes. Without a tree, the text is set
			// directly.
			set 
			{
				if (viewer != null)
				{
					BaseWorkbenchContentProvider provider = (viewer.ContentProvider as SelectedWorkbenchContentProvider);
					IProject project = provider.GetElements(viewer.Input)[0] as IProject;

					object selectedObject  = project.EvaluateXPath(value);

					if (selectedObject != null)
						viewer.Selection = new StructuredSelection(selectedObject);
				}
				else
					cmbDocumentName.Text = value;
			}
		}

		// Implementation
		private void InitializeProjectTree(IProject project)
		{
			if (project == null)
				return ;

			// Create tree viewer
			viewer = new TreeViewer(projectTree);
			viewer.AutoExpandLevel = 2;
			viewer.ContentProvider = new SelectedWorkbenchContentProvider(project);
			viewer.LabelProvider = new WorkbenchImageListLabelProvider();
			viewer.AddFilter(new WorkbenchTreeViewerFilter());

			viewer.SelectionChanged += new SelectionChangedEventHandler(ProjectTreeViewer_SelectionChanged);
			// The content provider itself is the input, and AssociatedDocument hands viewer.Input
			// back to it to read the project.
			viewer.Input = viewer.ContentProvider;

			// A path that resolves to nothing leaves the tree unselected and hidden.
			object selectedObject = project.EvaluateXPath(cmbDocumentName.Text);
			if (selectedObject == null)
				return ;

			viewer.Selection = new StructuredSelection(selectedObject);
			viewer.EnsureVisible(selectedObject);

			// Goes through the toggle handler rather than setting Visible, so the button text and
			// the form height change along with the tree.
			if (!projectTree.Visible)
				showProjectTreeButton_Click(this, EventArgs.Empty);
		}

		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(AssociatedDocumentDialog));
		
			this.labelDescription = new System.Windows.Forms.Label();
			this.cmbDocumentName = new LANRITEC.GUI.Controls.URLComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelSelect = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.showProjectTreeButton = new System.Windows.Forms.Button();
            this.projectTree = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDescription.Name = "labelDescription";
            resources.ApplyResources(this.cmbDocumentName, "cmbDocumentName");
            this.cmbDocumentName.Flags = LANRITEC.GUI.Controls.URLComboBox.AutoCompleteFlags.Default;
            this.cmbDocumentName.MRUKey = "Software\\Microsoft\\Internet Explorer\\TypedURLs";
            this.cmbDocumentName.MRUKeyHive = LANRITEC.GUI.Controls.URLComboBox.MRUKeyHives.CurrentUser;
            this.cmbDocumentName.Name = "cmbDocumentName";
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.labelSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelSelect, "labelSelect");
            this.labelSelect.Name = "labelSelect";
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            resources.ApplyResources(this.showProjectTreeButton, "showProjectTreeButton");
            this.showProjectTreeButton.Name = "showProjectTreeButton";
            this.showProjectTreeButton.UseVisualStyleBackColor = true;
            this.showProjectTreeButton.Click += new System.EventHandler(this.showProjectTreeButton_Click);
            resources.ApplyResources(this.projectTree, "projectTree");
            this.projectTree.FullRowSelect = true;
            this.projectTree.HideSelection = false;
            this.projectTree.Name = "projectTree";
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.showProjectTreeButton);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.cmbDocumentName);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.projectTree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssociatedDocumentDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps the answer as the dialog closes: under Mono a closed dialog's tree loses its
		/// selection with its window.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The getter still sees closedDocument as null here, so it computes the tree or text
			// value. From then on it returns this stored value.
			closedDocument = AssociatedDocument;
			base.OnFormClosed(e);
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			// The initial directory is the text itself if it names an existing directory, its
			// parent if it names an existing file, and otherwise an empty string. For example, an
			// existing "C:\docs\a.txt" gives "C:\docs".
			string fileName = cmbDocumentName.Text;
			string lastUsedDir = "";
			if (Directory.Exists(fileName))
			{
				lastUsedDir = fileName;
			} 
			else if (File.Exists(fileName)) 
			{
				lastUsedDir = Directory.GetParent(fileName).FullName;
			}

			openFileDialog.InitialDirectory = lastUsedDir;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK) 
			{
				// A browsed file replaces a tree pick. Clearing the selection makes the getter
				// fall back to the text, and the tree is collapsed before the new file name is
				// written.
				if (projectTree.Visible)
				{
					viewer.Selection = StructuredSelection.Empty;
					showProjectTreeButton_Click(this, EventArgs.Empty);
				}
				cmbDocumentName.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// The button text holds the state. Text ending in " &gt;&gt;" means the tree is hidden and
		/// is about to be shown. Trace: "Project &gt;&gt;" becomes "&lt;&lt; Project", the form
		/// grows by the tree's height, and the tree is shown and focused. "&lt;&lt; Project"
		/// becomes "Project &gt;&gt;" and the form shrinks by the same amount.
		/// </summary>
		private void showProjectTreeButton_Click(object sender, EventArgs e)
		{
			string btnText = showProjectTreeButton.Text;
			bool treeVisible = btnText.EndsWith(DisclosureSuffix);

			showProjectTreeButton.Text = treeVisible ?
				DisclosurePrefix + btnText.Substring(0, btnText.Length - DisclosureSuffix.Length) : 
				btnText.Substring(DisclosurePrefix.Length) + DisclosureSuffix;

			Size theSize = Size;
			theSize.Height += (treeVisible ? 1 : -1) * projectTree.Size.Height;
			Size = theSize;

			projectTree.Visible = treeVisible;
			if (treeVisible)
				projectTree.Focus();
		}

		private void ProjectTreeViewer_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			StructuredSelection selection = args.Selection as StructuredSelection;
			object selectedObject = (selection != null) ? selection.FirstElement : null;
			// Only elements adaptable to ITreeAdapter update the text. Any other selection leaves
			// the text unchanged.
			ITreeAdapter adapter = selectedObject is IAdaptable ? ((IAdaptable)selectedObject).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter : null;
			
			if (adapter != null)
				cmbDocumentName.Text = adapter.GetLabel(selectedObject);	
		}

		// Fields
		public const string DisclosurePrefix = "<< ";
		public const string DisclosureSuffix = " >>";

		private TreeViewer			viewer;
		private string				closedDocument;

		#region UI components declaration

		private System.Windows.Forms.Label			labelDescription;
		private URLComboBox							cmbDocumentName;
		private System.Windows.Forms.Button			buttonOK;
		private System.Windows.Forms.Button			buttonCancel;
		private System.Windows.Forms.Button			buttonBrowse;
		private System.Windows.Forms.Label			labelSelect;
		private System.Windows.Forms.PictureBox		pictureBox;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Button showProjectTreeButton;
		private System.Windows.Forms.TreeView projectTree;

		#endregion

		#region WorkbenchTreeViewerFilter class definition

		/// <summary>
		/// Admits an element if its class, any of its base classes, or any interface it implements
		/// has a full name listed in AllowedTypeFullNames. The match is on name strings, so the
		/// listed types need no reference here.
		/// </summary>
		private class WorkbenchTreeViewerFilter : ViewerFilter
		{
			public WorkbenchTreeViewerFilter()
			{
			}

			public override bool Select(Viewer viewer, object parent, object element)
			{
				Type type = element.GetType();
				// Check the base classes
				for (Type theType = type; theType != null; theType = theType.BaseType)
				{
					if (Array.IndexOf(AllowedTypeFullNames, theType.FullName) >= 0)
						return true;
				}

				// Check the interface implementation in this object type
				Type[] interfaces = type.GetInterfaces();
				for(int i = interfaces.Length - 1; i >= 0; i--)
				{
					if (Array.IndexOf(AllowedTypeFullNames, interfaces[i].FullName) >= 0)
						return true;
				}

				return false;
			}

			public static readonly string[] AllowedTypeFullNames = new string[] {
				"LANRITEC.Core.Resources.Workspace.IProjectNode",
				"LANRITEC.Core.Documentation.DocumentationSection"
			};
		}

		#endregion
	}
}
