using System.IO;

namespace LANRITEC.Lua
{
	/// <summary>
	/// A Lua file given by its full path, outside the workspace (the startup script of the preferences).
	/// </summary>
	public class LuaFile : LANRITEC.GUI.Editors.LocalFile
	{
		public LuaFile(string path) : base(Path.GetDirectoryName(path), Path.GetFileName(path))
		{
		}
	}
}
