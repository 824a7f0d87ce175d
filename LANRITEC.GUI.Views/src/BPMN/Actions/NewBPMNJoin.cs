/*
 * Dialog that lists the model objects a source BPMN object can be joined to with one chosen kind
 * of connection, then creates that connection. The constructor localizes the texts, builds the
 * caption, and fills the list from the objects in the source's scope that pass CanConnect.
 * Pressing OK or activating an item reads the selected object's ID back from the list and runs the
 * matching creation transaction. That transaction goes through the diagram's editor when the
 * diagram is open in one.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	public class NewBPMNJoin : Form
	{
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private Button buttonCancel;
		private Button buttonOK;
		/// <summary>
		/// The connection type to create; DialogCaption, CanConnect and OnJoin each branch on the
		/// same five types.
		/// </summary>
		private System.Type fConnectionType;
		private BPD_Base fSourceObject = null;
		private Container components = null;
		/// <summary>
		/// Maps each listed BPD_Base to its list item, so that no object is listed twice.
		/// </summary>
		private Hashtable hashItems = new Hashtable();

		public NewBPMNJoin(
			BPD_Base itsSource,
			System.Type itsType)
		{
			InitializeComponent();
			fConnectionType = itsType;
			fSourceObject = itsSource;
			BPMNTree tree = (itsSource.Tree as BPMNTree);

			listView1.LargeImageList = null;
			listView1.StateImageList = null;
			// Icons come from the plugin's shared image registry; Add chooses each item's icon by
			// its index in that list.
			listView1.SmallImageList = (GUIPlugin.Instance.GetImageRegistry("BPIcons") as ImageListImageRegistry).ImageList;
			listView1.View = System.Windows.Forms.View.Details;

			// set windows default language
			columnHeader1.Text = ViewsPlugin.Message.GetString("NewBPMNJoin.ColumnName");
			columnHeader2.Text = ViewsPlugin.Message.GetString("NewBPMNJoin.ID");
			columnHeader3.Text = ViewsPlugin.Message.GetString("NewBPMNJoin.Description");
			buttonCancel.Text = ViewsPlugin.Message.GetString("NewBPMNJoin.Cancel");
			buttonOK.Text = ViewsPlugin.Message.GetString("NewBPMNJoin.Join");

			DialogCaption(itsSource,itsType);
			MakeConnectionList(itsSource,itsType);
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// The small image list belongs to the shared registry, not to this form, so it is
				// detached here rather than disposed with the form's components.
				listView1.SmallImageList = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewBPMNJoin));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2});
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.List;
			this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
			this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// NewBPMNJoin
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listView1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewBPMNJoin";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		private void Add(BPD_Base o)
		{
			if (hashItems.ContainsKey(o))
				return;

			// The item text is the canonical name, followed by the sub-items Description and ID.
			// The column order in InitializeComponent (columnHeader3 before columnHeader2) matches
			// this order, and buttonOK_Click reads the ID back from SubItems[2].
			TargetListViewItem item = new TargetListViewItem(o.CanonicalName);
			item.theBPObject = o;
			item.SubItems.Add(o.Description);
			item.SubItems.Add(o.ID);
			item.ImageIndex = (int)o.IconIndex();
			listView1.Items.Add(item);
			hashItems[o] = item;
		}

		private void DialogCaption(BPD_Base src,System.Type t)
		{
			// The caption is the "using" text, then the connection kind, then the "to" text; a
			// type not listed here leaves out the middle part.
			string caption = ViewsPlugin.Plugin.GetResourceString("Messages.Join.Using");
			if (t == typeof(BPD_MessageFlow))
			{
				caption += ViewsPlugin.Plugin.GetResourceString("Messages.Join.MessageFlow");
			} else
			if (t == typeof(BPD_SequenceFlow))
			{
				caption += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Sequenceflow");
			} else
			if (t == typeof(BPD_Association))
			{
				caption += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Association");
			} else
			if (t == typeof(BPD_CreateExceptionFlowTransaction))
			{
				caption += ViewsPlugin.Plugin.GetResourceString("Messages.Join.ExceptionFlow");
			} else 
			if (t == typeof(BPD_CreateCompensationAssociationTransaction))
			{
				caption += ViewsPlugin.Plugin.GetResourceString("Messages.Join.Compensation");
			}
			this.Text = caption + ViewsPlugin.Plugin.GetResourceString("Messages.Join.To"); 
		}

		private bool MakeConnectionList(BPD_Base src,System.Type t)
		{
			if (src == null)
				return false;
			
			ChildrenEnumerator dsi = null;
			BPD_Base parent = null;

			//check pool
			if (BPDUtil.IsBoundaryEvent(src) ||
				src is BPD_MessageFlow || src is BPD_SequenceFlow)
			{
				// Boundary events and flows look for targets two sub-process levels up. When there
				// is no grandparent sub-process they fall back to the whole diagram, even if a
				// direct parent sub-process exists.
				if (src.ParentSubProcess != null && src.ParentSubProcess.ParentSubProcess != null)
					parent = src.ParentSubProcess.ParentSubProcess;
				else
					parent = src.ParentDiagram;
			}	
			else
			{
				// Other objects look for targets among the children of their own sub-process, or
				// of the diagram when they are at top level.
				if (src.ParentSubProcess != null)
					parent = src.ParentSubProcess;
				else
					parent = src.ParentDiagram;
			}

			//find children of parent
			if (parent is BPD_SubProcess)
				dsi = new SubProcessChildrenEnumerator(parent as BPD_SubProcess);
			
			if (parent is BPD_Diagram)
				dsi = new ProcessChildrenEnumerator(parent);

			// A parent that is neither a sub-process nor a diagram, or no parent at all, leaves
			// nothing to list.
			if (dsi == null)
				return false;

			while(dsi.MoveNext())
			{
				BPD_Base o = dsi.Current as BPD_Base;
				// A boundary event is never offered the sub-process it is attached to as a target.
				if (BPDUtil.IsBoundaryEvent(src) && o == src.ParentSubProcess)
				{
				} else {
					if (o != null && this.CanConnect(src, o, t))
						Add(o);
				}
			}
			return true;
		}

		private bool CanConnect(BPD_Base from,BPD_Base to, System.Type t)
		{	
			// Each connection type maps to the source's matching check; any other type allows no
			// connection.
			if (t == typeof(BPD_SequenceFlow))
				return from.CanConnectWithSeqence(from, to);
			if (t == typeof(BPD_MessageFlow))
				return from.CanConnectWithMessage(from,to);
			if (t == typeof(BPD_Association))
				return from.CanConnectWithAssociation(from,to);
			if (t == typeof(BPD_CreateExceptionFlowTransaction))
				return from.CanConnectWithExceptionFlow(from, to);
			if (t == typeof(BPD_CreateCompensationAssociationTransaction))
				return from.CanConnectWithCompensationAssociation(from, to);
			return false;
		}

		private void OnJoin(string itsTargetID)
		{
			BPD_Base target = null;
			// The target is looked up again by the ID text taken from the list, and the first
			// match is used; target stays null when the ID matches nothing.
			ArrayList ar = (fSourceObject.Tree as BPMNTree).FindByID(itsTargetID);

			if (ar.Count >= 1)
				target = ar[0] as BPD_Base;

			BPTreeTransactionBase cmd = null;
			BPD_Diagram diagram = fSourceObject.ParentDiagram;
			BPD_Base Owner = fSourceObject;

			IEditor editor = null;
			// Looks up an open editor for the diagram so that the transaction can be run through
			// it further down.
			if (diagram != null)
				editor = GUIPlugin.Workbench.WorkbenchLayout.GetEditor(new BPObjectEditorInput(diagram));

			if (fConnectionType == typeof(BPD_SequenceFlow)) 
			{
				string msg = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateSequenceflow");
				cmd = new BPD_CreateSequenceFlowTransaction( msg,
					fSourceObject.Tree as BPMNTree, Owner as BPObject, "", fSourceObject, target, fSourceObject.ParentDiagram);
			} else
			if (fConnectionType == typeof(BPD_MessageFlow)) 
			{
				string msg = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateMessageflow");
				cmd = new BPD_CreateMessageFlowTransaction( msg,
					fSourceObject.Tree as BPMNTree, Owner as BPObject, "", fSourceObject, target, fSourceObject.ParentDiagram);
			} else
			if (fConnectionType == typeof(BPD_Association)) 
			{
				string msg = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateAssociation");

				// check for data objects association link (default direction: to data object)
				// data obj <---- activity/event/subprocess : assign
				// data obj ----> activity/subprocess : using
				// data obj <---> activity/event/subprocess : both 
				if(fSourceObject is BPD_Artifact && target is BPD_Artifact == false)
				{
					// The non-artifact target becomes the owner and the first end, and the
					// artifact source becomes the second end.
					Owner = target;
					cmd = new BPD_CreateAssociationTransaction(msg,
						fSourceObject.Tree as BPMNTree, Owner, "", target, fSourceObject, fSourceObject.ParentDiagram);
				}
				else 
					cmd = new BPD_CreateAssociationTransaction( msg,
						fSourceObject.Tree as BPMNTree, Owner, "", fSourceObject, target, fSourceObject.ParentDiagram);
			} 
			else if (fConnectionType == typeof(BPD_CreateExceptionFlowTransaction)) 
			{
				string msg = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateExceptionflow");
				// Exception-flow and compensation transactions receive the source only as Owner,
				// not as a separate end.
				cmd = new BPD_CreateExceptionFlowTransaction( msg,
					fSourceObject.Tree as BPMNTree, Owner as BPObject, "", target, fSourceObject.ParentDiagram);
			}
			else if (fConnectionType == typeof(BPD_CreateCompensationAssociationTransaction)) 
			{
				string msg = ViewsPlugin.Plugin.GetResourceString("Messages.Join.CreateCompensationAssociation");
				cmd = new BPD_CreateCompensationAssociationTransaction( msg,
					fSourceObject.Tree as BPMNTree, Owner as BPObject, "", target, fSourceObject.ParentDiagram);
			}

			if (cmd != null)
			{
				// With an open editor, the transaction runs through DiagramEditorCommandWrapper
				// for that editor; otherwise it runs directly on the tree.
				if (editor != null)
					new DiagramEditorCommandWrapper(editor, cmd).Do();
				else
					cmd.Do();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				TargetListViewItem item = (TargetListViewItem)listView1.SelectedItems[0];
				if (item != null)
				{
					string ItemID = item.SubItems[2].Text;
					OnJoin(ItemID);
				}
			}
		}

		private void listView1_ItemActivate(object sender, System.EventArgs e)
		{
			this.buttonOK_Click(sender, e);
			// Activating an item is not a button click, so the result and the close are set here;
			// the OK button gets both from its DialogResult property.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region event handler
		private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// OK is enabled only while an item is selected.
			buttonOK.Enabled = !(listView1.SelectedItems.Count == 0);
		}
		#endregion event handler
	}

	/// <summary>
	/// List item that carries the model object it stands for; Add sets that object.
	/// </summary>
	public class TargetListViewItem : ListViewItem
	{
		private BPD_Base o;

		public TargetListViewItem() : base()
		{
			o = null;
		}

		public TargetListViewItem(string name) : base(name)
		{
			o = null;
		}

		public BPD_Base theBPObject
		{
			get { return o; }
			set { o = value; }
		}
	}
}
