using System;
using System.Collections;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// Builds the main menu and the workbench tool bar with the workbench's own actions. The
	/// menus and their groups are the places plug-ins name in their menubarPath:
	/// <list type="bullet">
	/// <item>File: New, Open, Close (Close, Close All), Save, Print (Page Setup), Additions, Exit</item>
	/// <item>Edit: Undo (Undo, Redo), Edit, Additions</item>
	/// <item>Window: Views (the Show View menu "ShowView"), Additions, Preferences, Documents (open editors)</item>
	/// <item>Help: About, Update (Check for updates), Additions</item>
	/// </list>
	/// </summary>
	public class WorkbenchActionBuilder
	{
		public const string FileMenu = "File";
		public const string EditMenu = "Edit";
		public const string WindowMenu = "Window";
		public const string HelpMenu = "Help";
		public const string ShowViewMenu = "ShowView";
		public const string WorkbenchToolBar = "Workbench";
		public const string PageSetupId = "PageSetup";

		private IWorkbench workbench;
		private ArrayList actions = new ArrayList();

		public WorkbenchActionBuilder(IWorkbench workbench)
		{
			this.workbench = workbench;
		}

		/// <summary>
		/// Creates the workbench actions and puts them into the menu and tool bar.
		/// </summary>
		public void CreateAndPopulateAction(IActionBarConfigurer configurer)
		{
			IMenuManager menuBar = configurer.MenuManager;
			menuBar.Add(CreateFileMenu());
			menuBar.Add(CreateEditMenu());
			menuBar.Add(new GroupMarkerItem("Additions"));
			// Ends the Additions group, so that plug-in menus come before Window and Help.
			menuBar.Add(new GroupMarkerItem("WindowAdditions"));
			menuBar.Add(CreateWindowMenu());
			menuBar.Add(CreateHelpMenu());

			IToolBarManager toolBar = configurer.AddToolBar(WorkbenchToolBar);
			configurer.AddToolBarGroup(toolBar, "Undo", true);
			toolBar.AppendToGroup("Undo", new ActionItem(Find("undo")));
			toolBar.AppendToGroup("Undo", new ActionItem(Find("redo")));
			configurer.AddToolBarGroup(toolBar, "Additions", true);
			foreach (IAction action in actions)
				configurer.RegisterGlobalAction(action);
		}

		private IAction Register(IAction action)
		{
			actions.Add(action);
			return action;
		}

		private IAction Find(string id)
		{
			foreach (IAction action in actions)
			{
				if (action.Identifier == id)
					return action;
			}
			return null;
		}

		private static string Text(string key)
		{
			return GUIPlugin.Plugin.GetResourceString(key);
		}

		private MenuManager CreateFileMenu()
		{
			MenuManager menu = new MenuManager(FileMenu, Text("Menu.File"));
			menu.Add(new GroupMarkerItem("New"));
			menu.Add(new GroupMarkerItem("Open"));
			menu.Add(new GroupMarkerItem("Close", true));
			menu.AppendToGroup("Close", new ActionItem(Register(new CloseEditorAction(workbench))));
			menu.AppendToGroup("Close", new ActionItem(Register(new CloseAllAction(workbench))));
			menu.Add(new GroupMarkerItem("Save", true));
			menu.Add(new GroupMarkerItem("Print", true));
			PageSetupAction pageSetup = new PageSetupAction(PageSetupId, workbench);
			pageSetup.Text = Text("Actions.PageSetup.Name");
			pageSetup.Description = Text("Actions.PageSetup.Description");
			menu.AppendToGroup("Print", new ActionItem(Register(pageSetup)));
			menu.Add(new GroupMarkerItem("Additions", true));
			menu.Add(new GroupMarkerItem("Exit", true));
			menu.AppendToGroup("Exit", new ActionItem(Register(new ExitAction(workbench))));
			return menu;
		}

		private MenuManager CreateEditMenu()
		{
			MenuManager menu = new MenuManager(EditMenu, Text("Menu.Edit"));
			menu.Add(new GroupMarkerItem("Undo"));
			menu.AppendToGroup("Undo", new ActionItem(Register(new UndoAction(workbench))));
			menu.AppendToGroup("Undo", new ActionItem(Register(new RedoAction(workbench))));
			menu.Add(new GroupMarkerItem("Edit", true));
			menu.Add(new GroupMarkerItem("Additions", true));
			return menu;
		}

		private MenuManager CreateWindowMenu()
		{
			MenuManager menu = new MenuManager(WindowMenu, Text("Menu.Window"));
			MenuManager showView = new MenuManager(ShowViewMenu, Text("Menu.Window.ShowView"));
			showView.Add(new ShowViewItems(workbench, "ShowViewItems"));
			menu.Add(new GroupMarkerItem("Views"));
			menu.AppendToGroup("Views", showView);
			menu.Add(new GroupMarkerItem("Additions", true));
			menu.Add(new GroupMarkerItem("Preferences", true));
			menu.AppendToGroup("Preferences", new ActionItem(Register(new PreferencesAction(workbench))));
			menu.Add(new GroupMarkerItem("Documents", true));
			menu.AppendToGroup("Documents", new ShowDocumentItems(workbench, "ShowDocumentItems"));
			return menu;
		}

		private MenuManager CreateHelpMenu()
		{
			MenuManager menu = new MenuManager(HelpMenu, Text("Menu.Help"));
			menu.Add(new GroupMarkerItem("About"));
			menu.AppendToGroup("About", new ActionItem(Register(new AboutAction(workbench))));
			menu.Add(new GroupMarkerItem("Update", true));
			menu.AppendToGroup("Update", new ActionItem(Register(new CheckForUpdateAction(workbench))));
			menu.Add(new GroupMarkerItem("Additions", true));
			return menu;
		}
	}
}
