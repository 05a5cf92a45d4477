// Stand-in for PixelCrushers.DialogueSystem.LuaTableWrapper: a Lua table read with string keys.
using System.Collections.Generic;
using System.Linq;
using Language.Lua;

namespace PixelCrushers.DialogueSystem
{
    public class LuaTableWrapper
    {
        public LuaTable luaTable;

        public LuaTableWrapper(LuaTable luaTable)
        {
            this.luaTable = luaTable;
        }

        public IEnumerable<string> Keys
        {
            get { return luaTable.Keys.Select(key => key.ToString()).ToList(); }
        }

        /// <summary>The value as bool, double, string or null.</summary>
        public object this[string key]
        {
            get { return luaTable.Value.Table.Get(key).ToObject(); }
        }
    }
}
