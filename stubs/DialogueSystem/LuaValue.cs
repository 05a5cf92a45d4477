// Stand-in for Language.Lua.LuaValue: a Lua value (here a MoonSharp DynValue).
using MoonSharp.Interpreter;

namespace Language.Lua
{
    public class LuaValue
    {
        internal readonly DynValue Value;

        internal LuaValue(DynValue value)
        {
            Value = value;
        }

        internal static LuaValue From(DynValue value)
        {
            return value.Type == DataType.Table ? new LuaTable(value) : new LuaValue(value);
        }

        public override string ToString()
        {
            return Value.Type == DataType.String ? Value.String : Value.ToPrintString();
        }
    }
}
