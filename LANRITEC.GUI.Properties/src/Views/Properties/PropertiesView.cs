/*
 * Hosts a PropertiesViewer as a workbench view, using the viewer's grid as the view's control. The
 * view follows the workbench selection: Init subscribes to SelectionChanged, each new selection is
 * handed to the viewer, and Dispose unsubscribes. Title and tooltip are read from the plugin's
 * messages, so the plugin must be started before this view is built.
 */
using System.Xml;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Properties;

namespace LANRITEC.GUI.Views.Properties
{
	public class PropertiesView : View
	{
		public const string Identifier = "LANRITEC.GUI.Views.Properties.PropertiesView";

		public PropertiesViewer viewer = null;

		public PropertiesView()
		{
			viewer = new PropertiesViewer();
			Title = PropertiesPlugin.Message.GetString("Messages.PropertyView.Title");
			ToolTip = PropertiesPlugin.Message.GetString("Messages.PropertyView.Tooltip");
		}

		public override System.Windows.Forms.Control Control {
			get { return (viewer != null) ? viewer.Control : null; }
		}

		public override void Init(IViewSite viewSite, XmlElement memento) {
			base.Init(viewSite, memento);
			viewSite.WorkbenchLayout.SelectionChanged += new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
			// Seeds the viewer with whatever is already selected, since the event reports only
			// later changes.
			viewer.CurrentSelection = viewSite.WorkbenchLayout.GetCurrentSelection();
		}

		public override void InitializeUIComponents() {
			// make the menu in the properties view
			MenuManager menuManager = new MenuManager();
			Control.ContextMenuStrip = menuManager.CreateContextMenu();//current view
			// The viewer is registered as the menu's selection source, so menu actions see the
			// object shown in the grid.
			ViewSite.RegisterContextMenu(menuManager, viewer);	// currently active view
		}

		public override void SaveState(XmlElement memento) {
			base.SaveState (memento);
		}

		public override void Dispose() {
			// Removing a new delegate for the same method on this instance detaches the handler
			// added in Init.
			this.Site.WorkbenchLayout.SelectionChanged -= new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
			base.Dispose();
		}

		private void WorkbenchLayout_SelectionChanged(object sender, PartSelectionChangedEventArgs args) {
			viewer.CurrentSelection = args.Selection;
		}
	}
}
