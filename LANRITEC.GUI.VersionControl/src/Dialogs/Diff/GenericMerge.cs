/*
 * Base control for merge views. For the element currently selected, it shows the destination
 * ("my") version and the source ("repository") version side by side, each with a radio button, so
 * the user can pick which one to keep. InitMerge stores the MergeOperation and, if it is valid,
 * calls the virtual FillMergeResults, which subclasses use to fill panelControl. Subclasses pass
 * the selected element's tag to UpdateCurrentTag to refresh the labels, icons and radio states.
 * Toggling a radio calls the virtual UpdateNodes, where the subclass records the choice. Tag image
 * indexes point into the shared imageList, and -1 shows an exclamation icon instead.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.Core.VersionControl;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	public class GenericMerge : UserControl
	{
		/// <summary>
		/// Stays null until InitMerge runs. UpdateCurrentTag dereferences it whenever the tag is
		/// not null.
		/// </summary>
		protected MergeOperation mergeOperation = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelRepositoryVersion;
		private System.Windows.Forms.RadioButton radioButtonRepositoryVersion;
		private System.Windows.Forms.GroupBox groupBoxRepositoryVersion;
		private System.Windows.Forms.RadioButton radioButtonMyVersion;
		protected System.Windows.Forms.ImageList imageList;
		private Label labelMyVersion;
		private GroupBox groupBoxMyVersion;
		/// <summary>
		/// Top cell of tableLayoutPanel1, where a subclass hosts its element view; GenericTreeMerge
		/// adds its tree here.
		/// </summary>
		protected Panel panelControl;
		private TableLayoutPanel tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel1;

		public GenericMerge()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The argument is dereferenced at once, so it must not be null. An invalid operation is
		/// still stored, but nothing is filled.
		/// </summary>
		public virtual void InitMerge(MergeOperation mergeOperation)
		{
			this.mergeOperation = mergeOperation;

			if (mergeOperation.IsValid)
				FillMergeResults();
		}

		protected virtual void FillMergeResults()
		{
		}

		public MergeOperation MergeOperation
		{
			get { return mergeOperation; }
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericMerge));
			this.labelRepositoryVersion = new System.Windows.Forms.Label();
			this.radioButtonRepositoryVersion = new System.Windows.Forms.RadioButton();
			this.groupBoxRepositoryVersion = new System.Windows.Forms.GroupBox();
			this.radioButtonMyVersion = new System.Windows.Forms.RadioButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.labelMyVersion = new System.Windows.Forms.Label();
			this.groupBoxMyVersion = new System.Windows.Forms.GroupBox();
			this.panelControl = new System.Windows.Forms.Panel();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxRepositoryVersion.SuspendLayout();
			this.groupBoxMyVersion.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelRepositoryVersion
			// 
			resources.ApplyResources(this.labelRepositoryVersion, "labelRepositoryVersion");
			this.labelRepositoryVersion.AutoEllipsis = true;
			this.labelRepositoryVersion.Name = "labelRepositoryVersion";
			this.labelRepositoryVersion.UseMnemonic = false;
			// 
			// radioButtonRepositoryVersion
			// 
			resources.ApplyResources(this.radioButtonRepositoryVersion, "radioButtonRepositoryVersion");
			this.radioButtonRepositoryVersion.Name = "radioButtonRepositoryVersion";
			this.radioButtonRepositoryVersion.TabStop = true;
			this.radioButtonRepositoryVersion.UseVisualStyleBackColor = true;
			this.radioButtonRepositoryVersion.CheckedChanged += new System.EventHandler(this.radioButtonRepositoryVersion_CheckedChanged);
			// 
			// groupBoxRepositoryVersion
			// 
			resources.ApplyResources(this.groupBoxRepositoryVersion, "groupBoxRepositoryVersion");
			this.groupBoxRepositoryVersion.Controls.Add(this.labelRepositoryVersion);
			this.groupBoxRepositoryVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRepositoryVersion.Name = "groupBoxRepositoryVersion";
			this.groupBoxRepositoryVersion.TabStop = false;
			// 
			// radioButtonMyVersion
			// 
			resources.ApplyResources(this.radioButtonMyVersion, "radioButtonMyVersion");
			this.radioButtonMyVersion.Name = "radioButtonMyVersion";
			this.radioButtonMyVersion.TabStop = true;
			this.radioButtonMyVersion.UseVisualStyleBackColor = true;
			this.radioButtonMyVersion.CheckedChanged += new System.EventHandler(this.radioButtonMyVersion_CheckedChanged);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList, "imageList");
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelMyVersion
			// 
			resources.ApplyResources(this.labelMyVersion, "labelMyVersion");
			this.labelMyVersion.AutoEllipsis = true;
			this.labelMyVersion.Name = "labelMyVersion";
			this.labelMyVersion.UseMnemonic = false;
			// 
			// groupBoxMyVersion
			// 
			resources.ApplyResources(this.groupBoxMyVersion, "groupBoxMyVersion");
			this.groupBoxMyVersion.Controls.Add(this.labelMyVersion);
			this.groupBoxMyVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMyVersion.Name = "groupBoxMyVersion";
			this.groupBoxMyVersion.TabStop = false;
			// 
			// panelControl
			// 
			resources.ApplyResources(this.panelControl, "panelControl");
			this.panelControl.Name = "panelControl";
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.radioButtonRepositoryVersion, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.groupBoxMyVersion, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.radioButtonMyVersion, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.groupBoxRepositoryVersion, 1, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panelControl, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// GenericMerge
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GenericMerge";
			this.groupBoxRepositoryVersion.ResumeLayout(false);
			this.groupBoxMyVersion.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Element Status Handling

		/// <summary>
		/// Tag for elements addressed by position. An index of -1 marks a missing side. SourceIndex
		/// and DestIndex feed GetByIndex, and ListIndex feeds GetKeepDestination.
		/// </summary>
		public class MergeTagInformation
		{
			private DiffResultSpanStatus status = DiffResultSpanStatus.Unchanged;
			private int sourceIndex = -1;
			private int destIndex = -1;
			private int diffIndex = -1;
			private int listIndex = -1;
			private int sourceImage = -1;
			private int destImage = -1;

			public MergeTagInformation(DiffResultSpanStatus status, int sourceIndex, int sourceImage, int destIndex, int destImage, int diffIndex, int listIndex)
			{
				this.status = status;
				this.sourceIndex = sourceIndex;
				this.destIndex = destIndex;
				this.diffIndex = diffIndex;
				this.listIndex = listIndex;
				this.sourceImage = sourceImage;
				this.destImage = destImage;
			}

			public DiffResultSpanStatus Status
			{
				get { return status; }
			}

			public int SourceIndex
			{
				get { return sourceIndex; }
			}

			public int DestIndex
			{
				get { return destIndex; }
			}

			public int DiffIndex
			{
				get { return diffIndex; }
			}

			public int ListIndex
			{
				get { return listIndex; }
			}

			public int SourceImage
			{
				get { return sourceImage; }
			}

			public int DestImage
			{
				get { return destImage; }
			}
		}

		/// <summary>
		/// Tag for elements addressed by id. Id keys both GetById and GetKeepDestination.
		/// </summary>
		public class MergeTagInformationById
		{
			public DiffResultSpanStatus Status = DiffResultSpanStatus.Unchanged;
			public string Id = string.Empty;
			public int SourceImage = -1;
			public int DestImage = -1;

			public MergeTagInformationById(DiffResultSpanStatus status, string id, int sourceImage, int destImage)
			{
				Status = status;
				Id = id;
				SourceImage = sourceImage;
				DestImage = destImage;
			}
		}

		/// <summary>
		/// A null tag leaves the label texts unchanged but disables every control. An Unchanged tag
		/// shows both versions with the choice locked.
		/// </summary>
		protected virtual void UpdateCurrentTag(MergeTagInformation tag)
		{
			if (tag != null)
			{
				labelMyVersion.Text = tag.DestIndex < 0 ? "Nothing" : mergeOperation.Destination.GetByIndex(tag.DestIndex).Label;
				labelMyVersion.Image = tag.DestImage < 0 ? System.Drawing.SystemIcons.Exclamation.ToBitmap() : imageList.Images[tag.DestImage];
				labelRepositoryVersion.Text = tag.SourceIndex < 0 ? "Nothing" : mergeOperation.Source.GetByIndex(tag.SourceIndex).Label;
				labelRepositoryVersion.Image = tag.SourceImage < 0 ? System.Drawing.SystemIcons.Exclamation.ToBitmap() : imageList.Images[tag.SourceImage];
				// Setting Checked raises CheckedChanged and so calls UpdateNodes. GenericTreeMerge
				// returns early when the requested version already matches GetKeepDestination, so
				// this refresh does not change the stored choice.
				radioButtonRepositoryVersion.Checked = !mergeOperation.GetKeepDestination(tag.ListIndex);
				radioButtonMyVersion.Checked = mergeOperation.GetKeepDestination(tag.ListIndex);
			}

			bool enableControls = ((tag != null) && (tag.Status != DiffResultSpanStatus.Unchanged));

			radioButtonRepositoryVersion.Enabled = enableControls;
			radioButtonMyVersion.Enabled = enableControls;
			// Only the side being kept stays enabled, so the other version appears greyed out.
			groupBoxMyVersion.Enabled = enableControls && radioButtonMyVersion.Checked;
			labelMyVersion.Enabled = enableControls && radioButtonMyVersion.Checked;
			groupBoxRepositoryVersion.Enabled = enableControls && radioButtonRepositoryVersion.Checked;
			labelRepositoryVersion.Enabled = enableControls && radioButtonRepositoryVersion.Checked;
		}

		protected virtual void UpdateCurrentTag(MergeTagInformationById tag)
		{
			if (tag != null)
			{
				// The status decides which side is missing. DeleteSource has no destination item
				// and AddDestination has no source item, so GetById is not called for that side.
				labelMyVersion.Text = tag.Status == DiffResultSpanStatus.DeleteSource ? "Nothing" : ((IIdDiffNode)mergeOperation.Destination).GetById(tag.Id).Label;
				labelMyVersion.Image = tag.DestImage < 0 ? System.Drawing.SystemIcons.Exclamation.ToBitmap() : imageList.Images[tag.DestImage];
				labelRepositoryVersion.Text = tag.Status == DiffResultSpanStatus.AddDestination ? "Nothing" : ((IIdDiffNode)mergeOperation.Source).GetById(tag.Id).Label;
				labelRepositoryVersion.Image = tag.SourceImage < 0 ? System.Drawing.SystemIcons.Exclamation.ToBitmap() : imageList.Images[tag.SourceImage];
				radioButtonRepositoryVersion.Checked = !mergeOperation.GetKeepDestination(tag.Id);
				radioButtonMyVersion.Checked = mergeOperation.GetKeepDestination(tag.Id);
			}

			bool enableControls = ((tag != null) && (tag.Status != DiffResultSpanStatus.Unchanged));

			radioButtonRepositoryVersion.Enabled = enableControls;
			radioButtonMyVersion.Enabled = enableControls;
			groupBoxMyVersion.Enabled = enableControls && radioButtonMyVersion.Checked;
			labelMyVersion.Enabled = enableControls && radioButtonMyVersion.Checked;
			groupBoxRepositoryVersion.Enabled = enableControls && radioButtonRepositoryVersion.Checked;
			labelRepositoryVersion.Enabled = enableControls && radioButtonRepositoryVersion.Checked;
		}

		/// <summary>
		/// Empty here; subclasses apply the user's choice to the merge operation and their view.
		/// </summary>
		protected virtual void UpdateNodes(bool useMyVersion)
		{
		}

		/// <summary>
		/// One switch fires both handlers: picking "my" gives UpdateNodes(true) here and
		/// UpdateNodes(!false) = true from the other handler, so overrides must tolerate the
		/// repeat.
		/// </summary>
		private void radioButtonMyVersion_CheckedChanged(object sender, EventArgs e)
		{
			UpdateNodes(radioButtonMyVersion.Checked);
		}

		private void radioButtonRepositoryVersion_CheckedChanged(object sender, EventArgs e)
		{
			UpdateNodes(!radioButtonRepositoryVersion.Checked);
		}

		#endregion // Element Status Handling		
	}
}
