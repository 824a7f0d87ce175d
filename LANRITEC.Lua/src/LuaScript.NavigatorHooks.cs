namespace LANRITEC.Lua
{
	public partial class LuaScript
	{
		/// <summary>
		/// Hands the workbench's selection changes to the selection events of the script's pop-up actions. A
		/// workbench without its window laid out (a script run outside the program's window) has nothing to hook.
		/// </summary>
		private void InstallNavigatorHooks()
		{
			LANRITEC.GUI.IWorkbench workbench = LANRITEC.GUI.Plugin.GUIPlugin.Workbench;
			if (workbench != null && workbench.WorkbenchLayout != null)
				workbench.WorkbenchLayout.SelectionChanged += new LANRITEC.GUI.PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChangedListener);
		}
	}
}
