// Stand-in for PixelCrushers.DialogueSystem.LuaChangedDelegate: called when a watched Lua expression changes.
namespace PixelCrushers.DialogueSystem
{
    public delegate void LuaChangedDelegate(LuaWatchItem luaWatchItem, Language.Lua.Lua.Result newValue);
}
