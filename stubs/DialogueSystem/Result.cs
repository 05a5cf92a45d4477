// Stand-in for the Dialogue System's Lua.Result: the value a piece of Lua returned, read as the caller needs it.
using Language.Lua;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem.Lua
{
    public class Result
    {
        public LuaValue luaValue;

        public Result(LuaValue value)
        {
            luaValue = value;
        }

        DynValue Value
        {
            get { return luaValue.Value; }
        }

        public bool IsTable
        {
            get { return Value.Type == DataType.Table; }
        }

        public bool AsBool
        {
            get { return Value.CastToBool(); }
        }

        public float AsFloat
        {
            get { return (float)(Value.CastToNumber() ?? 0); }
        }

        public int AsInt
        {
            get { return (int)(Value.CastToNumber() ?? 0); }
        }

        public LuaTableWrapper AsTable
        {
            get { return IsTable ? new LuaTableWrapper((LuaTable)luaValue) : null; }
        }
    }
}
