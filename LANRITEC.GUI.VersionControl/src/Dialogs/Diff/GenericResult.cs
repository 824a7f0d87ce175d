/*
 * Base control for diff views. InitDiff copies the DiffOperation's source, destination and result
 * into protected fields and, only if the operation is valid, calls the virtual FillResults, which
 * is empty here for subclasses to override.
 */
using System.Windows.Forms;

using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.Core.VersionControl;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	public class GenericResult : UserControl
	{
		protected IDiffNode source = null;
		protected IDiffNode destination = null;
		protected DiffResultSpanList results = null;
		protected DiffOperation diffOperation = null;

		public GenericResult()
		{
			InitializeComponent();
		}

		public virtual void InitDiff(DiffOperation diffOperation)
		{
			this.diffOperation = diffOperation;
			this.source = diffOperation.Source;
			this.destination = diffOperation.Destination;
			this.results = diffOperation.Result;

			if (diffOperation.IsValid)
				FillResults();
		}

		protected virtual void FillResults()
		{
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericResult));
			this.SuspendLayout();
			// 
			// GenericResult
			// 
			this.Name = "GenericResult";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
	}
}
