/*
 * A contract for actions that receive a Lua editor and its numeric state.
 */
using LANRITEC.Lua.Editors;

namespace LANRITEC.Lua.Editors
{
    internal interface ILuaEditorActionUpdate
    {
        LuaEditor TextEditor{ set;}

        void UpdateInternalState (int nState);
    }
}
