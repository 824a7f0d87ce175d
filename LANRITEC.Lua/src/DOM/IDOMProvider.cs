namespace LANRITEC.Lua.DOM
{
	/// <summary>
	/// DOM provider interface. All DOM providers have to be a callable
	/// Lua object and need to implement this interface.
	/// </summary>
	public interface IDOMProvider
	{
        /// <summary>
        /// Registers this provider's callable functions with the script's interpreter.
        /// </summary>
        bool RegisterFunctions(LuaScript lua);
	}
}
