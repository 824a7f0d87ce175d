// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): the tool window that
// holds the contents of a DockPanel in the Float state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// A tool window owned by the panel's form, holding the floating contents as tabs. It is shown
	/// while it holds contents and the panel is visible; closing it closes its contents.
	/// </summary>
	internal class FloatWindow : Form
	{
		private readonly DockPanel dockPanel;
		private readonly DockPane pane;

		public FloatWindow(DockPanel dockPanel)
		{
			this.dockPanel = dockPanel;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(300, 300);
			pane = new DockPane(dockPanel, DockState.Float);
			pane.Dock = DockStyle.Fill;
			pane.Enter += dockPanel.Pane_Enter;
			Controls.Add(pane);
		}

		public DockPane Pane
		{
			get { return pane; }
		}

		public void UpdateVisibility()
		{
			bool show = pane.Contents.Count > 0 && dockPanel.Visible && dockPanel.IsHandleCreated;
			if (show && !Visible)
			{
				Form owner = dockPanel.FindForm();
				if (owner != null && Owner == null)
				{
					Owner = owner;
					if (Location == Point.Empty)
						Location = new Point(owner.Left + owner.Width / 2 - Width / 2, owner.Top + owner.Height / 2 - Height / 2);
				}
				Show();
			}
			else if (!show && Visible)
				Hide();
			if (pane.Selected != null)
				Text = pane.Selected.Text;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			foreach (DockContent content in new System.Collections.Generic.List<DockContent>(pane.Contents))
				content.Close();
		}
	}
}
