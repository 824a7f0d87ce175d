-- Runs before every script (LuaScript.Execute): shows the Lua console, the output window that
-- print, WriteText and WriteLine write to. Without the workbench's window there is none to show.
local layout = GUIPlugin.Workbench.WorkbenchLayout
if layout ~= nil then
	layout:ShowView("LANRITEC.Lua.Views.LuaConsole")
end
