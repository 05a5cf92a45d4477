// Stand-in for PixelCrushers.DialogueSystem.DialogueLua: variables in Lua's Variable table, item fields in Item[item][field].
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueLua
    {
        static Table Globals
        {
            get { return Language.Lua.Lua.Environment.Globals; }
        }

        /// <summary>
        /// Names go in as given here, while the Dialogue System's DialogueLua turns spaces in them
        /// into underscores.
        /// </summary>
        public static void SetVariable(string variable, object value)
        {
            Globals.Get("Variable").Table[variable] = DynValue.FromObject(Language.Lua.Lua.Environment, value);
        }

        public static void SetItemField(string item, string field, object value)
        {
            Table items = Globals.Get("Item").Table;
            if (items.Get(item).Type != DataType.Table)
            {
                items[item] = new Table(Language.Lua.Lua.Environment);
            }
            items.Get(item).Table[field] = DynValue.FromObject(Language.Lua.Lua.Environment, value);
        }
    }
}
