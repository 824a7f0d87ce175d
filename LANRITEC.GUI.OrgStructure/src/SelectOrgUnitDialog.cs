/*
 * A modal dialog that puts a CheckedTreeViewer over a TreeView, rooted at the manager's root
 * department. The content provider lists only departments and roles from a department's Children
 * dictionary, so roles are always leaves. CheckedSelection passes straight through to the viewer:
 * callers set it before showing the dialog and read it after OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.OrgStructure
{
	/// <summary>
	/// Lets the user check the departments and roles of an organisation structure, shown as a
	/// tree under its root department. <see cref="CheckedSelection"/> gives and takes the
	/// checked units.
	/// </summary>
	public class SelectOrgUnitDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TreeView treeUnits;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Owns the tree's content and check states; the TreeView itself is only its host control.
		/// </summary>
		private CheckedTreeViewer viewer;

		public SelectOrgUnitDialog(OrgStructureManager manager)
		{
			InitializeComponent();
			viewer = new CheckedTreeViewer(treeUnits);
			viewer.ContentProvider = new OrgUnitContentProvider();
			viewer.LabelProvider = new WorkbenchImageListLabelProvider();
			viewer.Sorter = new ViewerSorter();
			// The root department is the input and GetElements returns its children, so the root
			// is never a row of its own.
			viewer.Input = manager.RootDepartment;
		}

		/// <summary>
		/// The checked departments and roles.
		/// </summary>
		public ISelection CheckedSelection
		{
			get { return viewer.CheckedSelection; }
			set { viewer.CheckedSelection = value; }
		}

		/// <summary>
		/// The departments and roles under a department.
		/// </summary>
		private class OrgUnitContentProvider : ITreeContentProvider
		{
			public object[] GetElements(object inputElement)
			{
				return GetChildren(inputElement);
			}

			public object[] GetChildren(object parentElement)
			{
				ArrayList units = new ArrayList();
				BP_Department department = parentElement as BP_Department;
				if (department != null)
				{
					// Entries that are neither departments nor roles are left out; any parent that
					// is not a department gives an empty array.
					foreach (DictionaryEntry entry in department.Children)
					{
						if (entry.Value is BP_Department || entry.Value is BP_Role)
							units.Add(entry.Value);
					}
				}
				return units.ToArray();
			}

			public object GetParent(object element)
			{
				// Returns the object's Parent for BPObjects and null for anything else.
				BPObject unit = element as BPObject;
				return unit == null ? null : unit.Parent;
			}

			public bool HasChildren(object element)
			{
				// Builds the full child list just to count it.
				return GetChildren(element).Length > 0;
			}

			public void InputChanged(Viewer viewer, object oldInput, object newInput)
			{
			}

			public void Dispose()
			{
			}
		}

		/// <summary>
		/// OK and Cancel carry DialogResults, and AcceptButton and CancelButton map Enter and
		/// Escape to them, ending ShowDialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDescription = new System.Windows.Forms.Label();
			this.treeUnits = new System.Windows.Forms.TreeView();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(12, 9);
			this.labelDescription.Size = new System.Drawing.Size(336, 20);
			this.labelDescription.Text = OrgStructureGuiPlugin.Message.GetString("Dialog.SelectOrgUnit.Description");
			this.labelDescription.Name = "labelDescription";
			// 
			// treeUnits
			// 
			this.treeUnits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.treeUnits.Location = new System.Drawing.Point(12, 32);
			this.treeUnits.Size = new System.Drawing.Size(336, 260);
			this.treeUnits.Name = "treeUnits";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(192, 302);
			this.buttonOK.Size = new System.Drawing.Size(75, 26);
			this.buttonOK.Text = OrgStructureGuiPlugin.Message.GetString("Dialog.OK");
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 302);
			this.buttonCancel.Size = new System.Drawing.Size(75, 26);
			this.buttonCancel.Text = OrgStructureGuiPlugin.Message.GetString("Dialog.Cancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// SelectOrgUnitDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 340);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelDescription,
																		  this.treeUnits,
																		  this.buttonOK,
																		  this.buttonCancel});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectOrgUnitDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = OrgStructureGuiPlugin.Message.GetString("Dialog.SelectOrgUnit.Title");
			this.ResumeLayout(false);
		}
	}
}
