using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Manages the tool bars of the main window: each item is a <see cref="ToolContributionItem"/>
	/// whose tool strip is shown in the tool strip panel while it is visible and has items to
	/// show. The places of the tool strips are kept in the workbench preferences.
	/// </summary>
	public class ToolManager : ContributionManager, IToolBarManager, IDisposable
	{
		private const string StateSection = "Toolbars";
		private ToolStripPanel control;

		public ToolManager()
		{
		}

		/// <summary>
		/// The panel that holds the tool strips.
		/// </summary>
		public ToolStripPanel Control
		{
			get { return control; }
			set
			{
				control = value;
				Update(true);
			}
		}

		/// <summary>
		/// Whether the id names a tool bar that action sets may contribute to: an action set or a
		/// tool bar of the workbench itself.
		/// </summary>
		public bool IsValidToolItemId(string id, LANRITEC.GUI.Workbench.LayoutBase layout)
		{
			if (GUIPlugin.Instance.GetActionSetRegistry().FindActionSet(id) != null)
				return true;
			return layout != null && layout.IsWorkbenchToolItemId(id);
		}

		public override void Update(bool force)
		{
			if (control == null || control.IsDisposed)
				return;
			if (!force && !Dirty)
				return;
			control.SuspendLayout();
			try
			{
				ArrayList shown = new ArrayList();
				foreach (IContributionItem item in Items)
				{
					ToolContributionItem toolItem = item as ToolContributionItem;
					if (toolItem == null)
						continue;
					ToolStrip strip = toolItem.ToolBarManager.Control;
					if (strip == null)
						continue;
					toolItem.ToolBarManager.Update(false);
					if (toolItem.Visible && toolItem.HasDisplayableItems)
					{
						shown.Add(strip);
						if (strip.Parent != control)
							Join(strip);
					}
					else if (strip.Parent == control)
						control.Controls.Remove(strip);
				}
				// Strips that no longer belong to a shown item leave the panel.
				foreach (Control c in new ArrayList(control.Controls))
				{
					if (c is ToolStrip && !shown.Contains(c))
						control.Controls.Remove(c);
				}
			}
			finally
			{
				control.ResumeLayout(true);
			}
			base.Dirty = false;
		}

		private void Join(ToolStrip strip)
		{
			// Mono's panel lays a joining strip out at the end of its last row, but a strip whose
			// window was made elsewhere (at 0, 0) goes back there under the strips of the row: it
			// is placed at that end before it joins.
			ToolStripPanelRow last = control.Rows.Length > 0 ? control.Rows[control.Rows.Length - 1] : null;
			if (last != null && last.CanMove(strip))
				strip.Location = new Point(last.Controls.Sum(c => c.Width + c.Margin.Horizontal), last.Bounds.Y);
			Point? location = GUIPlugin.Workbench.Preferences.GetValue<Point?>(StateSection, strip.Name, null);
			if (location.HasValue)
				control.Join(strip, location.Value);
			else
				control.Join(strip, control.Rows.Length > 0 ? control.Rows.Length - 1 : 0);
		}

		/// <summary>
		/// Stores the places of the shown tool strips.
		/// </summary>
		public void SaveState()
		{
			if (control == null || control.IsDisposed)
				return;
			foreach (Control c in control.Controls)
			{
				ToolStrip strip = c as ToolStrip;
				if (strip != null && strip.Name != null && strip.Name.Length > 0)
					GUIPlugin.Workbench.Preferences.SetValue(StateSection, strip.Name, strip.Location);
			}
		}

		public virtual void Dispose()
		{
			foreach (IContributionItem item in Items)
			{
				ToolContributionItem toolItem = item as ToolContributionItem;
				if (toolItem != null)
					toolItem.ToolBarManager.Dispose();
			}
			control = null;
		}
	}
}
