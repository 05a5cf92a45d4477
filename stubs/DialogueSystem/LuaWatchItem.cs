// Stand-in for PixelCrushers.DialogueSystem.LuaWatchItem: a Lua expression, its last value and who to tell when it changes.
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public class LuaWatchItem
    {
        public string luaExpression;
        public LuaWatchFrequency frequency;
        public LuaChangedDelegate luaChangedHandler;
        DynValue currentValue;

        public LuaWatchItem(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            this.luaExpression = luaExpression;
            this.frequency = frequency;
            this.luaChangedHandler = luaChangedHandler;
            currentValue = Evaluate().luaValue.Value;
        }

        Language.Lua.Lua.Result Evaluate()
        {
            return Language.Lua.Lua.Run("return " + luaExpression);
        }

        /// <summary>Calls the handler if the value differs from the last one seen (tables by identity).</summary>
        public void Check()
        {
            Language.Lua.Lua.Result result = Evaluate();
            if (!result.luaValue.Value.Equals(currentValue))
            {
                currentValue = result.luaValue.Value;
                luaChangedHandler(this, result);
            }
        }
    }
}
