namespace LANRITEC.Lua.DOM
{
	/// <summary>
	/// DOM provider of the process model. Scripts reach models through the globals (Workspace, Projects(),
	/// ResourcesPlugin) and the objects' own members; this provider adds no function of its own.
	/// </summary>
	public class ProcessModel : IDOMProvider
	{
		private LuaScript script;

		public ProcessModel(LuaScript theScript)
		{
			script = theScript;
		}

		public bool RegisterFunctions(LuaScript lua)
		{
			return true;
		}
	}

	/// <summary>
	/// DOM provider of the categories; it adds no function of its own.
	/// </summary>
	public class Categories : IDOMProvider
	{
		private LuaScript script;

		public Categories(LuaScript theScript)
		{
			script = theScript;
		}

		public bool RegisterFunctions(LuaScript lua)
		{
			return true;
		}
	}

	/// <summary>
	/// DOM provider of the diagrams; it adds no function of its own.
	/// </summary>
	public class Diagrams : IDOMProvider
	{
		private LuaScript script;

		public Diagrams(LuaScript theScript)
		{
			script = theScript;
		}

		public bool RegisterFunctions(LuaScript lua)
		{
			return true;
		}
	}
}
