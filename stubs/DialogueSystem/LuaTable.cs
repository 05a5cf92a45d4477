// Stand-in for Language.Lua.LuaTable: a Lua table read by key.
using System.Collections.Generic;
using System.Linq;
using MoonSharp.Interpreter;

namespace Language.Lua
{
    public class LuaTable : LuaValue
    {
        internal LuaTable(DynValue value) : base(value) { }

        public IEnumerable<LuaValue> Keys
        {
            get { return Value.Table.Keys.Select(LuaValue.From).ToList(); }
        }

        public LuaValue GetValue(LuaValue key)
        {
            return LuaValue.From(Value.Table.Get(key.Value));
        }
    }
}
